/*
 * Reads and writes drink products with LINQ to SQL, each method opening and disposing its own
 * dbDataContext from ConnectString. Writes go through the DrinkAdd, DrinkUpdate and ProductDelete
 * procedures, where a return of 0 means success, and the overloads without summary and unit
 * forward with empty strings. Reads use the Drink table and the viewDepartmentDrink and
 * viewCuisinesDrink views, each view query requiring Status above 0. Query filters and counts,
 * Page picks the order, and QueryByDepartmentRole resolves the parent department before delegating
 * to Query. Failures go to SetError and become false or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace telveDor
{
    /// <summary>
    /// Drink products: the row of dbo.Drink (one per product and language) and its data methods,
    /// in the shape of SeasonDish and Cigarette. Lists return null when nothing matches, and
    /// count is written only when something does.
    /// </summary>
    public partial class Drink
    {
        #region 添加 修改
        /// <summary>
        /// 添加酒水; the new product id is kept in ProductId.
        /// </summary>
        public bool Add(string name, string languageId, Guid departmentId, string year, string place, string capacity, string temperature, string precision, bool isRecommend, byte type, decimal salePrice, string productNo, Guid productTypeId, byte saleStatus, decimal departmentPrice, bool departmentRecommend, byte relationshipType, byte priceDisplayPosition, string priceDisplayColor, string summary, string unit, int orderNo, string guestRequest, bool isByWeight)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // The procedure writes the new product id back through outID; ProductId on
                    // this instance is set only when the procedure returns 0, so a failed add
                    // leaves it unchanged.
                    Guid? outID = Guid.Empty;
                    if (db.DrinkAdd(ref outID, name, languageId, departmentId, year, place, capacity, temperature, precision, isRecommend, type, salePrice, productNo, productTypeId, saleStatus, departmentPrice, departmentRecommend, relationshipType, priceDisplayPosition, priceDisplayColor, summary, unit, orderNo, guestRequest, isByWeight) == 0)
                    {
                        this.ProductId = outID.Value;
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
                // Exceptions go to SetError, and Add then reports false, as it does for a non-zero
                // procedure result.
                SetError("", e);
                return false;
            }
        }

        /// <summary>
        /// 添加酒水 without summary and unit (imports).
        /// </summary>
        public bool Add(string name, string languageId, Guid departmentId, string year, string place, string capacity, string temperature, string precision, bool isRecommend, byte type, decimal salePrice, string productNo, Guid productTypeId, byte saleStatus, decimal departmentPrice, bool departmentRecommend, byte relationshipType, byte priceDisplayPosition, string priceDisplayColor, int orderNo, string guestRequest, bool isByWeight)
        {
            // Summary and unit are stored through the full overload as empty strings, not null.
            return Add(name, languageId, departmentId, year, place, capacity, temperature, precision, isRecommend, type, salePrice, productNo, productTypeId, saleStatus, departmentPrice, departmentRecommend, relationshipType, priceDisplayPosition, priceDisplayColor, "", "", orderNo, guestRequest, isByWeight);
        }

        /// <summary>
        /// 修改酒水 in one language (a missing language row is added by the procedure).
        /// </summary>
        public bool Update(Guid productId, string name, string languageId, Guid departmentId, string year, string place, string capacity, string temperature, string precision, bool isRecommend, byte type, decimal salePrice, string productNo, Guid productTypeId, byte saleStatus, decimal departmentPrice, bool departmentRecommend, byte relationshipType, byte priceDisplayPosition, string priceDisplayColor, string summary, string unit, int orderNo, string guestRequest, bool isByWeight)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // The result is true only when DrinkUpdate returns 0; any other code is false
                    // without a call to SetError.
                    return db.DrinkUpdate(productId, name, languageId, departmentId, year, place, capacity, temperature, precision, isRecommend, type, salePrice, productNo, productTypeId, saleStatus, departmentPrice, departmentRecommend, relationshipType, priceDisplayPosition, priceDisplayColor, summary, unit, orderNo, guestRequest, isByWeight) == 0;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                return false;
            }
        }

        /// <summary>
        /// Same as the full Update, with summary and unit passed as empty strings.
        /// </summary>
        public bool Update(Guid productId, string name, string languageId, Guid departmentId, string year, string place, string capacity, string temperature, string precision, bool isRecommend, byte type, decimal salePrice, string productNo, Guid productTypeId, byte saleStatus, decimal departmentPrice, bool departmentRecommend, byte relationshipType, byte priceDisplayPosition, string priceDisplayColor, int orderNo, string guestRequest, bool isByWeight)
        {
            return Update(productId, name, languageId, departmentId, year, place, capacity, temperature, precision, isRecommend, type, salePrice, productNo, productTypeId, saleStatus, departmentPrice, departmentRecommend, relationshipType, priceDisplayPosition, priceDisplayColor, "", "", orderNo, guestRequest, isByWeight);
        }

        /// <summary>
        /// 修改名称 (the Chinese row)
        /// </summary>
        public bool Update(Guid productID, string name)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Only the zh-cn row is renamed; if it is missing, v is null, the assignment
                    // throws, and the catch returns false.
                    Drink v = db.Drink.Where(x => x.ProductId == productID && x.LanguageId == "zh-cn").SingleOrDefault();
                    v.Name = name;
                    // The row is tracked by this context, so SubmitChanges sends just the changed
                    // Name.
                    db.SubmitChanges();
                    return true;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                return false;
            }
        }
        #endregion

        #region 删除
        public bool Delete(Guid productID)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // ProductDelete takes only the product id, so no language is chosen here; a
                    // return of 0 means success.
                    return db.ProductDelete(productID) == 0;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                return false;
            }
        }

        /// <summary>
        /// Whether the department has this product (a DepartmentProduct row).
        /// </summary>
        public bool CheckDelete(Guid departmentID, Guid productID)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // A database error also yields false, so the caller cannot tell it apart from
                    // a missing DepartmentProduct row.
                    return db.DepartmentProduct.Any(x => x.DepartmentID == departmentID && x.ProductId == productID);
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                return false;
            }
        }
        #endregion

        #region 加载 列表
        /// <summary>
        /// Loads the row of this product and language into this instance.
        /// </summary>
        public bool Load(Guid productID, string languageID)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // SingleOrDefault gives null when no row matches and throws when more than one
                    // does, which the catch turns into false.
                    Drink d = db.Drink.SingleOrDefault(x => x.ProductId == productID && x.LanguageId == languageID);
                    if (d == null)
                        return false;
                    // Values are copied into the backing fields, not through the properties, so no
                    // change events fire and the foreign-key checks in the LanguageId and
                    // ProductId setters are skipped; the Language and Product associations are not
                    // filled.
                    this._LanguageId = d.LanguageId;
                    this._ProductId = d.ProductId;
                    this._ID = d.ID;
                    this._Name = d.Name;
                    this._Year = d.Year;
                    this._Place = d.Place;
                    this._Capacity = d.Capacity;
                    this._Temperature = d.Temperature;
                    this._Precision = d.Precision;
                    this._Summary = d.Summary;
                    this._Unit = d.Unit;
                    return true;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                return false;
            }
        }

        /// <summary>
        /// The department's view row of this product and language.
        /// </summary>
        public bool Load(Guid productID, string languageID, Guid departmentID, ref viewDepartmentDrink view)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Only rows with Status above 0 are found; a row with a lower Status loads as
                    // false, exactly like a missing one.
                    viewDepartmentDrink v = db.viewDepartmentDrink.SingleOrDefault(x => x.ProductId == productID && x.LanguageId == languageID && x.DepartmentID == departmentID && x.Status > 0);
                    if (v == null)
                        return false;
                    // view is assigned only on success, so on false the caller's variable keeps
                    // whatever it held.
                    view = v;
                    return true;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                return false;
            }
        }

        /// <summary>
        /// Applies only the ordering; callers do the paging. An empty or "asc" direction (any case)
        /// sorts ascending and anything else descending, while an unknown or null sortExpression
        /// always orders by OrderNo descending; "orderno" itself honours the direction.
        /// </summary>
        private static IQueryable<viewDepartmentDrink> Page(IQueryable<viewDepartmentDrink> k, string sortExpression, string sortDirection)
        {
            bool asc = string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc";
            switch ((sortExpression ?? "").ToLower())
            {
                case "name": return asc ? k.OrderBy(c => c.Name) : k.OrderByDescending(c => c.Name);
                case "productno": return asc ? k.OrderBy(c => c.ProductNo) : k.OrderByDescending(c => c.ProductNo);
                case "saleprice": return asc ? k.OrderBy(c => c.SalePrice) : k.OrderByDescending(c => c.SalePrice);
                case "departmentprice": return asc ? k.OrderBy(c => c.DepartmentPrice) : k.OrderByDescending(c => c.DepartmentPrice);
                case "salestatus": return asc ? k.OrderBy(c => c.SaleStatus) : k.OrderByDescending(c => c.SaleStatus);
                case "checkintime": return asc ? k.OrderBy(c => c.CheckInTime) : k.OrderByDescending(c => c.CheckInTime);
                case "orderno": return asc ? k.OrderBy(c => c.OrderNo) : k.OrderByDescending(c => c.OrderNo);
                default: return k.OrderByDescending(c => c.OrderNo);
            }
        }

        /// <summary>
        /// One page of the drinks of departmentID of productTypeId (Guid.Empty: every type) whose
        /// name, number, year or place contains keywords.
        /// </summary>
        public List<viewDepartmentDrink> Query(string languageID, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, Guid departmentID, Guid productTypeId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Guid.Empty as productTypeId and a null or empty keywords each disable their
                    // filter, so with both the query returns every drink of the department in that
                    // language whose Status is above 0.
                    var k = from x in db.viewDepartmentDrink
                            where x.LanguageId == languageID && x.DepartmentID == departmentID && x.Status > 0
                            && (productTypeId == Guid.Empty || x.ProductTypeId == productTypeId)
                            && (string.IsNullOrEmpty(keywords) || x.Name.Contains(keywords) || x.ProductNo.Contains(keywords) || x.Year.Contains(keywords) || x.Place.Contains(keywords))
                            select x;
                    // On no match null is returned before count is written, so the caller's count
                    // keeps its old value.
                    if (k.Count() == 0)
                        return null;
                    count = k.Count();
                    // Ordering comes before Skip and Take so each page is cut from one sorted
                    // sequence; pageIndex is 1-based, e.g. pageSize 10 and pageIndex 2 skip 10
                    // rows and return rows 11 to 20.
                    return Page(k, sortExpression, sortDirection).Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from the count, goes to SetError and comes back as
                // null, the same result as no match.
                SetError("", e);
                return null;
            }
        }

        /// <summary>
        /// As Query, for the drinks of departmentID's parent department.
        /// </summary>
        public List<viewDepartmentDrink> QueryByDepartmentRole(string languageID, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, Guid departmentID, Guid productTypeId)
        {
            try
            {
                // The lookup context is disposed before Query opens its own, so the two run in
                // separate contexts.
                Guid parentID;
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // An unknown departmentID makes FirstOrDefault return null, and a department
                    // without a parent makes ParentID.Value throw; either way the catch returns
                    // null.
                    parentID = db.Department.Where(x => x.DepartmentID == departmentID).FirstOrDefault().ParentID.Value;
                }
                // count is written by Query, under its rule that nothing is written when no drink
                // matches.
                return Query(languageID, keywords, sortExpression, sortDirection, pageSize, pageIndex, ref count, parentID, productTypeId);
            }
            catch (Exception e)
            {
                SetError("", e);
                return null;
            }
        }

        /// <summary>
        /// The department's drinks of one dish category, in language (empty: every language).
        /// </summary>
        public List<viewCuisinesDrink> ListByCuisines(Guid cuisinesId, string language, Guid departmentId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // An empty language matches every language, so one product can appear once per
                    // language; within one OrderNo, rows are ordered by ProductId and then
                    // LanguageId, all descending.
                    var v = from x in db.viewCuisinesDrink
                            where x.Status > 0 && x.CuisinesId == cuisinesId && (x.LanguageId == language || language == "") && x.DepartmentID == departmentId
                            orderby x.OrderNo descending, x.ProductId descending, x.LanguageId descending
                            select x;
                    // Count and ToList each send the query to the database, so the list is read in
                    // a second round trip.
                    if (v.Count() != 0)
                        return v.ToList();
                    return null;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                return null;
            }
        }
        #endregion
    }
}
