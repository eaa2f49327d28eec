// Stand-in for the permission framework CmsManageFramework (outside library, not served by any
// registry): the classes and members that 005_melvaTorManagementWeb calls, written from its callers,
// reading and writing the CMS tables of the site database through LINQ to SQL:
//   Module(ModuleID, Name, Comment, IsShow, OrderFlag, ImageUrl, PageUrl)
//   ModuleItem(ModuleItemID, ModuleID, Name, PageUrl, ImageUrl, OrderFlag)
//   Privilege(PrivilegeID, Name, Code)            Code bits: 2 delete, 4 add, 8 edit
//   ModuleItemPrivilege(ModuleItemID, PrivilegeID) privileges a page offers
//   Role(RoleID, Name, Comment)
//   ModuleRolePermission(ModuleID, RoleID)         menu groups a role sees
//   RolePermission(ModuleItemID, RoleID, EffectiveCode) pages a role may use, with its privilege bits
//   UserRole(UserId, RoleID)                       role of a staff member (UserId = telveDor.Employee.EmployeeId; 004 maps the same table)
// Every class carries its own rows and its ConnectString, as the callers use them.
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;

namespace CmsManageFramework
{
    public abstract class CmsBase
    {
        public string ConnectString { get; set; }

        internal DataContext Db()
        {
            return new DataContext(ConnectString);
        }

        /// <summary>Orders by the named column ("asc"/"desc"); an unknown name keeps the given order.</summary>
        internal static IQueryable<T> Sort<T>(IQueryable<T> rows, string sortExpression, string sortDirection)
        {
            var property = string.IsNullOrEmpty(sortExpression) ? null : typeof(T).GetProperty(sortExpression,
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
            if (property == null || (typeof(CmsBase).IsAssignableFrom(typeof(T)) && !property.IsDefined(typeof(ColumnAttribute), true)))
                return rows;
            var x = Expression.Parameter(typeof(T), "x");
            var key = Expression.Lambda(Expression.Property(x, property), x);
            string method = string.Equals(sortDirection, "desc", StringComparison.OrdinalIgnoreCase) ? "OrderByDescending" : "OrderBy";
            return rows.Provider.CreateQuery<T>(Expression.Call(typeof(Queryable), method,
                new[] { typeof(T), property.PropertyType }, rows.Expression, Expression.Quote(key)));
        }

        internal static List<T> Page<T>(IQueryable<T> rows, int pageSize, int pageIndex)
        {
            return rows.Skip(pageSize * (Math.Max(pageIndex, 1) - 1)).Take(pageSize).ToList();
        }
    }

    [Table(Name = "dbo.Module")]
    public class Module : CmsBase
    {
        [Column(IsPrimaryKey = true)] public Guid ModuleID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Comment { get; set; }
        [Column] public bool IsShow { get; set; }
        [Column] public int OrderFlag { get; set; }
        [Column] public string ImageUrl { get; set; }
        [Column] public string PageUrl { get; set; }

        public List<Module> List()
        {
            using (var db = Db())
                return db.GetTable<Module>().OrderBy(m => m.OrderFlag).ToList();
        }

        public List<Module> List(string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, out int? count)
        {
            using (var db = Db())
            {
                var rows = db.GetTable<Module>().Where(m => keywords == null || keywords == "" || m.Name.Contains(keywords));
                count = rows.Count();
                return Page(Sort(rows.OrderBy(m => m.OrderFlag), sortExpression, sortDirection), pageSize, pageIndex);
            }
        }

        public Module Load(Guid moduleId)
        {
            using (var db = Db())
                return db.GetTable<Module>().FirstOrDefault(m => m.ModuleID == moduleId);
        }

        public bool Add(string name, string comment, bool isShow, int orderFlag, string imageUrl, string pageUrl)
        {
            using (var db = Db())
            {
                db.GetTable<Module>().InsertOnSubmit(new Module { ModuleID = Guid.NewGuid(), Name = name, Comment = comment,
                    IsShow = isShow, OrderFlag = orderFlag, ImageUrl = imageUrl, PageUrl = pageUrl });
                db.SubmitChanges();
                return true;
            }
        }

