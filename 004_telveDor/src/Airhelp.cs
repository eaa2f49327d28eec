/*
 * Maps one row of the dbo.Airhelp table for LINQ to SQL, with one property per column plus a
 * reference to its parent TableBox. Every setter raises a changing event before it writes and a
 * changed event after, so a DataContext or UI binding can track edits. The TableBox reference and
 * the TableBoxId key are kept in step: assigning the reference updates the key and the parent's
 * Airhelp collection, and the raw key is locked once a reference is present.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace telveDor
{
	[Table(Name = "dbo.Airhelp")]
	public class Airhelp : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// The database generates Id on insert, and AutoSync.Always reads it back into this field
		/// after each insert or update.
		/// </summary>
		private int _Id;

		private string _Udid;

		private DateTime _CheckInTime;

		private byte _Status;

		private Guid _AirHelpId;

		private Guid _TableBoxId;

		private byte _Type;

		private string _Comment;

		private DateTime? _ProcessTime;

		private Guid? _DeviceId;

		private EntityRef<TableBox> _TableBox;

		/// <summary>
		/// One shared instance with an empty name serves every changing event, so changing
		/// listeners are not told which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Id", AutoSync = AutoSync.Always, DbType = "Int NOT NULL IDENTITY", IsDbGenerated = true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Assigning the current value raises no events, so the entity is not treated as
				// modified.
				if ((this._Id != value))
				{
					// Changing fires before the field is written so listeners can still read the
					// old value.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Udid", DbType = "VarChar(40) NOT NULL", CanBeNull = false)]
		public string Udid
		{
			get
			{
				return this._Udid;
			}
			set
			{
				if ((this._Udid != value))
				{
					this.SendPropertyChanging();
					this._Udid = value;
					this.SendPropertyChanged("Udid");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CheckInTime", DbType = "DateTime NOT NULL")]
		public DateTime CheckInTime
		{
			get
			{
				return this._CheckInTime;
			}
			set
			{
				if ((this._CheckInTime != value))
				{
					this.SendPropertyChanging();
					this._CheckInTime = value;
					this.SendPropertyChanged("CheckInTime");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Status", DbType = "TinyInt NOT NULL")]
		public byte Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}

		/// <summary>
		/// The primary key is this Guid rather than the identity Id, and it is not
		/// database-generated, so the caller must supply it before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_AirHelpId", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
		public Guid AirHelpId
		{
			get
			{
				return this._AirHelpId;
			}
			set
			{
				if ((this._AirHelpId != value))
				{
					this.SendPropertyChanging();
					this._AirHelpId = value;
					this.SendPropertyChanged("AirHelpId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TableBoxId", DbType = "UniqueIdentifier NOT NULL")]
		public Guid TableBoxId
		{
			get
			{
				return this._TableBoxId;
			}
			set
			{
				if ((this._TableBoxId != value))
				{
					// Once a TableBox is loaded or assigned, the raw key cannot change on its own;
					// set the TableBox property instead so the key and the reference cannot
					// disagree.
					if (this._TableBox.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TableBoxId = value;
					this.SendPropertyChanged("TableBoxId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Type", DbType = "TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Comment", DbType = "NVarChar(1000)")]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ProcessTime", DbType = "DateTime")]
		public DateTime? ProcessTime
		{
			get
			{
				return this._ProcessTime;
			}
			set
			{
				// The nullable comparison treats null versus a value as a change, while null
				// versus null is not one.
				if ((this._ProcessTime != value))
				{
					this.SendPropertyChanging();
					this._ProcessTime = value;
					this.SendPropertyChanged("ProcessTime");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DeviceId", DbType = "UniqueIdentifier")]
		public Guid? DeviceId
		{
			get
			{
				return this._DeviceId;
			}
			set
			{
				if ((this._DeviceId != value))
				{
					this.SendPropertyChanging();
					this._DeviceId = value;
					this.SendPropertyChanged("DeviceId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name = "TableBox_Airhelp", Storage = "_TableBox", ThisKey = "TableBoxId", OtherKey = "TableBoxId", IsForeignKey = true)]
		public TableBox TableBox
		{
			get
			{
				return this._TableBox.Entity;
			}
			set
			{
				TableBox previousValue = this._TableBox.Entity;
				// The body also runs when nothing has been loaded or assigned yet, even if the old
				// and new values compare equal.
				if (((previousValue != value)
							|| (this._TableBox.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection drops this
						// entity.
						this._TableBox.Entity = null;
						previousValue.Airhelp.Remove(this);
					}
					this._TableBox.Entity = value;
					if ((value != null))
					{
						// For example, assigning box B adds this entity to B.Airhelp and copies
						// B.TableBoxId straight into the field, bypassing the TableBoxId setter,
						// which would throw now that a reference is assigned.
						value.Airhelp.Add(this);
						this._TableBoxId = value.TableBoxId;
					}
					else
					{
						// Assigning null resets the key to default(Guid).
						this._TableBoxId = default(Guid);
					}
					this.SendPropertyChanged("TableBox");
				}
			}
		}

		public Airhelp()
		{
			// A default EntityRef starts with nothing loaded or assigned, so TableBoxId can be set
			// directly until a TableBox is attached.
			this._TableBox = default(EntityRef<TableBox>);
		}

		protected virtual void SendPropertyChanging()
		{
			// The event is null when nobody has subscribed, so the call is skipped.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			// Unlike the changing event, this event carries the property's name, and it is skipped
			// when there are no subscribers.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
