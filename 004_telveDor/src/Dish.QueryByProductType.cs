/*
 * Returns one page of rows from the department dish view for one language and department, keeping
 * the rows whose text or numeric columns contain a keyword. QueryByDepartment opens a data context
 * on the object's ConnectString and builds a filtered query. It may swap that query for one
 * narrowed by product type, then writes the match total into the caller's ref count, applies a
 * caller-chosen sort and takes one page. Nothing runs against the database until Count or ToList
 * is called, so every filter and sort is composed first. Failures go to SetError and reach the
 * caller as a null list, the same value returned when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.ComponentModel;
using System.Linq.Expressions;

namespace telveDor
{
    public partial class Dish : Base, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns one page of matching rows, or null both when no row matches and when an
        /// exception is raised. count is written only when at least one row matches, so on a null
        /// result it keeps whatever value the caller passed in. pageIndex is counted from 1.
        /// </summary>
        public List<ViewDepartmentDish> QueryByDepartment(string languageID, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, Guid department, Guid ProductTypeId, byte type)
        {
            try
            {
                // The context is disposed when the method leaves, but the page is read with ToList
                // inside this block, so the rows are fetched while the connection is still usable.
                using (dbDataContext myDB = new dbDataContext(this.ConnectString))
                {
                    // Base filter: same language, Status above zero, Type equal to the type
                    // argument, the given department, and keywords found anywhere inside any one
                    // of the listed columns. Numeric and enum-like columns are turned into text
                    // first, so a keyword such as "12" also hits a SalePrice or Calorie whose text
                    // contains those digits. An empty keywords string adds little limit, because
                    // each Contains then matches any non-null value.
                    var query = from c in myDB.ViewDepartmentDish
                                where
                                c.LanguageId == languageID
                                && (int)c.Status > 0
                                && (int)c.Type == type
                                && c.DepartmentID == department
                                && (c.Name.Contains(keywords)
                                || c.Material.Contains(keywords)
                                || c.PriceDisplayColor.Contains(keywords)
                                || c.PriceDisplayPosition.ToString().Contains(keywords)
                                || c.ProductNo.Contains(keywords)
                                || c.Recipes.Contains(keywords)
                                || c.RelationshipType.ToString().Contains(keywords)
                                || c.SalePrice.ToString().Contains(keywords)
                                || c.ScoreCount.ToString().Contains(keywords)
                                || c.Unit.Contains(keywords)
                                || c.DishVoiceFile.Contains(keywords)
                                || c.DepartmentPrice.ToString().Contains(keywords)
                                || c.Comment.Contains(keywords)
                                || c.Calorie.ToString().Contains(keywords)
                                || c.Brief.Contains(keywords)
                                )                                
                                select c;
                    // Sets the default newest-first order. The switch below sorts the query again
                    // whenever rows are found.
                    query = query.OrderByDescending(x => x.CheckInTime);
                    // A non-empty ProductTypeId replaces the whole query rather than adding a
                    // condition to it.
                    if (ProductTypeId != Guid.Empty)
                    {
                        // Uses the same language, status, department and keyword conditions as
                        // above, but filters by ProductTypeId in place of Type, so the type
                        // argument has no effect in this branch. Any change to the keyword columns
                        // has to be made in both queries to keep them in step.
                        var query2 = from c in myDB.ViewDepartmentDish
                                    where
                                    c.LanguageId == languageID
                                    && (int)c.Status > 0
                                    && c.DepartmentID == department
                                    && c.ProductTypeId == ProductTypeId
                                    && (c.Name.Contains(keywords)
                                    || c.Material.Contains(keywords)
                                    || c.PriceDisplayColor.Contains(keywords)
                                    || c.PriceDisplayPosition.ToString().Contains(keywords)
                                    || c.ProductNo.Contains(keywords)
                                    || c.Recipes.Contains(keywords)
                                    || c.RelationshipType.ToString().Contains(keywords)
                                    || c.SalePrice.ToString().Contains(keywords)
                                    || c.ScoreCount.ToString().Contains(keywords)
                                    || c.Unit.Contains(keywords)
                                    || c.DishVoiceFile.Contains(keywords)
                                    || c.DepartmentPrice.ToString().Contains(keywords)
                                    || c.Comment.Contains(keywords)
                                    || c.Calorie.ToString().Contains(keywords)
                                    || c.Brief.Contains(keywords)
                                    )
                                    select c;
                        // query now refers only to query2, and the first query is discarded
                        // without ever being run.
                        query = query2.OrderByDescending(x => x.CheckInTime);

                    }


                    // Count sends a count query to the database and is called again on the next
                    // line, so a non-empty result costs two count queries before the page itself
                    // is read.
                    if (query.Count() != 0)
                    {
                        // count holds the total number of matches across all pages, not the size
                        // of the returned page, so callers can work out how many pages exist.
                        count = query.Count();
                        // sortExpression is lower-cased, so "SalePrice" and "saleprice" pick the
                        // same case. A null sortExpression throws here and ends in the catch
                        // block, returning null.
                        switch (sortExpression.ToLower())
                        {
                            case "status":
                                // Every case follows the same rule: ascending when sortDirection
                                // is null, empty or "asc" in any letter case, and descending for
                                // any other value, such as "desc" or "down".
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.Status);
                                else query = query.OrderByDescending(c => c.Status);
                                break;
                            case "checkintime":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.CheckInTime);
                                else query = query.OrderByDescending(c => c.CheckInTime);
                                break;
                            case "name":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.Name);
                                else query = query.OrderByDescending(c => c.Name);
                                break;
                            case "languageid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.LanguageId);
                                else query = query.OrderByDescending(c => c.LanguageId);
                                break;
                            case "brief":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.Brief);
                                else query = query.OrderByDescending(c => c.Brief);
                                break;
                             case "calorie":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.Calorie);
                                else query = query.OrderByDescending(c => c.Calorie);
                                break;
                             case "comment":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.Comment);
                                else query = query.OrderByDescending(c => c.Comment);
                                break;
                             case "commentnum":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.CommentNum);
                                else query = query.OrderByDescending(c => c.CommentNum);
                                break;
                             case "dishvoicefile":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.DishVoiceFile);
                                else query = query.OrderByDescending(c => c.DishVoiceFile);
                                break;
                             case "isrecommend":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.IsRecommend);
                                else query = query.OrderByDescending(c => c.IsRecommend);
                                break;
                             case "departmentrecommend":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.DepartmentRecommend);
                                else query = query.OrderByDescending(c => c.DepartmentRecommend);
                                break;
                             case "material":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.Material);
                                else query = query.OrderByDescending(c => c.Material);
                                break;   
                             case "productno":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.ProductNo);
                                else query = query.OrderByDescending(c => c.ProductNo);
                                break;
                             case "saleprice":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.SalePrice);
                                else query = query.OrderByDescending(c => c.SalePrice);
                                break;
                             case "scorecount":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.ScoreCount);
                                else query = query.OrderByDescending(c => c.ScoreCount);
                                break; 
                             case "type":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.Type);
                                else query = query.OrderByDescending(c => c.Type);
                                break; 
                             case "unit":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.Unit);
                                else query = query.OrderByDescending(c => c.Unit);
                                break;
                             case "salestatus":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.SaleStatus);
                                else query = query.OrderByDescending(c => c.SaleStatus);
                                break; 
                             case "departmentprice":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.DepartmentPrice);
                                else query = query.OrderByDescending(c => c.DepartmentPrice);
                                break; 
                             case "relationshiptype":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.RelationshipType);
                                else query = query.OrderByDescending(c => c.RelationshipType);
                                break; 
                            case "orderno":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") query = query.OrderBy(c => c.OrderNo);
                                else query = query.OrderByDescending(c => c.OrderNo);
                                break;
                            // Any name not listed, including an empty string, gives newest
                            // CheckInTime first, the same order set before the switch.
                            default:
                                query = query.OrderByDescending(c => c.CheckInTime);
                                break;

                        }
                        // pageIndex is one-based: with pageSize 20 and pageIndex 3,
                        // Skip(40).Take(20) returns matches 41 to 60. A page past the last match
                        // yields an empty list rather than null.
                        var list = query.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                        return list;
                    }
                    else
                    {
                        // No row matched, so null is returned and count keeps the caller's value.
                        return null;
                    }
                }
                
            }
            catch (Exception ex)
            {

                // The exception is recorded through SetError with an empty first argument. The
                // caller sees only null, which looks the same as the no-match result.
                SetError("", ex);
                return null;
            }
        }
    }
}
