/*
 * Maps rows of the dbo.Basic_WfButtonConfig table to objects for LINQ to SQL, with one property
 * per column and change notification for the data context. Every setter follows one order: it
 * returns at once when the value is unchanged, otherwise it calls the partial OnXChanging hook,
 * raises PropertyChanging, stores the field, raises PropertyChanged with the property name, then
 * calls OnXChanged. The partial hooks let another part of this partial class react to creation and
 * to each change without editing this code.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Basic_WfButtonConfig")]
	public partial class Basic_WfButtonConfig: INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance serves every PropertyChanging event; its empty property name signals
		/// that the object as a whole is changing rather than naming one column.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Id;
		
		private System.Guid _StepId;
		
		private System.Guid _ButtonId;
		
		private int _Sequence;
		
		private string _Comment;
		
    #region 可扩展性方法定义
    /// <summary>
    /// These hooks have no body here, and a call to a partial method with no implementing
    /// declaration is dropped entirely, so they cost nothing unless another part of the class
    /// defines them.
    /// </summary>
    partial void OnCreated();
    partial void OnIdChanging(System.Guid value);
    partial void OnIdChanged();
    partial void OnStepIdChanging(System.Guid value);
    partial void OnStepIdChanged();
    partial void OnButtonIdChanging(System.Guid value);
    partial void OnButtonIdChanged();
    partial void OnSequenceChanging(int value);
    partial void OnSequenceChanged();
    partial void OnCommentChanging(string value);
    partial void OnCommentChanged();
    #endregion
		public Basic_WfButtonConfig()
		{
			OnCreated();
		}
		
		/// <summary>
		/// IsPrimaryKey marks Id as the identity the data context uses to track this row; the other
		/// columns use UpdateCheck.Never, so they are left out of the optimistic concurrency
		/// comparison on update.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StepId", DbType="UniqueIdentifier NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.Guid StepId
		{
			get
			{
				return this._StepId;
			}
			set
			{
				if ((this._StepId != value))
				{
					this.OnStepIdChanging(value);
					this.SendPropertyChanging();
					this._StepId = value;
					this.SendPropertyChanged("StepId");
					this.OnStepIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ButtonId", DbType="UniqueIdentifier NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.Guid ButtonId
		{
			get
			{
				return this._ButtonId;
			}
			set
			{
				if ((this._ButtonId != value))
				{
					this.OnButtonIdChanging(value);
					this.SendPropertyChanging();
					this._ButtonId = value;
					this.SendPropertyChanged("ButtonId");
					this.OnButtonIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sequence", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int Sequence
		{
			get
			{
				return this._Sequence;
			}
			set
			{
				if ((this._Sequence != value))
				{
					this.OnSequenceChanging(value);
					this.SendPropertyChanging();
					this._Sequence = value;
					this.SendPropertyChanged("Sequence");
					this.OnSequenceChanged();
				}
			}
		}
		
		/// <summary>
		/// The property is named References while its backing field, hooks and column storage use
		/// _Comment, so binding code and PropertyChanged listeners see the name References.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="VarChar(2000)", UpdateCheck=UpdateCheck.Never)]
		public string References
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.OnCommentChanging(value);
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("References");
					this.OnCommentChanged();
				}
			}
		}
		
    public event PropertyChangingEventHandler PropertyChanging;
    public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before the field is overwritten so that a listener such as the data context can
		/// still read the original value.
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
