/*
 * Maps the App_UserIdea table to an entity class for LINQ to SQL, with a data context that exposes
 * it as a queryable table. Entities raise PropertyChanging before and PropertyChanged after each
 * real value change, which the context uses to track edits for SubmitChanges. The identity id is
 * filled in by the database on insert.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq.Mapping;
using PlatformApplications.WfUserIdea;
using System.Data.Linq;

namespace PlatformApplications.WfUserIdea
{
    [DatabaseAttribute(Name = "JALSALIAApplication")]
    public class App_WfUserIdeaDataClassesDataContext : DataContext
    {
        /// <summary>
        /// One attribute-based mapping source is shared by every context built through the
        /// constructors that do not take one.
        /// </summary>
        private static MappingSource mappingSource = new AttributeMappingSource();

        /// <summary>
        /// Reads the named connection string from configuration on each construction; the entry
        /// must exist or indexing ConnectionStrings yields null and construction throws.
        /// </summary>
        public App_WfUserIdeaDataClassesDataContext()
            : base(System.Configuration.ConfigurationManager.ConnectionStrings["JALSALIAApplicationConnectionString"].ConnectionString, mappingSource)
        {
        }

        public App_WfUserIdeaDataClassesDataContext(string connection)
            : base(connection, mappingSource)
        {
        }

        public App_WfUserIdeaDataClassesDataContext(IDbConnection connection)
            : base(connection, mappingSource)
        {
        }

        public App_WfUserIdeaDataClassesDataContext(string connection, MappingSource mappingSource)
            : base(connection, mappingSource)
        {
        }

        public App_WfUserIdeaDataClassesDataContext(IDbConnection connection, MappingSource mappingSource)
            : base(connection, mappingSource)
        {
        }

        public Table<App_UserIdea> App_UserIdea
        {
            // GetTable returns the context's own table for the entity, so queries and inserts
            // through it share the context's change tracking.
            get { return this.GetTable<App_UserIdea>(); }
        }
    }

    [TableAttribute(Name = "dbo.App_UserIdea")]
    public class App_UserIdea : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One args instance with an empty property name is reused for every PropertyChanging
        /// event, so handlers cannot tell which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        private int _id;
        private Guid _UserID;
        private string _UserIdea;
        private bool _isshare;

        public App_UserIdea()
        {
        }

        /// <summary>
        /// AutoSync.OnInsert with IsDbGenerated means the value assigned by the IDENTITY column is
        /// read back into _id after an insert, so new rows need not set id.
        /// </summary>
        [ColumnAttribute(Storage = "_id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int id
        {
            get { return _id; }
            set
            {
                // Events fire only when the value actually differs, so assigning the same value
                // leaves the entity unmarked as changed.
                if (_id != value)
                {
                    SendPropertyChanging();
                    _id = value;
                    SendPropertyChanged("id");
                }
            }
        }

        [ColumnAttribute(Storage = "_UserID", DbType = "UniqueIdentifier NOT NULL")]
        public Guid UserID
        {
            get { return _UserID; }
            set
            {
                if (_UserID != value)
                {
                    SendPropertyChanging();
                    _UserID = value;
                    SendPropertyChanged("UserID");
                }
            }
        }

        /// <summary>
        /// CanBeNull = false matches the NOT NULL column, so this property must hold a string
        /// before the entity is submitted.
        /// </summary>
        [ColumnAttribute(Storage = "_UserIdea", DbType = "VarChar(8000) NOT NULL", CanBeNull = false)]
        public string UserIdea
        {
            get { return _UserIdea; }
            set
            {
                if (_UserIdea != value)
                {
                    SendPropertyChanging();
                    _UserIdea = value;
                    SendPropertyChanged("UserIdea");
                }
            }
        }

        [ColumnAttribute(Storage = "_isshare", DbType = "Bit NOT NULL")]
        public bool isshare
        {
            get { return _isshare; }
            set
            {
                if (_isshare != value)
                {
                    SendPropertyChanging();
                    _isshare = value;
                    SendPropertyChanged("isshare");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // Raised before the field is written, so a tracker listening here can still see the
            // old value.
            if (PropertyChanging != null)
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
