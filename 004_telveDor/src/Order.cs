using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Text;

namespace telveDor
{
    /// <summary>
    /// Table orders: the row of dbo.[Order] and its data methods. Status 1 marks an open order,
    /// 0 a void one (Failure), 3 a settled one (Finish); OrderListByTable lists the open orders of
    /// a table, newest first. Load copies the row into this instance with its TableBox and
    /// Device; LoadByTable also fills Dishes.
    /// </summary>
    public partial class Order
    {
        private const byte StatusVoid = 0;
        private const byte StatusFinished = 3;

        /// <summary>
        /// The dish lines of the order in its language, filled by LoadByTable and LoadByTableId.
        /// </summary>
        public List<viewOrderDish> Dishes { get; set; }

        #region 开单 修改 删除
        /// <summary>
        /// 开单 on a table; the procedure hands back the new OrderId through orderId.
        /// </summary>
        public bool Create(ref Guid? orderId, Guid employeeId, Guid tableBoxId, short guestNum, string deviceUdid, string languageId, Guid menuBookId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.OrderCreate(ref orderId, tableBoxId, guestNum, 0, languageId, employeeId, deviceUdid, menuBookId) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// 开单 with an id the device chose.
        /// </summary>
        public bool CreateByIOS(Guid orderId, Guid employeeId, Guid tableBoxId, short guestNum, string deviceUdid, string languageId, Guid menuBookId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.OrderCreateByIOS(orderId, tableBoxId, guestNum, 0, languageId, employeeId, deviceUdid, menuBookId) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        public bool Update(Guid orderId, int guestNum, int children, string specNo, Guid tableBoxId, string comment, byte timeType, decimal serviceCharge, decimal dishPrice, decimal totalPrice, string languageId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.OrderUpdate(orderId, guestNum, children, specNo, tableBoxId, comment, timeType, serviceCharge, dishPrice, totalPrice, languageId) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// 修改人数
        /// </summary>
        public bool UpdateGuestNum(Guid orderId, int guestNum)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.OrderChangeGuestNum(orderId, guestNum) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        public bool Delete(Guid orderId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.OrderDelete(orderId) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        private bool SetStatus(Guid orderId, byte status)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.OrderUpdateStatus(orderId, status) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// 订单作废
        /// </summary>
        public bool Failure(Guid orderId)
        {
            return SetStatus(orderId, StatusVoid);
        }

        /// <summary>
        /// 结账
        /// </summary>
        public bool Finish(Guid orderId)
        {
            return SetStatus(orderId, StatusFinished);
        }

        /// <summary>
        /// Asks whether the POS has processed the order: status receives the order status (2 =
        /// confirmed) and errorMessage the POS message.
        /// </summary>
        public bool OrderProcessed(Guid? orderId, ref byte? status, ref string errorMessage)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    return db.OrderProcessed(orderId, ref status, ref errorMessage) == 0;
                }
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }
        #endregion

        #region 加载
        public bool Load(Guid orderId)
        {
            try
            {
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    Order o = db.Order.SingleOrDefault(x => x.OrderId == orderId);
                    if (o == null)
                    {
                        SetError("订单不存在");
                        return false;
                    }
                    this._OrderId = o.OrderId;
                    this._GuestNum = o.GuestNum;
                    this._Children = o.Children;
                    this._SpecNo = o.SpecNo;
                    this._TableBoxId = o.TableBoxId;
                    this._Comment = o.Comment;
                    this._TimeType = o.TimeType;
                    this._ServiceCharge = o.ServiceCharge;
                    this._DishPrice = o.DishPrice;
                    this._TotalPrice = o.TotalPrice;
                    this._LanguageId = o.LanguageId;
                    this._EmployeeId = o.EmployeeId;
                    this._DeviceId = o.DeviceId;
                    this._MenuBookId = o.MenuBookId;
                    this._Status = o.Status;
                    this._ID = o.ID;
                    this._CheckInTime = o.CheckInTime;
                    this._TableBox = new EntityRef<TableBox>(db.TableBox.SingleOrDefault(x => x.TableBoxId == o.TableBoxId));
                    this._Device = new EntityRef<Device>(db.Device.SingleOrDefault(x => x.DeviceId == o.DeviceId));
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
        /// Loads the table's current order (the first row of OrderListByTable) with its Dishes.
        /// </summary>
        public bool LoadByTable(Guid tableBoxId)
        {
            try
            {
                Guid orderId;
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    Order o = db.OrderListByTable(tableBoxId).FirstOrDefault();
                    if (o == null)
                    {
                        SetError("桌台无当前订单");
                        return false;
                    }
                    orderId = o.OrderId;
                }
                if (!Load(orderId))
                    return false;
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    Dishes = db.viewOrderDish.Where(x => x.OrderId == orderId && x.LanguageId == this.LanguageId && x.Status > 0).OrderBy(x => x.BatchNo).ToList();
                }
                return true;
            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        public bool LoadByTableId(Guid tableBoxId)
        {
            return LoadByTable(tableBoxId);
        }

        /// <summary>
        /// The order that dishes sent from the POS or WeChat for table tableCode go to: the
        /// procedure p_interface_kemai_OrderUpdate returns the table's open order, opening one on
        /// the device deviceNo with menuBookId when there is none. Steps go to log; null when the
        /// table or the order cannot be found.
        /// </summary>
        public Order LoadForWxOrder(string tableCode, Guid menuBookId, string deviceNo, ref StringBuilder log)
        {
            return LoadForWxOrder(tableCode, menuBookId, deviceNo, null, ref log);
        }

        /// <summary>
        /// As above, and sets the order's comment to remark.
        /// </summary>
        public Order LoadForWxOrder(string tableCode, Guid menuBookId, string deviceNo, string remark, ref StringBuilder log)
        {
            if (log == null)
                log = new StringBuilder();
            try
            {
                Guid? orderId = Guid.Empty;
                using (dbDataContext db = new dbDataContext(ConnectString))
                {
                    TableBox table = db.TableBox.FirstOrDefault(x => x.Code == tableCode && x.Status > 0);
                    if (table == null)
                    {
                        log.AppendLine("桌台不存在:" + tableCode);
                        SetError("桌台不存在:" + tableCode);
                        return null;
                    }
                    log.AppendLine("桌台:" + table.TableBoxId);
                    int r = db.p_interface_kemai_OrderUpdate(table.TableBoxId, menuBookId, deviceNo, ref orderId);
                    log.AppendLine(string.Format("p_interface_kemai_OrderUpdate:{0} 订单:{1}", r, orderId));
                    if (r != 0 || orderId == null)
                    {
                        SetError("取订单失败");
                        return null;
                    }
                    if (remark != null)
                    {
                        db.Order.Single(x => x.OrderId == orderId.Value).Comment = remark;
                        db.SubmitChanges();
                    }
                }
                if (!Load(orderId.Value))
                {
                    log.AppendLine(ErrorMessage);
                    return null;
                }
                return this;
            }
            catch (Exception ex)
            {
                log.AppendLine(ex.ToString());
                SetError("", ex);
                return null;
            }
        }
        #endregion

        #region 打印
        /// <summary>
        /// Orders with dish lines queued for the printer.
        /// </summary>
        public List<viewOrder> ListNotPrint()
        {
            using (dbDataContext db = new dbDataContext(ConnectString))
            {
                return db.OrderNotPrintList().ToList();
            }
        }

        /// <summary>
        /// The order's dish lines queued for the printer (PrintStatus, set by OrderDish.DoPrint and
        /// cleared by OrderPrint), with their Chinese names.
        /// </summary>
        public List<viewOrderDishChinese> ListNotPrintOrder(Guid orderId)
        {
            using (dbDataContext db = new dbDataContext(ConnectString))
            {
                return db.viewOrderDishChinese.Where(x => x.OrderId == orderId && x.Status > 0 && x.PrintStatus).OrderBy(x => x.BatchNo).ToList();
            }
        }

        /// <summary>
        /// The number printed on the ticket: the order's running number (its ID).
        /// </summary>
        public string GetSerialNumber(viewOrder row)
        {
            using (dbDataContext db = new dbDataContext(ConnectString))
            {
                return db.Order.Where(x => x.OrderId == row.OrderId).Select(x => x.ID).Single().ToString();
            }
        }
        #endregion
    }
}