        public bool Update(Guid moduleId, string name, string comment, bool isShow, int orderFlag, string imageUrl, string pageUrl)
        {
            using (var db = Db())
            {
                Module m = db.GetTable<Module>().FirstOrDefault(x => x.ModuleID == moduleId);
                if (m == null)
                    return false;
                m.Name = name; m.Comment = comment; m.IsShow = isShow; m.OrderFlag = orderFlag; m.ImageUrl = imageUrl; m.PageUrl = pageUrl;
                db.SubmitChanges();
                return true;
            }
        }

        public bool Delete(Guid moduleId)
        {
            using (var db = Db())
            {
                var table = db.GetTable<Module>();
                table.DeleteAllOnSubmit(table.Where(m => m.ModuleID == moduleId));
                var grants = db.GetTable<ModuleRolePermission>();
                grants.DeleteAllOnSubmit(grants.Where(g => g.ModuleID == moduleId));
                db.SubmitChanges();
                return true;
            }
        }
    }

    /// <summary>A module item with the name of its module, as the lists show it.</summary>
    public class viewModuleItem
    {
        public Guid ModuleItemID { get; set; }
        public Guid ModuleID { get; set; }
        public string Name { get; set; }
        public string PageUrl { get; set; }
        public int OrderFlag { get; set; }
        public string ModuleName { get; set; }
    }

    [Table(Name = "dbo.ModuleItem")]
    public class ModuleItem : CmsBase
    {
        [Column(IsPrimaryKey = true)] public Guid ModuleItemID { get; set; }
        [Column] public Guid ModuleID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string PageUrl { get; set; }
        [Column] public string ImageUrl { get; set; }
        [Column] public int OrderFlag { get; set; }

        /// <summary>The module of this item (filled by LoadByPageUrl).</summary>
        public Module Module { get; set; }

        /// <summary>Privilege bits the signed-in employee holds on this item (filled by LoadByAdminForEffactCode).</summary>
        public int EffectiveCode { get; set; }

        private void Fill(ModuleItem row)
        {
            ModuleItemID = row.ModuleItemID; ModuleID = row.ModuleID; Name = row.Name;
            PageUrl = row.PageUrl; ImageUrl = row.ImageUrl; OrderFlag = row.OrderFlag;
        }

        public bool LoadByPageUrl(string pageUrl)
        {
            using (var db = Db())
            {
                ModuleItem row = db.GetTable<ModuleItem>().FirstOrDefault(i => i.PageUrl == pageUrl);
                if (row == null)
                    return false;
                Fill(row);
                Module = db.GetTable<Module>().FirstOrDefault(m => m.ModuleID == row.ModuleID) ?? new Module();
                return true;
            }
        }

        /// <summary>EffectiveCode = the bits that the employee's roles are granted on the item.</summary>
        public bool LoadByAdminForEffactCode(Guid adminId, Guid moduleItemId)
        {
            using (var db = Db())
            {
                var codes = (from u in db.GetTable<UserRole>()
                             join p in db.GetTable<RolePermission>() on u.RoleID equals p.RoleID
                             where u.UserId == adminId && p.ModuleItemID == moduleItemId
                             select p.EffectiveCode).ToList();
                EffectiveCode = codes.Aggregate(0, (a, b) => a | b);
                return codes.Count > 0;
            }
        }

        public ModuleItem Load(Guid moduleItemId)
        {
            using (var db = Db())
                return db.GetTable<ModuleItem>().FirstOrDefault(i => i.ModuleItemID == moduleItemId);
        }

        public bool Add(string name, string pageUrl, string imageUrl, int orderFlag, Guid moduleId)
        {
            using (var db = Db())
            {
                db.GetTable<ModuleItem>().InsertOnSubmit(new ModuleItem { ModuleItemID = Guid.NewGuid(), Name = name, PageUrl = pageUrl,
                    ImageUrl = imageUrl, OrderFlag = orderFlag, ModuleID = moduleId });
                db.SubmitChanges();
                return true;
            }
        }

