/*
 * Maps one row of the dbo.Evaluation table for LINQ to SQL and holds its child EvaluationLevel
 * rows, linked on EvaluationId. Each column setter ignores unchanged values; otherwise it raises
 * PropertyChanging, stores the value, then raises PropertyChanged, which lets a data context track
 * edits. The second constructor only stores a connection string, which List later uses to open a
 * dbDataContext and load every row whose Status is above zero.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
namespace telveDor
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Evaluation")]
	public class Evaluation : Base, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// no allocation is made per assignment.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _EvaluationId;

        private int _ID;
		
		private System.DateTime _CheckInTime;
		
		private byte _Status;

        private string _EvaluationName;

        private string _EvaluationCode;
		
		private EntitySet<EvaluationLevel> _EvaluationLevel;
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		public Evaluation()
		{
			// The attach and detach callbacks keep each child's Evaluation back-reference in step
			// as items enter or leave the set.
			this._EvaluationLevel = new EntitySet<EvaluationLevel>(new Action<EvaluationLevel>(this.attach_EvaluationLevel), new Action<EvaluationLevel>(this.detach_EvaluationLevel));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EvaluationId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid EvaluationId
		{
			get
			{
				return this._EvaluationId;
			}
			set
			{
				// Assigning the current value raises no events, so the entity is not flagged as
				// modified.
				if ((this._EvaluationId != value))
				{
					this.SendPropertyChanging();
					this._EvaluationId = value;
					this.SendPropertyChanged("EvaluationId");
				}
			}
		}
		
		/// <summary>
		/// The database generates this identity value on insert, and AutoSync.Always reads it back
		/// into the entity after each submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CheckInTime", DbType = "DateTime NOT NULL")]
        public System.DateTime CheckInTime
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="TinyInt NOT NULL")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_EvaluationName", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string EvaluationName
        {
            get
            {
                return this._EvaluationName;
            }
            set
            {
                if ((this._EvaluationName != value))
                {
                    this.SendPropertyChanging();
                    this._EvaluationName = value;
                    this.SendPropertyChanged("EvaluationName");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_EvaluationCode", DbType = "VarChar(10) NOT NULL", CanBeNull = false)]
        public string EvaluationCode
        {
            get
            {
                return this._EvaluationCode;
            }
            set
            {
                if ((this._EvaluationCode != value))
                {
                    this.SendPropertyChanging();
                    this._EvaluationCode = value;
                    this.SendPropertyChanged("EvaluationCode");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Evaluation_EvaluationLevel", Storage = "_EvaluationLevel", ThisKey = "EvaluationId", OtherKey = "EvaluationId")]
        public EntitySet<EvaluationLevel> EvaluationLevel
        {
            get
            {
                return this._EvaluationLevel;
            }
            set
            {
                // Assign swaps the contents of the existing set rather than replacing the
                // reference, so the attach and detach callbacks run for the moved items.
                this._EvaluationLevel.Assign(value);
            }
        }
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Raised before the field changes, so a listener can still see the old value.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_EvaluationLevel(EvaluationLevel entity)
		{
			this.SendPropertyChanging();
			// Adding a level to this set points that level back at this evaluation.
			entity.Evaluation = this;
		}
		
		private void detach_EvaluationLevel(EvaluationLevel entity)
		{
			this.SendPropertyChanging();
			// Removing a level clears its back-reference.
			entity.Evaluation = null;
		}

        public Evaluation(string conn)
        {
            // Only ConnectString is set here; List reads it to build its context.
            ConnectString = conn;
        }

        public System.Collections.Generic.List<Evaluation> List()
        {
            try
            {
                dbDataContext db = new dbDataContext(ConnectString);
                // The query is deferred, so nothing runs against the database until ToList. Status
                // is a byte, so the filter keeps any nonzero code: a row with 0 is left out, while
                // a row with 1 or 255 is kept.
                System.Linq.IQueryable<Evaluation> query = from ev in db.Evaluation where ev.Status > 0 select ev;
                if (query != null)  return query.ToList<Evaluation>();
                else return null;
            }
            catch (Exception ex)
            {
                // Any failure, such as a bad connection string, goes to the inherited SetError
                // with an empty message, and null is returned, so callers must test for null.
                SetError("", ex);
                return null;
            }
        }
	}
}
