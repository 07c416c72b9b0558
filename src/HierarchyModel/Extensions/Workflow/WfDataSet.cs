/*
 * A workflow node that describes a table bound to a Flow: a connection-string name, a table
 * expression, primary and foreign key column names and a master flag. Each setter calls SetDirty
 * only when the new value differs from the current one. The two key-type properties query the
 * table's schema over OLE DB on first read and cache the column type. The OnAddNew, OnModify and
 * OnRemove overrides write the settings to the Basic_WfDataSet table. Each creates its own data
 * context and submits at once.
 */
using System;
using System.Collections.Generic;
using JALSALIA.Common.HierarchyModel;
using JALSALIA.Workflow;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Configuration;
using System.Web.Profile;
using System.Data.Common;
using System.Linq;

namespace JALSALIA.Extensions.Workflow
{
    public class WfDataSet : Node
    {
        /// <summary>
        /// A new node gets a fresh Guid, and the other constructor restores a node with a known Id.
        /// </summary>
        public WfDataSet()
            : base(Guid.NewGuid())
        { }

        public WfDataSet(Guid Id)
            : base(Id)
        { }

        private Flow _Flow;
        public Flow Flow
        {
            get { return _Flow; }
            set
            {
                if (_Flow != value)
                {
                    _Flow = value;
                    base.SetDirty();
                }
            }
        }

        private string _Connection;
        public string Connection
        {
            get { return _Connection; }
            set
            {
                // String inequality compares contents, so assigning "X" when Connection already
                // holds "X" leaves the node clean.
                if (_Connection != value)
                {
                    _Connection = value;
                    base.SetDirty();
                }
            }
        }

        private string _DataSet;
        public string DataSet
        {
            get { return _DataSet; }
            set
            {
                if (_DataSet != value)
                {
                    _DataSet = value;
                    base.SetDirty();
                }
            }
        }

        private string _PrimaryKey;
        public string PrimaryKey
        {
            get { return _PrimaryKey; }
            set
            {
                if (_PrimaryKey != value)
                {
                    _PrimaryKey = value;
                    base.SetDirty();
                }
            }
        }

        /// <summary>
        /// Null means either that no lookup has run yet or that no column matched, so a miss runs
        /// the schema query again on the next read.
        /// </summary>
        private Type _PrimaryKeyDataType = null;
        public Type PrimaryKeyDataType
        {
            get
            {
                if (_PrimaryKeyDataType == null)
                {
                    // Connection is used as the name of an entry in the configuration's connection
                    // strings, not as the connection string itself; an unknown name gives null
                    // settings, and the next line then throws.
                    ConnectionStringSettings connectionStringSettings = ConfigurationManager.ConnectionStrings[Connection];
                    string connectionString = connectionStringSettings.ConnectionString;
                    // The condition 1 = 2 matches no rows, so the query returns only column
                    // structure. DataSet is inserted as the table name or expression.
                    string commandString = "select * from " + DataSet + " where 1 = 2";
                    OleDbConnection connection = new OleDbConnection(connectionString);
                    OleDbDataAdapter da = new OleDbDataAdapter(commandString, connection);
                    DataSet DS = new DataSet();
                    // FillSchema adds the columns with their .NET types, for example typeof(int)
                    // for an integer key column. The adapter opens and closes the connection
                    // itself.
                    da.FillSchema(DS, SchemaType.Mapped);
                    da.Fill(DS);

                    DataTable DT = DS.Tables[0];
                    foreach (DataColumn DC in DT.Columns)
                    {
                        // Names are compared after ToLower, so PrimaryKey "id" matches a column
                        // "ID"; a null PrimaryKey throws here.
                        if (DC.ColumnName.ToLower() == PrimaryKey.ToLower())
                        {
                            _PrimaryKeyDataType = DC.DataType;
                            break;
                        }
                    }
                }
                return _PrimaryKeyDataType;
            }
        }

        private string _ForeignKey;
        public string ForeignKey
        {
            get { return _ForeignKey; }
            set
            {
                if (_ForeignKey != value)
                {
                    _ForeignKey = value;
                    base.SetDirty();
                }
            }
        }

        private Type _ForeignKeyDataType = null;
        public Type ForeignKeyDataType
        {
            get
            {
                // The query is the same as for PrimaryKeyDataType but matched against ForeignKey.
                // The two caches are separate, so reading both types runs the query twice.
                if (_ForeignKeyDataType == null)
                {
                    ConnectionStringSettings connectionStringSettings = ConfigurationManager.ConnectionStrings[Connection];
                    string connectionString = connectionStringSettings.ConnectionString;
                    string commandString = "select * from " + DataSet + " where 1 = 2";
                    OleDbConnection connection = new OleDbConnection(connectionString);
                    OleDbDataAdapter da = new OleDbDataAdapter(commandString, connection);
                    DataSet DS = new DataSet();
                    da.FillSchema(DS, SchemaType.Mapped);
                    da.Fill(DS);

                    DataTable DT = DS.Tables[0];
                    foreach (DataColumn DC in DT.Columns)
                    {
                        if (DC.ColumnName.ToLower() == ForeignKey.ToLower())
                        {
                            _ForeignKeyDataType = DC.DataType;
                            break;
                        }
                    }
                }
                return _ForeignKeyDataType;
            }
        }

        private bool _IsMaster;
        public bool IsMaster
        {
            get { return _IsMaster; }
            set
            {
                if (_IsMaster != value)
                {
                    _IsMaster = value;
                    base.SetDirty();
                }
            }
        }

        /// <summary>
        /// The inserted row takes this node's Id. Flow must be set, because reading Flow.Id on a
        /// null Flow throws before anything is submitted.
        /// </summary>
        protected override void OnAddNew()
        {
            Basic_WokflowDataClassesDataContext Context = new Basic_WokflowDataClassesDataContext();
            Basic_WfDataSet WfDataSet = new Basic_WfDataSet();
            WfDataSet.Id = Id;
            WfDataSet.Connection = Connection;
            WfDataSet.DataSet = DataSet;
            WfDataSet.FlowId = Flow.Id;
            WfDataSet.ForeignKey = ForeignKey;
            WfDataSet.IsMaster = IsMaster;
            WfDataSet.PrimaryKey = PrimaryKey;

            Context.Basic_WfDataSet.InsertOnSubmit(WfDataSet);
            Context.SubmitChanges();
        }

        protected override void OnModify()
        {
            Basic_WokflowDataClassesDataContext Context = new Basic_WokflowDataClassesDataContext();
            // If no row has this Id, nothing is written and no error is raised.
            Basic_WfDataSet WfDataSet = Context.Basic_WfDataSet.FirstOrDefault(p => p.Id == Id);

            if (WfDataSet != null)
            {
                WfDataSet.Connection = Connection;
                WfDataSet.DataSet = DataSet;
                WfDataSet.FlowId = Flow.Id;
                WfDataSet.ForeignKey = ForeignKey;
                WfDataSet.IsMaster = IsMaster;
                WfDataSet.PrimaryKey = PrimaryKey;

                Context.SubmitChanges();
            }
        }

        protected override void OnRemove()
        {
            // The node leaves the factory's in-memory list before the database delete runs, so the
            // list has already changed even if the delete then fails.
            WfDataSetFactory.Instance().Items.Remove(this);

            Basic_WokflowDataClassesDataContext Context = new Basic_WokflowDataClassesDataContext();
            // Deletes every row with this Id and does nothing if none exists.
            Context.Basic_WfDataSet.DeleteAllOnSubmit(Context.Basic_WfDataSet.Where(t => t.Id == Id));
            Context.SubmitChanges();
        }
    }
}
