/*
 * Maps one row of the dbo.Basic_AppTemplateLibrary table to an object that LINQ to SQL can read,
 * track and write back. Every property setter follows the same sequence when the new value
 * differs: it calls the property's partial Changing hook, raises PropertyChanging, stores the
 * value, raises PropertyChanged with the property name, and then calls the partial Changed hook. A
 * DataContext that tracks this entity relies on PropertyChanging arriving before the field is
 * overwritten, so it can keep the original value for the update.
 */
namespace Basic_Application
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Basic_AppTemplateLibrary")]
	public partial class Basic_AppTemplateLibrary : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared instance with an empty property name is reused on every change, so no
		/// object is allocated per set. As a result, PropertyChanging listeners learn only that
		/// some property of the entity is about to change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _AppID;
		
		private string _DeptID;
		
		private string _Title;
		
		private string _Parameter;
		
		private string _OpenMode;
		
		private string _IP;
		
		private System.Guid _StyleID;
		
		private System.Data.Linq.Binary _Icon;
		
		private int _Index;
		
    #region 可扩展性方法定义
    /// <summary>
    /// These are optional partial hooks. When no other part of the class implements one, the
    /// compiler removes every call to it. OnLoaded and OnValidate are not called in this file; LINQ
    /// to SQL invokes them when it loads rows and submits changes.
    /// </summary>
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnAppIDChanging(System.Guid value);
    partial void OnAppIDChanged();
    partial void OnDeptIDChanging(string value);
    partial void OnDeptIDChanged();
    partial void OnTitleChanging(string value);
    partial void OnTitleChanged();
    partial void OnParameterChanging(string value);
    partial void OnParameterChanged();
    partial void OnOpenModeChanging(string value);
    partial void OnOpenModeChanged();
    partial void OnIPChanging(string value);
    partial void OnIPChanged();
    partial void OnStyleIDChanging(System.Guid value);
    partial void OnStyleIDChanged();
    partial void OnIconChanging(System.Data.Linq.Binary value);
    partial void OnIconChanged();
    partial void OnIndexChanging(int value);
    partial void OnIndexChanged();
    #endregion

		
		public Basic_AppTemplateLibrary()
		{
			// OnCreated runs only through this constructor, so it is the place to set defaults for
			// new rows.
			OnCreated();
		}
		
		/// <summary>
		/// AppID is the only primary-key column, so it is the identity LINQ to SQL uses to match
		/// tracked objects to rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AppID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid AppID
		{
			get
			{
				return this._AppID;
			}
			set
			{
				// Assigning an equal value raises no events and runs no hooks, so the entity is
				// not marked as modified.
				if ((this._AppID != value))
				{
					this.OnAppIDChanging(value);
					// This call comes after the Changing hook and before the field write. Moving
					// it after the write would let the tracker see the new value as the original
					// one.
					this.SendPropertyChanging();
					this._AppID = value;
					this.SendPropertyChanged("AppID");
					this.OnAppIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The mapping declares the column NOT NULL, but the setter itself does not check for null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeptID", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string DeptID
		{
			get
			{
				return this._DeptID;
			}
			set
			{
				if ((this._DeptID != value))
				{
					this.OnDeptIDChanging(value);
					this.SendPropertyChanging();
					this._DeptID = value;
					this.SendPropertyChanged("DeptID");
					this.OnDeptIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Title", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Parameter", DbType="VarChar(2000) NOT NULL", CanBeNull=false)]
		public string Parameter
		{
			get
			{
				return this._Parameter;
			}
			set
			{
				if ((this._Parameter != value))
				{
					this.OnParameterChanging(value);
					this.SendPropertyChanging();
					this._Parameter = value;
					this.SendPropertyChanged("Parameter");
					this.OnParameterChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OpenMode", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
		public string OpenMode
		{
			get
			{
				return this._OpenMode;
			}
			set
			{
				if ((this._OpenMode != value))
				{
					this.OnOpenModeChanging(value);
					this.SendPropertyChanging();
					this._OpenMode = value;
					this.SendPropertyChanged("OpenMode");
					this.OnOpenModeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IP", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
		public string IP
		{
			get
			{
				return this._IP;
			}
			set
			{
				if ((this._IP != value))
				{
					this.OnIPChanging(value);
					this.SendPropertyChanging();
					this._IP = value;
					this.SendPropertyChanged("IP");
					this.OnIPChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StyleID", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid StyleID
		{
			get
			{
				return this._StyleID;
			}
			set
			{
				if ((this._StyleID != value))
				{
					this.OnStyleIDChanging(value);
					this.SendPropertyChanging();
					this._StyleID = value;
					this.SendPropertyChanged("StyleID");
					this.OnStyleIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Icon is the only nullable column. UpdateCheck.Never keeps this blob out of the
		/// optimistic-concurrency comparison when an update is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Icon", DbType="VarBinary(MAX)", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Icon
		{
			get
			{
				return this._Icon;
			}
			set
			{
				// Binary values compare by content, so assigning an identical byte array that is a
				// different object still counts as no change.
				if ((this._Icon != value))
				{
					this.OnIconChanging(value);
					this.SendPropertyChanging();
					this._Icon = value;
					this.SendPropertyChanged("Icon");
					this.OnIconChanged();
				}
			}
		}
		
		/// <summary>
		/// The column name is bracketed because INDEX is a reserved word in SQL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Index]", Storage="_Index", DbType="Int NOT NULL")]
		public int Index
		{
			get
			{
				return this._Index;
			}
			set
			{
				if ((this._Index != value))
				{
					this.OnIndexChanging(value);
					this.SendPropertyChanging();
					this._Index = value;
					this.SendPropertyChanged("Index");
					this.OnIndexChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// When there are no subscribers, the event field is null and nothing is raised.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing notification, this one allocates new arguments on each call
				// so that the property name can be included.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