        public bool Update(Guid moduleItemId, string name, string pageUrl, string imageUrl, int orderFlag, Guid moduleId)
        {
            using (var db = Db())
            {
                ModuleItem i = db.GetTable<ModuleItem>().FirstOrDefault(x => x.ModuleItemID == moduleItemId);
                if (i == null)
                    return false;
                i.Name = name; i.PageUrl = pageUrl; i.ImageUrl = imageUrl; i.OrderFlag = orderFlag; i.ModuleID = moduleId;
                db.SubmitChanges();
                return true;
            }
        }

        /// <summary>Deletes the items of a comma-separated id list with their privilege and role links.</summary>
        public bool DeleteBatch(string ids)
        {
            var list = ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => new Guid(s.Trim())).ToList();
            using (var db = Db())
            {
                foreach (Guid id in list)
                {
                    var items = db.GetTable<ModuleItem>();
                    items.DeleteAllOnSubmit(items.Where(i => i.ModuleItemID == id));
                    var privileges = db.GetTable<ModuleItemPrivilege>();
                    privileges.DeleteAllOnSubmit(privileges.Where(p => p.ModuleItemID == id));
                    var grants = db.GetTable<RolePermission>();
                    grants.DeleteAllOnSubmit(grants.Where(g => g.ModuleItemID == id));
                }
                db.SubmitChanges();
                return true;
            }
        }

        private static IQueryable<viewModuleItem> View(DataContext db, Guid moduleId)
        {
            return from i in db.GetTable<ModuleItem>()
                   join m in db.GetTable<Module>() on i.ModuleID equals m.ModuleID
                   where moduleId == Guid.Empty || i.ModuleID == moduleId
                   orderby m.OrderFlag, i.OrderFlag
                   select new viewModuleItem { ModuleItemID = i.ModuleItemID, ModuleID = i.ModuleID, Name = i.Name,
                       PageUrl = i.PageUrl, OrderFlag = i.OrderFlag, ModuleName = m.Name };
        }

        public List<viewModuleItem> ListByView()
        {
            using (var db = Db())
                return View(db, Guid.Empty).ToList();
        }

        /// <summary>Items of a module (Guid.Empty: of all modules), filtered by name, sorted and paged.</summary>
        public List<viewModuleItem> ListByView(Guid moduleId, string keywords, string sortExpression, string sortDirection, int pageSize, int pageIndex, out int? count)
        {
            using (var db = Db())
            {
                var rows = View(db, moduleId).Where(v => keywords == null || keywords == "" || v.Name.Contains(keywords));
                count = rows.Count();
                return Page(Sort(rows, sortExpression, sortDirection), pageSize, pageIndex);
            }
        }

        public List<viewModuleItem> ListByView(Guid moduleId, int pageSize, int pageIndex, ref int? count)
        {
            using (var db = Db())
            {
                var rows = View(db, moduleId);
                count = rows.Count();
                return Page(rows, pageSize, pageIndex);
            }
        }
    }

    [Table(Name = "dbo.Privilege")]
    public class Privilege : CmsBase
    {
        [Column(IsPrimaryKey = true)] public Guid PrivilegeID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public int Code { get; set; }

        public List<Privilege> List()
        {
            using (var db = Db())
                return db.GetTable<Privilege>().OrderBy(p => p.Code).ToList();
        }

        /// <summary>The privileges that a module item offers.</summary>
        public List<Privilege> ListByModuleItem(Guid moduleItemId)
        {
            using (var db = Db())
                return (from p in db.GetTable<Privilege>()
                        join l in db.GetTable<ModuleItemPrivilege>() on p.PrivilegeID equals l.PrivilegeID
                        where l.ModuleItemID == moduleItemId
                        orderby p.Code
                        select p).ToList();
        }
    }

    [Table(Name = "dbo.ModuleItemPrivilege")]
    public class ModuleItemPrivilege : CmsBase
    {
        [Column(IsPrimaryKey = true)] public Guid ModuleItemID { get; set; }
        [Column(IsPrimaryKey = true)] public Guid PrivilegeID { get; set; }

