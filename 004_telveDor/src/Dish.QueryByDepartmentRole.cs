/*
 * Lists department dishes page by page from ViewDepartmentDish through LINQ to SQL. The shorter
 * overload forwards to a QueryByDepartment overload with a trailing 1. QueryByDepartmentRole looks
 * up the department's ParentID, filters the view by language, parent, positive Status, type and
 * keyword, counts the matches, sorts by one of a fixed set of columns and cuts out one page.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace telveDor
{
    public partial class Dish
    {
        /// <summary>
        /// One page of a department's dishes (product type 1) of productTypeId (Guid.Empty: every
        /// type), as QueryByDepartment with the dish type.
        /// </summary>
        public List<ViewDepartmentDish> QueryByDepartment(string languageID, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, Guid department, Guid productTypeId)
        {
            return QueryByDepartment(languageID, keywords, sortExpression, sortDirection, pageSize, pageIndex, ref count, department, productTypeId, 1);
        }

        /// <summary>
        /// As Cigarette.QueryByDepartmentRole: one page of the dishes of departmentID's parent
        /// department, which the department may take over. count is written only when something
        /// matches; null is returned otherwise.
        /// </summary>
        public List<ViewDepartmentDish> QueryByDepartmentRole(string languageID, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, Guid departmentID, Guid productTypeId)
        {
            try
            {
                using (dbDataContext dc = new dbDataContext(ConnectString))
                {
                    // FirstOrDefault gives null for an unknown departmentID, so reading ParentID
                    // then throws and the catch below returns null.
                    var parentID = dc.Department.Where(x => x.DepartmentID == departmentID).FirstOrDefault().ParentID;
                    var k = from x in dc.ViewDepartmentDish
                            where x.LanguageId == languageID && x.DepartmentID == parentID && x.Status > 0
                            && (productTypeId == Guid.Empty || x.ProductTypeId == productTypeId)
                            && (string.IsNullOrEmpty(keywords) || x.Name.Contains(keywords) || x.ProductNo.Contains(keywords))
                            select x;
                    // An empty result returns before count is touched, so the caller's count keeps
                    // its previous value.
                    if (k.Count() == 0)
                        return null;
                    count = k.Count();
                    // Any direction other than empty or "asc" (in any case) sorts descending; an
                    // unrecognised sortExpression ignores the direction and orders by OrderNo
                    // descending.
                    bool asc = string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc";
                    switch ((sortExpression ?? "").ToLower())
                    {
                        case "name": k = asc ? k.OrderBy(c => c.Name) : k.OrderByDescending(c => c.Name); break;
                        case "productno": k = asc ? k.OrderBy(c => c.ProductNo) : k.OrderByDescending(c => c.ProductNo); break;
                        case "saleprice": k = asc ? k.OrderBy(c => c.SalePrice) : k.OrderByDescending(c => c.SalePrice); break;
                        case "departmentprice": k = asc ? k.OrderBy(c => c.DepartmentPrice) : k.OrderByDescending(c => c.DepartmentPrice); break;
                        case "checkintime": k = asc ? k.OrderBy(c => c.CheckInTime) : k.OrderByDescending(c => c.CheckInTime); break;
                        default: k = k.OrderByDescending(c => c.OrderNo); break;
                    }
                    // Pages are 1-based: pageSize 20 and pageIndex 3 skip 40 rows and return rows
                    // 41 to 60 of the sorted result.
                    return k.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                }
            }
            catch (Exception ex)
            {
                // Errors from the parent lookup or the query go to SetError and surface only as a
                // null list, the same result as no match.
                SetError("", ex);
                return null;
            }
        }
    }
}
