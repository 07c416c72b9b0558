/*
 * Maps dbo.CS_ProjectMember for LINQ to SQL as a pair of Guids that together form the primary key.
 * It uses the same change-notifying setters and event helpers as the other entity classes in this
 * namespace.
 */
namespace JALSALIA.Commodity {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CS_ProjectMember")]
	public class TCS_ProjectMember : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private global::System.Guid _XMID;
		
		private global::System.Guid _MemberID;

		public TCS_ProjectMember()
		{
		}

		/// <summary>
		/// XMID and MemberID are both marked IsPrimaryKey, so the key is the pair. One Guid may
		/// repeat across rows as long as the pair does not, and with no other columns there is
		/// nothing to update except key values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XMID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public global::System.Guid XMID
		{
			get
			{
				return this._XMID;
			}
			set
			{
				if ((this._XMID != value))
				{
					this.SendPropertyChanging();
					this._XMID = value;
					this.SendPropertyChanged("XMID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MemberID", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public global::System.Guid MemberID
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
