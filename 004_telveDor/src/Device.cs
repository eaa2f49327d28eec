/*
 * Registers and looks up ordering devices, each method on its own dbDataContext over ConnectString
 * and catching exceptions into SetError. Both Load overloads go through LoadWhere. It considers
 * only rows with Status above zero and copies the first match and its department into this
 * instance. ListDeviceByDepartment pages a department's devices and reports the count of all
 * matches before paging.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

namespace telveDor
{
    /// <summary>
    /// Ordering devices (iPad, iPod, iPhone, simulator): the row of dbo.Device and its data
    /// methods. Load copies the row and its Department into this instance.
    /// </summary>
    public partial class Device
    {
        /// <summary>
        /// 注册设备; the procedure hands back the new DeviceId through deviceId.
        /// </summary>
        public bool Add(ref Guid? deviceId, string model, string code, string sn, string version, string uuid, byte type, string name, string mac, string ipAddress, Guid departmentId, string deviceNo, string departmentCode)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // Success means only a procedure return of 0; any other code gives false
                    // without calling SetError.
                    return db.DeviceAdd(ref deviceId, model, code, sn, version, uuid, type, name, mac, ipAddress, departmentId, deviceNo, departmentCode) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        private bool LoadWhere(System.Linq.Expressions.Expression<Func<Device, bool>> match)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    // FirstOrDefault has no ordering here, so when several live rows match, the
                    // database decides which one is copied.
                    Device d = db.Device.Where(x => x.Status > 0).Where(match).FirstOrDefault();
                    if (d == null)
                    {
                        // A missing device and one with Status 0 both report this message.
                        SetError("设备未注册");
                        return false;
                    }
                    // Backing fields are set directly, so no change notifications are raised.
                    this._DeviceId = d.DeviceId;
                    this._Model = d.Model;
                    this._Code = d.Code;
                    this._SN = d.SN;
                    this._Version = d.Version;
                    this._UUID = d.UUID;
                    this._Type = d.Type;
                    this._Name = d.Name;
                    this._Mac = d.Mac;
                    this._IpAddress = d.IpAddress;
                    this._DepartmentID = d.DepartmentID;
                    this._DeviceNo = d.DeviceNo;
                    this._DepartmentCode = d.DepartmentCode;
                    this._TouchUdid = d.TouchUdid;
                    this._ID = d.ID;
                    this._Status = d.Status;
                    this._CheckInTime = d.CheckInTime;
                    // Department is read in the same context before it is disposed, so it stays
                    // available afterwards; it is null when no department row matches.
                    this._Department = new EntityRef<Department>(db.Department.SingleOrDefault(x => x.DepartmentID == d.DepartmentID));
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
        /// 按设备标识(UDID)加载
        /// </summary>
        public bool Load(string udid)
        {
            return LoadWhere(x => x.UUID == udid);
        }

        public bool Load(Guid deviceId)
        {
            return LoadWhere(x => x.DeviceId == deviceId);
        }

        /// <summary>
        /// One page of a department's devices whose name, code or UDID contains keyword, for
        /// assigning the welcome page welcomePageId to them; total receives the number of matches.
        /// </summary>
        public List<Device> ListDeviceByDepartment(Guid departmentId, Guid welcomePageId, string keyword, int pageSize, int pageIndex, ref int total)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    var q = from x in db.Device
                            where x.Status > 0 && x.DepartmentID == departmentId
                            && (string.IsNullOrEmpty(keyword) || x.Name.Contains(keyword) || x.Code.Contains(keyword) || x.UUID.Contains(keyword))
                            orderby x.ID descending
                            select x;
                    // Counted before Skip and Take, so total covers every match, not just the
                    // page.
                    total = q.Count();
                    // pageIndex counts from 1: pageSize 10 with pageIndex 3 skips 20 rows and
                    // returns the 21st to 30th matches, highest ID first.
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
}
