/*
 * Holds one row of dbo.Basic_WfDataSet for LINQ to SQL, linking a flow id to a connection text, a
 * data set name, primary and foreign key column texts and a master flag. Property setters run the
 * same guarded notification sequence as the other entity classes: equal values are ignored, and
 * otherwise the partial Changing hook, PropertyChanging, the store, PropertyChanged and the
 * partial Changed hook follow in that order. Id is the only key column, and FlowId is the only
 * other column declared NOT NULL.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace JALSALIA.Extensions.Workflow
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Basic_WfDataSet")]
	public partial class Basic_WfDataSet: INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Never modified after creation, so one instance serves the changing event of every row
		/// object.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Id;
		
		private System.Guid _FlowId;
		
		private string _Connection;
		
		private string _DataSet;
		
		private string _PrimaryKey;
		
		private string _ForeignKey;
		
		private bool _IsMaster;
		
    #region 可扩展性方法定义
    /// <summary>
    /// Partial hooks for creation and for each column; another part of the class may define any of
    /// them, and the ones left undefined are dropped together with their calls.
    /// </summary>
    partial void OnCreated();
    partial void OnIdChanging(System.Guid value);
    partial void OnIdChanged();
    partial void OnFlowIdChanging(System.Guid value);
    partial void OnFlowIdChanged();
    partial void OnConnectionChanging(string value);
    partial void OnConnectionChanged();
    partial void OnDataSetChanging(string value);
    partial void OnDataSetChanged();
    partial void OnPrimaryKeyChanging(string value);
    partial void OnPrimaryKeyChanged();
    partial void OnForeignKeyChanging(string value);
    partial void OnForeignKeyChanged();
    partial void OnIsMasterChanging(bool value);
    partial void OnIsMasterChanged();
    #endregion
		/// <summary>
		/// The constructor sets no field, so both Guids start as Guid.Empty, the strings as null
		/// and IsMaster as false until assigned or loaded.
		/// </summary>
		public Basic_WfDataSet()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Id is the only member with IsPrimaryKey, so it alone identifies the row to the data
		/// context.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FlowId", DbType="UniqueIdentifier NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.Guid FlowId
		{
			get
			{
				return this._FlowId;
			}
			set
			{
				if ((this._FlowId != value))
				{
					this.OnFlowIdChanging(value);
					this.SendPropertyChanging();
					this._FlowId = value;
					this.SendPropertyChanged("FlowId");
					this.OnFlowIdChanged();
				}
			}
		}
		
		/// <summary>
		/// These four string columns have no CanBeNull setting and a nullable VarChar(1000) type,
		/// so null is a valid stored value for each.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Connection", DbType="VarChar(1000)", UpdateCheck=UpdateCheck.Never)]
		public string Connection
		{
			get
			{
				return this._Connection;
			}
			set
			{
				if ((this._Connection != value))
				{
					this.OnConnectionChanging(value);
					this.SendPropertyChanging();
					this._Connection = value;
					this.SendPropertyChanged("Connection");
					this.OnConnectionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataSet", DbType="VarChar(1000)", UpdateCheck=UpdateCheck.Never)]
		public string DataSet
		{
			get
			{
				return this._DataSet;
			}
			set
			{
				if ((this._DataSet != value))
				{
					this.OnDataSetChanging(value);
					this.SendPropertyChanging();
					this._DataSet = value;
					this.SendPropertyChanged("DataSet");
					this.OnDataSetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrimaryKey", DbType="VarChar(1000)", UpdateCheck=UpdateCheck.Never)]
		public string PrimaryKey
		{
			get
			{
				return this._PrimaryKey;
			}
			set
			{
				if ((this._PrimaryKey != value))
				{
					this.OnPrimaryKeyChanging(value);
					this.SendPropertyChanging();
					this._PrimaryKey = value;
					this.SendPropertyChanged("PrimaryKey");
					this.OnPrimaryKeyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignKey", DbType="VarChar(1000)", UpdateCheck=UpdateCheck.Never)]
		public string ForeignKey
		{
			get
			{
				return this._ForeignKey;
			}
			set
			{
				if ((this._ForeignKey != value))
				{
					this.OnForeignKeyChanging(value);
					this.SendPropertyChanging();
					this._ForeignKey = value;
					this.SendPropertyChanged("ForeignKey");
					this.OnForeignKeyChanged();
				}
			}
		}
		
		/// <summary>
		/// The Bit column maps to a non-nullable bool, so a new object reports false until IsMaster
		/// is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsMaster", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public bool IsMaster
		{
			get
			{
				return this._IsMaster;
			}
			set
			{
				if ((this._IsMaster != value))
				{
					this.OnIsMasterChanging(value);
					this.SendPropertyChanging();
					this._IsMaster = value;
					this.SendPropertyChanged("IsMaster");
					this.OnIsMasterChanged();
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

		/// <summary>
		/// Called after the field is stored, so handlers that read the property see the new value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
