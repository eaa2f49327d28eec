/*
 * Maps rows of dbo.DeviceOnline for LINQ to SQL and adds query helpers that each open their own
 * dbDataContext from ConnectString. Every property setter acts only when the value differs: it
 * raises PropertyChanging, stores the field, then raises PropertyChanged. The Device association
 * keeps the DeviceId foreign key and the Device's DeviceOnline collection in step. The helpers
 * read viewDeviceOnline rows with Status 1 or call DeviceOnlineReset; any exception goes to
 * SetError and becomes false or null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;


namespace telveDor
{
    [Table(Name = "dbo.DeviceOnline")]
    public class DeviceOnline : Base, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name, reused for every changing notification
        /// so writes don't allocate; listeners can't tell from it which property is changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ID;

        private DateTime _CheckInTime;

        private byte _Status;

        private Guid _DeviceId;

        private DateTime? _LastActiveTime;

        private string _Ip;

        private Guid? _EmployeeId;

        private Guid? _TableId;

        /// <summary>
        /// Holds the loaded or assigned Device; its HasLoadedOrAssignedValue flag decides whether
        /// DeviceId may still be set directly.
        /// </summary>
        private EntityRef<Device> _Device;

        /// <summary>
        /// Used when LINQ to SQL materializes rows; it sets no ConnectString, so the query helpers
        /// need the string constructor.
        /// </summary>
        public DeviceOnline()
        {
            _Device = default(EntityRef<Device>);
        }

        public DeviceOnline(string conn)
        {
            ConnectString = conn;
        }

        /// <summary>
        /// The database generates the identity value, and AutoSync.OnInsert copies it back into ID
        /// after an insert.
        /// </summary>
        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Skipping equal values means an unchanged write raises no notifications and isn't
                // tracked as a change; every setter below follows this pattern.
                if (_ID != value)
                {
                    SendPropertyChanging();
                    _ID = value;
                    SendPropertyChanged("ID");
                }
            }
        }

        [Column(Storage = "_CheckInTime", DbType = "DateTime NOT NULL")]
        public DateTime CheckInTime
        {
            get
            {
                return _CheckInTime;
            }
            set
            {
                if (_CheckInTime != value)
                {
                    SendPropertyChanging();
                    _CheckInTime = value;
                    SendPropertyChanged("CheckInTime");
                }
            }
        }

        [Column(Storage = "_Status", DbType = "TinyInt NOT NULL")]
        public byte Status
        {
            get
            {
                return _Status;
            }
            set
            {
                if (_Status != value)
                {
                    SendPropertyChanging();
                    _Status = value;
                    SendPropertyChanged("Status");
                }
            }
        }

        [Column(Storage = "_DeviceId", DbType = "UniqueIdentifier NOT NULL")]
        public Guid DeviceId
        {
            get
            {
                return _DeviceId;
            }
            set
            {
                if (_DeviceId != value)
                {
                    // Once a Device is loaded or assigned, the key can only change through the
                    // Device property, so a direct write throws
                    // ForeignKeyReferenceAlreadyHasValueException.
                    if (_Device.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    SendPropertyChanging();
                    _DeviceId = value;
                    SendPropertyChanged("DeviceId");
                }
            }
        }

        [Column(Storage = "_LastActiveTime", DbType = "DateTime")]
        public DateTime? LastActiveTime
        {
            get
            {
                return _LastActiveTime;
            }
            set
            {
                if (_LastActiveTime != value)
                {
                    SendPropertyChanging();
                    _LastActiveTime = value;
                    SendPropertyChanged("LastActiveTime");
                }
            }
        }

        [Column(Storage = "_Ip", DbType = "VarChar(15)")]
        public string Ip
        {
            get
            {
                return _Ip;
            }
            set
            {
                if (_Ip != value)
                {
                    SendPropertyChanging();
                    _Ip = value;
                    SendPropertyChanged("Ip");
                }
            }
        }

        [Column(Storage = "_EmployeeId", DbType = "UniqueIdentifier")]
        public Guid? EmployeeId
        {
            get
            {
                return _EmployeeId;
            }
            set
            {
                if (_EmployeeId != value)
                {
                    SendPropertyChanging();
                    _EmployeeId = value;
                    SendPropertyChanged("EmployeeId");
                }
            }
        }

        [Column(Storage = "_TableId", DbType = "UniqueIdentifier")]
        public Guid? TableId
        {
            get
            {
                return _TableId;
            }
            set
            {
                if (_TableId != value)
                {
                    SendPropertyChanging();
                    _TableId = value;
                    SendPropertyChanged("TableId");
                }
            }
        }

        [Association(Name = "Device_DeviceOnline", Storage = "_Device", ThisKey = "DeviceId", OtherKey = "DeviceId", IsForeignKey = true)]
        public Device Device
        {
            get
            {
                return _Device.Entity;
            }
            set
            {
                Device previousValue = _Device.Entity;
                // The second test lets the first assignment proceed even when the value equals the
                // current one, for example null, so the reference becomes marked as assigned.
                if (previousValue != value || !_Device.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // The reference is cleared before the old device's collection is changed,
                        // so the old link is already gone while Remove runs.
                        _Device.Entity = null;
                        previousValue.DeviceOnline.Remove(this);
                    }
                    _Device.Entity = value;
                    if (value != null)
                    {
                        value.DeviceOnline.Add(this);
                        // Writes the backing field, not the DeviceId setter, because _Device now
                        // has an assigned value and that setter would throw.
                        _DeviceId = value.DeviceId;
                    }
                    else
                    {
                        // Clearing the device resets the key to Guid.Empty.
                        _DeviceId = default(Guid);
                    }
                    SendPropertyChanged("Device");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checks for subscribers first, so setters work with no handlers attached.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Sets tableId to the TableId of the single Status 1 row whose UUID matches, or to null
        /// when none matches; returns true in both cases and false only when an exception occurs.
        /// </summary>
        public bool GetTableIdByUdid(string udid, ref Guid? tableId)
        {
            try
            {
                dbDataContext dc = new dbDataContext(ConnectString);
                // Both sides are trimmed, so " abc " and "abc" match.
                var rp = dc.viewDeviceOnline.Where(x => x.UUID.Trim() == udid.Trim() && x.Status == 1);
                // SingleOrDefault throws when two or more active rows match; the catch then
                // returns false, and tableId keeps the value it had on entry.
                viewDeviceOnline d = rp.SingleOrDefault();
                if (d != null)
                {
                    tableId = d.TableId;
                }
                else
                {
                    tableId = null;
                }

                return true;

            }
            catch (Exception ex)
            {
                SetError("", ex);
                return false;
            }
        }

        /// <summary>
        /// A null deviceId returns every Status 1 row, otherwise only that device's rows; an empty
        /// list means no match and null means an error.
        /// </summary>
        public List<viewDeviceOnline> List(Guid? deviceId)
        {
            try
            {
                dbDataContext dc = new dbDataContext(ConnectString);
                var rp = dc.viewDeviceOnline.Where(x => (deviceId == null || x.DeviceId == deviceId) && x.Status == 1);
                // ToList runs the query against the database here, inside the try block.
                return rp == null ? null : rp.ToList();

            }
            catch (Exception ex)
            {
                SetError("", ex);
                return null;
            }
        }

        /// <summary>
        /// Passes deviceId to the DeviceOnlineReset call and returns true only when that call
        /// returns 0; any other result, such as 1, or an exception, returns false.
        /// </summary>
        public bool Reset(string deviceId)
        {
            try
            {
                dbDataContext dc = new dbDataContext(ConnectString);
                int v = dc.DeviceOnlineReset(deviceId);
                if (v == 0)
                {
                    return true;
                }
                else
                {
                    return false;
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
