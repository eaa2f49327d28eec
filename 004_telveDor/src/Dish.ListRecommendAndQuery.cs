/*
 * Two read-only lookups over a LINQ to SQL data context, each opening its own dbDataContext from
 * ConnectString and materializing results before it is disposed. ListRecommend narrows a
 * department recommendation view to products linked to the given menu book's cuisines for that
 * department. Query filters the dish view by language, positive status and an optional name
 * keyword, reports the match total through a ref parameter, then sorts and pages. Both return null
 * when nothing matches and also when an exception is caught, so a null result alone does not tell
 * the caller which case happened.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace telveDor
{
    public partial class Dish : Base, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// 根据菜谱ID获取推荐菜品列表（科室）
        /// </summary>
        /// <param name="menubookid">菜谱ID</param>
        /// <param name="departmentId">科室ID</param>
        /// <param name="language">语言</param>
        /// <returns>科室推荐菜品列表</returns>
        public List<ViewDepartmentDish> ListRecommend(Guid menubookid, Guid departmentId, string language)
        {
            try
            {
                // The context is disposed when the using block ends, so the deferred query must be
                // enumerated inside it; that is why ToList runs here rather than in the caller.
                using (dbDataContext xDb = new dbDataContext(this.ConnectString))
                {
                    // The three nested Where/Contains calls are translated into subqueries of one
                    // SQL statement. The innermost picks CuisinesId values of the menu book, the
                    // middle one picks ProductId values of CuisinesProduct rows in those cuisines
                    // for this department, and the outer filter keeps language-matching,
                    // department-recommended view rows whose ProductId is in that set. Rows come
                    // back with the highest RecommandOrderNo first.
                    var dishlist = xDb.ViewDepartmentDish.Where(x =>
                        xDb.CuisinesProduct.Where(a => xDb.Cuisines.Where(z => z.MenuBookId == menubookid).Select(z => z.CuisinesId).Contains(a.CuisinesId) && a.DepartmentID == departmentId).Select(a => a.ProductId).Contains(x.ProductId)
                        && x.DepartmentRecommend == true
                        && x.LanguageId == language).OrderByDescending(y => y.RecommandOrderNo);
                    // Count() sends its own COUNT query, and ToList below runs the same filter
                    // again, so the database is queried twice when rows exist.
                    if (dishlist.Count() > 0)
                    {
                        return dishlist.ToList();
                    }
                    else
                    {
                        // No matching rows gives null, not an empty list, so callers must check
                        // for null before enumerating.
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, from opening the connection or from either query, is passed to
                // SetError with an empty first argument and then mapped to the same null result as
                // an empty match.
                SetError("", ex);
                return null;
            }
        }


        /// <summary>
        /// 获取视图下所有菜谱菜品对象列表
        /// </summary>
        public List<viewDish> Query(string languageID, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count)
        {
            try
            {
                using (dbDataContext xDb = new dbDataContext(this.ConnectString))
                {

                    // Rows with Status of zero or below are always excluded, whatever the keywords
                    // or sort.
                    var objectList = xDb.viewDish.Where(x => x.LanguageId == languageID && x.Status > 0);
                    // A null or empty keyword skips the name filter, so every active row in the
                    // language is a candidate.
                    if (!string.IsNullOrEmpty(keywords))
                    {
                        // String.Contains is translated by LINQ to SQL into a LIKE match on Name,
                        // so the keyword may appear anywhere in the name.
                        objectList = objectList.Where(x => x.Name.Contains(keywords));
                    }
                    // The ref count is only written when at least one row matches; on no match or
                    // on an exception it keeps whatever value the caller passed in.
                    if (objectList.Count() > 0)
                    {
                        // The total is taken before paging, so it reports all matching rows, not
                        // the size of the returned page, e.g. 57 matches with a page size of 10
                        // still sets count to 57.
                        count = objectList.Count();
                        // Column names are matched without regard to case. A null sortExpression
                        // uses the default ordering.
                        switch ((sortExpression ?? string.Empty).ToLower())
                        {
                            // Every case treats a null, empty or "asc" direction in any letter
                            // case as ascending; any other text, such as "desc", sorts descending.
                            case "status":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    objectList = objectList.OrderBy(c => c.Status);
                                }
                                else
                                    objectList = objectList.OrderByDescending(c => c.Status);

                                break;
                            case "checkintime":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    objectList = objectList.OrderBy(c => c.CheckInTime);
                                }
                                else
                                    objectList = objectList.OrderByDescending(c => c.CheckInTime);

                                break;
                            case "name":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    objectList = objectList.OrderBy(c => c.Name);
                                }
                                else
                                    objectList = objectList.OrderByDescending(c => c.Name);

                                break;
                            case "languageid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    objectList = objectList.OrderBy(c => c.LanguageId);
                                }
                                else
                                    objectList = objectList.OrderByDescending(c => c.LanguageId);

                                break;
                            case "brief":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    objectList = objectList.OrderBy(c => c.Brief);
                                }
                                else
                                    objectList = objectList.OrderByDescending(c => c.Brief);

                                break;
                            case "calorie":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    objectList = objectList.OrderBy(c => c.Calorie);
                                }
                                else
                                    objectList = objectList.OrderByDescending(c => c.Calorie);

                                break;
                            case "comment":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    objectList = objectList.OrderBy(c => c.Comment);
                                }
                                else
                                    objectList = objectList.OrderByDescending(c => c.Comment);

                                break;
                            case "commentnum":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    objectList = objectList.OrderBy(c => c.CommentNum);
                                }
                                else
                                    objectList = objectList.OrderByDescending(c => c.CommentNum);

                                break;
                            case "dishvoicefile":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    objectList = objectList.OrderBy(c => c.DishVoiceFile);
                                }
                                else
                                    objectList = objectList.OrderByDescending(c => c.DishVoiceFile);

                                break;
                            // Sorting on a flag column groups rows by value; with ascending order
                            // the false rows come before the true ones.
                            case "isrecommend":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    objectList = objectList.OrderBy(c => c.IsRecommend);
                                }
                                else
                                    objectList = objectList.OrderByDescending(c => c.IsRecommend);

                                break;
                            case "material":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    objectList = objectList.OrderBy(c => c.Material);
                                }
                                else
                                    objectList = objectList.OrderByDescending(c => c.Material);

                                break;
                            case "productno":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    objectList = objectList.OrderBy(c => c.ProductNo);
                                }
                                else
                                    objectList = objectList.OrderByDescending(c => c.ProductNo);

                                break;
                            case "saleprice":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    objectList = objectList.OrderBy(c => c.SalePrice);
                                }
                                else
                                    objectList = objectList.OrderByDescending(c => c.SalePrice);

                                break;
                            case "scorecount":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    objectList = objectList.OrderBy(c => c.ScoreCount);
                                }
                                else
                                    objectList = objectList.OrderByDescending(c => c.ScoreCount);

                                break;
                            case "type":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    objectList = objectList.OrderBy(c => c.Type);
                                }
                                else
                                    objectList = objectList.OrderByDescending(c => c.Type);

                                break;
                            case "unit":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                {
                                    objectList = objectList.OrderBy(c => c.Unit);
                                }
                                else
                                    objectList = objectList.OrderByDescending(c => c.Unit);

                                break;

                            // An unrecognized or null sortExpression falls back to ID descending,
                            // and sortDirection is then ignored.
                            default: objectList = objectList.OrderByDescending(c => c.ID); break;
                        }

                        // pageIndex is 1-based: with pageSize 10 and pageIndex 3 the query skips
                        // 20 rows and takes rows 21 to 30. A page past the end yields an empty
                        // list rather than null, because matches exist and the count branch was
                        // taken.
                        return objectList.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();

                    }
                    else
                    {
                        // Reached only when the filters leave no rows.
                        return null;
                    }
                }
            }

            catch (Exception ex)
            {
                // Exceptions are reported through SetError and end in null, as in ListRecommend,
                // and the ref count may or may not have been set depending on where the failure
                // occurred.
                SetError("", ex);
                return null;
            }
        }
    }
}
