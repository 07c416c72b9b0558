namespace Applications.InfoCenter
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="JALSALIAApplication")]
	internal partial class DataClassesDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		#region 扩展性方法定义
		partial void OnCreated();
		#endregion
		
		public DataClassesDataContext() : 
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["JALSALIAApplicationConnectionString"].ConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public DataClassesDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public DataClassesDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public DataClassesDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public DataClassesDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<App_Info_Directory> App_Info_Directory
		{
			get
			{
				return this.GetTable<App_Info_Directory>();
			}
		}
		
		public System.Data.Linq.Table<App_Info_ReadLog> App_Info_ReadLog
		{
			get
			{
				return this.GetTable<App_Info_ReadLog>();
			}
		}
		
		public System.Data.Linq.Table<App_Info_Document> App_Info_Document
		{
			get
			{
				return this.GetTable<App_Info_Document>();
			}
		}
		
		public System.Data.Linq.Table<App_Info_ModifyLog> App_Info_ModifyLog
		{
			get
			{
				return this.GetTable<App_Info_ModifyLog>();
			}
		}
		
		public System.Data.Linq.Table<App_Info_Purview> App_Info_Purview
		{
			get
			{
				return this.GetTable<App_Info_Purview>();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.App_Info_Directory")]
	public partial class App_Info_Directory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _ID;
		
		private string _ParentID;
		
		private string _Title;
		
		private string _Code;
		
		private string _ChildDirAppend;
		
		private string _DirManage;
		
		private string _DirRead;
		
		private string _DocRelease;
		
		private int _Taxis;
		
		private EntitySet<App_Info_Document> _App_Info_Document;
		
		#region 扩展性方法定义
		partial void OnCreated();
		partial void OnIDChanging(System.Guid value);
		partial void OnIDChanged();
		partial void OnParentIDChanging(string value);
		partial void OnParentIDChanged();
		partial void OnTitleChanging(string value);
		partial void OnTitleChanged();
		partial void OnCodeChanging(string value);
		partial void OnCodeChanged();
		partial void OnChildDirAppendChanging(string value);
		partial void OnChildDirAppendChanged();
		partial void OnDirManageChanging(string value);
		partial void OnDirManageChanged();
		partial void OnDirReadChanging(string value);
		partial void OnDirReadChanged();
		partial void OnDocReleaseChanging(string value);
		partial void OnDocReleaseChanged();
		partial void OnTaxisChanging(int value);
		partial void OnTaxisChanged();
		#endregion
		
		#region 构造函数
		public App_Info_Directory()
		{
			this._App_Info_Document = new EntitySet<App_Info_Document>(new Action<App_Info_Document>(this.attach_App_Info_Document), new Action<App_Info_Document>(this.detach_App_Info_Document));
			OnCreated();
		}
		#endregion
		
		#region 数据列
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid ID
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentID", DbType="VarChar(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string ParentID
		{
			get
			{
				return this._ParentID;
			}
			set
			{
				if ((this._ParentID != value))
				{
					this.OnParentIDChanging(value);
					this.SendPropertyChanging();
					this._ParentID = value;
					this.SendPropertyChanged("ParentID");
					this.OnParentIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Title", DbType="VarChar(500) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				if ((this._Title != value))
				{
					this.OnTitleChanging(value);
					this.SendPropertyChanging();
					this._Title = value;
					this.SendPropertyChanged("Title");
					this.OnTitleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(100) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChildDirAppend", DbType="VarChar(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string ChildDirAppend
		{
			get
			{
				return this._ChildDirAppend;
			}
			set
			{
				if ((this._ChildDirAppend != value))
				{
					this.OnChildDirAppendChanging(value);
					this.SendPropertyChanging();
					this._ChildDirAppend = value;
					this.SendPropertyChanged("ChildDirAppend");
					this.OnChildDirAppendChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DirManage", DbType="VarChar(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string DirManage
		{
			get
			{
				return this._DirManage;
			}
			set
			{
				if ((this._DirManage != value))
				{
					this.OnDirManageChanging(value);
					this.SendPropertyChanging();
					this._DirManage = value;
					this.SendPropertyChanged("DirManage");
					this.OnDirManageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DirRead", DbType="VarChar(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string DirRead
		{
			get
			{
				return this._DirRead;
			}
			set
			{
				if ((this._DirRead != value))
				{
					this.OnDirReadChanging(value);
					this.SendPropertyChanging();
					this._DirRead = value;
					this.SendPropertyChanged("DirRead");
					this.OnDirReadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocRelease", DbType="VarChar(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string DocRelease
		{
			get
			{
				return this._DocRelease;
			}
			set
			{
				if ((this._DocRelease != value))
				{
					this.OnDocReleaseChanging(value);
					this.SendPropertyChanging();
					this._DocRelease = value;
					this.SendPropertyChanged("DocRelease");
					this.OnDocReleaseChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Taxis", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int Taxis
		{
			get
			{
				return this._Taxis;
			}
			set
			{
				if ((this._Taxis != value))
				{
					this.OnTaxisChanging(value);
					this.SendPropertyChanging();
					this._Taxis = value;
					this.SendPropertyChanged("Taxis");
					this.OnTaxisChanged();
				}
			}
		}
		#endregion
		
		#region 子对象定义
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="App_Info_Directory_App_Info_Document", Storage="_App_Info_Document", ThisKey="ID", OtherKey="DirID")]
		public EntitySet<App_Info_Document> App_Info_Document
		{
			get
			{
				return this._App_Info_Document;
			}
			set
			{
				this._App_Info_Document.Assign(value);
			}
		}
		#endregion
		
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
		
		private void attach_App_Info_Document(App_Info_Document entity)
		{
			this.SendPropertyChanging();
			entity.App_Info_Directory = this;
		}
		
		private void detach_App_Info_Document(App_Info_Document entity)
		{
			this.SendPropertyChanging();
			entity.App_Info_Directory = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.App_Info_ReadLog")]
	public partial class App_Info_ReadLog : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _InfoID;
		
		private System.Guid _UserID;
		
		private System.DateTime _ReadDate;
		
		private string _ReadPersonName;
		
		private EntityRef<App_Info_Document> _App_Info_Document;
		
		#region 扩展性方法定义
		partial void OnCreated();
		partial void OnInfoIDChanging(System.Guid value);
		partial void OnInfoIDChanged();
		partial void OnUserIDChanging(System.Guid value);
		partial void OnUserIDChanged();
		partial void OnReadDateChanging(System.DateTime value);
		partial void OnReadDateChanged();
		partial void OnReadPersonNameChanging(string value);
		partial void OnReadPersonNameChanged();
		#endregion
		
		#region 构造函数
		public App_Info_ReadLog()
		{
			this._App_Info_Document = default(EntityRef<App_Info_Document>);
			OnCreated();
		}
		#endregion
		
		#region 数据列
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InfoID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid InfoID
		{
			get
			{
				return this._InfoID;
			}
			set
			{
				if ((this._InfoID != value))
				{
					if (this._App_Info_Document.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnInfoIDChanging(value);
					this.SendPropertyChanging();
					this._InfoID = value;
					this.SendPropertyChanged("InfoID");
					this.OnInfoIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid UserID
		{
			get
			{
				return this._UserID;
			}
			set
			{
				if ((this._UserID != value))
				{
					this.OnUserIDChanging(value);
					this.SendPropertyChanging();
					this._UserID = value;
					this.SendPropertyChanged("UserID");
					this.OnUserIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReadDate", DbType="DateTime NOT NULL", IsPrimaryKey=true)]
		public System.DateTime ReadDate
		{
			get
			{
				return this._ReadDate;
			}
			set
			{
				if ((this._ReadDate != value))
				{
					this.OnReadDateChanging(value);
					this.SendPropertyChanging();
					this._ReadDate = value;
					this.SendPropertyChanged("ReadDate");
					this.OnReadDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReadPersonName", DbType="VarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string ReadPersonName
		{
			get
			{
				return this._ReadPersonName;
			}
			set
			{
				if ((this._ReadPersonName != value))
				{
					this.OnReadPersonNameChanging(value);
					this.SendPropertyChanging();
					this._ReadPersonName = value;
					this.SendPropertyChanged("ReadPersonName");
					this.OnReadPersonNameChanged();
				}
			}
		}
		#endregion
		
		#region 父对象定义
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="App_Info_Document_App_Info_ReadLog", Storage="_App_Info_Document", ThisKey="InfoID", OtherKey="ID", IsForeignKey=true)]
		public App_Info_Document App_Info_Document
		{
			get
			{
				return this._App_Info_Document.Entity;
			}
			set
			{
				App_Info_Document previousValue = this._App_Info_Document.Entity;
				if (((previousValue != value) 
							|| (this._App_Info_Document.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._App_Info_Document.Entity = null;
						previousValue.App_Info_ReadLog.Remove(this);
					}
					this._App_Info_Document.Entity = value;
					if ((value != null))
					{
						value.App_Info_ReadLog.Add(this);
						this._InfoID = value.ID;
					}
					else
					{
						this._InfoID = default(System.Guid);
					}
					this.SendPropertyChanged("App_Info_Document");
				}
			}
		}
		#endregion
		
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
