/*
 * Reads and writes welcome screens and their photo links. Add, Update and Delete hand their values
 * to dbDataContext procedure wrappers and succeed only when the wrapper returns 0. Load, Query and
 * the WelcomePagePhoto lookups run LINQ over the mapped tables. Every method opens and disposes
 * its own dbDataContext on ConnectString, so ConnectString must be set first, as the
 * WelcomePage(string) and WelcomePagePhoto(string) constructors do. An exception is handed to
 * SetError and becomes false, or null from Query, so the caller never sees it thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace telveDor
{
    /// <summary>
    /// Welcome screens of a department's devices: the row of dbo.WelcomePage and its data
    /// methods. TitleAxis and ContentAxis hold "x*y" positions.
    /// </summary>
    public partial class WelcomePage
    {
        /// <summary>
        /// welcomePageId is passed by ref straight into WelcomePageAdd, so any value that call
        /// writes into it comes back to the caller. The procedure takes departmentId last, after
        /// languageId, unlike this method's parameter list.
        /// </summary>
        public bool Add(ref Guid? welcomePageId, Guid departmentId, string title, string titleAxis, string titleColor, DateTime startTime, DateTime endTime, string content, string contentAxis, string contentColor, string languageId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.WelcomePageAdd(ref welcomePageId, title, titleAxis, titleColor, startTime, endTime, content, contentAxis, contentColor, languageId, departmentId) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// Forwards every value to WelcomePageUpdate in that procedure's order, welcomePageId first
        /// and departmentId last; the result is true only when it returns 0.
        /// </summary>
        public bool Update(Guid departmentId, Guid welcomePageId, string title, string titleAxis, string titleColor, DateTime startTime, DateTime endTime, string content, string contentAxis, string contentColor, string languageId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.WelcomePageUpdate(welcomePageId, title, titleAxis, titleColor, startTime, endTime, content, contentAxis, contentColor, languageId, departmentId) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        public bool Delete(Guid welcomePageId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.WelcomePageDelete(welcomePageId) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        public bool Load(Guid welcomePageId, string languageId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Rows with Status 0 count as absent, so Load returns false for them.
                    // SingleOrDefault throws when more than one row matches, and the catch turns
                    // that into false as well.
                    WelcomePage w = db.WelcomePage.SingleOrDefault(x => x.WelcomePageId == welcomePageId && x.LanguageId == languageId && x.Status > 0);
                    if (w == null)
                        return false;
                    // Copies into the backing fields rather than the properties. As a result, no
                    // PropertyChanging or PropertyChanged event fires, the DepartmentID setter's
                    // foreign key check does not run, and the Department reference is not set.
                    this._WelcomePageId = w.WelcomePageId;
                    this._Title = w.Title;
                    this._TitleAxis = w.TitleAxis;
                    this._TitleColor = w.TitleColor;
                    this._StartTime = w.StartTime;
                    this._EndTime = w.EndTime;
                    this._Content = w.Content;
                    this._ContentAxis = w.ContentAxis;
                    this._ContentColor = w.ContentColor;
                    this._LanguageId = w.LanguageId;
                    this._DepartmentID = w.DepartmentID;
                    this._ID = w.ID;
                    this._Status = w.Status;
                    this._CheckInTime = w.CheckInTime;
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
        /// One page of the department's welcome screens in languageId whose title or text
        /// contains content. count is written only when something matches; null otherwise.
        /// </summary>
        public List<WelcomePage> Query(string content, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count, string languageId, Guid departmentId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // A null or empty content drops the text test, so every row with Status above
                    // 0 in the department and language matches. Otherwise a row matches when its
                    // Title or Content contains the text.
                    var q = from x in db.WelcomePage
                            where x.Status > 0 && x.DepartmentID == departmentId && x.LanguageId == languageId
                            && (string.IsNullOrEmpty(content) || x.Title.Contains(content) || x.Content.Contains(content))
                            select x;
                    // Each Count call, and the final ToList, runs the query against the database
                    // separately.
                    if (q.Count() == 0)
                        return null;
                    count = q.Count();
                    // A null or empty sortDirection means ascending; any text other than "asc" in
                    // any letter case, such as "DESC" or "down", means descending.
                    bool asc = string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc";
                    switch ((sortExpression ?? "").ToLower())
                    {
                        case "title": q = asc ? q.OrderBy(c => c.Title) : q.OrderByDescending(c => c.Title); break;
                        case "starttime": q = asc ? q.OrderBy(c => c.StartTime) : q.OrderByDescending(c => c.StartTime); break;
                        case "endtime": q = asc ? q.OrderBy(c => c.EndTime) : q.OrderByDescending(c => c.EndTime); break;
                        case "checkintime": q = asc ? q.OrderBy(c => c.CheckInTime) : q.OrderByDescending(c => c.CheckInTime); break;
                        // An unknown or null sortExpression sorts by ID descending, whatever
                        // sortDirection says.
                        default: q = q.OrderByDescending(c => c.ID); break;
                    }
                    // pageIndex counts from 1. With pageSize 10 and pageIndex 3 the skip is 10 *
                    // (3 - 1) = 20, so rows 21 to 30 of the sorted set are returned.
                    return q.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return null;
            }
        }
    }

    /// <summary>
    /// The photo a welcome screen shows (dbo.WelcomePagePhoto, set by WelcomePhoto.WelcomePagePhotoSet).
    /// </summary>
    public partial class WelcomePagePhoto
    {
        /// <summary>
        /// Loads the photo of the welcome screen into WelcomePhotoId.
        /// </summary>
        public bool Load(Guid welcomePageId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // The primary key spans page and photo together, so a page can have several
                    // rows. With no ordering, which of them FirstOrDefault returns is left to the
                    // database.
                    WelcomePagePhoto p = db.WelcomePagePhoto.FirstOrDefault(x => x.WelcomePageId == welcomePageId);
                    if (p == null)
                        return false;
                    // As in WelcomePage.Load, the values go into backing fields, so the
                    // WelcomePhotoId setter's foreign key check and the change events are skipped.
                    this._WelcomePageId = p.WelcomePageId;
                    this._WelcomePhotoId = p.WelcomePhotoId;
                    this._ID = p.ID;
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
        /// Whether a welcome screen shows this photo.
        /// </summary>
        public bool CheckExsit(Guid welcomePhotoId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Matches on the photo alone, across all pages. False also comes back when the
                    // query throws, so a false does not by itself show that no link exists.
                    return db.WelcomePagePhoto.Any(x => x.WelcomePhotoId == welcomePhotoId);
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }
    }
}
