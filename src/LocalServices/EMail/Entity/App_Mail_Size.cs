/*
 * Maps one row of dbo.App_Mail_Size for LINQ to SQL, keyed by a member Guid and carrying three
 * BigInt NOT NULL size columns. Every property setter follows the same sequence. It returns early
 * when the new value equals the stored one; otherwise it calls the partial Changing hook, raises
 * PropertyChanging, writes the backing field, raises PropertyChanged with the property name, and
 * finally calls the partial Changed hook. LINQ to SQL's DataContext listens to PropertyChanging to
 * capture original values before an edit, so the field must not be written before that event
 * fires.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Applications.EMail
{
	/// <summary>
///表 App_Mail_Size的实体类
/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.App_Mail_Size")]
	public partial class App_Mail_Size : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// OnCreated runs on every construction, both for objects built in code and for rows
		/// materialized by LINQ to SQL; if no other part of the partial class implements it, the
		/// call does nothing.
		/// </summary>
		public App_Mail_Size()
		{
			OnCreated();
		}
		
		private System.Guid _MemberID;
		
		private long _MaxSize;
		
		private long _UnuseSize;
		
		private long _UseSize;
		
		#region 可扩展性方法定义
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
	 partial void OnMemberIDChanging(System.Guid value);
    partial void OnMemberIDChanged();
    partial void OnMaxSizeChanging(long value);
    partial void OnMaxSizeChanged();
    partial void OnUnuseSizeChanging(long value);
    partial void OnUnuseSizeChanged();
    partial void OnUseSizeChanging(long value);
    partial void OnUseSizeChanged();
    #endregion
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MemberID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid MemberID
		{
			get
			{
				return this._MemberID;
			}
			set
			{
				// Assigning the value already held raises no events, so change tracking sees no
				// edit.
				if ((this._MemberID != value))
				{
					this.OnMemberIDChanging(value);
					this.SendPropertyChanging();
					this._MemberID = value;
					this.SendPropertyChanged("MemberID");
					this.OnMemberIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxSize", DbType="BigInt NOT NULL")]
		public long MaxSize
		{
			get
			{
				return this._MaxSize;
			}
			set
			{
				if ((this._MaxSize != value))
				{
					this.OnMaxSizeChanging(value);
					this.SendPropertyChanging();
					this._MaxSize = value;
					this.SendPropertyChanged("MaxSize");
					this.OnMaxSizeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnuseSize", DbType="BigInt NOT NULL")]
		public long UnuseSize
		{
			get
			{
				return this._UnuseSize;
			}
			set
			{
				if ((this._UnuseSize != value))
				{
					this.OnUnuseSizeChanging(value);
					this.SendPropertyChanging();
					this._UnuseSize = value;
					this.SendPropertyChanged("UnuseSize");
					this.OnUnuseSizeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseSize", DbType="BigInt NOT NULL")]
		public long UseSize
		{
			get
			{
				return this._UseSize;
			}
			set
			{
				if ((this._UseSize != value))
				{
					this.OnUseSizeChanging(value);
					this.SendPropertyChanging();
					this._UseSize = value;
					this.SendPropertyChanged("UseSize");
					this.OnUseSizeChanged();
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
		/// <summary>
		/// One shared instance with an empty property name is passed to every PropertyChanging
		/// event, so listeners cannot tell from the arguments which column is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(string.Empty);
	
	}
	
}
