/*
 * Creates, updates, deletes, loads and lists set meals over dbo.ProductSet rows and the
 * viewDepartmentProductSet view. Each method opens its own dbDataContext on ConnectString,
 * disposes it before returning, and on any exception calls SetError and returns false or null, so
 * callers must check the result rather than expect a throw. Add, Update and Delete call
 * dbDataContext methods and treat a return of 0 as success, with Add keeping the new id in
 * ProductId. Load either copies a row into this instance or hands back a department view row.
 * Query filters, sorts and pages the view, and QueryByDepartmentRole looks up the parent
 * department and reruns Query for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace telveDor
{
    /// <summary>
    /// Set meals (套餐): the row of dbo.ProductSet (one per product and language) and its data
    /// methods, in the shape of SeasonDish and Cigarette. Lists return null when nothing
    /// matches, and count is written only when something does.
    /// </summary>
    public partial class ProductSet
    {
        #region 添加 修改 删除
        /// <summary>
        /// 添加套餐; the new product id is kept in ProductId.
        /// </summary>
        public bool Add(bool isRecommend, byte type, decimal salePrice, string productNo, Guid productTypeId, Guid departmentId, byte saleStatus, decimal departmentPrice, bool departmentRecommend, byte relationshipType, string languageId, string name, string summary, byte priceDisplayPosition, string priceDisplayColor, int orderNo)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    Guid? outID = Guid.Empty;
                    // outID starts as Guid.Empty and is overwritten through the ref parameter;
                    // only a return value of 0 counts as success.
                    if (db.ProductSetAdd(ref outID, isRecommend, type, salePrice, productNo, productTypeId, departmentId, saleStatus, departmentPrice, departmentRecommend, relationshipType, languageId, name, summary, priceDisplayPosition, priceDisplayColor, orderNo) == 0)
                    {
                        // If outID comes back null, Value throws InvalidOperationException, which
                        // the catch turns into SetError and false. The ProductId setter also
                        // throws if a Product was already loaded or assigned on this instance.
                        this.ProductId = outID.Value;
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                return false;
            }
        }

        public bool Update(Guid productId, bool isRecommend, byte type, decimal salePrice, string productNo, Guid productTypeId, byte relationshipType, string languageId, string name, string summary, byte saleStatus, decimal departmentPrice, bool departmentRecommend, Guid departmentID, byte priceDisplayPosition, string priceDisplayColor, int orderNo)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Any non-zero return gives false without calling SetError, so a refused
                    // update and a failed one differ only in whether an error was recorded.
                    return db.ProductSetUpdate(productId, isRecommend, type, salePrice, productNo, productTypeId, relationshipType, languageId, name, summary, saleStatus, departmentPrice, departmentRecommend, departmentID, priceDisplayPosition, priceDisplayColor, orderNo) == 0;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                return false;
            }
        }

        public bool Delete(Guid productID)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Goes through ProductDelete, the product-level call, passing only the product
                    // id.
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
                    // False both when no DepartmentProduct row links the two ids and when the
                    // query throws.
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
                    // ProductId plus LanguageId is the primary key, so at most one row is
                    // expected; if more matched, SingleOrDefault would throw and the method would
                    // return false.
                    ProductSet p = db.ProductSet.SingleOrDefault(x => x.ProductId == productID && x.LanguageId == languageID);
                    if (p == null)
                        return false;
                    // Writes the backing fields directly, so no PropertyChanging/PropertyChanged
                    // events or partial hooks fire and the ProductId setter's foreign-key check is
                    // skipped. The Language and Product references are left untouched.
                    this._LanguageId = p.LanguageId;
                    this._ProductId = p.ProductId;
                    this._ID = p.ID;
                    this._Name = p.Name;
                    this._Summary = p.Summary;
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
        public bool Load(Guid productID, string languageID, Guid departmentID, ref viewDepartmentProductSet view)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Rows with Status of 0 or less are treated as absent; on false, view keeps
                    // whatever the caller passed in.
                    viewDepartmentProductSet v = db.viewDepartmentProductSet.SingleOrDefault(x => x.ProductId == productID && x.LanguageId == languageID && x.DepartmentID == departmentID && x.Status > 0);
                    if (v == null)
                        return false;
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
        /// One page of the set meals of departmentID of productTypeId (Guid.Empty: every type)
        /// whose name, number or summary contains keywords.
        /// </summary>
        public List<viewDepartmentProductSet> Query(string languageID, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, Guid departmentID, Guid productTypeId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // The query is deferred. Guid.Empty for productTypeId or a null or empty
                    // keywords string removes that filter, so both together list every active set
                    // meal of the department in that language.
                    var k = from x in db.viewDepartmentProductSet
                            where x.LanguageId == languageID && x.DepartmentID == departmentID && x.Status > 0
                            && (productTypeId == Guid.Empty || x.ProductTypeId == productTypeId)
                            && (string.IsNullOrEmpty(keywords) || x.Name.Contains(keywords) || x.ProductNo.Contains(keywords) || x.Summary.Contains(keywords))
                            select x;
                    // Each Count() sends its own count query to the database. When nothing
                    // matches, null is returned and count keeps its prior value.
                    if (k.Count() == 0)
                        return null;
                    count = k.Count();
                    // Ascending when sortDirection is null, empty or "asc" in any case; any other
                    // text sorts descending.
                    bool asc = string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc";
                    // A null or unknown sortExpression falls to the default, OrderNo descending,
                    // whatever sortDirection says.
                    switch ((sortExpression ?? "").ToLower())
                    {
                        case "name": k = asc ? k.OrderBy(c => c.Name) : k.OrderByDescending(c => c.Name); break;
                        case "productno": k = asc ? k.OrderBy(c => c.ProductNo) : k.OrderByDescending(c => c.ProductNo); break;
                        case "saleprice": k = asc ? k.OrderBy(c => c.SalePrice) : k.OrderByDescending(c => c.SalePrice); break;
                        case "departmentprice": k = asc ? k.OrderBy(c => c.DepartmentPrice) : k.OrderByDescending(c => c.DepartmentPrice); break;
                        case "salestatus": k = asc ? k.OrderBy(c => c.SaleStatus) : k.OrderByDescending(c => c.SaleStatus); break;
                        case "checkintime": k = asc ? k.OrderBy(c => c.CheckInTime) : k.OrderByDescending(c => c.CheckInTime); break;
                        case "orderno": k = asc ? k.OrderBy(c => c.OrderNo) : k.OrderByDescending(c => c.OrderNo); break;
                        default: k = k.OrderByDescending(c => c.OrderNo); break;
                    }
                    // pageIndex is 1-based: with pageSize 10 and pageIndex 3, Skip(20).Take(10)
                    // returns rows 21–30. A page past the end yields an empty list, not null,
                    // while count still holds the full total.
                    return k.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                return null;
            }
        }

        /// <summary>
        /// As Query, for the set meals of departmentID's parent department.
        /// </summary>
        public List<viewDepartmentProductSet> QueryByDepartmentRole(string languageID, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, Guid departmentID, Guid productTypeId)
        {
            try
            {
                Guid parentID;
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // A missing department makes FirstOrDefault return null and throws
                    // NullReferenceException. A null ParentID throws InvalidOperationException.
                    // Both reach the catch and give null.
                    parentID = db.Department.Where(x => x.DepartmentID == departmentID).FirstOrDefault().ParentID.Value;
                }
                // The lookup context is already disposed here; Query opens its own context and
                // writes count exactly as a direct call would.
                return Query(languageID, keywords, sortExpression, sortDirection, pageSize, pageIndex, ref count, parentID, productTypeId);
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
