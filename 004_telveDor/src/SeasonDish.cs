/*
 * Maps the dbo.SeasonDish table as a LINQ to SQL entity keyed by product and language, and also
 * serves as a data-access helper that reads and writes set-meal dishes through a dbDataContext.
 * Each helper method opens its own context from ConnectString, runs either a stored-procedure
 * wrapper or a query, and disposes the context before returning. Queries go over the SeasonDish
 * entity or the viewSeasonDish, viewDepartmentSeasonDish and viewCuisinesSeasonDish views. Writes
 * return true only when the procedure returns 0, while list and page queries return null both when
 * nothing matches and after an exception, which is handed to SetError. The paged Query overloads
 * share one pattern: filter, record the total in count, apply the chosen sort, then take one
 * 1-based page. The mapped properties raise change notifications so a context can track edits, and
 * Add and the two-argument Load write their results into this instance's own properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Linq;

namespace telveDor
{
    /// <summary>
    /// 套餐业务逻辑类
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SeasonDish")]
    public class SeasonDish : Base, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Constructor for helper use: it stores the connection string that every data method below
        /// passes to a new dbDataContext. LINQ to SQL needs a parameterless constructor to build
        /// entities from query rows; that one is further down and does not set ConnectString.
        /// </summary>
        public SeasonDish(String conn)
        {
            // Nothing here checks the value; whatever a later dbDataContext does with a bad string
            // happens inside each method's try block.
            ConnectString = conn;
        }
        /// <summary>
        ///增加一条数据
        /// </summary>
        /// <param name="isRecommend">是否推荐</param>
        /// <param name="type">菜式类型</param>
        /// <param name="salePrice">销售价格</param>
        /// <param name="productNo">餐饮编号</param>
        /// <param name="productTypeId">餐饮类型</param>       
        /// <param name="departmentId">部门</param>
        /// <param name="saleStatus">销售状态</param>
        /// <param name="languageId">语言ID</param>
        /// <param name="name">套餐名称</param>
        /// <param name="cookingWay">烹调方式</param>
        /// <param name="uints">计价单位</param>
        /// <returns>true:成功false：失败</returns>
        public bool Add(bool isRecommend, byte type, decimal salePrice, string productNo, Guid productTypeId
            , Guid departmentId, byte saleStatus, decimal departmentPrice, bool departmentRecommend, byte relationshipType
            , string languageId, string name, string cookingWay, string uints, byte priceDisplayPosition, string priceDisplayColor, int orderNo, string guestRequest, bool isWeight)
        {
            // Any exception in the procedure call is caught below, so callers see only false, and
            // the exception itself goes only to SetError.
            try
            {
                // A fresh context per call means no entity tracking carries over between calls.
                // The using block disposes it on every path, including the early returns inside
                // it.
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // The procedure fills outID through the ref parameter, which starts as
                    // Guid.Empty rather than null. The wrapper takes its arguments in its own
                    // order: guestRequest, isWeight and orderNo sit at the end, unlike in this
                    // method's parameter list. A new parameter must therefore be placed where the
                    // wrapper's signature expects it.
                    Guid? outID = System.Guid.Empty;
                    // A return of 0 is treated as success. Any other value returns false without
                    // touching ProductId.
                    if (db.SeasonDishAdd(ref outID, isRecommend, type, salePrice, productNo, productTypeId, departmentId, saleStatus, departmentPrice, departmentRecommend, relationshipType
                                        , languageId, name, cookingWay, uints, priceDisplayPosition, priceDisplayColor, guestRequest, isWeight, orderNo) == 0)
                    {
                        // Stores the new product's ID on this instance so the caller can read it
                        // after Add returns true. If the procedure left outID null, .Value throws
                        // and the catch returns false. The ProductId setter raises change events,
                        // and it throws ForeignKeyReferenceAlreadyHasValueException only if a
                        // Product association is already loaded or assigned. On an instance built
                        // with the connection-string constructor, no such association is loaded or
                        // assigned.
                        this.ProductId = outID.Value;
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch (Exception e)
            {
                // SetError receives an empty string and the caught exception, and then the method
                // reports failure.
                SetError("", e);
                return false;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="productID">ProductID</param>
        /// <returns>true:成功false:失败</returns>
        public bool Delete(System.Guid productID)
        {
            // Uses the same error handling as Add: exceptions go to SetError and the result is
            // false.
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Calls the ProductDelete procedure wrapper with the product ID, and only a
                    // return of 0 counts as success. What rows are removed is decided inside that
                    // procedure, not here.
                    if (db.ProductDelete(productID) == 0)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                return false;
            }

        }

        /// <summary>
        /// Deletes several products in one procedure call. The IDs travel as a single string, so
        /// its format must match what ProductDeleteBatch expects, because this method does no
        /// parsing or checking of it.
        /// </summary>
        public bool DeleteBatch(String productIDs)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // As with Delete, 0 from the procedure means success, and any other value or
                    // an exception yields false.
                    if (db.ProductDeleteBatch(productIDs) == 0)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                return false;
            }
        }

        /// <summary>
        /// 检查改套餐是否已经被所属部门关联属性
        /// </summary>
        /// <param name="departmentID">部门ID</param>
        /// <param name="productID">产品ID</param>
        /// <returns>true:改套餐已经被关联属性，反之,false:改套餐尚未被所属部门关联属性</returns>
        public bool CheckDelete(Guid departmentID, Guid productID)
        {
            // An exception also returns false, which reads the same as "no link found". A caller
            // therefore cannot tell a database error from an unlinked product by the result alone.
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Looks for a DepartmentProduct row that ties this product to this department,
                    // with both IDs matching on the same row.
                    var v = from x in db.DepartmentProduct
                            where x.DepartmentID == departmentID
                            && x.ProductId == productID
                            select x;
                    // Count() runs a COUNT query on the server, and any count above zero returns
                    // true. For example, two matching rows give a count of 2 and a result of true,
                    // and zero rows give false.
                    if (v.Count() != 0)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                // A failed query lands here and also yields false.
                return false;
            }
        }

        /// <summary>
        /// 读取
        /// </summary>
        /// <param name="productID">套餐ID</param>
        /// <param name="languageID">语言种类ID</param>
        /// <param name="view">Vi</param>
        /// <returns>true:成功false:失败</returns>
        public bool Load(Guid productID, String languageID, ref viewSeasonDish view)
        {
            // Fills a caller-supplied view object instead of returning a new one, so view must
            // already be non-null. A null view makes the first assignment throw, and the catch
            // turns that into false.
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Only rows with Status above 0 are considered, so a product whose status is 0
                    // or below reports false as if it were missing.
                    var v = from x in db.viewSeasonDish where x.ProductId == productID && x.LanguageId==languageID && x.Status>0 select x;
                    // SingleOrDefault returns null when no row matches, and that gives false. When
                    // more than one row matches it throws, the catch returns false, and the view
                    // is left untouched.
                    if (v.SingleOrDefault() != null)
                    {
                        // Copies the columns one by one onto the caller's object. Any property of
                        // view that is not assigned below keeps whatever value the caller gave it.
                        view.CheckInTime = v.SingleOrDefault().CheckInTime;
                        view.CommentNum = v.SingleOrDefault().CommentNum;
                        view.IsRecommend = v.SingleOrDefault().IsRecommend;
                        view.LanguageId = v.SingleOrDefault().LanguageId;
                        view.Name = v.SingleOrDefault().Name;
                        view.ProductId = v.SingleOrDefault().ProductId;
                        view.ProductNo = v.SingleOrDefault().ProductNo;
                        view.ProductTypeId = v.SingleOrDefault().ProductTypeId;
                        view.SalePrice = v.SingleOrDefault().SalePrice;
                        view.ScoreCount = v.SingleOrDefault().ScoreCount;
                        view.Status = v.SingleOrDefault().Status;
                        view.Type = v.SingleOrDefault().Type;
                        view.CookingWay = v.SingleOrDefault().CookingWay;
                        view.Unit = v.SingleOrDefault().Unit;
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch (Exception e)
            {
                // Reached on a null view, on duplicate rows or on a database failure, and all
                // three give false.
                SetError("", e);
                return false;
            }
        }
        /// <summary>
        /// 读取
        /// </summary>
        /// <param name="productID">套餐ID</param>
        /// <param name="languageID">语言种类ID</param>
        /// <param name="view">Vi</param>
        /// <returns>true:成功false:失败</returns>
        public bool Load(Guid productID, String languageID, ref viewDepartmentSeasonDish view)
        {
            // Department reader with the same contract as the previous one. The view here also
            // carries department price, recommendation, relationship type, sale status, ordering
            // and price-display settings.
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Filters by product, language and positive Status but not by department. If
                    // more than one view row shares this product and language with a positive
                    // status, SingleOrDefault throws and the method returns false. The overload
                    // that takes departmentID adds that condition.
                    var v = from x in db.viewDepartmentSeasonDish where x.ProductId == productID && x.LanguageId == languageID && x.Status > 0 select x;
                    if (v.SingleOrDefault() != null)
                    {
                        // Copies the columns onto the caller's object. Unlike the overload below,
                        // this one leaves IsByWeight untouched.
                        view.CheckInTime = v.SingleOrDefault().CheckInTime;
                        view.CommentNum = v.SingleOrDefault().CommentNum;
                        view.ID = v.SingleOrDefault().ID;
                        view.IsRecommend = v.SingleOrDefault().IsRecommend;
                        view.LanguageId = v.SingleOrDefault().LanguageId;
                        view.Name = v.SingleOrDefault().Name;
                        view.ProductId = v.SingleOrDefault().ProductId;
                        view.ProductNo = v.SingleOrDefault().ProductNo;
                        view.ProductTypeId = v.SingleOrDefault().ProductTypeId;
                        view.SalePrice = v.SingleOrDefault().SalePrice;
                        view.ScoreCount = v.SingleOrDefault().ScoreCount;
                        view.Status = v.SingleOrDefault().Status;
                        view.Type = v.SingleOrDefault().Type;
                        view.CookingWay = v.SingleOrDefault().CookingWay;
                        view.Unit = v.SingleOrDefault().Unit;
                        // Copies the department-specific columns from here on. DepartmentID tells
                        // the caller which department's row was found.
                        view.DepartmentID = v.SingleOrDefault().DepartmentID;
                        view.DepartmentPrice = v.SingleOrDefault().DepartmentPrice;
                        view.DepartmentRecommend = v.SingleOrDefault().DepartmentRecommend;
                        view.RelationshipType = v.SingleOrDefault().RelationshipType;
                        view.SaleStatus = v.SingleOrDefault().SaleStatus;
                        view.OrderNo = v.SingleOrDefault().OrderNo;
                        view.PriceDisplayColor = v.SingleOrDefault().PriceDisplayColor;
                        view.PriceDisplayPosition = v.SingleOrDefault().PriceDisplayPosition;
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                return false;
            }
        }
        /// <summary>
        /// 读取
        /// </summary>
        /// <param name="productID">套餐ID</param>
        /// <param name="languageID">语言种类ID</param>
        /// <param name="departmentID">部门ID</param>
        /// <param name="view">Vi</param>
        /// <returns>true:成功false:失败</returns>
        public bool Load(Guid productID, String languageID, Guid departmentID, ref viewDepartmentSeasonDish view)
        {
            // Adds DepartmentID to the filter, so it picks a single department's row for the
            // product.
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Unlike the two readers above, this filter has no Status > 0 condition, so it
                    // also returns rows whose status is 0 or lower.
                    var v = from x in db.viewDepartmentSeasonDish where x.ProductId == productID && x.LanguageId == languageID && x.DepartmentID==departmentID select x;
                    if (v.SingleOrDefault() != null)
                    {
                        view.CheckInTime = v.SingleOrDefault().CheckInTime;
                        view.CommentNum = v.SingleOrDefault().CommentNum;
                        view.ID = v.SingleOrDefault().ID;
                        view.IsRecommend = v.SingleOrDefault().IsRecommend;
                        view.LanguageId = v.SingleOrDefault().LanguageId;
                        view.Name = v.SingleOrDefault().Name;
                        view.ProductId = v.SingleOrDefault().ProductId;
                        view.ProductNo = v.SingleOrDefault().ProductNo;
                        view.ProductTypeId = v.SingleOrDefault().ProductTypeId;
                        view.SalePrice = v.SingleOrDefault().SalePrice;
                        view.ScoreCount = v.SingleOrDefault().ScoreCount;
                        view.Status = v.SingleOrDefault().Status;
                        view.Type = v.SingleOrDefault().Type;
                        view.CookingWay = v.SingleOrDefault().CookingWay;
                        view.Unit = v.SingleOrDefault().Unit;
                        view.DepartmentID = v.SingleOrDefault().DepartmentID;
                        view.DepartmentPrice = v.SingleOrDefault().DepartmentPrice;
                        view.DepartmentRecommend = v.SingleOrDefault().DepartmentRecommend;
                        view.RelationshipType = v.SingleOrDefault().RelationshipType;
                        view.SaleStatus = v.SingleOrDefault().SaleStatus;
                        view.PriceDisplayColor = v.SingleOrDefault().PriceDisplayColor;
                        view.PriceDisplayPosition = v.SingleOrDefault().PriceDisplayPosition;
                        view.OrderNo = v.SingleOrDefault().OrderNo;
                        // This is the only reader that copies IsByWeight onto the view.
                        view.IsByWeight = v.SingleOrDefault().IsByWeight;
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch (Exception e)
            {
                // Duplicates, a null view or database errors all give false here.
                SetError("", e);
                return false;
            }
        }
        /// <summary>
        /// 读取
        /// </summary>
        /// <param name="productID">套餐ID</param>
        /// <param name="languageID">语言种类ID</param>
        /// <returns>true:成功false:失败</returns>
        public bool Load(Guid productID, String languageID)
        {
            // Loads into this instance rather than into a view object, so it suits an object built
            // with the connection-string constructor.
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Reads the SeasonDish table itself. In the mapping, its primary key is
                    // ProductId plus LanguageId, so the filter names exactly one key.
                    var v = from x in db.SeasonDish where x.ProductId == productID && x.LanguageId == languageID select x;
                    if (v.SingleOrDefault() != null)
                    {
                        // Only Name, CookingWay and Unit are copied, and the key properties of
                        // this object stay as they were. Each setter raises change events only
                        // when the value actually differs.
                        this.Name = v.SingleOrDefault().Name;
                        this.CookingWay = v.SingleOrDefault().CookingWay;
                        this.Unit = v.SingleOrDefault().Unit;
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch (Exception e)
            {
                // Errors give false, and the three properties may already be partly set if the
                // failure came mid-copy.
                SetError("", e);
                return false;
            }
        }

        /// <summary>
        /// 取得所有数据集合
        /// </summary>
        /// <returns>List<View></returns>
        public List<viewSeasonDish> List()
        {
            // Returns every active dish in every language at once, without paging.
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Only rows with Status above 0 are returned.
                    var v = from x in db.viewSeasonDish where x.Status > 0 select x;
                    // An empty result returns null instead of an empty list, so callers must test
                    // for null. The same null comes back after an exception. Count() runs one
                    // query and ToList() runs another.
                    if (v.Count() != 0)
                        return v.ToList();
                    else
                        return null;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                return null;
            }
        }

        /// <summary>
        /// 按照套菜分类
        /// </summary>
        /// <param name="cuisinesId">套菜ID</param>
        /// <param name="language">语言ID</param>
        /// <param name="departmentId">部门ID</param>
        /// <returns></returns>
        public List<viewCuisinesSeasonDish> ListByCuisines(Guid cuisinesId, string language,Guid departmentId)
        {
            // Lists the active dishes of one cuisine for one department.
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Passing "" as language drops the language condition and returns every
                    // language. The sort is OrderNo descending, then ProductId descending, then
                    // LanguageId descending. For example, rows with OrderNo 5 come before rows
                    // with OrderNo 3, and rows sharing an OrderNo and ProductId sit together,
                    // ordered by language.
                    var v = from x in db.viewCuisinesSeasonDish where x.Status > 0 && x.CuisinesId == cuisinesId && (x.LanguageId == language || language == "") && x.DepartmentID == departmentId orderby x.OrderNo descending, x.ProductId descending, x.LanguageId descending select x;
                    // As in List, an empty match returns null rather than an empty list.
                    if (v.Count() != 0)
                        return v.ToList();
                    else
                        return null;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                // Errors also come back as null, so null alone does not show whether anything
                // failed.
                return null;
            }
        }
        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="languageID">语言ID</param>
        /// <param name="keywords">关键词</param>
        /// <param name="sortExpression">排序字段</param>
        /// <param name="sortDirection">排序方式asc desc</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="count">记录数</param>
        /// <returns></returns>
        public List<viewSeasonDish> Query(String languageID, String keywords, String sortExpression,
                                         String sortDirection, int pageSize, int pageIndex, ref Int32? count)
        {
            // Pages the active dishes of one language, with an optional keyword search and a sort
            // chosen by field name.
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // An empty keywords string matches every row. Otherwise Name must contain the
                    // keyword, so for example "rice" matches "Fried rice".
                    var v = from x in db.viewSeasonDish where x.LanguageId == languageID && (x.Name.Contains(keywords) || string.IsNullOrEmpty(keywords)) && x.Status > 0 select x;
                    // When nothing matches, the method returns null and leaves count as the caller
                    // passed it.
                    if (v.Count() != 0)
                    {
                        // count receives the total number of matches before paging, so a pager can
                        // work out the page count. For example, 23 matches with pageSize 10 give 3
                        // pages.
                        count = v.Count();

                        // sortExpression is compared in lower case, so "SalePrice" and "saleprice"
                        // pick the same branch. A null sortExpression throws here, and the catch
                        // turns that into a null result.
                        switch (sortExpression.ToLower())
                        {
                            case "productid":
                                // The same rule holds in every branch. An empty or null
                                // sortDirection, or "asc" in any casing, sorts ascending, and any
                                // other text, not only "desc", sorts descending.
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v = v.OrderBy(c => c.ProductId);
                                else
                                    v = v.OrderByDescending(c => c.ProductId);
                                break;
                            case "checkintime":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v = v.OrderBy(c => c.CheckInTime);
                                else
                                    v = v.OrderByDescending(c => c.CheckInTime);
                                break;
                            case "status":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v = v.OrderBy(c => c.Status);
                                else
                                    v = v.OrderByDescending(c => c.Status);
                                break;
                            case "isrecommend":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v = v.OrderBy(c => c.IsRecommend);
                                else
                                    v = v.OrderByDescending(c => c.IsRecommend);
                                break;

                            case "type":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v = v.OrderBy(c => c.Type);
                                else
                                    v = v.OrderByDescending(c => c.Type);
                                break;

                            case "saleprice":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v = v.OrderBy(c => c.SalePrice);
                                else
                                    v = v.OrderByDescending(c => c.SalePrice);
                                break;

                            case "productno":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v = v.OrderBy(c => c.ProductNo);
                                else
                                    v = v.OrderByDescending(c => c.ProductNo);
                                break;
                            case "commentnum":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v = v.OrderBy(c => c.CommentNum);
                                else
                                    v = v.OrderByDescending(c => c.CommentNum);
                                break;
                            case "scorecount":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v = v.OrderBy(c => c.ScoreCount);
                                else
                                    v = v.OrderByDescending(c => c.ScoreCount);
                                break;
                            case "producttypeid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v = v.OrderBy(c => c.ProductTypeId);
                                else
                                    v = v.OrderByDescending(c => c.ProductTypeId);
                                break;
                            case "languageid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v = v.OrderBy(c => c.LanguageId);
                                else
                                    v = v.OrderByDescending(c => c.LanguageId);
                                break;
                            case "name":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v = v.OrderBy(c => c.Name);
                                else
                                    v = v.OrderByDescending(c => c.Name);
                                break;
                            case "unit":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v = v.OrderBy(c => c.Unit);
                                else
                                    v = v.OrderByDescending(c => c.Unit);
                                break;

                            case "cookingway":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v = v.OrderBy(c => c.CookingWay);
                                else
                                    v = v.OrderByDescending(c => c.CookingWay);
                                break;

                            // Any field name not listed above falls back to newest CheckInTime
                            // first.
                            default: v = v.OrderByDescending(c => c.CheckInTime); break;
                        }

                        // pageIndex is 1-based, and the first (pageIndex - 1) pages are skipped.
                        // With pageSize 10 and pageIndex 3, it skips 20 rows and takes rows 21 to
                        // 30. A last page may hold fewer than pageSize rows, and a pageIndex past
                        // the end gives an empty list rather than null.
                        return v.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                    }
                    else
                        return null;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                return null;
            }
        }

        /// <summary>
        /// Department overload that also filters on relationshipType. It follows the same paging,
        /// count and null rules as the overload above.
        /// </summary>
        public List<viewDepartmentSeasonDish> Query(String languageID, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref Int32? count, Guid departmentID,int relationshipType)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Restricts the rows to one language, one department and one relationship
                    // type. The int relationshipType is compared directly with the view's
                    // RelationshipType column.
                    var v1 = from x in db.viewDepartmentSeasonDish where x.LanguageId == languageID && x.DepartmentID==departmentID && x.RelationshipType==relationshipType select x;
                    // The keyword and Status conditions are added in a second step, and the query
                    // is then ordered by OrderNo descending. That ordering gives v2 an ordered
                    // query type, so each switch branch can assign its OrderBy result back to it.
                    var v2 = v1.Where(x => (x.Name.Contains(keywords) || string.IsNullOrEmpty(keywords)) && x.Status > 0).OrderByDescending(x => x.OrderNo);
                    if (v2.Count() != 0)
                    {
                        // count holds the total before paging, and it stays unchanged when nothing
                        // matches.
                        count = v2.Count();
                        // Uses the same case-insensitive field names and asc-or-other-text rule as
                        // the first Query, with the department columns added as extra choices.
                        switch (sortExpression.ToLower())
                        {
                            case "productid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.ProductId);
                                else
                                    v2 = v2.OrderByDescending(c => c.ProductId);
                                break;
                            case "checkintime":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.CheckInTime);
                                else
                                    v2 = v2.OrderByDescending(c => c.CheckInTime);
                                break;
                            case "status":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.Status);
                                else
                                    v2 = v2.OrderByDescending(c => c.Status);
                                break;
                            case "isrecommend":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.IsRecommend);
                                else
                                    v2 = v2.OrderByDescending(c => c.IsRecommend);
                                break;

                            case "type":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.Type);
                                else
                                    v2 = v2.OrderByDescending(c => c.Type);
                                break;

                            case "saleprice":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.SalePrice);
                                else
                                    v2 = v2.OrderByDescending(c => c.SalePrice);
                                break;

                            case "productno":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.ProductNo);
                                else
                                    v2 = v2.OrderByDescending(c => c.ProductNo);
                                break;
                            case "commentnum":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.CommentNum);
                                else
                                    v2 = v2.OrderByDescending(c => c.CommentNum);
                                break;
                            case "scorecount":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.ScoreCount);
                                else
                                    v2 = v2.OrderByDescending(c => c.ScoreCount);
                                break;
                            case "producttypeid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.ProductTypeId);
                                else
                                    v2 = v2.OrderByDescending(c => c.ProductTypeId);
                                break;
                            case "departmentid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.DepartmentID);
                                else
                                    v2 = v2.OrderByDescending(c => c.DepartmentID);
                                break;
                            case "salestatus":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.SaleStatus);
                                else
                                    v2 = v2.OrderByDescending(c => c.SaleStatus);
                                break;
                            case "departmentprice":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.DepartmentPrice);
                                else
                                    v2 = v2.OrderByDescending(c => c.DepartmentPrice);
                                break;
                            case "departmentrecommend":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.DepartmentRecommend);
                                else
                                    v2 = v2.OrderByDescending(c => c.DepartmentRecommend);
                                break;
                            case "relationshiptype":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.RelationshipType);
                                else
                                    v2 = v2.OrderByDescending(c => c.RelationshipType);
                                break;
                            case "languageid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.LanguageId);
                                else
                                    v2 = v2.OrderByDescending(c => c.LanguageId);
                                break;
                            case "name":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.Name);
                                else
                                    v2 = v2.OrderByDescending(c => c.Name);
                                break;
                            case "unit":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.Unit);
                                else
                                    v2 = v2.OrderByDescending(c => c.Unit);
                                break;

                            case "cookingway":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.CookingWay);
                                else
                                    v2 = v2.OrderByDescending(c => c.CookingWay);
                                break;

                            // The fallback here is ID descending rather than CheckInTime, used for
                            // any name not listed.
                            default: v2 = v2.OrderByDescending(c => c.ID); break;
                        }

                        // Uses the same 1-based paging: skip pageSize * (pageIndex - 1) rows, then
                        // take pageSize rows.
                        return v2.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                    }
                    else
                        return null;
                }
            }
            catch (Exception e)
            {
                // Errors, including a null sortExpression, return null.
                SetError("", e);
                return null;
            }
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="languageID">语言ID</param>
        /// <param name="keywords">关键词</param>
        /// <param name="sortExpression">排序字段</param>
        /// <param name="sortDirection">排序方式asc desc</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="count">记录数</param>
        /// <param name="departmentID">部门ID</param>
        /// <param name="productTypeId">菜式类型</param>
        /// <returns></returns>
        public List<viewDepartmentSeasonDish> Query(String languageID, String keywords, String sortExpression,
                                         String sortDirection, int pageSize, int pageIndex, ref Int32? count, Guid departmentID, Guid productTypeId)
        {
            // Department listing with a broad keyword search and an optional dish-type filter. No
            // relationship-type condition is applied in this overload.
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // The base filter is one language and one department.
                    var v1 = from x in db.viewDepartmentSeasonDish where x.LanguageId == languageID && x.DepartmentID == departmentID select x;
                    // The keyword is matched against many columns: text columns directly and
                    // numeric ones after ToString, which the query provider turns into a SQL
                    // conversion. A row matches when any of them contains the keyword, so for
                    // example "12" matches a ProductNo containing "12". An empty keyword matches
                    // every row, and only rows with Status above 0 are kept.
                    var v2 = v1.Where(x => (x.Name.Contains(keywords) || string.IsNullOrEmpty(keywords)
                        || x.CommentNum.ToString().Contains(keywords) || x.CookingWay.Contains(keywords) || x.DepartmentPrice.ToString().Contains(keywords) || x.PriceDisplayColor.Contains(keywords) || x.PriceDisplayPosition.ToString().Contains(keywords) || x.ProductNo.Contains(keywords) || x.SalePrice.ToString().Contains(keywords) || x.ScoreCount.ToString().Contains(keywords) || x.Unit.Contains(keywords)) && x.Status > 0).OrderByDescending(x => x.OrderNo);
                    // Guid.Empty means no dish-type filter. Any other value replaces v2 with a
                    // query that adds a ProductTypeId condition.
                    if (productTypeId != Guid.Empty)
                    {
                        // This query starts again from the view rather than from v1, repeating the
                        // language, department, keyword and status conditions. A change to the
                        // filter above needs the same change here.
                        v2 = db.viewDepartmentSeasonDish.Where(x => x.LanguageId == languageID && x.DepartmentID == departmentID && (x.Name.Contains(keywords) || string.IsNullOrEmpty(keywords)
                        || x.CommentNum.ToString().Contains(keywords) || x.CookingWay.Contains(keywords) || x.DepartmentPrice.ToString().Contains(keywords) || x.PriceDisplayColor.Contains(keywords) || x.PriceDisplayPosition.ToString().Contains(keywords) || x.ProductNo.Contains(keywords) || x.SalePrice.ToString().Contains(keywords) || x.ScoreCount.ToString().Contains(keywords) || x.Unit.Contains(keywords)) && x.Status > 0 && x.ProductTypeId == productTypeId).OrderByDescending(x => x.OrderNo);
                    }
                    // The count runs against whichever query was picked, so count reflects the
                    // type filter when one is given.
                    if (v2.Count() != 0)
                    {
                        count = v2.Count();
                        // Offers the same sort names as the relationship overload, plus "orderno".
                        switch (sortExpression.ToLower())
                        {
                            case "productid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.ProductId);
                                else
                                    v2 = v2.OrderByDescending(c => c.ProductId);
                                break;
                            case "checkintime":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.CheckInTime);
                                else
                                    v2 = v2.OrderByDescending(c => c.CheckInTime);
                                break;
                            case "status":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.Status);
                                else
                                    v2 = v2.OrderByDescending(c => c.Status);
                                break;
                            case "isrecommend":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.IsRecommend);
                                else
                                    v2 = v2.OrderByDescending(c => c.IsRecommend);
                                break;

                            case "type":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.Type);
                                else
                                    v2 = v2.OrderByDescending(c => c.Type);
                                break;

                            case "saleprice":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.SalePrice);
                                else
                                    v2 = v2.OrderByDescending(c => c.SalePrice);
                                break;

                            case "productno":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.ProductNo);
                                else
                                    v2 = v2.OrderByDescending(c => c.ProductNo);
                                break;
                            case "commentnum":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.CommentNum);
                                else
                                    v2 = v2.OrderByDescending(c => c.CommentNum);
                                break;
                            case "scorecount":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.ScoreCount);
                                else
                                    v2 = v2.OrderByDescending(c => c.ScoreCount);
                                break;
                            case "producttypeid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.ProductTypeId);
                                else
                                    v2 = v2.OrderByDescending(c => c.ProductTypeId);
                                break;
                            case "departmentid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.DepartmentID);
                                else
                                    v2 = v2.OrderByDescending(c => c.DepartmentID);
                                break;
                            case "salestatus":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.SaleStatus);
                                else
                                    v2 = v2.OrderByDescending(c => c.SaleStatus);
                                break;
                            case "departmentprice":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.DepartmentPrice);
                                else
                                    v2 = v2.OrderByDescending(c => c.DepartmentPrice);
                                break;
                            case "departmentrecommend":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.DepartmentRecommend);
                                else
                                    v2 = v2.OrderByDescending(c => c.DepartmentRecommend);
                                break;
                            case "relationshiptype":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.RelationshipType);
                                else
                                    v2 = v2.OrderByDescending(c => c.RelationshipType);
                                break;
                            case "languageid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.LanguageId);
                                else
                                    v2 = v2.OrderByDescending(c => c.LanguageId);
                                break;
                            case "name":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.Name);
                                else
                                    v2 = v2.OrderByDescending(c => c.Name);
                                break;
                            case "unit":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.Unit);
                                else
                                    v2 = v2.OrderByDescending(c => c.Unit);
                                break;

                            case "cookingway":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.CookingWay);
                                else
                                    v2 = v2.OrderByDescending(c => c.CookingWay);
                                break;
                            // "orderno" is offered only in this overload. In the other Query
                            // overloads and in QueryByDepartmentRole, that name falls to the
                            // default branch.
                            case "orderno":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v2 = v2.OrderBy(c => c.OrderNo);
                                else
                                    v2 = v2.OrderByDescending(c => c.OrderNo);
                                break;

                            // Unknown names sort by ID descending.
                            default: v2 = v2.OrderByDescending(c => c.ID); break;
                        }

                        // Uses the same 1-based paging as the other overloads.
                        return v2.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                    }
                    else
                        return null;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                return null;
            }
        }

        /// <summary>
        /// 分页集合
        /// </summary>
        /// <param name="languageID">语言ID</param>
        /// <param name="keywords">关键词</param>
        /// <param name="sortExpression">排序字段</param>
        /// <param name="sortDirection">排序方式asc desc</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="count">纪录条数</param>
        /// <param name="departmentID">部门ID</param>
        /// <param name="productTypeId">菜式类型</param>
        /// <returns></returns>
        public List<viewDepartmentSeasonDish> QueryByDepartmentRole(String languageID, string keywords, string sortExpression,
                                        string sortDirection, int pageSize, int pageIndex, ref Int32? count, Guid departmentID, Guid productTypeId)
        {
            // Lists the dishes of the given department's parent rather than of the department
            // itself. Keyword, type, sort and paging work as in the Query overload above.
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    //取出上级部门ID
                    var parentID = db.Department.Where(x => x.DepartmentID == departmentID).FirstOrDefault().ParentID;

                    // departmentID is used only to find the parent, and the rows returned belong
                    // to parentID. If no Department row has departmentID, FirstOrDefault returns
                    // null, reading ParentID throws, and the catch returns null.
                    var v = db.viewDepartmentSeasonDish.Where(x => x.LanguageId == languageID && x.DepartmentID == parentID && (x.Name.Contains(keywords) || string.IsNullOrEmpty(keywords)
                        || x.CommentNum.ToString().Contains(keywords) || x.CookingWay.Contains(keywords) || x.DepartmentPrice.ToString().Contains(keywords) || x.PriceDisplayColor.Contains(keywords) || x.PriceDisplayPosition.ToString().Contains(keywords) || x.ProductNo.Contains(keywords) || x.SalePrice.ToString().Contains(keywords) || x.ScoreCount.ToString().Contains(keywords) || x.Unit.Contains(keywords)) && x.Status > 0);
                    // Orders by OrderNo descending by default, which also gives v1 the ordered
                    // query type that the switch reassigns into.
                    var v1 = v.OrderByDescending(x => x.OrderNo);
                    // As in Query, a non-empty productTypeId rebuilds the query from the view with
                    // a type condition added, so both copies of the filter must change together.
                    if (productTypeId != Guid.Empty)
                    {
                        v1 = db.viewDepartmentSeasonDish.Where(x => x.LanguageId == languageID && x.DepartmentID == parentID && (x.Name.Contains(keywords) || string.IsNullOrEmpty(keywords)
                        || x.CommentNum.ToString().Contains(keywords) || x.CookingWay.Contains(keywords) || x.DepartmentPrice.ToString().Contains(keywords) || x.PriceDisplayColor.Contains(keywords) || x.PriceDisplayPosition.ToString().Contains(keywords) || x.ProductNo.Contains(keywords) || x.SalePrice.ToString().Contains(keywords) || x.ScoreCount.ToString().Contains(keywords) || x.Unit.Contains(keywords)) && x.Status > 0 && x.ProductTypeId == productTypeId).OrderByDescending(x => x.OrderNo);
                    }
                    // Returns null when nothing matches, and count is then left as the caller
                    // passed it.
                    if (v1.Count() != 0)
                    {
                        // This is the total for the parent department before paging.
                        count = v1.Count();

                        // Offers the same sort names as the department Query overload except
                        // "orderno", which here falls to the default of ID descending.
                        switch (sortExpression.ToLower())
                        {
                            case "productid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v1 = v1.OrderBy(c => c.ProductId);
                                else
                                    v1 = v1.OrderByDescending(c => c.ProductId);
                                break;
                            case "checkintime":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v1 = v1.OrderBy(c => c.CheckInTime);
                                else
                                    v1 = v1.OrderByDescending(c => c.CheckInTime);
                                break;
                            case "status":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v1 = v1.OrderBy(c => c.Status);
                                else
                                    v1 = v1.OrderByDescending(c => c.Status);
                                break;
                            case "isrecommend":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v1 = v1.OrderBy(c => c.IsRecommend);
                                else
                                    v1 = v1.OrderByDescending(c => c.IsRecommend);
                                break;

                            case "type":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v1 = v1.OrderBy(c => c.Type);
                                else
                                    v1 = v1.OrderByDescending(c => c.Type);
                                break;

                            case "saleprice":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v1 = v1.OrderBy(c => c.SalePrice);
                                else
                                    v1 = v1.OrderByDescending(c => c.SalePrice);
                                break;

                            case "productno":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v1 = v1.OrderBy(c => c.ProductNo);
                                else
                                    v1 = v1.OrderByDescending(c => c.ProductNo);
                                break;
                            case "commentnum":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v1 = v1.OrderBy(c => c.CommentNum);
                                else
                                    v1 = v1.OrderByDescending(c => c.CommentNum);
                                break;
                            case "scorecount":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v1 = v1.OrderBy(c => c.ScoreCount);
                                else
                                    v1 = v1.OrderByDescending(c => c.ScoreCount);
                                break;
                            case "producttypeid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v1 = v1.OrderBy(c => c.ProductTypeId);
                                else
                                    v1 = v1.OrderByDescending(c => c.ProductTypeId);
                                break;
                            case "departmentid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v1 = v1.OrderBy(c => c.DepartmentID);
                                else
                                    v1 = v1.OrderByDescending(c => c.DepartmentID);
                                break;
                            case "salestatus":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v1 = v1.OrderBy(c => c.SaleStatus);
                                else
                                    v1 = v1.OrderByDescending(c => c.SaleStatus);
                                break;
                            case "departmentprice":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v1 = v1.OrderBy(c => c.DepartmentPrice);
                                else
                                    v1 = v1.OrderByDescending(c => c.DepartmentPrice);
                                break;
                            case "departmentrecommend":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v1 = v1.OrderBy(c => c.DepartmentRecommend);
                                else
                                    v1 = v1.OrderByDescending(c => c.DepartmentRecommend);
                                break;
                            case "relationshiptype":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v1 = v1.OrderBy(c => c.RelationshipType);
                                else
                                    v1 = v1.OrderByDescending(c => c.RelationshipType);
                                break;
                            case "languageid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v1 = v1.OrderBy(c => c.LanguageId);
                                else
                                    v1 = v1.OrderByDescending(c => c.LanguageId);
                                break;
                            case "name":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v1 = v1.OrderBy(c => c.Name);
                                else
                                    v1 = v1.OrderByDescending(c => c.Name);
                                break;
                            case "unit":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v1 = v1.OrderBy(c => c.Unit);
                                else
                                    v1 = v1.OrderByDescending(c => c.Unit);
                                break;
                            case "cookingway":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    v1 = v1.OrderBy(c => c.CookingWay);
                                else
                                    v1 = v1.OrderByDescending(c => c.CookingWay);
                                break;

                            default: v1 = v1.OrderByDescending(c => c.ID); break;
                        }

                        // Returns a 1-based page of the parent department's rows.
                        return v1.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                    }
                    else
                        return null;
                }
            }
            catch (Exception e)
            {
                SetError("", e);
                // A missing department, a null sortExpression or a database error all return null.
                return null;
            }
        }

        /// <summary>
        ///修改
        /// </summary>
        /// <param name="productId">套餐ID</param>
        /// <param name="languageId">语言ID</param>
        /// <param name="name">套餐名称</param>
        /// <returns>true:成功：false失败</returns>
        public bool Update(Guid productId, bool isRecommend, byte type, decimal salePrice, string productNo, Guid productTypeId
            , bool departmentRecommend, byte relationshipType, decimal departmentPrice, byte saleStatus, string languageId, Guid departmentID, string name
            , string cookingWay, string uints, byte priceDisplayPosition, string priceDisplayColor,int orderNo, string guestRequest, bool isByWeight)
        {
            // Updates one dish through a single stored-procedure call, where 0 from the procedure
            // means success.
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // The wrapper takes arguments in its own order: departmentRecommend,
                    // relationshipType, departmentPrice and saleStatus follow productTypeId, and
                    // guestRequest, isByWeight, orderNo close the list. This matches the method's
                    // own parameter order only in part, so a new parameter must go where the
                    // wrapper's signature expects it.
                    if (db.SeasonDishUpdate(productId, isRecommend, type, salePrice, productNo, productTypeId, departmentRecommend, relationshipType
                                         ,departmentPrice ,saleStatus, languageId, departmentID, name, cookingWay, uints, priceDisplayPosition, priceDisplayColor, guestRequest, isByWeight, orderNo) == 0)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception e)
            {
                // Exceptions go to SetError and give false.
                SetError("", e);
                return false;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="productID">产品ID</param>
        /// <param name="name">产品名称</param>
        /// <returns></returns>
        public bool Update(Guid productID, string name)
        {
            // Renames only the "zh-cn" language row of the product, through a tracked entity
            // rather than a stored procedure.
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // SingleOrDefault yields null when the product has no "zh-cn" row. The next
                    // line then throws, and the catch returns false.
                    SeasonDish v = db.SeasonDish.Where(x => x.ProductId == productID && x.LanguageId == "zh-cn").SingleOrDefault();
                    // Setting Name raises PropertyChanging, which lets the context note the entity
                    // before it changes. SubmitChanges then writes this changed row, the only
                    // entity this context has modified.
                    v.Name = name;
                    db.SubmitChanges();
                    // true means SubmitChanges returned without an exception.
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
        /// Backing fields for the mapped columns. The Storage names in the ColumnAttribute of each
        /// property point LINQ to SQL at these fields, so renaming a field needs the matching
        /// Storage string changed.
        /// </summary>
        private string _LanguageId;
        private System.Guid _ProductId;
        /// <summary>
        /// Holds the database identity value, filled in by the database rather than by code.
        /// </summary>
        private int _ID;
        private string _Name;
        private string _CookingWay;
        private string _Unit;
        /// <summary>
        /// EntityRef holds the associated Language and Product. Its HasLoadedOrAssignedValue flag
        /// decides whether the LanguageId and ProductId setters still accept direct writes.
        /// </summary>
        private EntityRef<Language> _Language;
        private EntityRef<Product> _Product;

        /// <summary>
        /// One shared args object serves every PropertyChanging event. It names no property, so
        /// listeners learn only that something on this entity is about to change.
        /// </summary>
        private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Used when LINQ to SQL builds entities from query rows. It does not set ConnectString.
        /// </summary>
        public SeasonDish()
        {

            // Both references start empty, so the key setters accept values until an association
            // is loaded or assigned.
            this._Language = default(EntityRef<Language>);
            this._Product = default(EntityRef<Product>);
        }

        /// <summary>
        /// LanguageId is one half of the composite primary key, together with ProductId, and is
        /// stored as VarChar(10) NOT NULL.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
        public string LanguageId
        {
            get
            {
                return this._LanguageId;
            }
            set
            {
                // Only a real change raises events, so assigning the same value leaves the entity
                // unmarked.
                if ((this._LanguageId != value))
                {
                    // Once the Language reference holds an entity, the key cannot be set directly,
                    // because it would then disagree with that entity. Changing the language must
                    // go through the Language property.
                    if (this._Language.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    // The changing event fires before the field write so a tracking context can
                    // keep the old state. The changed event follows with the property name.
                    this.SendPropertyChanging();
                    this._LanguageId = value;
                    this.SendPropertyChanged("LanguageId");
                }
            }
        }

        /// <summary>
        /// ProductId is the other half of the primary key.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
        public System.Guid ProductId
        {
            get
            {
                return this._ProductId;
            }
            set
            {
                if ((this._ProductId != value))
                {
                    // Same guard as on LanguageId, here tied to the Product reference. Add's write
                    // to ProductId relies on no Product having been loaded or assigned.
                    if (this._Product.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ProductId = value;
                    this.SendPropertyChanged("ProductId");
                }
            }
        }

        /// <summary>
        /// A database-generated identity that is not part of the key. AutoSync.Always makes the
        /// context read it back after each insert and update.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=global::System.Data.Linq.Mapping.AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                if ((this._ID != value))
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Stored as VarChar(100) NOT NULL. This is the only column the two-argument Update writes.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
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
                    this.SendPropertyChanging();
                    this._Name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Stored as NVarChar(200) NOT NULL.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CookingWay", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
        public string CookingWay
        {
            get
            {
                return this._CookingWay;
            }
            set
            {
                if ((this._CookingWay != value))
                {
                    this.SendPropertyChanging();
                    this._CookingWay = value;
                    this.SendPropertyChanged("CookingWay");
                }
            }
        }

        /// <summary>
        /// Stored as NVarChar(20) NOT NULL. Add and Update receive it as the uints parameter.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unit", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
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
                    this.SendPropertyChanging();
                    this._Unit = value;
                    this.SendPropertyChanged("Unit");
                }
            }
        }

        /// <summary>
        /// Foreign key from LanguageId to Language. Setting this property keeps both sides of the
        /// link and the key field in step.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_SeasonDish", Storage="_Language", ThisKey="LanguageId", OtherKey="LanguageId", IsForeignKey=true)]
        public Language Language
        {
            get
            {
                return this._Language.Entity;
            }
            set
            {
                Language previousValue = this._Language.Entity;
                // Runs when the entity changes, or when the reference has never been loaded or
                // assigned. So even assigning null to a fresh object marks the reference as
                // assigned, clears LanguageId, and from then on makes the LanguageId setter throw
                // on any change.
                if (((previousValue != value) 
                            || (this._Language.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    // The old entity is cleared from the reference before it is removed from its
                    // collection. That way, a call back into this setter during Remove finds
                    // nothing left to detach.
                    if ((previousValue != null))
                    {
                        this._Language.Entity = null;
                        previousValue.SeasonDish.Remove(this);
                    }
                    this._Language.Entity = value;
                    if ((value != null))
                    {
                        // Adds this dish to the new Language's collection and writes the key field
                        // directly. This skips the LanguageId setter, whose guard would throw now
                        // that the reference is assigned.
                        value.SeasonDish.Add(this);
                        this._LanguageId = value.LanguageId;
                    }
                    else
                    {
                        // Assigning null clears the key to null as well.
                        this._LanguageId = default(string);
                    }
                    // Only "Language" is reported as changed, even though LanguageId changed along
                    // with it.
                    this.SendPropertyChanged("Language");
                }
            }
        }

        /// <summary>
        /// Same pattern for Product, kept in step through ProductId.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Product_SeasonDish", Storage="_Product", ThisKey="ProductId", OtherKey="ProductId", IsForeignKey=true)]
        public Product Product
        {
            get
            {
                return this._Product.Entity;
            }
            set
            {
                Product previousValue = this._Product.Entity;
                if (((previousValue != value) 
                            || (this._Product.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Cleared before Remove, as in Language, so a call back during removal
                        // finds no previous entity.
                        this._Product.Entity = null;
                        previousValue.SeasonDish.Remove(this);
                    }
                    this._Product.Entity = value;
                    if ((value != null))
                    {
                        value.SeasonDish.Add(this);
                        // The key is copied from the new Product straight into the field,
                        // bypassing the guarded setter.
                        this._ProductId = value.ProductId;
                    }
                    else
                    {
                        // Assigning null resets ProductId to Guid.Empty.
                        this._ProductId = default(System.Guid);
                    }
                    this.SendPropertyChanged("Product");
                }
            }
        }

        /// <summary>
        /// A LINQ to SQL DataContext subscribes to this event to learn that an entity is about to
        /// be modified.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised before every field change with the shared, nameless args, and only when a handler
        /// is attached.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raised after every change with the property's name, using a new args object each time
        /// and only when a handler is attached.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
