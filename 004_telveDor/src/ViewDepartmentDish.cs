/*
 * Maps each row of the database view dbo.ViewDepartmentDish onto one object through LINQ to SQL
 * attributes, so a DataContext query can return dish data with department prices, display settings
 * and descriptive text. The Table attribute names the source, and each property's Column attribute
 * names the private field LINQ to SQL fills and the SQL type it expects. When rows are read, LINQ
 * to SQL builds the object with the parameterless constructor and writes straight into the fields
 * named by Storage, so the property setters run only when other code assigns values. No column is
 * marked IsPrimaryKey, so LINQ to SQL does not track these objects, and SubmitChanges cannot
 * insert, update or delete them.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace telveDor
{
    /// <summary>
    /// Because the name is schema-qualified, the generated SELECT targets dbo.ViewDepartmentDish
    /// whatever the connection's default schema is; every Column below omits Name, so each maps to
    /// a column spelled exactly like its property.
    /// </summary>
    [Table(Name = "dbo.ViewDepartmentDish")]
    public class ViewDepartmentDish
    {
        /// <summary>
        /// Each private field is the Storage target of one property, and LINQ to SQL finds it by
        /// that text, so renaming a field without changing its Storage string breaks the mapping at
        /// run time rather than at compile time.
        /// </summary>
        private Guid _ProductId;

        private byte _SaleStatus;

        private decimal _DepartmentPrice;

        private bool _DepartmentRecommend;

        private byte _RelationshipType;

        private DateTime _CheckInTime;

        private byte _Status;

        private bool _IsRecommend;

        private byte _Type;

        private decimal _SalePrice;

        private string _ProductNo;

        private int _CommentNum;

        private int _ScoreCount;

        private Guid _ProductTypeId;

        private string _Comment;

        private string _Unit;

        private decimal _Calorie;

        private string _DishVoiceFile;

        private string _Recipes;

        private string _Material;

        private string _Brief;

        private string _Name;

        private string _LanguageId;

        private byte _PriceDisplayPosition;

        private string _PriceDisplayColor;

        private Guid _DepartmentID;

        private int _OrderNo;

        private string _DefaulUnit;

        private bool _IsByWeight;

        private string _GuestRequest;

        private int _RecommandOrderNo;

        /// <summary>
        /// LINQ to SQL needs this public parameterless constructor to create an instance before
        /// filling it from a result row; it sets nothing, so numeric fields start at 0, bools at
        /// false and strings at null until filled.
        /// </summary>
        public ViewDepartmentDish()
        {
        }

        /// <summary>
        /// UniqueIdentifier maps to Guid, and with NOT NULL on a non-nullable Guid, a NULL in this
        /// view column cannot be represented, so reading such a row throws instead of giving a
        /// default.
        /// </summary>
        [Column(Storage = "_ProductId", DbType = "UniqueIdentifier NOT NULL")]
        public Guid ProductId
        {
            get
            {
                return this._ProductId;
            }
            set
            {
                // The inequality check only skips writing a value equal to the current one; no
                // change notification is raised either way, and every property below repeats this
                // pattern.
                if ((this._ProductId != value))
                {
                    this._ProductId = value;
                }
            }
        }

        /// <summary>
        /// TinyInt is an unsigned 0 to 255 type in SQL Server, which is why this and the other
        /// TinyInt columns map to byte; what each code means is not defined in this class.
        /// </summary>
        [Column(Storage = "_SaleStatus", DbType = "TinyInt NOT NULL")]
        public byte SaleStatus
        {
            get
            {
                return this._SaleStatus;
            }
            set
            {
                if ((this._SaleStatus != value))
                {
                    this._SaleStatus = value;
                }
            }
        }

        /// <summary>
        /// Decimal(10,2) holds eight digits before the point and two after, so the largest value is
        /// 99,999,999.99, and a value read from the view never carries more than two decimal
        /// places; SalePrice and Calorie use the same type.
        /// </summary>
        [Column(Storage = "_DepartmentPrice", DbType = "Decimal(10,2) NOT NULL")]
        public decimal DepartmentPrice
        {
            get
            {
                return this._DepartmentPrice;
            }
            set
            {
                if ((this._DepartmentPrice != value))
                {
                    this._DepartmentPrice = value;
                }
            }
        }

        [Column(Storage = "_DepartmentRecommend", DbType = "Bit NOT NULL")]
        public bool DepartmentRecommend
        {
            get
            {
                return this._DepartmentRecommend;
            }
            set
            {
                if ((this._DepartmentRecommend != value))
                {
                    this._DepartmentRecommend = value;
                }
            }
        }

        [Column(Storage = "_RelationshipType", DbType = "TinyInt NOT NULL")]
        public byte RelationshipType
        {
            get
            {
                return this._RelationshipType;
            }
            set
            {
                if ((this._RelationshipType != value))
                {
                    this._RelationshipType = value;
                }
            }
        }

        /// <summary>
        /// SQL Server DateTime has a narrower range and coarser precision, about 3 milliseconds,
        /// than .NET DateTime, so the DateTime.MinValue this field holds before materialization
        /// cannot be sent as a parameter of this type.
        /// </summary>
        [Column(Storage = "_CheckInTime", DbType = "DateTime NOT NULL")]
        public DateTime CheckInTime
        {
            get
            {
                return this._CheckInTime;
            }
            set
            {
                if ((this._CheckInTime != value))
                {
                    this._CheckInTime = value;
                }
            }
        }

        [Column(Storage = "_Status", DbType = "TinyInt NOT NULL")]
        public byte Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                if ((this._Status != value))
                {
                    this._Status = value;
                }
            }
        }

        [Column(Storage = "_IsRecommend", DbType = "Bit NOT NULL")]
        public bool IsRecommend
        {
            get
            {
                return this._IsRecommend;
            }
            set
            {
                if ((this._IsRecommend != value))
                {
                    this._IsRecommend = value;
                }
            }
        }

        [Column(Storage = "_Type", DbType = "TinyInt NOT NULL")]
        public byte Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                if ((this._Type != value))
                {
                    this._Type = value;
                }
            }
        }

        [Column(Storage = "_SalePrice", DbType = "Decimal(10,2) NOT NULL")]
        public decimal SalePrice
        {
            get
            {
                return this._SalePrice;
            }
            set
            {
                if ((this._SalePrice != value))
                {
                    this._SalePrice = value;
                }
            }
        }

        /// <summary>
        /// VarChar is non-Unicode, unlike the NVarChar columns; CanBeNull = false matches NOT NULL
        /// and tells LINQ to SQL a null string is not expected here, and the same pairing appears
        /// on Unit, Name, LanguageId, PriceDisplayColor and DefaulUnit.
        /// </summary>
        [Column(Storage = "_ProductNo", DbType = "VarChar(20) NOT NULL", CanBeNull = false)]
        public string ProductNo
        {
            get
            {
                return this._ProductNo;
            }
            set
            {
                if ((this._ProductNo != value))
                {
                    this._ProductNo = value;
                }
            }
        }

        [Column(Storage = "_CommentNum", DbType = "Int NOT NULL")]
        public int CommentNum
        {
            get
            {
                return this._CommentNum;
            }
            set
            {
                if ((this._CommentNum != value))
                {
                    this._CommentNum = value;
                }
            }
        }

        [Column(Storage = "_ScoreCount", DbType = "Int NOT NULL")]
        public int ScoreCount
        {
            get
            {
                return this._ScoreCount;
            }
            set
            {
                if ((this._ScoreCount != value))
                {
                    this._ScoreCount = value;
                }
            }
        }

        [Column(Storage = "_ProductTypeId", DbType = "UniqueIdentifier NOT NULL")]
        public Guid ProductTypeId
        {
            get
            {
                return this._ProductTypeId;
            }
            set
            {
                if ((this._ProductTypeId != value))
                {
                    this._ProductTypeId = value;
                }
            }
        }

        /// <summary>
        /// Comment, DishVoiceFile, Recipes, Material, Brief and GuestRequest are the only string
        /// columns declared without NOT NULL, so these six properties can return null and callers
        /// must check before dereferencing them.
        /// </summary>
        [Column(Storage = "_Comment", DbType = "NVarChar(1000)")]
        public string Comment
        {
            get
            {
                return this._Comment;
            }
            set
            {
                if ((this._Comment != value))
                {
                    this._Comment = value;
                }
            }
        }

        [Column(Storage = "_Unit", DbType = "NVarChar(10) NOT NULL", CanBeNull = false)]
        public string Unit
        {
            get
            {
                return this._Unit;
            }
            set
            {
                if ((this._Unit != value))
                {
                    this._Unit = value;
                }
            }
        }

        [Column(Storage = "_Calorie", DbType = "Decimal(10,2) NOT NULL")]
        public decimal Calorie
        {
            get
            {
                return this._Calorie;
            }
            set
            {
                if ((this._Calorie != value))
                {
                    this._Calorie = value;
                }
            }
        }

        [Column(Storage = "_DishVoiceFile", DbType = "VarChar(200)")]
        public string DishVoiceFile
        {
            get
            {
                return this._DishVoiceFile;
            }
            set
            {
                if ((this._DishVoiceFile != value))
                {
                    this._DishVoiceFile = value;
                }
            }
        }

        [Column(Storage = "_Recipes", DbType = "NVarChar(1000)")]
        public string Recipes
        {
            get
            {
                return this._Recipes;
            }
            set
            {
                if ((this._Recipes != value))
                {
                    this._Recipes = value;
                }
            }
        }

        [Column(Storage = "_Material", DbType = "NVarChar(1000)")]
        public string Material
        {
            get
            {
                return this._Material;
            }
            set
            {
                if ((this._Material != value))
                {
                    this._Material = value;
                }
            }
        }

        [Column(Storage = "_Brief", DbType = "NVarChar(2000)")]
        public string Brief
        {
            get
            {
                return this._Brief;
            }
            set
            {
                if ((this._Brief != value))
                {
                    this._Brief = value;
                }
            }
        }

        /// <summary>
        /// NVarChar(100) stores Unicode, so a name in any script survives the round trip; the limit
        /// counts characters, not bytes.
        /// </summary>
        [Column(Storage = "_Name", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                if ((this._Name != value))
                {
                    this._Name = value;
                }
            }
        }

        /// <summary>
        /// LanguageId is a varchar rather than a Guid like the other identifiers, so query
        /// comparisons against it are string comparisons whose case sensitivity follows the
        /// database collation.
        /// </summary>
        [Column(Storage = "_LanguageId", DbType = "VarChar(10) NOT NULL", CanBeNull = false)]
        public string LanguageId
        {
            get
            {
                return this._LanguageId;
            }
            set
            {
                if ((this._LanguageId != value))
                {
                    this._LanguageId = value;
                }
            }
        }

        [Column(Storage = "_PriceDisplayPosition", DbType = "TinyInt NOT NULL")]
        public byte PriceDisplayPosition
        {
            get
            {
                return this._PriceDisplayPosition;
            }
            set
            {
                if ((this._PriceDisplayPosition != value))
                {
                    this._PriceDisplayPosition = value;
                }
            }
        }

        /// <summary>
        /// Char(6) is fixed length, so SQL Server pads shorter values with trailing spaces: a
        /// stored four-character value comes back as that value plus two spaces, and comparisons in
        /// .NET code must allow for the padding.
        /// </summary>
        [Column(Storage = "_PriceDisplayColor", DbType = "Char(6) NOT NULL", CanBeNull = false)]
        public string PriceDisplayColor
        {
            get
            {
                return this._PriceDisplayColor;
            }
            set
            {
                if ((this._PriceDisplayColor != value))
                {
                    this._PriceDisplayColor = value;
                }
            }
        }

        /// <summary>
        /// The property is spelled DepartmentID while the others use Id; since the column name
        /// comes from the property name, the spelling must match the view's column exactly.
        /// </summary>
        [Column(Storage = "_DepartmentID", DbType = "UniqueIdentifier NOT NULL")]
        public Guid DepartmentID
        {
            get
            {
                return this._DepartmentID;
            }
            set
            {
                if ((this._DepartmentID != value))
                {
                    this._DepartmentID = value;
                }
            }
        }

        /// <summary>
        /// OrderNo is an int, so ordering by it in a query is numeric: 10 sorts after 9, which
        /// would not hold for a varchar column.
        /// </summary>
        [Column(Storage = "_OrderNo", DbType = "Int NOT NULL")]
        public int OrderNo
        {
            get
            {
                return this._OrderNo;
            }
            set
            {
                if ((this._OrderNo != value))
                {
                    this._OrderNo = value;
                }
            }
        }

        /// <summary>
        /// DefaulUnit keeps the view's spelling because the property name is the column name;
        /// changing it here alone would make queries reference a column the view does not have
        /// under the new name.
        /// </summary>
        [Column(Storage = "_DefaulUnit", DbType = "NVarChar(20) NOT NULL", CanBeNull = false)]
        public string DefaulUnit
        {
            get
            {
                return this._DefaulUnit;
            }
            set
            {
                if ((this._DefaulUnit != value))
                {
                    this._DefaulUnit = value;
                }
            }
        }

        [Column(Storage = "_IsByWeight", DbType = "Bit NOT NULL")]
        public bool IsByWeight
        {
            get
            {
                return this._IsByWeight;
            }
            set
            {
                if ((this._IsByWeight != value))
                {
                    this._IsByWeight = value;
                }
            }
        }

        /// <summary>
        /// Being VarChar, this text is stored in the database code page, so characters outside it
        /// are not kept as entered, unlike the NVarChar text columns above.
        /// </summary>
        [Column(Storage = "_GuestRequest", DbType = "VarChar(300)")]
        public string GuestRequest
        {
            get
            {
                return this._GuestRequest;
            }
            set
            {
                if ((this._GuestRequest != value))
                {
                    this._GuestRequest = value;
                }
            }
        }

        /// <summary>
        /// RecommandOrderNo is an int NOT NULL like OrderNo, so every row has a value and sorting
        /// on it in a query is numeric.
        /// </summary>
        [Column(Storage = "_RecommandOrderNo", DbType = "Int NOT NULL")]
        public int RecommandOrderNo
        {
            get
            {
                return this._RecommandOrderNo;
            }
            set
            {
                if ((this._RecommandOrderNo != value))
                {
                    this._RecommandOrderNo = value;
                }
            }
        }
    }
}
