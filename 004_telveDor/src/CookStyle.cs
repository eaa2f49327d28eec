/*
 * Reads and writes cook styles through LINQ to SQL, returning plain bools and lists instead of
 * throwing. Each public method opens its own dbDataContext from the connection string given to the
 * constructor, runs a stored procedure call or a query, and disposes the context before returning.
 * Writes count as successful only when the procedure returns 0. Reads keep only rows with Status
 * above 0 and return null rather than an empty list when nothing matches. Every exception is
 * caught, handed to SetError with an empty message, and turned into false or null, so callers
 * learn of failure only from the return value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace telveDor
{
    public partial class CookStyle : Base
    {
        /// <summary>
        /// The connection string is stored in the inherited ConnectString and read again by every
        /// method, so no context or connection outlives a single call.
        /// </summary>
        public CookStyle(string conn)
        {
            ConnectString = conn;
        }

        /// <summary>
        /// Inserts one cook style by passing all fields to the CookStyleAdd procedure; the row's
        /// identity ID, CheckInTime and Status are not passed from here.
        /// </summary>
        public bool Add(Guid cookStyleID, string comment, int orderNo, string name, string titleImage, string menuImage, Guid menuBookID, string languageID, string code)
        {
            try
            {
                using (dbDataContext context = new dbDataContext(ConnectString))
                {
                    // Both image names are lowercased first, so a null titleImage or menuImage
                    // throws here and the catch returns false; any non-zero procedure result also
                    // gives false.
                    if (context.CookStyleAdd(cookStyleID, comment, orderNo, name, titleImage.ToLower(), menuImage.ToLower(), menuBookID, languageID, code) == 0)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception e)
            {
                // The caller only receives false; the exception itself goes to SetError with an
                // empty message.
                SetError("", e);
                return false;
            }
        }

        /// <summary>
        /// Delegates removal entirely to the CookStyleDelete procedure, with success meaning it
        /// returned 0.
        /// </summary>
        public bool Delete(Guid cookStyleID)
        {
            try
            {
                using (dbDataContext context = new dbDataContext(ConnectString))
                {
                    if (context.CookStyleDelete(cookStyleID) == 0)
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
        /// cookStyleIDs is passed unchanged as one string to CookStyleDeleteBatch; nothing here
        /// parses or checks its format.
        /// </summary>
        public bool DeleteBatch(string cookStyleIDs)
        {
            try
            {
                using (dbDataContext context = new dbDataContext(ConnectString))
                {
                    if (context.CookStyleDeleteBatch(cookStyleIDs) == 0)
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
        /// Filters only by id and Status, not by language, so active rows for every language of
        /// this cook style come back together; with none, the result is null.
        /// </summary>
        public List<viewCookStyle> Load(Guid cookStyleID)
        {
            try
            {
                using (dbDataContext context = new dbDataContext(ConnectString))
                {
                    var cookStyle = context.viewCookStyle.Where(x => x.CookStyleId == cookStyleID && x.Status > 0);
                    if (cookStyle.Count() != 0)
                        return cookStyle.ToList();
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
        /// Fills the caller's object instead of returning a new one, and reports through the bool
        /// whether a matching active row was found for this language.
        /// </summary>
        public bool Load(Guid cookStyleID, string languageID, ref viewCookStyle cookStyle)
        {
            try
            {
                using (dbDataContext context = new dbDataContext(ConnectString))
                {
                    var cookStyle2 = context.viewCookStyle.Where(x => x.CookStyleId == cookStyleID && x.LanguageId == languageID && x.Status > 0);
                    // SingleOrDefault throws when more than one row matches, which the catch turns
                    // into false. Because cookStyle2 is a query, each SingleOrDefault call below
                    // runs it again.
                    if (cookStyle2.SingleOrDefault() != null)
                    {
                        // The caller must pass a non-null cookStyle; a null one makes this first
                        // assignment throw, and the method returns false.
                        cookStyle.ID = cookStyle2.SingleOrDefault().ID;
                        cookStyle.LanguageId = cookStyle2.SingleOrDefault().LanguageId;
                        cookStyle.MenuBookId = cookStyle2.SingleOrDefault().MenuBookId;
                        cookStyle.MenuImage = cookStyle2.SingleOrDefault().MenuImage;
                        cookStyle.Name = cookStyle2.SingleOrDefault().Name;
                        cookStyle.OrderNo = cookStyle2.SingleOrDefault().OrderNo;
                        cookStyle.Status = cookStyle2.SingleOrDefault().Status;
                        cookStyle.TitleImage = cookStyle2.SingleOrDefault().TitleImage;
                        cookStyle.DishNum = cookStyle2.SingleOrDefault().DishNum;
                        cookStyle.CookStyleId = cookStyle2.SingleOrDefault().CookStyleId;
                        cookStyle.Comment = cookStyle2.SingleOrDefault().Comment;
                        cookStyle.CheckInTime = cookStyle2.SingleOrDefault().CheckInTime;
                        cookStyle.Code = cookStyle2.SingleOrDefault().Code;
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
        /// Same copying as the id overload, but the row is looked up by Code and language.
        /// </summary>
        public bool Load(string Code, string languageID, ref viewCookStyle cookStyle)
        {
            try
            {
                using (dbDataContext context = new dbDataContext(ConnectString))
                {
                    var cookStyle2 = context.viewCookStyle.Where(x => x.Code == Code && x.LanguageId == languageID && x.Status > 0);
                    // FirstOrDefault only tests that some row exists. The copy below uses
                    // SingleOrDefault, so two active rows with the same Code and language throw on
                    // the first copy, before any field is written, and the method returns false.
                    if (cookStyle2.FirstOrDefault() != null)
                    {
                        cookStyle.ID = cookStyle2.SingleOrDefault().ID;
                        cookStyle.LanguageId = cookStyle2.SingleOrDefault().LanguageId;
                        cookStyle.MenuBookId = cookStyle2.SingleOrDefault().MenuBookId;
                        cookStyle.MenuImage = cookStyle2.SingleOrDefault().MenuImage;
                        cookStyle.Name = cookStyle2.SingleOrDefault().Name;
                        cookStyle.OrderNo = cookStyle2.SingleOrDefault().OrderNo;
                        cookStyle.Status = cookStyle2.SingleOrDefault().Status;
                        cookStyle.TitleImage = cookStyle2.SingleOrDefault().TitleImage;
                        cookStyle.DishNum = cookStyle2.SingleOrDefault().DishNum;
                        cookStyle.CookStyleId = cookStyle2.SingleOrDefault().CookStyleId;
                        cookStyle.Comment = cookStyle2.SingleOrDefault().Comment;
                        cookStyle.CheckInTime = cookStyle2.SingleOrDefault().CheckInTime;
                        cookStyle.Code = cookStyle2.SingleOrDefault().Code;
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
        /// Lists the active cook styles of one language, optionally limited to one menu book.
        /// </summary>
        public List<viewCookStyle> List(Guid? menuBookID, string languageID)
        {
            try
            {
                using (dbDataContext context = new dbDataContext(ConnectString))
                {
                    // Passing Guid.Empty as menuBookID matches every menu book; Query uses null
                    // for the same purpose. Results come highest OrderNo first.
                    var cookStyle = context.viewCookStyle.Where(x => ((x.MenuBookId == menuBookID) || (menuBookID == Guid.Empty)) && x.LanguageId == languageID && x.Status > 0).OrderByDescending(x => x.OrderNo);
                    if (cookStyle.Count() != 0)
                        return cookStyle.ToList();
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
        /// Lists active rows of viewCuisines for one cook style and language, highest OrderNo
        /// first, or null when none match.
        /// </summary>
        public List<viewCuisines> ListCuisines(Guid? cookstyleId, string languageID)
        {
            try
            {
                using (dbDataContext context = new dbDataContext(ConnectString))
                {
                    var cookStyle = context.viewCuisines.Where(x => x.CookStyleId == cookstyleId && x.LanguageId == languageID && x.Status > 0).OrderByDescending(x => x.OrderNo);
                    if (cookStyle.Count() != 0)
                        return cookStyle.ToList();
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
        /// Lists active rows of viewProduct for one cuisines id and language, in ascending
        /// ProductNo, or null when none match.
        /// </summary>
        public List<viewProduct> ListProducts(Guid? cuisinesId, string languageID)
        {
            try
            {
                using (dbDataContext context = new dbDataContext(ConnectString))
                {
                    var cookStyle = context.viewProduct.Where(x => x.CuisinesId == cuisinesId && x.LanguageId == languageID && x.Status > 0).OrderBy(x => x.ProductNo);
                    if (cookStyle.Count() != 0)
                        return cookStyle.ToList();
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
        /// Filters, sorts and pages cook styles for grid display. The total match count is returned
        /// through count, and only one page is returned as the list.
        /// </summary>
        public List<viewCookStyle> Query(Guid? menuBookID, string languageID, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count)
        {
            try
            {
                using (dbDataContext context = new dbDataContext(ConnectString))
                {
                    // A null menuBookID and an empty languageID each act as a wildcard, so both
                    // null and empty together match every active row.
                    var cookStyle = context.viewCookStyle.Where(x => ((x.MenuBookId == menuBookID) || (menuBookID == null)) && ((x.LanguageId == languageID) || (languageID == "")) && x.Status > 0);
                    // The keyword filter is a substring match on Name and is skipped for null or
                    // empty keywords.
                    if (!string.IsNullOrEmpty(keywords))
                        cookStyle = cookStyle.Where(x => x.Name.Contains(keywords));

                    if (cookStyle.Count() != 0)
                    {
                        // count holds the total before paging: with 45 matches and pageSize 10,
                        // count is 45 and page 5 holds 5 rows. When nothing matches, count keeps
                        // the value the caller passed in.
                        count = cookStyle.Count();

                        // sortExpression is matched case-insensitively, and a null value throws
                        // here, so Query returns null. In every case, a sortDirection that is
                        // null, empty or "asc" in any case sorts ascending, and any other value
                        // sorts descending.
                        switch (sortExpression.ToLower())
                        {
                            case "status":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    cookStyle = cookStyle.OrderBy(c => c.Status);
                                else
                                    cookStyle = cookStyle.OrderByDescending(c => c.Status);
                                break;
                            case "checkintime":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    cookStyle = cookStyle.OrderBy(c => c.CheckInTime);
                                else
                                    cookStyle = cookStyle.OrderByDescending(c => c.CheckInTime);
                                break;
                            case "orderno":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    cookStyle = cookStyle.OrderBy(c => c.OrderNo);
                                else
                                    cookStyle = cookStyle.OrderByDescending(c => c.OrderNo);
                                break;
                            case "name":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    cookStyle = cookStyle.OrderBy(c => c.Name);
                                else
                                    cookStyle = cookStyle.OrderByDescending(c => c.Name);
                                break;
                            case "comment":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    cookStyle = cookStyle.OrderBy(c => c.Comment);
                                else
                                    cookStyle = cookStyle.OrderByDescending(c => c.Comment);
                                break;
                            case "cookstyleid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    cookStyle = cookStyle.OrderBy(c => c.CookStyleId);
                                else
                                    cookStyle = cookStyle.OrderByDescending(c => c.CookStyleId);
                                break;
                            case "dishnum":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    cookStyle = cookStyle.OrderBy(c => c.DishNum);
                                else
                                    cookStyle = cookStyle.OrderByDescending(c => c.DishNum);
                                break;
                            case "menubookid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    cookStyle = cookStyle.OrderBy(c => c.MenuBookId);
                                else
                                    cookStyle = cookStyle.OrderByDescending(c => c.MenuBookId);
                                break;
                            case "menuimage":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    cookStyle = cookStyle.OrderBy(c => c.MenuImage);
                                else
                                    cookStyle = cookStyle.OrderByDescending(c => c.MenuImage);
                                break;
                            case "languageid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    cookStyle = cookStyle.OrderBy(c => c.LanguageId);
                                else
                                    cookStyle = cookStyle.OrderByDescending(c => c.LanguageId);
                                break;
                            case "titleimage":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    cookStyle = cookStyle.OrderBy(c => c.TitleImage);
                                else
                                    cookStyle = cookStyle.OrderByDescending(c => c.TitleImage);
                                break;
                            // This combined key breaks OrderNo ties by CookStyleId, and both keys
                            // follow the same direction.
                            case "orderno,cookstyleid":
                                if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc")
                                    cookStyle = cookStyle.OrderBy(c => c.OrderNo).ThenBy(c => c.CookStyleId);
                                else
                                    cookStyle = cookStyle.OrderByDescending(c => c.OrderNo).ThenByDescending(c => c.CookStyleId);
                                break;
                            // Any unlisted name, including "id", lands here and sorts highest ID
                            // first, whatever sortDirection says.
                            default:
                                cookStyle = cookStyle.OrderByDescending(c => c.ID);
                                break;
                        }

                        // pageIndex counts from 1: pageSize 10 and pageIndex 3 skip 20 rows and
                        // take rows 21 to 30.
                        return cookStyle.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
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
        /// Mirrors Add through the CookStyleUpdate procedure, with the same lowercasing of image
        /// names and the same rule that only a return of 0 counts as success.
        /// </summary>
        public bool Update(Guid cookStyleID, string comment, int orderNo, string name, string titleImage, string menuImage, Guid menuBookID, string languageID, string code)
        {
            try
            {
                using (dbDataContext context = new dbDataContext(ConnectString))
                {
                    if (context.CookStyleUpdate(cookStyleID, comment, orderNo, name, titleImage.ToLower(), menuImage.ToLower(), menuBookID, languageID, code) == 0)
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
        /// Marks the active cook style with this code in this menu book as inactive by setting
        /// Status to 0. Reads on the CookStyle table that require Status above 0, such as
        /// ListCookStyleByCode, then no longer see it.
        /// </summary>
        public bool UpateCookStyleByCode(Guid menubookId, string code)
        {
            try
            {
                using (dbDataContext context = new dbDataContext(ConnectString))
                {
                    var cookStyle = context.CookStyle.Where(x => x.Status > 0 && x.Code == code && x.MenuBookId == menubookId);

                    // More than one active row with this code in the menu book makes
                    // SingleOrDefault throw, so nothing is changed and the method returns false.
                    var found = cookStyle.SingleOrDefault();
                    if (found != null)
                        found.Status = 0;
                    // SubmitChanges also runs when no row was found, with nothing pending, so true
                    // does not mean that a row was changed.
                    context.SubmitChanges();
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
        /// Despite returning a bool, this is an existence check on the CookStyle table for an
        /// active row with this code in this menu book. False covers no match, several matches
        /// (SingleOrDefault throws) and any other error.
        /// </summary>
        public bool ListCookStyleByCode(Guid menubookId,string code)
        {
            try
            {
                using (dbDataContext context = new dbDataContext(ConnectString))
                {
                    var cookStyle = context.CookStyle.Where(x => x.Status > 0 && x.Code==code && x.MenuBookId == menubookId);

                    if (cookStyle.SingleOrDefault()!=null)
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

    }
}
