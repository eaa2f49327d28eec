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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OrderOperation")]
	public partial class OrderOperation : Base, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _OperationId;

		private string _OperationMode;

		private string _Content;

		private byte _Status;

		private string _Reply;

		private string _AnswerContent;

		private string _ErrorMessage;

		private System.Nullable<System.DateTime> _ProcessTime;

		private System.DateTime _Checkintime;

		private int _ID;

		#region 可扩展性方法定义
		partial void OnOperationIdChanging(System.Guid value);
		partial void OnOperationIdChanged();
		partial void OnOperationModeChanging(string value);
		partial void OnOperationModeChanged();
		partial void OnContentChanging(string value);
		partial void OnContentChanged();
		partial void OnStatusChanging(byte value);
		partial void OnStatusChanged();
		partial void OnReplyChanging(string value);
		partial void OnReplyChanged();
		partial void OnAnswerContentChanging(string value);
		partial void OnAnswerContentChanged();
		partial void OnErrorMessageChanging(string value);
		partial void OnErrorMessageChanged();
		partial void OnProcessTimeChanging(System.Nullable<System.DateTime> value);
		partial void OnProcessTimeChanged();
		partial void OnCheckintimeChanging(System.DateTime value);
		partial void OnCheckintimeChanged();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		#endregion

		public OrderOperation()
		{
		}

		public OrderOperation(string conn) : this()
		{
			ConnectString = conn;
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid OperationId
		{
			get
			{
				return this._OperationId;
			}
			set
			{
				if ((this._OperationId != value))
				{
					this.OnOperationIdChanging(value);
					this.SendPropertyChanging();
					this._OperationId = value;
					this.SendPropertyChanged("OperationId");
					this.OnOperationIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperationMode", DbType="NVarChar(50)")]
		public string OperationMode
		{
			get
			{
				return this._OperationMode;
			}
			set
			{
				if ((this._OperationMode != value))
				{
					this.OnOperationModeChanging(value);
					this.SendPropertyChanging();
					this._OperationMode = value;
					this.SendPropertyChanged("OperationMode");
					this.OnOperationModeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Content", DbType="NVarChar(MAX)")]
		public string Content
		{
			get
			{
				return this._Content;
			}
			set
			{
				if ((this._Content != value))
				{
					this.OnContentChanging(value);
					this.SendPropertyChanging();
					this._Content = value;
					this.SendPropertyChanged("Content");
					this.OnContentChanged();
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reply", DbType="NVarChar(3000)")]
		public string Reply
		{
			get
			{
				return this._Reply;
			}
			set
			{
				if ((this._Reply != value))
				{
					this.OnReplyChanging(value);
					this.SendPropertyChanging();
					this._Reply = value;
					this.SendPropertyChanged("Reply");
					this.OnReplyChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AnswerContent", DbType="NVarChar(3000)")]
		public string AnswerContent
		{
			get
			{
				return this._AnswerContent;
			}
			set
			{
				if ((this._AnswerContent != value))
				{
					this.OnAnswerContentChanging(value);
					this.SendPropertyChanging();
					this._AnswerContent = value;
					this.SendPropertyChanged("AnswerContent");
					this.OnAnswerContentChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ErrorMessage", DbType="NVarChar(1000)")]
		public string ErrorMessage
		{
			get
			{
				return this._ErrorMessage;
			}
			set
			{
				if ((this._ErrorMessage != value))
				{
					this.OnErrorMessageChanging(value);
					this.SendPropertyChanging();
					this._ErrorMessage = value;
					this.SendPropertyChanged("ErrorMessage");
					this.OnErrorMessageChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> ProcessTime
		{
			get
			{
				return this._ProcessTime;
			}
			set
			{
				if ((this._ProcessTime != value))
				{
					this.OnProcessTimeChanging(value);
					this.SendPropertyChanging();
					this._ProcessTime = value;
					this.SendPropertyChanged("ProcessTime");
					this.OnProcessTimeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Checkintime", DbType="DateTime NOT NULL")]
		public System.DateTime Checkintime
		{
			get
			{
				return this._Checkintime;
			}
			set
			{
				if ((this._Checkintime != value))
				{
					this.OnCheckintimeChanging(value);
					this.SendPropertyChanging();
					this._Checkintime = value;
					this.SendPropertyChanged("Checkintime");
					this.OnCheckintimeChanged();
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
