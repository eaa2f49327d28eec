/*
 * Maps one row of the dbo.DepartmentEx table for LINQ to SQL: a department's name and introduction
 * in one language, keyed by the pair DepartmentID and LanguageId, plus a database-generated ID.
 * Each column setter ignores equal values and raises PropertyChanging before and PropertyChanged
 * after the write, so a DataContext can track edits. The Department and Language references are
 * kept in step with their key columns. Assigning a reference copies its key and moves this row
 * between the parents' DepartmentEx collections. A key cannot be set directly once its reference
 * is loaded or assigned.
 */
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

	/// <summary>
	/// The primary key is composite: both DepartmentID and LanguageId carry IsPrimaryKey, so one
	/// department has at most one row per language.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DepartmentEx")]
	public class DepartmentEx : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance serves every PropertyChanging event, because the changing
		/// notification here never names the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _DepartmentID;
		
		private string _LanguageId;
		
		private int _ID;
		
		private string _Name;
		
		private string _Introduction;
		
		/// <summary>
		/// Holds the associated Department; its key column is _DepartmentID, and the Department
		/// setter keeps the two in step.
		/// </summary>
		private EntityRef<Department> _Department;
		
		private EntityRef<Language> _Language;
		
		public DepartmentEx()
		{
			// A default EntityRef has neither loaded nor assigned a value, so the key setters may
			// still change their fields until a reference is touched.
			this._Department = default(EntityRef<Department>);
			this._Language = default(EntityRef<Language>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid DepartmentID
		{
			get
			{
				return this._DepartmentID;
			}
			set
			{
				// Once the Department reference is loaded or assigned, changing the raw key would
				// contradict it, so this throws; change the row's department through the
				// Department property instead.
				if ((this._DepartmentID != value))
				{
					if (this._Department.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DepartmentID = value;
					this.SendPropertyChanged("DepartmentID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="VarChar(10) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string LanguageId
		{
			get
			{
				return this._LanguageId;
			}
			set
			{
				if ((this._LanguageId != value))
				{
					if (this._Language.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._LanguageId = value;
					this.SendPropertyChanged("LanguageId");
				}
			}
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.Always means the database supplies this identity value and
		/// it is read back into the object after each insert and update.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Introduction", DbType="NVarChar(500) NOT NULL", CanBeNull=false)]
		public string Introduction
		{
			get
			{
				return this._Introduction;
			}
			set
			{
				if ((this._Introduction != value))
				{
					this.SendPropertyChanging();
					this._Introduction = value;
					this.SendPropertyChanged("Introduction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Department_DepartmentEx", Storage="_Department", ThisKey="DepartmentID", OtherKey="DepartmentID", IsForeignKey=true)]
		public Department Department
		{
			get
			{
				return this._Department.Entity;
			}
			set
			{
				Department previousValue = this._Department.Entity;
				// The second test lets the first assignment run even when the new value equals the
				// current null, so the reference becomes "assigned" and the key is synced.
				if (((previousValue != value) 
							|| (this._Department.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection drops this
						// row, so Department already reads null during that removal.
						this._Department.Entity = null;
						previousValue.DepartmentEx.Remove(this);
					}
					this._Department.Entity = value;
					if ((value != null))
					{
						value.DepartmentEx.Add(this);
						// Writes the field rather than the DepartmentID property, whose setter
						// would throw now that the reference is assigned.
						this._DepartmentID = value.DepartmentID;
					}
					else
					{
						// Detaching from any department resets the key to Guid.Empty.
						this._DepartmentID = default(System.Guid);
					}
					this.SendPropertyChanged("Department");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Language_DepartmentEx", Storage="_Language", ThisKey="LanguageId", OtherKey="LanguageId", IsForeignKey=true)]
		public Language Language
		{
			get
			{
				return this._Language.Entity;
			}
			set
			{
				Language previousValue = this._Language.Entity;
				if (((previousValue != value) 
							|| (this._Language.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Language.Entity = null;
						previousValue.DepartmentEx.Remove(this);
					}
					this._Language.Entity = value;
					if ((value != null))
					{
						value.DepartmentEx.Add(this);
						this._LanguageId = value.LanguageId;
					}
					else
					{
						// Detaching from any language sets LanguageId back to null.
						this._LanguageId = default(string);
					}
					this.SendPropertyChanged("Language");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before every field write so a listener can capture the old state.
		/// </summary>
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
