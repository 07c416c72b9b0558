/*
 * Represents one row of dbo.Basic_WfDataFieldConfig for LINQ to SQL: a step id, a data set and
 * field name pair, two integer status codes and a sequence number, keyed by a Guid Id. Setters
 * share a fixed sequence of hook, changing event, assignment, changed event and hook, and skip all
 * of it when the new value equals the current one, so assigning the same value twice raises
 * nothing. Only Id takes part in identity, and every other column is excluded from concurrency
 * checks.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Basic_WfDataFieldConfig")]
	public partial class Basic_WfDataFieldConfig: INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Reused across all instances because the changing event carries no property name, so a
		/// new argument object per change is unnecessary.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Id;
		
		private System.Guid _StepId;
		
		private string _DataSet;
		
		private string _Field;
		
		private int _FieldStatus;
		
		private int _FieldValidateStatus;
		
		private int _Sequence;
		
    #region 可扩展性方法定义
    /// <summary>
    /// The creation hook runs as the constructor's only step; in each pair after it, the Changing
    /// hook receives the new value while the field still holds the old one, and the Changed hook
    /// runs after both events.
    /// </summary>
    partial void OnCreated();
    partial void OnIdChanging(System.Guid value);
    partial void OnIdChanged();
    partial void OnStepIdChanging(System.Guid value);
    partial void OnStepIdChanged();
    partial void OnDataSetChanging(string value);
    partial void OnDataSetChanged();
    partial void OnFieldChanging(string value);
    partial void OnFieldChanged();
    partial void OnFieldStatusChanging(int value);
    partial void OnFieldStatusChanged();
    partial void OnFieldValidateStatusChanging(int value);
    partial void OnFieldValidateStatusChanged();
    partial void OnSequenceChanging(int value);
    partial void OnSequenceChanged();
    #endregion
		public Basic_WfDataFieldConfig()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Guid comparison is by value, so assigning a Guid equal to the current one counts as
		/// unchanged and raises no events.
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
		
		/// <summary>
		/// CanBeNull=false together with NOT NULL tells LINQ to SQL this string column must hold a
		/// value; the setter itself still accepts null, and only the string comparison decides
		/// whether events fire.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataSet", DbType="VarChar(1000) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Field", DbType="VarChar(1000) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Field
		{
			get
			{
				return this._Field;
			}
			set
			{
				if ((this._Field != value))
				{
					this.OnFieldChanging(value);
					this.SendPropertyChanging();
					this._Field = value;
					this.SendPropertyChanged("Field");
					this.OnFieldChanged();
				}
			}
		}
		
		/// <summary>
		/// FieldStatus and FieldValidateStatus are plain ints, and this class gives no meaning to
		/// their values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FieldStatus", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int FieldStatus
		{
			get
			{
				return this._FieldStatus;
			}
			set
			{
				if ((this._FieldStatus != value))
				{
					this.OnFieldStatusChanging(value);
					this.SendPropertyChanging();
					this._FieldStatus = value;
					this.SendPropertyChanged("FieldStatus");
					this.OnFieldStatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FieldValidateStatus", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int FieldValidateStatus
		{
			get
			{
				return this._FieldValidateStatus;
			}
			set
			{
				if ((this._FieldValidateStatus != value))
				{
					this.OnFieldValidateStatusChanging(value);
					this.SendPropertyChanging();
					this._FieldValidateStatus = value;
					this.SendPropertyChanged("FieldValidateStatus");
					this.OnFieldValidateStatusChanged();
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
		
    public event PropertyChangingEventHandler PropertyChanging;
    public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			// The null check skips raising the event when nobody has subscribed.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// A new PropertyChangedEventArgs is built on each call because, unlike the changing event,
		/// this one names the property that changed.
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
