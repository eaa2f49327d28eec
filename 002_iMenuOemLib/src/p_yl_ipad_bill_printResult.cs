/*
 * Defines a plain LINQ to SQL result type whose properties are bound to result columns by
 * ColumnAttribute. When rows are read, LINQ to SQL creates an instance with the parameterless
 * constructor and, because each attribute names a Storage field, writes that private field
 * directly instead of calling the setter. Setters assign only when the incoming value differs and
 * raise no change notification, so instances carry no tracking state. Columns are matched to
 * members by name, not position, so reordering properties is harmless, but renaming a property
 * needs a Name on its attribute to keep the binding.
 */
namespace iMenuOemLib
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using System;

	/// <summary>
	/// Every string column here except restaurantename is marked NOT NULL and CanBeNull=false;
	/// restaurantename has no CanBeNull setting, so it is the only string that may arrive as null.
	/// </summary>
	public class p_yl_ipad_bill_printResult
	{
		private string _restaurantName;

		private string _restaurantename;

		private string _accnt;

		private string _deptpl;

		private string _tablename;

		private string _employeename;

		/// <summary>
		/// Backing fields are what LINQ to SQL fills during materialization, so any logic added to
		/// a setter will not run for rows read from the database.
		/// </summary>
		private int _gsts;

		private System.DateTime _logdate;

		private string _empid;

		private decimal _rate1;

		private decimal _rate2;

		private decimal _dsc;

		private decimal _srv;

		private decimal _charge;

		private decimal _credit;

		private decimal _bal;

		private char _class;

		private int _mnumber;

		private int _tnumber;

		private string _code;

		private string _unit;

		private decimal _price;

		private string _name;

		private string _ename;

		private decimal _number;

		private decimal _amount;

		private System.DateTime _logdate1;

		private string _empid1;

		private string _tocode;

		/// <summary>
		/// LINQ to SQL needs a parameterless constructor to build each row, so removing or
		/// replacing it with one that takes arguments breaks materialization.
		/// </summary>
		public p_yl_ipad_bill_printResult()
		{
		}

		/// <summary>
		/// The VarChar(16) width describes the column only; the setter does not enforce it, so a
		/// longer string assigned in code is kept as is.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_restaurantName", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string restaurantName
		{
			get
			{
				return this._restaurantName;
			}
			set
			{
				// String inequality here is ordinal value comparison, so assigning an equal string
				// with a different reference leaves the field unchanged.
				if ((this._restaurantName != value))
				{
					this._restaurantName = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_restaurantename", DbType="VarChar(32)")]
		public string restaurantename
		{
			get
			{
				return this._restaurantename;
			}
			set
			{
				if ((this._restaurantename != value))
				{
					this._restaurantename = value;
				}
			}
		}

		/// <summary>
		/// Char(11) is fixed width, so SQL Server pads shorter values with trailing spaces, and
		/// comparisons against trimmed strings in code will not match unless the value is trimmed
		/// first.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_accnt", DbType="Char(11) NOT NULL", CanBeNull=false)]
		public string accnt
		{
			get
			{
				return this._accnt;
			}
			set
			{
				if ((this._accnt != value))
				{
					this._accnt = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_deptpl", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string deptpl
		{
			get
			{
				return this._deptpl;
			}
			set
			{
				if ((this._deptpl != value))
				{
					this._deptpl = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tablename", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string tablename
		{
			get
			{
				return this._tablename;
			}
			set
			{
				if ((this._tablename != value))
				{
					this._tablename = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_employeename", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string employeename
		{
			get
			{
				return this._employeename;
			}
			set
			{
				if ((this._employeename != value))
				{
					this._employeename = value;
				}
			}
		}

		/// <summary>
		/// Int NOT NULL maps to a non-nullable int, so the column cannot carry a NULL into this
		/// property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gsts", DbType="Int NOT NULL")]
		public int gsts
		{
			get
			{
				return this._gsts;
			}
			set
			{
				if ((this._gsts != value))
				{
					this._gsts = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_logdate", DbType="DateTime NOT NULL")]
		public System.DateTime logdate
		{
			get
			{
				return this._logdate;
			}
			set
			{
				// DateTime inequality compares ticks only, so a value differing solely in Kind
				// counts as equal and is not stored.
				if ((this._logdate != value))
				{
					this._logdate = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_empid", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string empid
		{
			get
			{
				return this._empid;
			}
			set
			{
				if ((this._empid != value))
				{
					this._empid = value;
				}
			}
		}

		/// <summary>
		/// Decimal(20,4) keeps four places after the point and up to 16 before it; for example,
		/// 1234.56789 stored in this column would come back rounded to 1234.5679.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rate1", DbType="Decimal(20,4) NOT NULL")]
		public decimal rate1
		{
			get
			{
				return this._rate1;
			}
			set
			{
				if ((this._rate1 != value))
				{
					this._rate1 = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rate2", DbType="Decimal(20,4) NOT NULL")]
		public decimal rate2
		{
			get
			{
				return this._rate2;
			}
			set
			{
				if ((this._rate2 != value))
				{
					this._rate2 = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dsc", DbType="Decimal(20,4) NOT NULL")]
		public decimal dsc
		{
			get
			{
				return this._dsc;
			}
			set
			{
				if ((this._dsc != value))
				{
					this._dsc = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_srv", DbType="Decimal(20,4) NOT NULL")]
		public decimal srv
		{
			get
			{
				return this._srv;
			}
			set
			{
				if ((this._srv != value))
				{
					this._srv = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_charge", DbType="Decimal(20,4) NOT NULL")]
		public decimal charge
		{
			get
			{
				return this._charge;
			}
			set
			{
				if ((this._charge != value))
				{
					this._charge = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_credit", DbType="Decimal(20,4) NOT NULL")]
		public decimal credit
		{
			get
			{
				return this._credit;
			}
			set
			{
				if ((this._credit != value))
				{
					this._credit = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bal", DbType="Decimal(20,4) NOT NULL")]
		public decimal bal
		{
			get
			{
				return this._bal;
			}
			set
			{
				if ((this._bal != value))
				{
					this._bal = value;
				}
			}
		}

		/// <summary>
		/// The property name is escaped with @ because class is a C# keyword, and Name="class"
		/// keeps the column binding to the unescaped name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="class", Storage="_class", DbType="Char(1) NOT NULL")]
		public char @class
		{
			get
			{
				return this._class;
			}
			set
			{
				// Char NOT NULL with a non-nullable char means one character per row; a fixed
				// Char(1) column padded from an empty value arrives as a space.
				if ((this._class != value))
				{
					this._class = value;
				}
			}
		}

		/// <summary>
		/// mnumber and tnumber are separate Int NOT NULL columns with identical handling; nothing
		/// here links or checks one against the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mnumber", DbType="Int NOT NULL")]
		public int mnumber
		{
			get
			{
				return this._mnumber;
			}
			set
			{
				if ((this._mnumber != value))
				{
					this._mnumber = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tnumber", DbType="Int NOT NULL")]
		public int tnumber
		{
			get
			{
				return this._tnumber;
			}
			set
			{
				if ((this._tnumber != value))
				{
					this._tnumber = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_code", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string code
		{
			get
			{
				return this._code;
			}
			set
			{
				if ((this._code != value))
				{
					this._code = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_unit", DbType="VarChar(4) NOT NULL", CanBeNull=false)]
		public string unit
		{
			get
			{
				return this._unit;
			}
			set
			{
				if ((this._unit != value))
				{
					this._unit = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_price", DbType="Decimal(20,4) NOT NULL")]
		public decimal price
		{
			get
			{
				return this._price;
			}
			set
			{
				if ((this._price != value))
				{
					this._price = value;
				}
			}
		}

		/// <summary>
		/// NVarChar(80) holds Unicode text, unlike the VarChar columns above, so name and ename can
		/// carry characters outside the database code page.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="NVarChar(80) NOT NULL", CanBeNull=false)]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				if ((this._name != value))
				{
					this._name = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ename", DbType="NVarChar(80) NOT NULL", CanBeNull=false)]
		public string ename
		{
			get
			{
				return this._ename;
			}
			set
			{
				if ((this._ename != value))
				{
					this._ename = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_number", DbType="Decimal(20,4) NOT NULL")]
		public decimal number
		{
			get
			{
				return this._number;
			}
			set
			{
				if ((this._number != value))
				{
					this._number = value;
				}
			}
		}

		/// <summary>
		/// amount is read straight from its column; nothing in this class derives it from price and
		/// number, so any relation between them is up to the query that produces the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_amount", DbType="Decimal(20,4) NOT NULL")]
		public decimal amount
		{
			get
			{
				return this._amount;
			}
			set
			{
				if ((this._amount != value))
				{
					this._amount = value;
				}
			}
		}

		/// <summary>
		/// logdate1 and empid1 repeat the types and widths of logdate and empid under separate
		/// column names; each pair is independent, and setting one never changes the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_logdate1", DbType="DateTime NOT NULL")]
		public System.DateTime logdate1
		{
			get
			{
				return this._logdate1;
			}
			set
			{
				if ((this._logdate1 != value))
				{
					this._logdate1 = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_empid1", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string empid1
		{
			get
			{
				return this._empid1;
			}
			set
			{
				if ((this._empid1 != value))
				{
					this._empid1 = value;
				}
			}
		}

		/// <summary>
		/// VarChar(3) is the narrowest column here; like the other widths it is not checked by the
		/// setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tocode", DbType="VarChar(3) NOT NULL", CanBeNull=false)]
		public string tocode
		{
			get
			{
				return this._tocode;
			}
			set
			{
				if ((this._tocode != value))
				{
					this._tocode = value;
				}
			}
		}
	}
}
