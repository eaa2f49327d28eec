/*
 * Gives the Language entity its own data-access operations, each opening a new dbDataContext from
 * the connection string set in the constructor. Add, Update, Delete and DeleteBatch call
 * stored-procedure methods on the context and report success only when the call returns 0. List
 * and Query return lists of Language rows, while Load copies one row's column values into the
 * current instance. Every method catches any exception, passes it to SetError with an empty first
 * argument, and returns false or null instead of throwing, so callers must check the return value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace telveDor
{
    public partial class Language
    {
        /// <summary>
        /// Stores the connection string that every method below uses to build its own
        /// dbDataContext; no context is kept between calls.
        /// </summary>
        public Language(string conn)
        {
            ConnectString = conn;
        }

        /// <summary>
        /// Inserts through LanguageAdd: a return value of 0 gives true, any other value gives
        /// false, and an exception goes to SetError and also gives false. languageFlag is nullable
        /// here although the LanguageFlag column is NOT NULL, so what a null does is left to the
        /// procedure.
        /// </summary>
        public bool Add(string languageId, string name, int? languageFlag)
        {
            try
            {
                telveDor.dbDataContext db = new telveDor.dbDataContext(ConnectString);
                if (db.LanguageAdd(languageId, name, languageFlag) == 0) { return true; }
                else { return false; }
            }
            catch (Exception e) { SetError("", e); return false; }
        }

        /// <summary>
        /// Updates the row whose LanguageId key matches, through LanguageUpdate, with the same rule
        /// that 0 means success.
        /// </summary>
        public bool Update(string languageId, string name, int? languageFlag)
        {
            try
            {
                telveDor.dbDataContext db = new telveDor.dbDataContext(ConnectString);
                if (db.LanguageUpdate(languageId, name, languageFlag) == 0) { return true; }
                else { return false; }
            }
            catch (Exception e) { SetError("", e); return false; }
        }

        /// <summary>
        /// Same as the other Update, but it picks the row by its database-generated ID instead of
        /// the LanguageId key.
        /// </summary>
        public bool Update(int Id, string name, int? languageFlag)
        {
            try
            {
                telveDor.dbDataContext db = new telveDor.dbDataContext(ConnectString);
                if (db.LanguageUpdateById(Id, name, languageFlag) == 0) { return true; }
                else { return false; }
            }
            catch (Exception e) { SetError("", e); return false; }
        }

        /// <summary>
        /// Deletes by the LanguageId key and returns true only when LanguageDelete returns 0.
        /// </summary>
        public bool Delete(string languageId)
        {
            try
            {
                telveDor.dbDataContext db = new telveDor.dbDataContext(ConnectString);
                if (db.LanguageDelete(languageId) == 0) { return true; }
                else { return false; }
            }
            catch (Exception e) { SetError("", e); return false; }
        }

        /// <summary>
        /// Deletes by the identity ID instead of the key.
        /// </summary>
        public bool Delete(int id)
        {
            try
            {
                telveDor.dbDataContext db = new telveDor.dbDataContext(ConnectString);
                if (db.LanguageDeleteById(id) == 0) { return true; }
                else { return false; }
            }
            catch (Exception e) { SetError("", e); return false; }
        }

        /// <summary>
        /// Passes ids unchanged to LanguageDeleteBatchById as one string, so its format is whatever
        /// that procedure parses; 0 again means success.
        /// </summary>
        public bool DeleteBatch(string ids)
        {
            try
            {
                telveDor.dbDataContext db = new telveDor.dbDataContext(ConnectString);
                if (db.LanguageDeleteBatchById(ids) == 0) { return true; }
                else { return false; }
            }
            catch (Exception e) { SetError("", e); return false; }
        }



        /// <summary>
        /// Returns every Language row, unfiltered and unsorted, built by ToList; returns null on an
        /// exception.
        /// </summary>
        public List<Language> List()
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                var obj = from x in db.Language select x;
                if (obj != null) { return obj.ToList(); }
                else { return null; }
            }
            catch (Exception e) { SetError("", e); return null; }
        }

        /// <summary>
        /// Looks up by identity ID. When exactly one row matches, it copies that row's five column
        /// values onto this instance and returns true. No match gives false. More than one match
        /// makes SingleOrDefault throw, which the catch turns into false. Only column properties
        /// are copied, not the association sets.
        /// </summary>
        public bool Load(int iD)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                var obj = from x in db.Language where x.ID == iD select x;
                if (obj.SingleOrDefault() != null)
                {
                    LanguageId = obj.SingleOrDefault().LanguageId;
                    ID = obj.SingleOrDefault().ID;
                    CheckInTime = obj.SingleOrDefault().CheckInTime;
                    Name = obj.SingleOrDefault().Name;
                    LanguageFlag = obj.SingleOrDefault().LanguageFlag;
                    return true;
                }
                return false;
            }
            catch (Exception e) { SetError("", e); return false; }
        }

        /// <summary>
        /// Does the same copy as Load(int), but selects the row by LanguageId.
        /// </summary>
        public bool Load(string languageId)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                // Matches only a LanguageId equal to the argument, the table's key.
                var obj = from x in db.Language where x.LanguageId == languageId select x;
                if (obj.SingleOrDefault() != null)
                {
                    LanguageId = obj.SingleOrDefault().LanguageId;
                    ID = obj.SingleOrDefault().ID;
                    CheckInTime = obj.SingleOrDefault().CheckInTime;
                    Name = obj.SingleOrDefault().Name;
                    LanguageFlag = obj.SingleOrDefault().LanguageFlag;
                    return true;
                }
                return false;
            }
            catch (Exception e) { SetError("", e); return false; }
        }

        /// <summary>
        /// Returns one page of rows filtered by keyword and sorted by sortExpression and
        /// sortDirection, and sets count to the number of matches before paging. pageIndex is
        /// 1-based: with pageSize 10 and pageIndex 3, Skip(20).Take(10) yields matches 21 to 30.
        /// When nothing matches it returns null and leaves count unchanged.
        /// </summary>
        public List<Language> Query(string keyword, string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count)
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                // A null or empty keyword makes the IsNullOrEmpty term true for every row, so all
                // rows match. Otherwise a row matches when the text of its LanguageId, Name or
                // LanguageFlag contains the keyword.
                var obj = from x in db.Language where x.LanguageId.Contains(keyword) || string.IsNullOrEmpty(keyword) || x.Name.ToString().Contains(keyword) || x.LanguageFlag.ToString().Contains(keyword) orderby x.CheckInTime descending select x;
                if (obj.Count() > 0)
                {
                    count = obj.Count();
                    // sortExpression is compared without regard to case. A null value throws here,
                    // and the catch turns that into a null result. Any name not listed falls to
                    // the default, which sorts by ID in descending order.
                    switch (sortExpression.ToLower())
                    {
                        case "languageid":
                            // A null, empty or "asc" direction, in any case, sorts ascending; any
                            // other value sorts descending. Every case below uses the same rule.
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") { obj = obj.OrderBy(c => c.LanguageId); }
                            else { obj = obj.OrderByDescending(c => c.LanguageId); }
                            break;
                        case "id":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") { obj = obj.OrderBy(c => c.ID); }
                            else { obj = obj.OrderByDescending(c => c.ID); }
                            break;
                        case "name":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") { obj = obj.OrderBy(c => c.Name); }
                            else { obj = obj.OrderByDescending(c => c.Name); }
                            break;
                        case "checkintime":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") { obj = obj.OrderBy(c => c.CheckInTime); }
                            else { obj = obj.OrderByDescending(c => c.CheckInTime); }
                            break;
                        case "languageflag":
                            if (string.IsNullOrEmpty(sortDirection) || sortDirection.ToLower() == "asc") { obj = obj.OrderBy(c => c.LanguageFlag); }
                            else { obj = obj.OrderByDescending(c => c.LanguageFlag); }
                            break;
                        default:
                            obj = obj.OrderByDescending(c => c.ID);
                            break;
                    }
                    return obj.Skip(pageSize * (pageIndex - 1)).Take(pageSize).ToList();
                }
                return null;
            }
            catch (Exception e) { SetError("", e); return null; }
        }
    }

}
