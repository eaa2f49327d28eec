/*
 * Reads and writes advert rows through the generated Ad mapping, opening a new dbDataContext on
 * ConnectString for each call. Rows are never removed: Add stores Status 1, deletion sets Status
 * 0, and Load and Query see only rows whose Status is above zero. Each method catches any
 * exception and hands it to SetError. It then reports the failure as false or null instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace telveDor
{
    /// <summary>
    /// Adverts shown on the devices of a department: the row of dbo.Ad and its data methods.
    /// No procedure maps this table, so the methods use LINQ; a delete sets Status 0.
    /// </summary>
    public partial class Ad
    {
        public bool Add(Guid adId, string fileName, int orderNo, string name, int languageFlag, Guid departmentId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Status 1 makes the new row visible to Load and Query; ID is left for the
                    // database to generate.
                    db.Ad.InsertOnSubmit(new Ad { AdId = adId, FileName = fileName, OrderNo = orderNo, Name = name, LanguageFlag = languageFlag, DepartmentID = departmentId, Status = 1, CheckInTime = DateTime.Now });
                    db.SubmitChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        public bool Update(Guid adId, string fileName, int orderNo, string name, int languageFlag, Guid departmentId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Single throws when no row has adId, which ends in SetError and false; Status
                    // is not checked here, so a row with Status 0 is updated too.
                    Ad a = db.Ad.Single(x => x.AdId == adId);
                    a.FileName = fileName;
                    a.OrderNo = orderNo;
                    a.Name = name;
                    a.LanguageFlag = languageFlag;
                    a.DepartmentID = departmentId;
                    db.SubmitChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        public bool Delete(Guid adId)
        {
            // The single id is passed on as a one-item list.
            return DeleteBatch(adId.ToString());
        }

        /// <summary>
        /// Deletes the adverts whose ids are listed, comma-separated, in adIds.
        /// </summary>
        public bool DeleteBatch(string adIds)
        {
            try
            {
                // Empty entries are skipped and each id is trimmed, so a trailing comma or spaces
                // are tolerated. An empty list changes nothing and still returns true. A malformed
                // id throws before any row changes and returns false.
                List<Guid> ids = adIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => new Guid(x.Trim())).ToList();
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Ids without a row are ignored; rows already at Status 0 are set to 0 again.
                    foreach (Ad a in db.Ad.Where(x => ids.Contains(x.AdId)))
                        a.Status = 0;
                    db.SubmitChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        public bool Load(Guid adId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // A row with Status 0 returns false like a missing id, without calling
                    // SetError.
                    Ad a = db.Ad.SingleOrDefault(x => x.AdId == adId && x.Status > 0);
                    if (a == null)
                        return false;
                    // Writes the backing fields directly, so no change events fire and the
                    // DepartmentID check against a loaded Department is not run.
                    this._AdId = a.AdId;
                    this._Name = a.Name;
                    this._FileName = a.FileName;
                    this._OrderNo = a.OrderNo;
                    this._LanguageFlag = a.LanguageFlag;
                    this._DepartmentID = a.DepartmentID;
                    this._ID = a.ID;
                    this._Status = a.Status;
                    this._CheckInTime = a.CheckInTime;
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
        /// All the department's adverts whose name contains keywords, sorted: the page filters them by
        /// language and counts them for its pager, so pageSize and pageIndex take no rows away.
        /// </summary>
        public List<Ad> Query(Guid departmentId, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    var q = from x in db.Ad
                            where x.Status > 0 && x.DepartmentID == departmentId && (string.IsNullOrEmpty(keywords) || x.Name.Contains(keywords))
                            select x;
                    // Any direction other than empty or asc, in any letter case, sorts descending.
                    bool asc = string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc";
                    // For example, OrderNo with DESC takes the orderno case and sorts descending;
                    // an unknown or empty expression sorts by OrderNo ascending whatever the
                    // direction.
                    switch ((sortExpression ?? "").ToLower())
                    {
                        case "name": q = asc ? q.OrderBy(c => c.Name) : q.OrderByDescending(c => c.Name); break;
                        case "orderno": q = asc ? q.OrderBy(c => c.OrderNo) : q.OrderByDescending(c => c.OrderNo); break;
                        case "checkintime": q = asc ? q.OrderBy(c => c.CheckInTime) : q.OrderByDescending(c => c.CheckInTime); break;
                        default: q = q.OrderBy(c => c.OrderNo); break;
                    }
                    return q.ToList();
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                // Callers get null on failure but an empty list when nothing matches.
                return null;
            }
        }
    }
}
