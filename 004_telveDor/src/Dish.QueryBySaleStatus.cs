/*
 * Reads one page of department dish rows through a LINQ to SQL data context, together with the
 * total number of matching rows. The method builds a filtered query and counts it. It then applies
 * a sort chosen by name and direction, and only then fetches the requested page. The query is lazy
 * and reaches the database only at the Count and ToList calls. All of this happens inside one data
 * context that is disposed before the method returns, so callers always receive a materialized
 * list or null. Any exception is handed to the inherited SetError and turns into a null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq.Mapping;
using System.Data.Linq;
namespace telveDor
{
    public partial class Dish : Base, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Returns one page of a department's dishes in one language and sale status, and writes
        /// the total match count to count. Returns null when nothing matches or when an error
        /// occurs, and in both cases count is left unchanged, so callers should reset it before the
        /// call. A non-empty keywords argument keeps only dishes whose name contains it.
        /// </summary>
        public List<ViewDepartmentDish> QueryByDepartment(string languageID, string keywords, 
            string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, Guid department,byte saleStatus)
        {
            // Every failure from the database, the sort switch or paging ends up in the catch
            // below, so the caller sees null rather than an exception.
            try
            {
                // The context is disposed when this block ends. That is why the page is turned
                // into a List with ToList before returning. Handing back the IQueryable itself
                // would leave the caller holding a query whose context is already gone.
                using (dbDataContext db = new dbDataContext(base.ConnectString))
                {
                    // This only builds the query; nothing runs yet. Rows with Status of zero or
                    // below are excluded. Language, department and sale status must all match
                    // exactly.
                    IQueryable<ViewDepartmentDish> result = from x in db.ViewDepartmentDish
                                                            where x.LanguageId == languageID
                                                            && x.Status > 0
                                                            && x.DepartmentID == department && x.SaleStatus == saleStatus
                                                            select x;
                    // A null or empty keywords value skips the name filter entirely. Otherwise
                    // Contains is translated into the SQL text match, so the comparison follows
                    // the database's rules rather than .NET string comparison.
                    if (!string.IsNullOrEmpty(keywords))
                        result = result.Where(x => x.Name.Contains(keywords));
                    // Sets a default newest-first order by check-in time. The switch below then
                    // applies its own OrderBy or OrderByDescending on top of this query.
                    result = result.OrderByDescending(x => x.CheckInTime);
                    // Each Count() call sends a count query to the database. When there are no
                    // matches, the method falls through to return null, and count keeps whatever
                    // value the caller passed in.
                    if (result.Count() != 0)
                    {
                        // The total is written before sorting and paging. If a later step throws,
                        // count already holds the total even though the method returns null.
                        count = result.Count();

                        // A null sortExpression throws here, after count has been set. The call
                        // then returns null with count holding the total. Lowercasing makes the
                        // match case-insensitive, so "SalePrice" and "saleprice" pick the same
                        // case.
                        switch (sortExpression.ToLower())
                        {
                            // In every case, a null or empty direction or "asc" in any letter case
                            // sorts ascending, and any other text sorts descending. For example,
                            // "DESC", "desc" and "down" all give descending order.
                            case "status":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.Status);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.Status);
                                }
                                break;
                            case "checkintime":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.CheckInTime);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.CheckInTime);
                                }
                                break;
                            // Names are compared by the database's ordering of strings, not by
                            // .NET culture rules.
                            case "name":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.Name);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.Name);
                                }
                                break;
                            // The where clause already fixes LanguageId to a single value, so
                            // every row ties on this key and the order among them is not set by
                            // this case.
                            case "languageid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.LanguageId);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.LanguageId);
                                }
                                break;
                            case "brief":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.Brief);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.Brief);
                                }
                                break;
                            case "calorie":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.Calorie);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.Calorie);
                                }
                                break;
                            case "comment":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.Comment);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.Comment);
                                }
                                break;
                            case "commentnum":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.CommentNum);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.CommentNum);
                                }
                                break;
                            case "dishvoicefile":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.DishVoiceFile);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.DishVoiceFile);
                                }
                                break;
                            case "isrecommend":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.IsRecommend);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.IsRecommend);
                                }
                                break;
                            case "material":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.Material);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.Material);
                                }
                                break;
                            case "productno":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.ProductNo);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.ProductNo);
                                }
                                break;
                            // Sorts on the sale price column, which is separate from the
                            // DepartmentPrice column handled by the "departmentprice" case.
                            case "saleprice":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.SalePrice);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.SalePrice);
                                }
                                break;
                            case "scorecount":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.ScoreCount);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.ScoreCount);
                                }
                                break;
                            case "type":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.Type);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.Type);
                                }
                                break;
                            case "unit":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.Unit);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.Unit);
                                }
                                break;
                            // SaleStatus is also fixed to one value by the where clause, so this
                            // sort leaves all rows tied on its key, just like the "languageid"
                            // case.
                            case "salestatus":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.SaleStatus);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.SaleStatus);
                                }
                                break;
                            case "departmentprice":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.DepartmentPrice);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.DepartmentPrice);
                                }
                                break;
                            case "departmentrecommend":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.DepartmentRecommend);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.DepartmentRecommend);
                                }
                                break;
                            // The key must be passed as this exact comma-joined text, in any
                            // letter case. It sorts by OrderNo and breaks ties by ProductId, and
                            // both keys follow the same direction.
                            case "orderno,dishid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    result = result.OrderBy(c => c.OrderNo).ThenBy(c => c.ProductId);
                                }
                                else
                                {
                                    result = result.OrderByDescending(c => c.OrderNo).ThenByDescending(c => c.ProductId);
                                }
                                break;
                            // An unknown or empty sort name falls back to newest check-in first,
                            // and sortDirection is ignored in that case.
                            default:
                                result = result.OrderByDescending(c => c.CheckInTime);
                                break;
                        }

                        // pageIndex starts at 1. For example, with pageSize 20 and pageIndex 3,
                        // the query skips 20 × 2 = 40 rows and takes rows 41 to 60. A page past
                        // the last match returns an empty list rather than null, while count still
                        // holds the full total.
                        List<ViewDepartmentDish> list = result.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList<ViewDepartmentDish>();
                        // Return result to page
                        return list;
                    }
                    // Reached only when the count above was zero.
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The exception goes to the inherited SetError with an empty string as its first
                // argument. The method then returns the same null as the no-match case, so callers
                // cannot tell the two apart from the return value alone.
                SetError("", ex);
                return null;
            }
        }
    }
}
