/*
 * Provides data access for the link rows between departments and menu books. Each method builds
 * its own dbDataContext from the ConnectString set by the constructor. Add and Delete call context
 * methods and report success only when those return 0. The lookups query DepartmentMenuBook or
 * ViewDepartmentMenuBook. Every method catches any exception, hands it to SetError, and returns
 * false or null, the same values it uses when nothing is found. CheckRight and Load copy the found
 * row's RelationshipType into this object's own RelationshipType property.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace telveDor
{
    public partial class DepartmentMenuBook : Base
    {
        /// <summary>
        /// The connection string stored here is what every method below uses for its context.
        /// </summary>
        public DepartmentMenuBook(string conn)
        {
            ConnectString = conn;
        }
        #region   add    delete
        public bool Add(Guid departmentId, Guid menuBookId,byte relationshipType)
        {
            try
            {
                dbDataContext context = new dbDataContext(ConnectString);
                // Any nonzero result from the context call, and any exception, both come back as
                // false.
                if (context.DepartmentMenuBookAdd(departmentId, menuBookId, relationshipType) == 0) return true;
                else return false;
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }

        }
        public bool Delete(Guid departmentId, Guid menuBookId)
        {
            try
            {
                dbDataContext context = new dbDataContext(ConnectString);
                // As with Add, success means the context call returned exactly 0.
                if (context.DepartmentMenuBookDelete(departmentId, menuBookId) == 0) return true;
                else return false;
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }
        #endregion
        #region     CheckRight(Guid departmentId,Guid menuBookId)
        /// <summary>
        /// 检查权 数据库是否有这个中间表
        /// </summary>
        public bool CheckRight(Guid departmentId, Guid menuBookId)
        {
            try
            {
                dbDataContext context = new dbDataContext(ConnectString);
                var x = from d in context.DepartmentMenuBook
                        where d.DepartmentID == departmentId && d.MenuBookId == menuBookId && d.RelationshipType == 2
                        select d;
                // Only rows whose RelationshipType is 2 count. SingleOrDefault throws if more than
                // one row matches, and the catch turns that into false.
                if (x.SingleOrDefault() != null)
                {
                    // Executes the query a second time and keeps the row's type on this object;
                    // its setter raises the change events.
                    RelationshipType = x.SingleOrDefault().RelationshipType;
                    return true;
                }
                else return false;
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        #endregion
        public bool Load(Guid departmentId, Guid menuBookId)
        {
            try
            {
                dbDataContext context = new dbDataContext(ConnectString);
                var x = from d in context.DepartmentMenuBook
                        where d.DepartmentID == departmentId && d.MenuBookId == menuBookId
                        select d;
                // Same lookup as CheckRight but accepts any RelationshipType, so the copied value
                // tells the caller which kind of link exists.
                if (x.SingleOrDefault() != null)
                {
                    RelationshipType = x.SingleOrDefault().RelationshipType;
                    return true;
                }
                else return false;
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }
        #region  废弃
        public List<ViewDepartmentMenuBook> ListByDepartment(Guid departmentId)
        {
            try
            {
                dbDataContext context = new dbDataContext(ConnectString);
                // Rows with Status 0 or below are left out.
                List<ViewDepartmentMenuBook> list = context.ViewDepartmentMenuBook.Where(x => x.DepartmentID == departmentId && x.Status>0).ToList();
                // An empty result is returned as null, not as an empty list, so callers must check
                // for null.
                if (list.Count() > 0)
                {
                    return list;
                }
                else return null;
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return null;
            }
        }
        /// <summary>
        /// 得到部门id
        /// </summary>
        public string ListSingleDepartmetId(Guid menubookId)
        {
            Guid departmentId = Guid.Empty;
            try
            {dbDataContext context = new dbDataContext(ConnectString);

                    // Only active rows (Status > 0) in the "zh-cn" language are considered.
                    var query = from v in context.ViewDepartmentMenuBook
                                where v.Status > 0 && v.MenuBookId == menubookId 
                                && v.LanguageId == "zh-cn"
                                select v;
                    if (query.Count() > 0) 
                    {
                        // The Count check above guarantees a row here. If the distinct rows still
                        // number more than one, SingleOrDefault throws and the method returns
                        // null.
                        departmentId = query.Distinct().SingleOrDefault().DepartmentID;
                        return departmentId.ToString();
                    }
                    else return null;
           
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return null;
            }
        }
        #endregion
    }
}
