/*
 * Maps rows of dbo.CS_HTInfo to a LINQ to SQL entity whose properties each wrap one private field.
 * Every setter compares the new value with the stored one. Only when they differ does it raise
 * PropertyChanging, store the value, then raise PropertyChanged with the property's name. An
 * attached DataContext uses the first notification to record original values before they change,
 * which is how it later knows which columns to update. When rows are loaded, the Storage names in
 * the column attributes let LINQ to SQL fill the fields directly, so no events fire during
 * materialization.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace JALSALIA.Commodity
{
    /// <summary>
    /// The table name ties the class to dbo.CS_HTInfo, and implementing both notification
    /// interfaces lets a DataContext learn of edits from the setters.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.CS_HTInfo")]
    public class TCS_HTInfo : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Leaves every field at its default: strings null, Guid fields Guid.Empty, money fields 0
        /// and Qdrq at default(DateTime). Callers must fill the NOT NULL columns before inserting.
        /// </summary>
        public TCS_HTInfo()
        {
        }
        /// <summary>
        /// Each backing field is named in a column's Storage, so it must keep that exact name for
        /// LINQ to SQL to read and write it.
        /// </summary>
        private System.Guid _HTID;
        private string _HTBH;

        private string _HTLBMC;
        private string _HTMC;

        private System.DateTime _Qdrq;

        private string _QdAddress;

        private decimal _HTMoney;

        private decimal _SFMoney;

        private decimal _ZBMoney;

        private decimal _LjqkMoney;

        private System.Guid _XMID;

        private System.Guid _GysID;

        private string _Note;

        private string _Htfj;

        /// <summary>
        /// HTID is the primary key and is not marked as database-generated, so the caller assigns
        /// it. If it is left at Guid.Empty, a second insert with that value clashes with the first.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_HTID", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public System.Guid HTID
        {
            get
            {
                return this._HTID;
            }
            set
            {
                if ((this._HTID != value))
                {
                    this.SendPropertyChanging();
                    this._HTID = value;
                    // The name passed here must match the property name exactly; a renamed
                    // property with a stale string breaks anything listening to PropertyChanged.
                    this.SendPropertyChanged("HTID");
                }
            }
        }

        /// <summary>
        /// CanBeNull = false declares the column non-nullable to LINQ to SQL, but the setter itself
        /// checks neither null nor the 80-character limit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_HTBH", DbType = "VarChar(80) NOT NULL", CanBeNull = false)]
        public string HTBH
        {
            get
            {
                return this._HTBH;
            }
            set
            {
                // String != compares text, not references, so assigning an equal string raises no
                // events and leaves the entity unmodified.
                if ((this._HTBH != value))
                {
                    this.SendPropertyChanging();
                    this._HTBH = value;
                    this.SendPropertyChanged("HTBH");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_HTLBMC", DbType = "VarChar(100) NOT NULL", CanBeNull = false)]
        public string HTLBMC
        {
            get
            {
                return this._HTLBMC;
            }
            set
            {
                if ((this._HTLBMC != value))
                {
                    this.SendPropertyChanging();
                    this._HTLBMC = value;
                    this.SendPropertyChanged("HTLBMC");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_HTMC", DbType = "VarChar(200) NOT NULL", CanBeNull = false)]
        public string HTMC
        {
            get
            {
                return this._HTMC;
            }
            set
            {
                if ((this._HTMC != value))
                {
                    this.SendPropertyChanging();
                    this._HTMC = value;
                    this.SendPropertyChanged("HTMC");
                }
            }
        }

        /// <summary>
        /// default(DateTime) lies below the earliest value SQL datetime can hold, so Qdrq must be
        /// set before an insert can succeed.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Qdrq", DbType = "DateTime NOT NULL")]
        public System.DateTime Qdrq
        {
            get
            {
                return this._Qdrq;
            }
            set
            {
                if ((this._Qdrq != value))
                {
                    this.SendPropertyChanging();
                    this._Qdrq = value;
                    this.SendPropertyChanged("Qdrq");
                }
            }
        }

        /// <summary>
        /// QdAddress, Note and Htfj have neither NOT NULL nor CanBeNull = false, so null is a valid
        /// value for them.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_QdAddress", DbType = "VarChar(150)")]
        public string QdAddress
        {
            get
            {
                return this._QdAddress;
            }
            set
            {
                if ((this._QdAddress != value))
                {
                    this.SendPropertyChanging();
                    this._QdAddress = value;
                    this.SendPropertyChanged("QdAddress");
                }
            }
        }

        /// <summary>
        /// SQL money keeps four decimal places, so digits finer than that do not survive a round
        /// trip through the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_HTMoney", DbType = "Money NOT NULL")]
        public decimal HTMoney
        {
            get
            {
                return this._HTMoney;
            }
            set
            {
                // Decimal equality ignores trailing zeros. With 5.0m stored, assigning 5.00m
                // counts as no change, so no event fires and 5.0m stays.
                if ((this._HTMoney != value))
                {
                    this.SendPropertyChanging();
                    this._HTMoney = value;
                    this.SendPropertyChanged("HTMoney");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SFMoney", DbType = "Money NOT NULL")]
        public decimal SFMoney
        {
            get
            {
                return this._SFMoney;
            }
            set
            {
                if ((this._SFMoney != value))
                {
                    this.SendPropertyChanging();
                    this._SFMoney = value;
                    this.SendPropertyChanged("SFMoney");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ZBMoney", DbType = "Money NOT NULL")]
        public decimal ZBMoney
        {
            get
            {
                return this._ZBMoney;
            }
            set
            {
                if ((this._ZBMoney != value))
                {
                    this.SendPropertyChanging();
                    this._ZBMoney = value;
                    this.SendPropertyChanged("ZBMoney");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LjqkMoney", DbType = "Money NOT NULL")]
        public decimal LjqkMoney
        {
            get
            {
                return this._LjqkMoney;
            }
            set
            {
                if ((this._LjqkMoney != value))
                {
                    this.SendPropertyChanging();
                    this._LjqkMoney = value;
                    this.SendPropertyChanged("LjqkMoney");
                }
            }
        }

        /// <summary>
        /// XMID and GysID are NOT NULL Guid columns. As value types they can never hold null here,
        /// only Guid.Empty when unset.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_XMID", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid XMID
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_GysID", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid GysID
        {
            get
            {
                return this._GysID;
            }
            set
            {
                if ((this._GysID != value))
                {
                    this.SendPropertyChanging();
                    this._GysID = value;
                    this.SendPropertyChanged("GysID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Note", DbType = "VarChar(MAX)")]
        public string Note
        {
            get
            {
                return this._Note;
            }
            set
            {
                if ((this._Note != value))
                {
                    this.SendPropertyChanging();
                    this._Note = value;
                    this.SendPropertyChanged("Note");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Htfj", DbType = "VarChar(MAX)")]
        public string Htfj
        {
            get
            {
                return this._Htfj;
            }
            set
            {
                if ((this._Htfj != value))
                {
                    this.SendPropertyChanging();
                    this._Htfj = value;
                    this.SendPropertyChanged("Htfj");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends the shared argument whose property name is empty, so PropertyChanging handlers
        /// learn only that some property of this entity is about to change.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Allocates a new argument for each call, carrying the name the setter supplied.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Created once for the type and reused by every instance, since its content never varies.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