        public bool Add(Guid moduleItemId, Guid privilegeId)
        {
            using (var db = Db())
            {
                db.GetTable<ModuleItemPrivilege>().InsertOnSubmit(new ModuleItemPrivilege { ModuleItemID = moduleItemId, PrivilegeID = privilegeId });
                db.SubmitChanges();
                return true;
            }
        }

        public bool Delete(Guid moduleItemId, Guid privilegeId)
        {
            using (var db = Db())
            {
                var table = db.GetTable<ModuleItemPrivilege>();
                table.DeleteAllOnSubmit(table.Where(l => l.ModuleItemID == moduleItemId && l.PrivilegeID == privilegeId));
                db.SubmitChanges();
                return true;
            }
        }

        public bool CheckIfExist(Guid moduleItemId, Guid privilegeId)
        {
            using (var db = Db())
                return db.GetTable<ModuleItemPrivilege>().Any(l => l.ModuleItemID == moduleItemId && l.PrivilegeID == privilegeId);
        }
    }

    [Table(Name = "dbo.Role")]
    public class Role : CmsBase
    {
        [Column(IsPrimaryKey = true)] public Guid RoleID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Comment { get; set; }

        private bool Fill(Role row)
        {
            if (row == null)
                return false;
            RoleID = row.RoleID; Name = row.Name; Comment = row.Comment;
            return true;
        }

        public List<Role> List()
        {
            using (var db = Db())
                return db.GetTable<Role>().OrderBy(r => r.Name).ToList();
        }

        public List<Role> Query(string sortExpression, string sortDirection, int pageSize, int pageIndex, ref int? count)
        {
            using (var db = Db())
            {
                IQueryable<Role> rows = db.GetTable<Role>();
                count = rows.Count();
                return Page(Sort(rows.OrderBy(r => r.Name), sortExpression, sortDirection), pageSize, pageIndex);
            }
        }

        public bool Load(Guid roleId)
        {
            using (var db = Db())
                return Fill(db.GetTable<Role>().FirstOrDefault(r => r.RoleID == roleId));
        }

        /// <summary>Loads the role of a staff member.</summary>
        public bool LoadByEmployeeId(Guid employeeId)
        {
            using (var db = Db())
                return Fill((from u in db.GetTable<UserRole>()
                             join r in db.GetTable<Role>() on u.RoleID equals r.RoleID
                             where u.UserId == employeeId
                             select r).FirstOrDefault());
        }

        public bool Add(ref Guid? roleId, string name, string comment)
        {
            using (var db = Db())
            {
                var role = new Role { RoleID = Guid.NewGuid(), Name = name, Comment = comment };
                db.GetTable<Role>().InsertOnSubmit(role);
                db.SubmitChanges();
                roleId = role.RoleID;
                return true;
            }
        }

        public bool Update(Guid roleId, string name, string comment)
        {
            using (var db = Db())
            {
                Role r = db.GetTable<Role>().FirstOrDefault(x => x.RoleID == roleId);
                if (r == null)
                    return false;
                r.Name = name; r.Comment = comment;
                db.SubmitChanges();
                return true;
            }
        }

        /// <summary>Deletes the role with its grants and staff links.</summary>
        public bool Delete(Guid roleId)
        {
            using (var db = Db())
            {
                var roles = db.GetTable<Role>();
                roles.DeleteAllOnSubmit(roles.Where(r => r.RoleID == roleId));
                var modules = db.GetTable<ModuleRolePermission>();
                modules.DeleteAllOnSubmit(modules.Where(g => g.RoleID == roleId));
                var items = db.GetTable<RolePermission>();
                items.DeleteAllOnSubmit(items.Where(g => g.RoleID == roleId));
                var users = db.GetTable<UserRole>();
                users.DeleteAllOnSubmit(users.Where(u => u.RoleID == roleId));
                db.SubmitChanges();
                return true;
            }
        }
    }

    [Table(Name = "dbo.ModuleRolePermission")]
    public class ModuleRolePermission : CmsBase
    {
        [Column(IsPrimaryKey = true)] public Guid ModuleID { get; set; }
        [Column(IsPrimaryKey = true)] public Guid RoleID { get; set; }

