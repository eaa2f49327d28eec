/*
 * Pages through active dish rows of the viewCuisinesProduct view for one department and one
 * cuisine. QueryByCuisines narrows the rows by language, status and an optional name keyword. It
 * then reports the total through the count ref parameter, orders the rows by a column name chosen
 * from the sortExpression text, and returns one page of rows. Errors and empty results both come
 * back as null, and the exception text is kept in ErrorMessage.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Data.Linq.Mapping;
using System.Linq;

namespace telveDor
{
    /// <summary>
    /// 菜品信息类
    /// </summary>
    public partial class Dish : Base, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// 查询菜品信息列表
        /// </summary>
        /// <param name="languageID">语言</param>
        /// <param name="keywords">关键字</param>
        /// <param name="sortExpression">排序字段</param>
        /// <param name="sortDirection">排序顺序</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="count">结果总数</param>
        /// <param name="cuisinesId">菜系编号</param>
        public List<viewCuisinesProduct> QueryByCuisines(string languageID, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex,
            ref int? count, Guid cuisinesId, Guid departmentId)
        {
            // Every failure in here ends up in the catch below, which returns null. That includes
            // a failed connection, a failed query, or a null sortExpression reaching ToLower.
            try
            {
                // The context is disposed when this block ends. The page must therefore be turned
                // into a list with ToList inside the block, because the query is deferred and only
                // runs when it is enumerated.
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // An empty languageID skips the language test, so every language is returned.
                    // Only rows with Status above zero are kept. Department and cuisine must both
                    // match exactly.
                    var list = db.viewCuisinesProduct.Where(x => (x.LanguageId == languageID || languageID == "") && x.Status > 0 && x.DepartmentID == departmentId && x.CuisinesId == cuisinesId);
                    // Null or empty keywords add no filter. Otherwise a row's Name must contain
                    // the keywords text as a substring.
                    if (!string.IsNullOrEmpty(keywords))
                        list = list.Where(x => x.Name.Contains(keywords));
                    // This sets a default ordering by OrderNo before the count and the chosen sort
                    // are applied.
                    list = list.OrderBy(x => x.OrderNo);
                        
                    
                    // When nothing matches, the method returns null rather than an empty list, and
                    // count keeps whatever value the caller passed in.
                    if (list.Count() != 0)
                    {
                        // The total is counted before paging, so it covers all matching rows. For
                        // example, 23 matches with pageSize 10 gives count 23 even though only up
                        // to 10 rows come back.
                        count = list.Count();
                        // The column name is matched case-insensitively, so "Name", "NAME" and
                        // "name" all pick the same case.
                        switch (sortExpression.ToLower())
                        {
                            case "status":
                                // The same direction rule holds in each case: null, empty or "asc"
                                // in any letter case sorts ascending, and any other text, such as
                                // "desc" or "down", sorts descending.
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    list = list.OrderBy(c => c.Status);
                                else
                                    list = list.OrderByDescending(c => c.Status);
                                break;
                            case "name":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    list = list.OrderBy(c => c.Name);
                                else
                                    list = list.OrderByDescending(c => c.Name);
                                break;
                            case "languageid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    list = list.OrderBy(c => c.LanguageId);
                                else
                                    list = list.OrderByDescending(c => c.LanguageId);
                                break;
                            case "brief":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    list = list.OrderBy(c => c.Brief);
                                else
                                    list = list.OrderByDescending(c => c.Brief);
                                break;
                            case "calorie":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    list = list.OrderBy(c => c.Calorie);
                                else
                                    list = list.OrderByDescending(c => c.Calorie);
                                break;
                            case "comment":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    list = list.OrderBy(c => c.Comment);
                                else
                                    list = list.OrderByDescending(c => c.Comment);
                                break;
                            case "commentnum":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    list = list.OrderBy(c => c.CommentNum);
                                else
                                    list = list.OrderByDescending(c => c.CommentNum);
                                break;
                            case "dishvoicefile":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    list = list.OrderBy(c => c.DishVoiceFile);
                                else
                                    list = list.OrderByDescending(c => c.DishVoiceFile);
                                break;
                            case "isrecommend":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    list = list.OrderBy(c => c.IsRecommend);
                                else
                                    list = list.OrderByDescending(c => c.IsRecommend);
                                break;
                            case "material":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    list = list.OrderBy(c => c.Material);
                                else
                                    list = list.OrderByDescending(c => c.Material);
                                break;
                            case "productno":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    list = list.OrderBy(c => c.ProductNo);
                                else
                                    list = list.OrderByDescending(c => c.ProductNo);
                                break;
                            case "saleprice":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    list = list.OrderBy(c => c.SalePrice);
                                else
                                    list = list.OrderByDescending(c => c.SalePrice);
                                break;
                            case "scorecount":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    list = list.OrderBy(c => c.ScoreCount);
                                else
                                    list = list.OrderByDescending(c => c.ScoreCount);
                                break;
                            case "type":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    list = list.OrderBy(c => c.Type);
                                else
                                    list = list.OrderByDescending(c => c.Type);
                                break;
                            case "unit":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    list = list.OrderBy(c => c.Unit);
                                else
                                    list = list.OrderByDescending(c => c.Unit);
                                break;
                            case "salestatus":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    list = list.OrderBy(c => c.SaleStatus);
                                else
                                    list = list.OrderByDescending(c => c.SaleStatus);
                                break;

                            // DepartmentPrice and DepartmentRecommend are view columns, sortable
                            // like the dish columns above.
                            case "departmentprice":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    list = list.OrderBy(c => c.DepartmentPrice);
                                else
                                    list = list.OrderByDescending(c => c.DepartmentPrice );
                                break;
                            case "departmentrecommend":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    list = list.OrderBy(c => c.DepartmentRecommend);
                                else
                                    list = list.OrderByDescending(c => c.DepartmentRecommend);
                                break;
                            // This key is the two-column text "orderno,dishid" with no space, and
                            // the ProductId column stands in for the dish id. Ascending sorts by
                            // OrderNo and then by ProductId to break ties. Descending sorts by
                            // OrderNo only.
                            case "orderno,dishid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    list = list.OrderBy(c => c.OrderNo).ThenBy(d => d.ProductId);
                                else
                                    list = list.OrderByDescending(c => c.OrderNo);
                                break;
                                  
                            // Any unrecognised key, including an empty string, sorts by ProductId
                            // descending, and sortDirection is ignored in this case.
                            default:
                                    list = list.OrderByDescending(c => c.ProductId);
                                break;
                        }
                        // pageIndex counts from 1. With pageSize 10 and pageIndex 3, the first 20
                        // rows are skipped and the next 10 are taken, giving rows 21 to 30. A page
                        // past the end yields an empty list, not null.
                        var info = list.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                        return info;
                    }
                    else
                        return null;
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including its stack trace, is stored on the
                // Base-derived instance. Because both failure and no-match return null, callers
                // can tell them apart only by checking ErrorMessage.
                this.ErrorMessage = ex.ToString();
                return null;
            }
        }
        
    }
}
