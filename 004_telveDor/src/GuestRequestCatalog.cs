/*
 * Provides data methods for guest request catalogs, each opening and disposing its own
 * dbDataContext on ConnectString. Add, Update and Delete call procedures on the context and count
 * a return value of 0 as success. Reads go through viewGuestRequestCatalog, keep only rows with
 * Status above zero, and filter by one language. Delete does not run the assignment check itself;
 * CheckCanDelete does that separately. Any exception is handed to SetError, and the method returns
 * false or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace telveDor
{
    /// <summary>
    /// Catalogs that group guest requests (tastes, notes): the row of dbo.GuestRequestCatalog
    /// and its data methods; names per language are in GuestRequestCatalogEx and read through
    /// viewGuestRequestCatalog.
    /// </summary>
    public partial class GuestRequestCatalog
    {
        /// <summary>
        /// The id is passed by ref so that whatever the procedure writes back into that argument
        /// reaches the caller; any return value other than 0 yields false.
        /// </summary>
        public bool Add(ref Guid? guestRequestCatalogId, string catalogCode, string name, string displayName, string comment, string languageId, Guid departmentId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.GuestRequestCatalogAdd(ref guestRequestCatalogId, catalogCode, name, displayName, comment, languageId, departmentId) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// Code, names and comment are sent for the one languageId given, in a single procedure
        /// call.
        /// </summary>
        public bool Update(Guid guestRequestCatalogId, string catalogCode, string name, string displayName, string comment, string languageId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.GuestRequestCatalogUpdate(guestRequestCatalogId, catalogCode, name, displayName, comment, languageId) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the procedure returns 0.
        /// </summary>
        public bool Delete(Guid guestRequestCatalogId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.GuestRequestCatalogDelete(guestRequestCatalogId) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// A catalog can be deleted when no guest request is assigned to it.
        /// </summary>
        public bool CheckCanDelete(Guid guestRequestCatalogId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Any assignment row naming this catalog blocks deletion, and the message
                    // stored says the catalog still holds guest requests.
                    if (db.GuestRequestCatalogAssign.Any(x => x.GuestRequestCatalogId == guestRequestCatalogId))
                    {
                        SetError("该分类下有客户要求，不能删除");
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        public bool Load(Guid guestRequestCatalogId, string languageId, ref viewGuestRequestCatalog view)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // SingleOrDefault throws when more than one row matches; the catch turns that
                    // into false. On any false result, view keeps the value the caller passed in.
                    viewGuestRequestCatalog v = db.viewGuestRequestCatalog.SingleOrDefault(x => x.GuestRequestCatalogId == guestRequestCatalogId && x.LanguageId == languageId && x.Status > 0);
                    if (v == null)
                        return false;
                    view = v;
                    return true;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// One page of the catalogs in languageId whose code or names contain keywords. count is
        /// written only when something matches; null otherwise.
        /// </summary>
        public List<viewGuestRequestCatalog> Query(string keywords, string languageId, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // The query stays unexecuted here; an empty or null keywords value drops the
                    // text filter, so every row in the language matches.
                    var q = from x in db.viewGuestRequestCatalog
                            where x.Status > 0 && x.LanguageId == languageId
                            && (string.IsNullOrEmpty(keywords) || x.CatalogCode.Contains(keywords) || x.Name.Contains(keywords) || x.DisplayName.Contains(keywords))
                            select x;
                    // The match count is taken before sorting and paging. With no match, count
                    // keeps the caller's value and the method returns null, not an empty list.
                    if (q.Count() == 0)
                        return null;
                    count = q.Count();
                    // Sorting is ascending when sortDirection is empty or equals "asc" in any
                    // case; any other value sorts descending.
                    bool asc = string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc";
                    // A null or unrecognised sortExpression falls to the default case, newest ID
                    // first, and ignores sortDirection.
                    switch ((sortExpression ?? "").ToLower())
                    {
                        case "catalogcode": q = asc ? q.OrderBy(c => c.CatalogCode) : q.OrderByDescending(c => c.CatalogCode); break;
                        case "name": q = asc ? q.OrderBy(c => c.Name) : q.OrderByDescending(c => c.Name); break;
                        case "displayname": q = asc ? q.OrderBy(c => c.DisplayName) : q.OrderByDescending(c => c.DisplayName); break;
                        case "checkintime": q = asc ? q.OrderBy(c => c.CheckInTime) : q.OrderByDescending(c => c.CheckInTime); break;
                        default: q = q.OrderByDescending(c => c.ID); break;
                    }
                    // pageIndex counts from 1: with pageSize 20 and pageIndex 3 the query skips 40
                    // rows and takes rows 41 to 60.
                    return q.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return null;
            }
        }

        /// <summary>
        /// The Chinese rows of a department's catalogs (every department when departmentId is
        /// null), by code.
        /// </summary>
        public List<viewGuestRequestCatalog> List(Guid? departmentId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // No language is taken as input; rows are fixed to "zh-cn", and a null
                    // departmentId removes the department filter.
                    return db.viewGuestRequestCatalog.Where(x => x.Status > 0 && x.LanguageId == "zh-cn" && (departmentId == null || x.DepartmentId == departmentId)).OrderBy(x => x.CatalogCode).ToList();
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return null;
            }
        }
    }
}