        public bool Add(Guid moduleId, Guid roleId)
        {
            using (var db = Db())
            {
                db.GetTable<ModuleRolePermission>().InsertOnSubmit(new ModuleRolePermission { ModuleID = moduleId, RoleID = roleId });
                db.SubmitChanges();
                return true;
            }
        }

        public bool Delete(Guid moduleId, Guid roleId)
        {
            using (var db = Db())
            {
                var table = db.GetTable<ModuleRolePermission>();
                table.DeleteAllOnSubmit(table.Where(g => g.ModuleID == moduleId && g.RoleID == roleId));
                db.SubmitChanges();
                return true;
            }
        }

        public bool CheckIfExist(Guid moduleId, Guid roleId)
        {
            using (var db = Db())
                return db.GetTable<ModuleRolePermission>().Any(g => g.ModuleID == moduleId && g.RoleID == roleId);
        }
    }

    [Table(Name = "dbo.RolePermission")]
    public class RolePermission : CmsBase
    {
        [Column(IsPrimaryKey = true)] public Guid ModuleItemID { get; set; }
        [Column(IsPrimaryKey = true)] public Guid RoleID { get; set; }
        [Column] public int EffectiveCode { get; set; }

        public bool Add(Guid moduleItemId, Guid roleId)
        {
            using (var db = Db())
            {
                db.GetTable<RolePermission>().InsertOnSubmit(new RolePermission { ModuleItemID = moduleItemId, RoleID = roleId });
                db.SubmitChanges();
                return true;
            }
        }

        public bool Delete(Guid moduleItemId, Guid roleId)
        {
            using (var db = Db())
            {
                var table = db.GetTable<RolePermission>();
                table.DeleteAllOnSubmit(table.Where(g => g.ModuleItemID == moduleItemId && g.RoleID == roleId));
                db.SubmitChanges();
                return true;
            }
        }

        public bool CheckIfExist(Guid moduleItemId, Guid roleId)
        {
            using (var db = Db())
                return db.GetTable<RolePermission>().Any(g => g.ModuleItemID == moduleItemId && g.RoleID == roleId);
        }

        /// <summary>The grant of a role on an item (EffectiveCode 0 when there is none).</summary>
        public RolePermission LoadEffactiveCode(Guid moduleItemId, Guid roleId)
        {
            using (var db = Db())
                return db.GetTable<RolePermission>().FirstOrDefault(g => g.ModuleItemID == moduleItemId && g.RoleID == roleId)
                    ?? new RolePermission { ModuleItemID = moduleItemId, RoleID = roleId };
        }

        public bool UpdateEffactiveCode(Guid moduleItemId, Guid roleId, int effectiveCode)
        {
            using (var db = Db())
            {
                RolePermission g = db.GetTable<RolePermission>().FirstOrDefault(x => x.ModuleItemID == moduleItemId && x.RoleID == roleId);
                if (g == null)
                    return false;
                g.EffectiveCode = effectiveCode;
                db.SubmitChanges();
                return true;
            }
        }
    }

    [Table(Name = "dbo.UserRole")]
    public class UserRole : CmsBase
    {
        [Column(IsPrimaryKey = true)] public Guid UserId { get; set; }
        [Column(IsPrimaryKey = true)] public Guid RoleID { get; set; }

        /// <summary>How many staff members hold the role.</summary>
        public int AdminNum(Guid roleId)
        {
            using (var db = Db())
                return db.GetTable<UserRole>().Count(u => u.RoleID == roleId);
        }

        /// <summary>Gives the staff member this role in place of any other.</summary>
        public bool Update(Guid employeeId, Guid roleId)
        {
            using (var db = Db())
            {
                var table = db.GetTable<UserRole>();
                table.DeleteAllOnSubmit(table.Where(u => u.UserId == employeeId));
                table.InsertOnSubmit(new UserRole { UserId = employeeId, RoleID = roleId });
                db.SubmitChanges();
                return true;
            }
        }
    }
}
