/*
 * LINQ to SQL mapping classes for the document, modification log and permission tables, with
 * warning 1591 for missing XML comments turned off. Each column property raises PropertyChanging
 * before it writes its field and PropertyChanged after, and only when the new value differs, so
 * the DataContext change tracker sees each real edit. A document holds sets of read logs,
 * modification logs and permission rows keyed by its ID, and holds a reference to its directory
 * through DirID. The association setters on both sides keep the object graph and the foreign-key
 * fields matching: adding a child to a document's set fixes the child's reference, and setting the
 * child's reference adds it to the set.
 */
#pragma warning disable 1591

namespace Applications.InfoCenter
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Maps dbo.App_Info_Document with ID as the primary key; every other column is marked
	/// UpdateCheck.Never, so those columns are left out of the optimistic concurrency comparison
	/// when an update is sent.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.App_Info_Document")]
	public class App_Info_Document : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every changing notification, so
		/// listeners learn that something is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private System.Guid _ID;
		private System.Guid _DirID;
		private string _Title;
		private string _Content;
		private string _author;
		private System.Guid _promulgator;
		private string _Index;
		private System.DateTime _PDate;
		private System.DateTime _DisabledDate;
		private string _Source;
		private string _SaveLocus;
		private string _promulgatorName;
		private string _ContentText;
		private string _TextType;
		private EntitySet<App_Info_ReadLog> _App_Info_ReadLog;
		private EntitySet<App_Info_ModifyLog> _App_Info_ModifyLog;
		private EntitySet<App_Info_Purview> _App_Info_Purview;
		private EntityRef<App_Info_Directory> _App_Info_Directory;

		/// <summary>
		/// Each EntitySet is given this document's attach and detach methods, which the set calls
		/// on Add and Remove so the child's back-reference follows its membership.
		/// </summary>
		public App_Info_Document()
		{
			this._App_Info_ReadLog = new EntitySet<App_Info_ReadLog>(new Action<App_Info_ReadLog>(this.attach_App_Info_ReadLog), new Action<App_Info_ReadLog>(this.detach_App_Info_ReadLog));
			this._App_Info_ModifyLog = new EntitySet<App_Info_ModifyLog>(new Action<App_Info_ModifyLog>(this.attach_App_Info_ModifyLog), new Action<App_Info_ModifyLog>(this.detach_App_Info_ModifyLog));
			this._App_Info_Purview = new EntitySet<App_Info_Purview>(new Action<App_Info_Purview>(this.attach_App_Info_Purview), new Action<App_Info_Purview>(this.detach_App_Info_Purview));
			// A default EntityRef holds no loaded or assigned value, which keeps the DirID setter
			// usable until a directory is attached.
			this._App_Info_Directory = default(EntityRef<App_Info_Directory>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Assigning the current value raises no events, so the tracker records nothing for
				// it.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DirID", DbType="UniqueIdentifier NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.Guid DirID
		{
			get
			{
				return this._DirID;
			}
			set
			{
				if ((this._DirID != value))
				{
					// Once a directory object is loaded or assigned, DirID can only be changed
					// through the App_Info_Directory property, which keeps the key and the object
					// from disagreeing.
					if (this._App_Info_Directory.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DirID = value;
					this.SendPropertyChanged("DirID");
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
					this.SendPropertyChanging();
					this._Title = value;
					this.SendPropertyChanged("Title");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Content", DbType="Text NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._Content = value;
					this.SendPropertyChanged("Content");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_author", DbType="VarChar(100) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string author
		{
			get
			{
				return this._author;
			}
			set
			{
				if ((this._author != value))
				{
					this.SendPropertyChanging();
					this._author = value;
					this.SendPropertyChanged("author");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_promulgator", DbType="UniqueIdentifier NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.Guid promulgator
		{
			get
			{
				return this._promulgator;
			}
			set
			{
				if ((this._promulgator != value))
				{
					this.SendPropertyChanging();
					this._promulgator = value;
					this.SendPropertyChanged("promulgator");
				}
			}
		}
		
		/// <summary>
		/// The column name is bracket-quoted because Index is a reserved word in SQL Server.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Index]", Storage="_Index", DbType="VarChar(500) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Index
		{
			get
			{
				return this._Index;
			}
			set
			{
				if ((this._Index != value))
				{
					this.SendPropertyChanging();
					this._Index = value;
					this.SendPropertyChanged("Index");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PDate", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime PDate
		{
			get
			{
				return this._PDate;
			}
			set
			{
				if ((this._PDate != value))
				{
					this.SendPropertyChanging();
					this._PDate = value;
					this.SendPropertyChanged("PDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DisabledDate", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DisabledDate
		{
			get
			{
				return this._DisabledDate;
			}
			set
			{
				if ((this._DisabledDate != value))
				{
					this.SendPropertyChanging();
					this._DisabledDate = value;
					this.SendPropertyChanged("DisabledDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Source", DbType="VarChar(500) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Source
		{
			get
			{
				return this._Source;
			}
			set
			{
				if ((this._Source != value))
				{
					this.SendPropertyChanging();
					this._Source = value;
					this.SendPropertyChanged("Source");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaveLocus", DbType="VarChar(500) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string SaveLocus
		{
			get
			{
				return this._SaveLocus;
			}
			set
			{
				if ((this._SaveLocus != value))
				{
					this.SendPropertyChanging();
					this._SaveLocus = value;
					this.SendPropertyChanged("SaveLocus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_promulgatorName", DbType="VarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string promulgatorName
		{
			get
			{
				return this._promulgatorName;
			}
			set
			{
				if ((this._promulgatorName != value))
				{
					this.SendPropertyChanging();
					this._promulgatorName = value;
					this.SendPropertyChanged("promulgatorName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContentText", DbType="Text NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string ContentText
		{
			get
			{
				return this._ContentText;
			}
			set
			{
				if ((this._ContentText != value))
				{
					this.SendPropertyChanging();
					this._ContentText = value;
					this.SendPropertyChanged("ContentText");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextType", DbType="VarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string TextType
		{
			get
			{
				return this._TextType;
			}
			set
			{
				if ((this._TextType != value))
				{
					this.SendPropertyChanging();
					this._TextType = value;
					this.SendPropertyChanged("TextType");
				}
			}
		}
		
		/// <summary>
		/// Holds the read-log rows whose InfoID equals this document's ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="App_Info_Document_App_Info_ReadLog", Storage="_App_Info_ReadLog", ThisKey="ID", OtherKey="InfoID")]
		public EntitySet<App_Info_ReadLog> App_Info_ReadLog
		{
			get
			{
				return this._App_Info_ReadLog;
			}
			set
			{
				// Assign loads the given entities into the existing set rather than swapping the
				// field, so the attach and detach callbacks set up in the constructor still run
				// for each entity.
				this._App_Info_ReadLog.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="App_Info_Document_App_Info_ModifyLog", Storage="_App_Info_ModifyLog", ThisKey="ID", OtherKey="InfoID")]
		public EntitySet<App_Info_ModifyLog> App_Info_ModifyLog
		{
			get
			{
				return this._App_Info_ModifyLog;
			}
			set
			{
				this._App_Info_ModifyLog.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="App_Info_Document_App_Info_Purview", Storage="_App_Info_Purview", ThisKey="ID", OtherKey="InfoID")]
		public EntitySet<App_Info_Purview> App_Info_Purview
		{
			get
			{
				return this._App_Info_Purview;
			}
			set
			{
				this._App_Info_Purview.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey marks DirID as the key column on this side, pointing at the directory's ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="App_Info_Directory_App_Info_Document", Storage="_App_Info_Directory", ThisKey="DirID", OtherKey="ID", IsForeignKey=true)]
		public App_Info_Directory App_Info_Directory
		{
			get
			{
				return this._App_Info_Directory.Entity;
			}
			set
			{
				App_Info_Directory previousValue = this._App_Info_Directory.Entity;
				// The block also runs when nothing has been loaded or assigned yet, so assigning
				// null to a fresh reference still marks it as assigned.
				if (((previousValue != value) 
							|| (this._App_Info_Directory.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so a detach callback that sets
						// this property back to null finds the value already null and returns
						// without doing anything.
						this._App_Info_Directory.Entity = null;
						previousValue.App_Info_Document.Remove(this);
					}
					this._App_Info_Directory.Entity = value;
					if ((value != null))
					{
						value.App_Info_Document.Add(this);
						// The field is written directly because the DirID setter would throw now
						// that the reference holds a value.
						this._DirID = value.ID;
					}
					else
					{
						// Removing the directory leaves DirID as the all-zero Guid instead of the
						// old key.
						this._DirID = default(System.Guid);
					}
					this.SendPropertyChanged("App_Info_Directory");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before the field is overwritten, so a listener such as the change tracker can
		/// still read the original values.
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
		
		/// <summary>
		/// Called by the ReadLog set on Add, so the log's App_Info_Document points back at this
		/// document.
		/// </summary>
		private void attach_App_Info_ReadLog(App_Info_ReadLog entity)
		{
			this.SendPropertyChanging();
			entity.App_Info_Document = this;
		}
		
		/// <summary>
		/// Called by the ReadLog set on Remove, so the log's App_Info_Document is set to null.
		/// </summary>
		private void detach_App_Info_ReadLog(App_Info_ReadLog entity)
		{
			this.SendPropertyChanging();
			entity.App_Info_Document = null;
		}
		
		private void attach_App_Info_ModifyLog(App_Info_ModifyLog entity)
		{
			this.SendPropertyChanging();
			entity.App_Info_Document = this;
		}
		
		private void detach_App_Info_ModifyLog(App_Info_ModifyLog entity)
		{
			this.SendPropertyChanging();
			entity.App_Info_Document = null;
		}
		
		private void attach_App_Info_Purview(App_Info_Purview entity)
		{
			this.SendPropertyChanging();
			entity.App_Info_Document = this;
		}
		
		private void detach_App_Info_Purview(App_Info_Purview entity)
		{
			this.SendPropertyChanging();
			entity.App_Info_Document = null;
		}
	}
	
	/// <summary>
	/// The key is composite (InfoID, UserID, ModifiedDate), so one user can have many log rows per
	/// document as long as each has a different timestamp; the same triple twice is a duplicate
	/// key.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.App_Info_ModifyLog")]
	public class App_Info_ModifyLog : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private System.Guid _InfoID;
		private System.Guid _UserID;
		private System.DateTime _ModifiedDate;
		private string _ModifiedPersonName;
		private EntityRef<App_Info_Document> _App_Info_Document;

		public App_Info_ModifyLog()
		{
			this._App_Info_Document = default(EntityRef<App_Info_Document>);
		}

		/// <summary>
		/// InfoID is both part of the key and the foreign key to the document, so it is locked once
		/// the document reference is set.
		/// </summary>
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
					this.SendPropertyChanging();
					this._InfoID = value;
					this.SendPropertyChanged("InfoID");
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
					this.SendPropertyChanging();
					this._UserID = value;
					this.SendPropertyChanged("UserID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedDate", DbType="DateTime NOT NULL", IsPrimaryKey=true)]
		public System.DateTime ModifiedDate
		{
			get
			{
				return this._ModifiedDate;
			}
			set
			{
				if ((this._ModifiedDate != value))
				{
					this.SendPropertyChanging();
					this._ModifiedDate = value;
					this.SendPropertyChanged("ModifiedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedPersonName", DbType="VarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string ModifiedPersonName
		{
			get
			{
				return this._ModifiedPersonName;
			}
			set
			{
				if ((this._ModifiedPersonName != value))
				{
					this.SendPropertyChanging();
					this._ModifiedPersonName = value;
					this.SendPropertyChanged("ModifiedPersonName");
				}
			}
		}
		       
		/// <summary>
		/// Sets this log's document and moves the log between the documents' ModifyLog sets.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="App_Info_Document_App_Info_ModifyLog", Storage="_App_Info_Document", ThisKey="InfoID", OtherKey="ID", IsForeignKey=true)]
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
						// The trace of Remove shows why this comes first: it calls
						// detach_App_Info_ModifyLog, which sets this property to null;
						// previousValue is then null like value and the reference already has a
						// value, so the nested call does nothing.
						this._App_Info_Document.Entity = null;
						previousValue.App_Info_ModifyLog.Remove(this);
					}
					// The reference is stored before Add, because Add calls
					// attach_App_Info_ModifyLog, which assigns this same document again; that
					// nested call then sees previousValue equal to value and returns without
					// adding the log a second time.
					this._App_Info_Document.Entity = value;
					if ((value != null))
					{
						value.App_Info_ModifyLog.Add(this);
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
	
	/// <summary>
	/// The key is (InfoID, MemberID), so each member appears at most once in the permission rows of
	/// a given document.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.App_Info_Purview")]
	public class App_Info_Purview : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private System.Guid _InfoID;
		private System.Guid _MemberID;
		private EntityRef<App_Info_Document> _App_Info_Document;

		public App_Info_Purview()
		{
			this._App_Info_Document = default(EntityRef<App_Info_Document>);
		}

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
					this.SendPropertyChanging();
					this._InfoID = value;
					this.SendPropertyChanged("InfoID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MemberID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid MemberID
		{
			get
			{
				return this._MemberID;
			}
			set
			{
				if ((this._MemberID != value))
				{
					this.SendPropertyChanging();
					this._MemberID = value;
					this.SendPropertyChanged("MemberID");
				}
			}
		}
        
		/// <summary>
		/// Same steps as the modification-log setter: clear the reference, remove from the old
		/// document's Purview set, store the new document, then add to its set and copy its ID into
		/// InfoID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="App_Info_Document_App_Info_Purview", Storage="_App_Info_Document", ThisKey="InfoID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.App_Info_Purview.Remove(this);
					}
					this._App_Info_Document.Entity = value;
					if ((value != null))
					{
						// The add runs attach_App_Info_Purview, which reassigns this property;
						// because the reference was stored just above, that nested call finds
						// nothing to change.
						value.App_Info_Purview.Add(this);
						this._InfoID = value.ID;
					}
					else
					{
						// Detaching leaves InfoID as the all-zero Guid, which would then be saved
						// as part of the key.
						this._InfoID = default(System.Guid);
					}
					this.SendPropertyChanged("App_Info_Document");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Invoked by every setter in this class just before a field changes, with the shared
		/// empty-name argument.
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
