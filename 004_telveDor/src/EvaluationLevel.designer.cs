#pragma warning disable 1591

namespace telveDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EvaluationLevel")]
	public partial class EvaluationLevel : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _EvaluationLevelId;

		private string _EvaluationLevelName;

		private string _EvaluationLevelCode;

		private System.Guid _EvaluationId;

		private int _ID;

		private byte _Status;

		private System.DateTime _CheckInTime;

		private EntityRef<Evaluation> _Evaluation;

		#region 可扩展性方法定义
		partial void OnEvaluationLevelIdChanging(System.Guid value);
		partial void OnEvaluationLevelIdChanged();
		partial void OnEvaluationLevelNameChanging(string value);
		partial void OnEvaluationLevelNameChanged();
		partial void OnEvaluationLevelCodeChanging(string value);
		partial void OnEvaluationLevelCodeChanged();
		partial void OnEvaluationIdChanging(System.Guid value);
		partial void OnEvaluationIdChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnStatusChanging(byte value);
		partial void OnStatusChanged();
		partial void OnCheckInTimeChanging(System.DateTime value);
		partial void OnCheckInTimeChanged();
		#endregion

		public EvaluationLevel()
		{
			this._Evaluation = default(EntityRef<Evaluation>);
		}

		public EvaluationLevel(string conn) : this()
		{
			ConnectString = conn;
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EvaluationLevelId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid EvaluationLevelId
		{
			get
			{
				return this._EvaluationLevelId;
			}
			set
			{
				if ((this._EvaluationLevelId != value))
				{
					this.OnEvaluationLevelIdChanging(value);
					this.SendPropertyChanging();
					this._EvaluationLevelId = value;
					this.SendPropertyChanged("EvaluationLevelId");
					this.OnEvaluationLevelIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EvaluationLevelName", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string EvaluationLevelName
		{
			get
			{
				return this._EvaluationLevelName;
			}
			set
			{
				if ((this._EvaluationLevelName != value))
				{
					this.OnEvaluationLevelNameChanging(value);
					this.SendPropertyChanging();
					this._EvaluationLevelName = value;
					this.SendPropertyChanged("EvaluationLevelName");
					this.OnEvaluationLevelNameChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EvaluationLevelCode", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string EvaluationLevelCode
		{
			get
			{
				return this._EvaluationLevelCode;
			}
			set
			{
				if ((this._EvaluationLevelCode != value))
				{
					this.OnEvaluationLevelCodeChanging(value);
					this.SendPropertyChanging();
					this._EvaluationLevelCode = value;
					this.SendPropertyChanged("EvaluationLevelCode");
					this.OnEvaluationLevelCodeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EvaluationId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid EvaluationId
		{
			get
			{
				return this._EvaluationId;
			}
			set
			{
				if ((this._EvaluationId != value))
				{
					if (this._Evaluation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnEvaluationIdChanging(value);
					this.SendPropertyChanging();
					this._EvaluationId = value;
					this.SendPropertyChanged("EvaluationId");
					this.OnEvaluationIdChanged();
				}
			}
		}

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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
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
					this.OnStatusChanging(value);
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
					this.OnStatusChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CheckInTime", DbType="DateTime NOT NULL")]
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
					this.OnCheckInTimeChanging(value);
					this.SendPropertyChanging();
					this._CheckInTime = value;
					this.SendPropertyChanged("CheckInTime");
					this.OnCheckInTimeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Evaluation_EvaluationLevel", Storage="_Evaluation", ThisKey="EvaluationId", OtherKey="EvaluationId", IsForeignKey=true)]
		public Evaluation Evaluation
		{
			get
			{
				return this._Evaluation.Entity;
			}
			set
			{
				Evaluation previousValue = this._Evaluation.Entity;
				if (((previousValue != value) 
							|| (this._Evaluation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Evaluation.Entity = null;
						previousValue.EvaluationLevel.Remove(this);
					}
					this._Evaluation.Entity = value;
					if ((value != null))
					{
						value.EvaluationLevel.Add(this);
						this._EvaluationId = value.EvaluationId;
					}
					else
					{
						this._EvaluationId = default(System.Guid);
					}
					this.SendPropertyChanged("Evaluation");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
