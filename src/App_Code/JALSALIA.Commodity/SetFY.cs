/*
 * Maps rows of dbo.CS_ExpenseInfo to a LINQ to SQL entity with one field-backed property per
 * column. Each setter stores a value only when it differs from the current one. It raises
 * PropertyChanging first and PropertyChanged with the property's name after, which lets an
 * attached DataContext capture original values and mark the object as modified. Loading from the
 * database writes the fields named in Storage directly and raises no events.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace JALSALIA.Commodity
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.CS_ExpenseInfo")]
    public class TCS_ExpenseInfo : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// All fields start at their defaults, so FYMC, FYKM and FYDW stay null until assigned, a
        /// value their NOT NULL columns reject.
        /// </summary>
        public TCS_ExpenseInfo()
        {
        }
        /// <summary>
        /// Field names must match the Storage values in the column attributes below.
        /// </summary>
        private System.Guid _FYID;
        private string _FYBM;

        private string _FYMC;

        private string _FYKM;

        private System.Guid _TJLB;

        private decimal _Price;

        private string _FYDW;

        private string _Description;

        private bool _IsZyFYFlag;

        /// <summary>
        /// FYID is the primary key with no IsDbGenerated, so the caller must supply a fresh Guid
        /// before insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FYID", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public System.Guid FYID
        {
            get
            {
                return this._FYID;
            }
            set
            {
                if ((this._FYID != value))
                {
                    this.SendPropertyChanging();
                    this._FYID = value;
                    this.SendPropertyChanged("FYID");
                }
            }
        }

        /// <summary>
        /// FYBM omits CanBeNull, which LINQ to SQL treats as true, matching the nullable
        /// VarChar(50) column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FYBM", DbType = "VarChar(50)")]
        public string FYBM
        {
            get
            {
                return this._FYBM;
            }
            set
            {
                // Comparison is by string value, so reassigning the same text is not a change.
                if ((this._FYBM != value))
                {
                    this.SendPropertyChanging();
                    this._FYBM = value;
                    this.SendPropertyChanged("FYBM");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FYMC", DbType = "VarChar(100) NOT NULL", CanBeNull = false)]
        public string FYMC
        {
            get
            {
                return this._FYMC;
            }
            set
            {
                if ((this._FYMC != value))
                {
                    this.SendPropertyChanging();
                    this._FYMC = value;
                    this.SendPropertyChanged("FYMC");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FYKM", DbType = "VarChar(100) NOT NULL", CanBeNull = false)]
        public string FYKM
        {
            get
            {
                return this._FYKM;
            }
            set
            {
                if ((this._FYKM != value))
                {
                    this.SendPropertyChanging();
                    this._FYKM = value;
                    this.SendPropertyChanged("FYKM");
                }
            }
        }

        /// <summary>
        /// TJLB is a Guid column rather than text; when unset it is Guid.Empty, not null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TJLB", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid TJLB
        {
            get
            {
                return this._TJLB;
            }
            set
            {
                if ((this._TJLB != value))
                {
                    this.SendPropertyChanging();
                    this._TJLB = value;
                    this.SendPropertyChanged("TJLB");
                }
            }
        }

        /// <summary>
        /// Price maps to money, so at most four decimal places survive storage. Equal decimals that
        /// differ only in trailing zeros count as unchanged here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Price", DbType = "Money NOT NULL")]
        public decimal Price
        {
            get
            {
                return this._Price;
            }
            set
            {
                if ((this._Price != value))
                {
                    this.SendPropertyChanging();
                    this._Price = value;
                    this.SendPropertyChanged("Price");
                }
            }
        }

        /// <summary>
        /// FYDW has the tightest limit, 20 characters, which the setter does not enforce.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FYDW", DbType = "VarChar(20) NOT NULL", CanBeNull = false)]
        public string FYDW
        {
            get
            {
                return this._FYDW;
            }
            set
            {
                if ((this._FYDW != value))
                {
                    this.SendPropertyChanging();
                    this._FYDW = value;
                    this.SendPropertyChanged("FYDW");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Description", DbType = "VarChar(500)")]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                if ((this._Description != value))
                {
                    this.SendPropertyChanging();
                    this._Description = value;
                    this.SendPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// Bit NOT NULL maps to bool, so the flag is false until set and cannot be null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IsZyFYFlag", DbType = "Bit NOT NULL")]
        public bool IsZyFYFlag
        {
            get
            {
                return this._IsZyFYFlag;
            }
            set
            {
                if ((this._IsZyFYFlag != value))
                {
                    this.SendPropertyChanging();
                    this._IsZyFYFlag = value;
                    this.SendPropertyChanged("IsZyFYFlag");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passes the static empty-name argument, so handlers are not told which property is
        /// changing.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Builds a fresh argument for each change with the exact name each setter passes; those
        /// strings must track the property names.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// One instance shared by all entities of this type.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
