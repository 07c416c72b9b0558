/*
 * Stores, expands and scores examination tasks in an OleDb database and starts workflows for their
 * hand-scored parts. RunQuery, InsertData and UpdateData are the data layer that every other
 * method goes through, and each call opens its own connection from the configured connection
 * string. CreateTaskInstance expands a task's members into task instances and builds each
 * instance's model tree with CreateTaskInstanceModel, which scores automatic leaves at once. It
 * then starts either one flow per instance through CreateFlow, or flows merged per department
 * through CreateMergeFlow and CreateSingleFlow. GetTaskInstanceValue later folds the stored leaf
 * details up the same tree into one cached score; the class keeps no state of its own, so
 * everything is shared through the tables, and the flow builders also read the current web
 * session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Data.OleDb;
using System.Data;
using System.Reflection;

using JALSALIA.Extensions.Workflow;
using JALSALIA.Workflow;
using JALSALIA.Common;

namespace Applications.Examine
{
    /// <summary>
    /// Holds only static methods and no fields, so callers need no instance and no call order
    /// beyond what the database rows require: an instance-model tree must exist before it is scored
    /// or given a flow.
    /// </summary>
    public class helper
    {
        /// <summary>
        /// Fill opens the adapter's connection when it is closed and closes it again afterwards, so
        /// callers never manage the connection. Only the first result set is returned; if the SQL
        /// yields no result set at all, Tables[0] throws. Callers build the SQL text themselves by
        /// concatenating ids into it.
        /// </summary>
        public static DataTable RunQuery(string QueryString)
        {
            DataSet ds = new DataSet();
            // Each query gets a fresh connection from GetConnection, so no connection or
            // transaction is shared between calls.
            OleDbDataAdapter sda = new OleDbDataAdapter(QueryString, GetConnection());
            sda.Fill(ds);
            return ds.Tables[0];
        }

        /// <summary>
        /// Updates one row in place. It selects the rows that match every key, assigns each value
        /// to the first matching row and lets a command builder generate the UPDATE. For example,
        /// keys [id = 5] and values [flow_completed = 1] select "select * from T where (id = ?)"
        /// and set that column on the row with id 5. If no row matches, or if any value names a
        /// column the table lacks, nothing is written.
        /// </summary>
        public static void UpdateData(string TableName, List<DataItem> values, List<DataItem> keys)
        {
            bool bol;
            DataSet ds = new DataSet();
            // With an empty key list no where clause is added, so the whole table is loaded and
            // only its first row is changed.
            string QueryString = "select * from " + TableName;
            string Where = string.Empty;
            List<object> keyValues = new List<object>();
            // The clauses are joined with "and", one "?" per key, and keyValues keeps the same
            // order. OleDb binds "?" markers by position, so this order is what matches each value
            // to its clause.
            foreach (DataItem key in keys)
            {
                if (string.IsNullOrEmpty(Where))
                    Where = "(" + key.Name + " = ?)";
                else
                    Where += " and (" + key.Name + " = ?)";
                // Every key value is bound as its string form, so the database compares strings
                // with the key column. A null key value throws here, before any query runs.
                keyValues.Add(key.Value.ToString());
            }
            if (!string.IsNullOrEmpty(Where))
                QueryString += " where " + Where;
            OleDbDataAdapter sda = new OleDbDataAdapter(QueryString, GetConnection());
            // All parameters share the name "?"; only their order in the collection matters to
            // OleDb.
            foreach (object keyValue in keyValues)
                sda.SelectCommand.Parameters.AddWithValue("?", keyValue);
            // The builder derives the UPDATE from the select command when Update runs. This works
            // only if the selected table reports a primary key or unique column, which FillSchema
            // supplies.
            OleDbCommandBuilder cmd = new OleDbCommandBuilder(sda);
            // Bracket quoting lets table and column names that are reserved words or contain
            // spaces appear in the generated UPDATE.
            cmd.QuotePrefix = "[";
            cmd.QuoteSuffix = "]";
            // FillSchema comes before Fill so the table carries key and column metadata; the
            // command builder needs the key columns for the UPDATE's where clause.
            sda.FillSchema(ds, SchemaType.Mapped);
            sda.Fill(ds);
            DataTable tbl = ds.Tables[0];
            // An empty result is not an error: the call returns quietly and the caller cannot tell
            // that nothing changed.
            if (tbl.Rows.Count == 0)
                return;
            DataRow row = tbl.Rows[0];
            // Values are applied in list order. The scan below checks each name against the loaded
            // columns before the assignment so that an unknown name stops the whole update instead
            // of throwing from the row indexer.
            foreach (DataItem value in values)
            {
                bol = false;
                foreach (DataColumn column in tbl.Columns)
                {
                    // The names are compared without regard to case, which matches the row
                    // indexer's own fallback to a case-insensitive column lookup.
                    if (column.ColumnName.ToLower() == value.Name.ToLower())
                    {
                        bol = true;
                        break;
                    }
                }
                // Returning here leaves every earlier assignment in the local DataSet unsaved, so
                // an update with one bad column name writes nothing at all.
                if (bol == false)
                    return;
                row[value.Name] = value.Value;
            }
            // Only the changed first row produces an UPDATE, even when the keys match several
            // rows.
            sda.Update(ds);
        }

        public static object InsertData(string TableName, List<DataItem> values, string keyName)
        {
            DataSet ds = new DataSet();
            // The condition 1 = 2 matches no row, so Fill brings back the columns but no data and
            // the new row is the only row in the table.
            string QueryString = "select * from " + TableName + " where 1 = 2";
            OleDbDataAdapter sda = new OleDbDataAdapter(QueryString, GetConnection());
            // The column list is built from the value names in list order; the "?" markers and the
            // parameters below follow that same order, which is how OleDb pairs them.
            string Insert = "insert into " + TableName + "(";
            string items = string.Empty;
            foreach (DataItem value in values)
            {
                if (string.IsNullOrEmpty(items))
                    items = value.Name;
                else
                    items += ", " + value.Name;
            }
            // An empty values list returns null without touching the database, so callers that
            // convert the result with Convert.ToInt32 get 0.
            if (string.IsNullOrEmpty(items))
                return null;
            // Column names are placed in the SQL unquoted, unlike the bracket-quoted names
            // UpdateData generates.
            Insert += items + ") values(";
            items = string.Empty;
            foreach (DataItem value in values)
            {
                if (string.IsNullOrEmpty(items))
                    items = "?";
                else
                    items += ", ?";
            }
            if (string.IsNullOrEmpty(items))
                return null;
            // The statement ends with a semicolon so that the optional select can follow as a
            // second statement in the same command.
            Insert += items + "); ";
            // @@IDENTITY returns the last identity value generated on the connection. The row is
            // read back on the same command and connection, so it is the row this INSERT created,
            // and the adapter copies that row into the DataRow.
            if (!string.IsNullOrEmpty(keyName))
                Insert += "select * from " + TableName + " where " + keyName + " = @@IDENTITY;";
            // The insert command gets its own new connection, separate from the adapter's select
            // connection; Update opens and closes it.
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = GetConnection();
            cmd.CommandText = Insert;
            // One parameter per value, in the same order as the "?" markers.
            foreach (DataItem value in values)
            {
                OleDbParameter para = new OleDbParameter();
                // The "@" names are labels only, because OleDb ignores parameter names and binds
                // by position.
                para.ParameterName = "@" + value.Name;
                // SourceColumn tells the adapter to read each parameter's value from that column
                // of the row being inserted, so the values come from the DataRow, not from the
                // DataItem directly.
                para.SourceColumn = value.Name;
                para.Direction = ParameterDirection.Input;
                para.OleDbType = value.Type;
                // VarChar parameters get a fixed size of 8000 so that strings of any length up to
                // that bound are sent without the size being inferred per call.
                if (value.Type == OleDbType.VarChar)
                    para.Size = 8000;
                cmd.Parameters.Add(para);
            }
            // The adapter runs this command for every added row when Update is called.
            sda.InsertCommand = cmd;
            // FillSchema before Fill gives the empty table its real column types and key settings,
            // so the values assigned below are converted to the column types.
            sda.FillSchema(ds, SchemaType.Mapped);
            sda.Fill(ds);
            DataTable tbl = ds.Tables[0];
            // NewRow only creates a detached row; it becomes part of the insert after Rows.Add.
            DataRow row = tbl.NewRow();
            foreach (DataItem value in values)
            {
                row[value.Name] = value.Value;
            }
            // Adding the row marks it as Added, which is what makes Update run the InsertCommand
            // for it.
            tbl.Rows.Add(row);
            // After this call the DataRow holds the columns returned by the trailing select,
            // because a hand-built command's UpdatedRowSource defaults to using both output
            // parameters and the first returned row.
            sda.Update(ds);
            object obj = null;
            // With an empty keyName no key is read and null is returned, even though the row was
            // inserted.
            if (keyName != string.Empty)
                obj = row[keyName];
            return obj;
        }

        /// <summary>
        /// Finds the top of the model tree stored in app_examine_model_bom, whose rows link a
        /// parent model to a child model. The root is a parent that never appears as a child. For
        /// bom rows (1,2), (1,3) and (2,4), the parents are {1, 2} and the children are {2, 3, 4},
        /// so the result is 1.
        /// </summary>
        public static int GetRootModelId()
        {
            string QueryString = "select distinct parent from app_examine_model_bom where parent not in (select child from app_examine_model_bom)";
            DataTable tbl = helper.RunQuery(QueryString);
            // Only the first row is read, so with several roots the one returned is whichever the
            // database lists first; with no bom rows, Rows[0] throws.
            return Convert.ToInt32(tbl.Rows[0]["parent"]);
        }

        /// <summary>
        /// Returns a new, unopened connection built from the named entry in the application
        /// configuration; every data-layer call in this class goes through here.
        /// </summary>
        public static OleDbConnection GetConnection()
        {
            // If the configuration lacks this entry, the indexer returns null and reading
            // ConnectionString throws.
            return GetConnection(ConfigurationManager.ConnectionStrings["JALSALIAApplicationConnectionString(OleDb)"].ConnectionString);
        }

        /// <summary>
        /// Creates a new, unopened connection for any given connection string; opening and closing
        /// it is left to the adapter or command that uses it.
        /// </summary>
        public static OleDbConnection GetConnection(string database_link)
        {
            return new OleDbConnection(database_link);
        }

        #region 任务生成

        /// <summary>
        /// Starts at most one workflow for an instance, and only when any leaf of its model tree is
        /// hand-scored. A leaf here is an instance-model row whose model_id never occurs as a
        /// parent_model_id within the same instance. For example, a tree root→A→{B, C} with B
        /// hand-scored yields rows B and C, and reaching B starts CreateFlow once.
        /// </summary>
        private static void CreateFlowByTaskInstance(int instance_id)
        {
            // The NOT IN subquery is limited to the same instance, so the leaf test does not look
            // at models in other instances' trees.
            DataTable tbl = helper.RunQuery("select app_examine_task_instance_model.*, app_examine_model.is_handcraft from app_examine_model, app_examine_task_instance_model where app_examine_task_instance_model.model_id = app_examine_model.id and app_examine_task_instance_model.instance_id = " + instance_id.ToString() + " and model_id not in (select parent_model_id from app_examine_task_instance_model where instance_id = " + instance_id.ToString() + ")");
            foreach (DataRow row in tbl.Rows)
            {
                // Each leaf row carries the model's is_handcraft flag from the join; an automatic
                // leaf needs no flow because CreateTaskInstanceModel scored it already.
                if (Convert.ToBoolean(row["is_handcraft"]))
                {
                    CreateFlow(instance_id);
                    // The break keeps it to one flow per instance, even when several leaves are
                    // hand-scored; CreateFlow builds its steps for the whole instance, not per
                    // leaf.
                    break;
                }
            }
        }

        /// <summary>
        /// Inserts one task-instance row and returns its new identity id. Guids are stored as
        /// strings, plan_datetime is the current local time, and flow_completed starts at 0.
        /// </summary>
        private static int InsertTaskInstance(int task_id, Guid instance_number, Guid member, Guid plan_member, int task_type)
        {
            List<DataItem> values = new List<DataItem>();
            values.Add(new DataItem("task_id", OleDbType.Integer, task_id));
            values.Add(new DataItem("instance_number", OleDbType.VarChar, instance_number.ToString()));
            values.Add(new DataItem("plan_member", OleDbType.VarChar, plan_member.ToString()));
            values.Add(new DataItem("plan_datetime", OleDbType.DBTimeStamp, DateTime.Now));
            // Only type 0 tasks examine a named member; for other types the member column is left
            // out, so it stays null and CreateFlow later treats the instance as having no examined
            // member.
            if (task_type == 0)
                values.Add(new DataItem("member", OleDbType.VarChar, member.ToString()));
            values.Add(new DataItem("flow_completed", OleDbType.Integer, 0));
            // The "id" key makes InsertData read back the identity value; Convert.ToInt32 gives 0
            // if InsertData returned null.
            object obj = helper.InsertData("app_examine_task_instance", values, "id");
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// Turns one task into task-instance rows, one per examined member. For a type 0 task, the
        /// members column holds either one member id or a ";"-separated list; a single group or
        /// department is expanded according to is_expand and is_execute. Each instance then gets
        /// its model tree through CreateTaskInstanceModel, and, for hand-scored models, either its
        /// own flow or, when isMergeFlow is true, a share of the merged flows started at the end. A
        /// task id that does not match exactly one task-and-model row makes the call return without
        /// writing anything.
        /// </summary>
        public static void CreateTaskInstance(int task_id, Guid instance_number, Guid plan_member, bool isMergeFlow)
        {
            // bol records that at least one instance belongs to a hand-scored model, which is the
            // condition for starting merged flows at the end.
            bool bol = false;
            // examine_members collects the ids of the examined members as a ";"-separated string,
            // in the format CreateMergeFlow splits.
            string examine_members = string.Empty;
            DataTable tbl;
            int instance_id;
            // The root id is looked up once and used as the parent of every instance's top model
            // row, matching what GetTaskInstanceValue passes when it later scores the instance.
            int root_model_id = GetRootModelId();
            tbl = helper.RunQuery("select app_examine_task.*, app_examine_model.is_handcraft from app_examine_task, app_examine_model where app_examine_task.model_id = app_examine_model.id and app_examine_task.id = " + task_id.ToString());
            // Zero rows (no such task, or a model id with no model) and duplicate rows both end
            // the call here.
            if (tbl.Rows.Count != 1)
                return;
            DataRow row = tbl.Rows[0];
            // type selects the layout: 0 examines members, 1 creates a single instance with no
            // member, and any other value creates nothing.
            int type = Convert.ToInt32(row["type"]);
            bool is_handcraft = Convert.ToBoolean(row["is_handcraft"]);
            int model_id = Convert.ToInt32(row["model_id"]);
            string members = row["members"].ToString();
            bool is_expand = Convert.ToBoolean(row["is_expand"]);
            bool is_execute = Convert.ToBoolean(row["is_execute"]);
            if (type == 0)
            {
                // The position of the first ";" decides between a single member id and a list.
                int index = members.IndexOf(";");
                // Index -1 means no separator at all. Index 0 is also sent down the single-member
                // path, where the whole string, separator included, is parsed as a Guid.
                if (index == -1 || index == 0)
                {
                    //非分组工作
                    //1.需要考核的为人团和部门，展开成人员。
                    //2.需要考核的为部门，在分解被考核对象时又需要执行，则为部门下的所有子部门。
                    //3.需要考核的为职位，不分解。
                    Guid mbr_id = new Guid(members);
                    // The member type decides how the single id is expanded into examined members.
                    JALSALIA.Members.MemberCommon mbr = JALSALIA.Members.Instance.GetMember(mbr_id);
                    #region 分解对象
                    // A group is expanded only when is_expand is set; is_execute then picks
                    // personnel or departments as the examined units.
                    if (mbr.Type == JALSALIA.Members.MemberType.Group)
                    {
                        if (is_expand)
                        {
                            if (!is_execute)
                            {
                                // The ids of all personnel of the group are joined with ";" and
                                // then split again to walk them, so examine_members holds exactly
                                // the personnel list. An empty group gives an empty string and no
                                // instances.
                                string children = string.Join(";", (from p in mbr.GetPersonnels() select p.ID.ToString()).ToArray<string>());
                                examine_members = children;
                                foreach (string child in children.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    // Each person gets their own instance, all sharing the same
                                    // instance_number and plan_member.
                                    instance_id = InsertTaskInstance(task_id, instance_number, new Guid(child), plan_member, type);
                                    // The instance tree must exist before CreateFlowByTaskInstance
                                    // runs, because that method reads the instance's leaf rows.
                                    CreateTaskInstanceModel(instance_id, root_model_id, model_id);
                                    if (is_handcraft)
                                    {
                                        // With isMergeFlow the per-instance flow is skipped here,
                                        // and the merged flows started at the end of this method
                                        // cover these instances.
                                        if (isMergeFlow == false)
                                            CreateFlowByTaskInstance(instance_id);
                                        // bol is set whether or not a per-instance flow was
                                        // started, so the merged-flow check at the end sees
                                        // hand-scored instances in both modes.
                                        bol = true;
                                    }
                                }
                            }
                            else
                            {
                                // The group's first parent department is taken, and its direct
                                // child departments become the examined units. Each unit is a
                                // department, not a person, so CreateMergeFlow later groups them
                                // by their own parent department.
                                List<Guid> children = new List<Guid>((from p in mbr.GetParentDepts().FirstOrDefault().GetChildDepts() select p.ID));
                                foreach (Guid child in children)
                                {
                                    // The ids are appended one by one in the same ";"-separated
                                    // format used for the personnel case.
                                    if (string.IsNullOrEmpty(examine_members))
                                        examine_members = child.ToString();
                                    else
                                        examine_members += ";" + child.ToString();

                                    instance_id = InsertTaskInstance(task_id, instance_number, child, plan_member, type);
                                    CreateTaskInstanceModel(instance_id, root_model_id, model_id);
                                    if (is_handcraft)
                                    {
                                        if (isMergeFlow == false)
                                            CreateFlowByTaskInstance(instance_id);
                                        bol = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without expansion the group itself is the single examined member.
                            instance_id = InsertTaskInstance(task_id, instance_number, new Guid(members), plan_member, type);
                            CreateTaskInstanceModel(instance_id, root_model_id, model_id);
                            if (is_handcraft)
                            {
                                // Here the per-instance flow starts even when isMergeFlow is true.
                                // Merged flows are not started in this case, because
                                // examine_members stays empty and CreateMergeFlow returns at once
                                // on empty input.
                                CreateFlowByTaskInstance(instance_id);
                                bol = true;
                            }
                        }
                    }
                    else if (mbr.Type == JALSALIA.Members.MemberType.Dept)
                    {
                        // For a department, is_expand again chooses between the department itself
                        // and a set of units derived from it.
                        if (is_expand)
                        {
                            if (!is_execute)
                            {
                                // GetAllChildPersonnels supplies every person below the
                                // department, and each of them gets an instance.
                                string children = string.Join(";", (from p in mbr.GetAllChildPersonnels() select p.ID.ToString()).ToArray<string>());
                                examine_members = children;
                                foreach (string child in children.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    instance_id = InsertTaskInstance(task_id, instance_number, new Guid(child), plan_member, type);
                                    CreateTaskInstanceModel(instance_id, root_model_id, model_id);
                                    if (is_handcraft)
                                    {
                                        if (isMergeFlow == false)
                                            CreateFlowByTaskInstance(instance_id);
                                        bol = true;
                                    }
                                }
                            }
                            else
                            {
                                // Only the department's direct child departments become units
                                // here; a department with no children produces no instances and an
                                // empty examine_members.
                                List<Guid> children = new List<Guid>((from p in mbr.GetChildDepts() select p.ID));
                                foreach (Guid child in children)
                                {
                                    if (string.IsNullOrEmpty(examine_members))
                                        examine_members = child.ToString();
                                    else
                                        examine_members += ";" + child.ToString();

                                    instance_id = InsertTaskInstance(task_id, instance_number, child, plan_member, type);
                                    CreateTaskInstanceModel(instance_id, root_model_id, model_id);
                                    if (is_handcraft)
                                    {
                                        if (isMergeFlow == false)
                                            CreateFlowByTaskInstance(instance_id);
                                        bol = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without expansion the department is examined as one member, and its
                            // flow starts as in the unexpanded group case.
                            instance_id = InsertTaskInstance(task_id, instance_number, new Guid(members), plan_member, type);
                            CreateTaskInstanceModel(instance_id, root_model_id, model_id);
                            if (is_handcraft)
                            {
                                CreateFlowByTaskInstance(instance_id);
                                bol = true;
                            }
                        }
                    }
                    else if (mbr.Type == JALSALIA.Members.MemberType.Station)
                    {
                        // A station is never expanded: it is examined as a single member and, for
                        // a hand-scored model, gets its own flow whatever isMergeFlow says.
                        instance_id = InsertTaskInstance(task_id, instance_number, new Guid(members), plan_member, type);
                        CreateTaskInstanceModel(instance_id, root_model_id, model_id);
                        if (is_handcraft)
                        {
                            CreateFlowByTaskInstance(instance_id);
                            bol = true;
                        }
                    }
                    #endregion
                }
                else
                {
                    // A listed set of ids is used as it stands, so examine_members equals the raw
                    // column value, including any empty entries between separators.
                    examine_members = members;
                    // RemoveEmptyEntries skips empty pieces, so "a;;b;" yields two instances;
                    // every remaining piece must parse as a Guid.
                    foreach (string child in members.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        instance_id = InsertTaskInstance(task_id, instance_number, new Guid(child), plan_member, type);
                        CreateTaskInstanceModel(instance_id, root_model_id, model_id);
                        if (is_handcraft)
                        {
                            if (isMergeFlow == false)
                                CreateFlowByTaskInstance(instance_id);
                            bol = true;
                        }
                    }
                }
            }
            else if (type == 1)
            {
                // Guid.Empty is passed only to fill the parameter; InsertTaskInstance does not
                // store it for type 1, so the instance has no member.
                instance_id = InsertTaskInstance(task_id, instance_number, Guid.Empty, plan_member, type);
                CreateTaskInstanceModel(instance_id, root_model_id, model_id);
                if (is_handcraft)
                {
                    CreateFlowByTaskInstance(instance_id);
                    bol = true;
                }
            }

            // Merged flows start only in merge mode, only for hand-scored models, and only when
            // examine_members was filled; an empty string makes CreateMergeFlow return without
            // doing anything.
            if (isMergeFlow && bol)
                CreateMergeFlow(task_id, plan_member, examine_members);
        }

        /// <summary>
        /// Inserts one node of an instance's model tree, unscored and not completed, and returns
        /// its identity id.
        /// </summary>
        private static int InsertTaskInstanceModel(int instance_id, int parent_model_id, int model_id)
        {
            List<DataItem> values = new List<DataItem>();
            values.Add(new DataItem("instance_id", OleDbType.Integer, instance_id));
            values.Add(new DataItem("parent_model_id", OleDbType.Integer, parent_model_id));
            values.Add(new DataItem("model_id", OleDbType.Integer, model_id));
            values.Add(new DataItem("flow_completed", OleDbType.Integer, 0));
            // The row is keyed later by the triple (instance_id, parent_model_id, model_id), which
            // GetTaskInstanceModelValue uses to find it again.
            object obj = helper.InsertData("app_examine_task_instance_model", values, "id");
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// Builds the instance's copy of the model tree depth first, starting at model_id under
        /// parent_model_id, and scores automatic leaves as they are created. An existing row for
        /// the same triple is reused, so calling this twice for the same instance adds no duplicate
        /// rows. The bom links must form a tree without cycles, because the recursion follows them
        /// without tracking which models it has visited.
        /// </summary>
        public static void CreateTaskInstanceModel(int instance_id, int parent_model_id, int model_id)
        {
            DataTable tbl;
            // The lookup uses all three ids, so the same model placed under two different parents
            // gets two separate rows.
            string QueryString = "select * from app_examine_task_instance_model where instance_id = " + instance_id.ToString() + " and parent_model_id = " + parent_model_id.ToString() + " and model_id = " + model_id.ToString();
            tbl = helper.RunQuery(QueryString);
            int instance_model_Id;
            // instance_model_Id is needed below only when this node turns out to be a leaf.
            if (tbl.Rows.Count == 0)
                instance_model_Id = InsertTaskInstanceModel(instance_id, parent_model_id, model_id);
            else
                instance_model_Id = Convert.ToInt32(tbl.Rows[0]["id"]);

            // The child models of this node come from the bom, and each child is created with this
            // model as its parent.
            QueryString = "select app_examine_model_bom.child from app_examine_model_bom where app_examine_model_bom.parent = " + model_id.ToString();
            tbl = helper.RunQuery(QueryString);
            foreach (DataRow row in tbl.Rows)
            {
                // The recursion passes model_id as the new parent, which is the same pairing
                // GetTaskInstanceModelValue uses when it walks the tree.
                CreateTaskInstanceModel(instance_id, model_id, Convert.ToInt32(row["child"]));
            }
            // A node with no bom children is a leaf, and only leaves hold scores of their own;
            // inner nodes are computed later from their children.
            if (tbl.Rows.Count == 0)
            {
                QueryString = "select * from app_examine_model where id = " + model_id.ToString();
                tbl = helper.RunQuery(QueryString);
                if (tbl.Rows.Count == 1)
                {
                    DataRow row = tbl.Rows[0];
                    // A hand-scored leaf stays with flow_completed 0 until its workflow produces
                    // detail rows.
                    if (Convert.ToBoolean(row["is_handcraft"]))
                        return;

                    // Runs the model's configured SQL and stores the result as a detail row; NaN
                    // means the SQL failed or returned nothing usable.
                    double val = helper.CreateAutoTaskInstanceModelDetails(instance_model_Id);
                    // A failed automatic value leaves the leaf with flow_completed 0, so
                    // GetTaskInstanceModelValue skips it unless the caller forces completion.
                    if (!double.IsNaN(val))
                    {
                        List<DataItem> keys = new List<DataItem>();
                        keys.Add(new DataItem("id", instance_model_Id));
                        List<DataItem> values = new List<DataItem>();
                        values.Add(new DataItem("flow_completed", 1));
                        values.Add(new DataItem("flow_completedatetime", DateTime.Now));
                        // Marks this leaf done with a timestamp; its score is taken later from the
                        // detail row written above.
                        UpdateData("app_examine_task_instance_model", values, keys);
                    }
                }
            }
        }

        #region CreateAutoTaskInstanceModelDetails
        /// <summary>
        /// Runs the automatic query for one instance-model row and, when it yields a number, stores
        /// it as a detail row. The value is returned either way, NaN included, so the caller
        /// decides whether to mark the row complete.
        /// </summary>
        public static double CreateAutoTaskInstanceModelDetails(int instance_model_id)
        {
            double value = helper.ComputeAutoValue(instance_model_id);
            // No detail row is written for NaN, so ComputeDetailsValue later finds no row for this
            // leaf and returns NaN.
            if (!double.IsNaN(value))
            {
                List<DataItem> values = new List<DataItem>();
                values.Add(new DataItem("instance_model_id", OleDbType.Integer, instance_model_id));
                values.Add(new DataItem("value", OleDbType.Double, value));
                helper.InsertData("app_examine_task_instance_model_details", values, "id");
            }
            // This is the same value the detail row holds, before any segment conversion by
            // ComputeConvertValue.
            return value;
        }

        /// <summary>
        /// Computes a leaf's automatic score by running the model's own SQL against the connection
        /// the model names. Any failure, including a missing configuration entry, an empty result,
        /// a missing "value" column or a null value, returns NaN instead of throwing.
        /// </summary>
        public static double ComputeAutoValue(int instance_model_id)
        {
            // The joins link the instance-model row to its model (for data_connection and
            // data_sql) and to its task instance (for the examined member).
            string QueryString = "select app_examine_model.data_connection, app_examine_model.data_sql, app_examine_task_instance.member, app_examine_task_instance_model.instance_id, app_examine_task_instance_model.model_id from app_examine_model, app_examine_task_instance, app_examine_task_instance_model where app_examine_model.id = app_examine_task_instance_model.model_id and app_examine_task_instance.id = app_examine_task_instance_model.instance_id and app_examine_task_instance_model.id = " + instance_model_id.ToString();
            DataTable tbl = helper.RunQuery(QueryString);
            // An unknown instance_model_id gives NaN before any external query runs.
            if (tbl.Rows.Count == 0)
                return double.NaN;
            DataRow row = tbl.Rows[0];
            try
            {
                DataSet ds = new DataSet();
                // data_connection stores the name of a configuration entry, not a connection
                // string; an unknown name makes the indexer return null, and the exception lands
                // in the catch.
                string connection_string = ConfigurationManager.ConnectionStrings[row["data_connection"].ToString()].ConnectionString;
                OleDbConnection con = new System.Data.OleDb.OleDbConnection(connection_string);
                string data_sql = row["data_sql"].ToString();
                // The placeholder is replaced only when it is found after the first character of
                // the SQL. For example, member abc turns "... where owner = @member_id" into "...
                // where owner = 'abc'"; a type 1 instance has a null member, which becomes ''.
                if (data_sql.IndexOf("@member_id") > 0)
                    data_sql = data_sql.Replace("@member_id", "'" + row["member"].ToString().Replace("'", "''") + "'");

                OleDbDataAdapter sda = new OleDbDataAdapter(data_sql, con);
                // Fill opens and closes this connection itself, the same way RunQuery does.
                sda.Fill(ds);
                DataTable tbl2 = ds.Tables[0];
                DataRow row2 = tbl2.Rows[0];
                // The first row's "value" column is the score; any further rows are ignored.
                return Convert.ToDouble(row2["value"]);
            }
            catch
            {
                // Every error collapses to NaN, which callers treat as "no score yet" and do not
                // store.
                return double.NaN;
            }
        }
        #endregion
        #region Compute
        /// <summary>
        /// Computes a leaf's raw score from its detail rows. For a hand-scored model the details
        /// are grouped by the handcraft step that produced them, each group is averaged after
        /// applying the step's percentage scale, and the group averages are added up. For an
        /// automatic model the first detail value is returned. A hand-scored leaf with no detail
        /// rows scores 0, not NaN.
        /// </summary>
        public static double ComputeDetailsValue(int instance_model_id)
        {
            DataTable tbl;
            // The model flags are read through the instance-model row; an unknown id leaves Rows
            // empty, and Rows[0] throws.
            string QueryString = "select is_handcraft, is_filter_limit from app_examine_model where id = (select model_id from app_examine_task_instance_model where id = " + instance_model_id.ToString() + ")";
            tbl = helper.RunQuery(QueryString);
            string count;
            bool ishandcraft = Convert.ToBoolean(tbl.Rows[0]["is_handcraft"]);
            bool isfilterlimit = Convert.ToBoolean(tbl.Rows[0]["is_filter_limit"]);
            double value = double.NaN;
            if (ishandcraft)
            {//人工评价值计算将最大和最小值排除在外
                // One row is returned per distinct handcraft_model_details_id, which is one per
                // evaluation step of the handcraft model.
                QueryString = "select handcraft_model_details_id from app_examine_task_instance_model_details where instance_model_id = " + instance_model_id.ToString() + " group by handcraft_model_details_id";
                DataTable tbl2 = helper.RunQuery(QueryString);
                // The sum starts at 0, so a hand-scored leaf with no detail groups returns 0
                // rather than NaN.
                value = 0;
                foreach (DataRow row in tbl2.Rows)
                {
                    // The default query averages every score in the group, multiplying each by
                    // scale/100 when the step has a scale and using the raw value when it has
                    // none.
                    QueryString = "select avg(value) as value from (select (case when app_examine_handcraft_model_details.scale is null then app_examine_task_instance_model_details.value else app_examine_task_instance_model_details.value * (app_examine_handcraft_model_details.scale / 100) end) as value from app_examine_task_instance_model_details left join app_examine_handcraft_model_details on app_examine_task_instance_model_details.handcraft_model_details_id = app_examine_handcraft_model_details.id where app_examine_task_instance_model_details.instance_model_id = " + instance_model_id.ToString() + " and app_examine_task_instance_model_details.handcraft_model_details_id = " + row["handcraft_model_details_id"].ToString() + ") a";
                    // With filtering on, the scores equal to the group's highest or lowest value
                    // are dropped before averaging.
                    if (isfilterlimit)
                    {
                        // This counts the scores that are neither the highest nor the lowest of
                        // the group. For example, scores 60, 80, 90 and 100 leave two such scores,
                        // so the filtered query averages 80 and 90 to 85 instead of 82.5.
                        count = "select count(*) as count from app_examine_task_instance_model_details where instance_model_id = " + instance_model_id.ToString() + " and handcraft_model_details_id = " + row["handcraft_model_details_id"].ToString() + " and value <> (select max(value) from app_examine_task_instance_model_details where instance_model_id = " + instance_model_id.ToString() + " and handcraft_model_details_id = " + row["handcraft_model_details_id"].ToString() + ") and value <> (select min(value) from app_examine_task_instance_model_details where instance_model_id = " + instance_model_id.ToString() + " and handcraft_model_details_id = " + row["handcraft_model_details_id"].ToString() + ")";
                        tbl = helper.RunQuery(count);
                        // When every score equals the highest or lowest value, as with two scores
                        // or identical scores, the filter would leave nothing, so the unfiltered
                        // average from above is kept.
                        if (Convert.ToInt32(tbl.Rows[0]["count"]) > 0)
                            QueryString = "select avg(value) as value from (select (case when app_examine_handcraft_model_details.scale is null then app_examine_task_instance_model_details.value else app_examine_task_instance_model_details.value * (app_examine_handcraft_model_details.scale / 100) end) as value from app_examine_task_instance_model_details left join app_examine_handcraft_model_details on app_examine_task_instance_model_details.handcraft_model_details_id = app_examine_handcraft_model_details.id where app_examine_task_instance_model_details.instance_model_id = " + instance_model_id.ToString() + " and app_examine_task_instance_model_details.handcraft_model_details_id = " + row["handcraft_model_details_id"].ToString() + " and app_examine_task_instance_model_details.value <> (select max(value) from app_examine_task_instance_model_details where instance_model_id = " + instance_model_id.ToString() + " and handcraft_model_details_id = " + row["handcraft_model_details_id"].ToString() + ") and app_examine_task_instance_model_details.value <> (select min(value) from app_examine_task_instance_model_details where instance_model_id = " + instance_model_id.ToString() + " and handcraft_model_details_id = " + row["handcraft_model_details_id"].ToString() + ")) a";
                    }
                    tbl = helper.RunQuery(QueryString);
                    // The group's average is added to the running sum, so steps contribute by
                    // addition and their scale is what sets each step's weight.
                    if (tbl.Rows.Count > 0)
                        value += Convert.ToDouble(tbl.Rows[0]["value"]);
                }
            }
            else
            {
                // An automatic leaf has one detail row, written by
                // CreateAutoTaskInstanceModelDetails.
                QueryString = "select value from app_examine_task_instance_model_details where instance_model_id = " + instance_model_id.ToString();
                tbl = helper.RunQuery(QueryString);
                // With no detail row the value stays NaN, which keeps the leaf unscored.
                if (tbl.Rows.Count > 0)
                    value = Convert.ToDouble(tbl.Rows[0]["value"]);
            }
            return value;
        }

        /// <summary>
        /// Maps a raw score through the model's piecewise conversion: the value-compute segment
        /// whose range contains the score names a method on ValueCompute, and that method turns the
        /// score into the converted one. With no matching segment, or a name ValueCompute cannot
        /// resolve, the score is returned unchanged.
        /// </summary>
        public static double ComputeConvertValue(int model_id, double original_value)
        {
            // The range test includes the start and excludes the end, so with segments [0,60) and
            // [60,100), a score of 60 falls in the second. The score is written into the SQL as
            // text.
            string count = "select expressions from app_examine_value_compute_model_details where value_compute_model_id in (select value_compute_model_id from app_examine_model where id = " + model_id.ToString() + ") and (segment_start_value <= " + original_value + " and segment_end_value > " + original_value + ")";
            DataTable tbl = helper.RunQuery(count);
            if (tbl.Rows.Count > 0)
            {
                // Only the first matching row is used if segments overlap.
                string methodName = tbl.Rows[0]["expressions"].ToString();
                ValueCompute compute = new ValueCompute();
                // The stored expression is treated as a method name to look up, not as a formula
                // to parse.
                MethodInfo Method = compute.GetMethod(methodName);
                if (Method != null)
                    return compute.Compute(Method, original_value);
            }
            // Reached when no segment matched or the method was not found, so unconverted scores
            // pass through as they are.
            return original_value;
        }
        #endregion
        #region GetValue
        /// <summary>
        /// Returns an instance's total score, computing and caching it the first time it is asked
        /// for. A stored value is returned as it is; otherwise the score is computed from the
        /// task's model under the root model, and when it is a number it is saved together with
        /// flow_completed 1. Unknown ids and uncomputable scores return NaN.
        /// </summary>
        public static double GetTaskInstanceValue(int instance_id)
        {
            double value = double.NaN;
            // The task's model_id is the top of this instance's tree, the model CreateTaskInstance
            // placed under the root.
            string QueryString = "select app_examine_task_instance.value, app_examine_task_instance.flow_completed, app_examine_task.model_id from app_examine_task, app_examine_task_instance where app_examine_task.id = app_examine_task_instance.task_id and app_examine_task_instance.id = " + instance_id.ToString();
            DataTable tbl = helper.RunQuery(QueryString);
            if (tbl.Rows.Count > 0)
            {
                // A null value means the score has not been cached yet; once stored, it is not
                // recomputed, even if details change later.
                if (Convert.IsDBNull(tbl.Rows[0]["value"]))
                {
                    // The instance's flow_completed flag is passed down, so a completed instance
                    // forces every hand-scored leaf to be computed from whatever details it has.
                    value = helper.GetTaskInstanceModelValue(instance_id, helper.GetRootModelId(), Convert.ToInt32(tbl.Rows[0]["model_id"]), Convert.ToBoolean(tbl.Rows[0]["flow_completed"]));
                    // A NaN result leaves the instance untouched, so a later call tries again.
                    if (!double.IsNaN(value))
                    {
                        List<DataItem> keys = new List<DataItem>();
                        keys.Add(new DataItem("id", instance_id));
                        List<DataItem> values = new List<DataItem>();
                        values.Add(new DataItem("value", value));
                        values.Add(new DataItem("flow_completed", 1));
                        values.Add(new DataItem("flow_completedatetime", DateTime.Now));
                        helper.UpdateData("app_examine_task_instance", values, keys);
                    }
                }
                else
                {
                    // The cached score is returned without checking the tree below it.
                    value = Convert.ToDouble(tbl.Rows[0]["value"]);
                }
            }
            return value;
        }

        /// <summary>
        /// Computes one node's score recursively and caches it in its instance-model row. An inner
        /// node folds its children's scores, each weighted by its bom scale as a percentage, into a
        /// running total that starts at 0, applying each child's operator in bom sequence order. A
        /// leaf is scored from its details only when the leaf or the caller marks it complete.
        /// Stored scores are already converted by ComputeConvertValue, so parents combine converted
        /// child scores.
        /// </summary>
        public static double GetTaskInstanceModelValue(int instance_id, int parent_model_id, int model_id, bool flow_completed)
        {
            DataTable tbl;
            string QueryString;
            double value = double.NaN;
            // The row must exist for this exact (instance, parent, model) triple; Rows[0] throws
            // when CreateTaskInstanceModel never created it.
            QueryString = "select * from app_examine_task_instance_model where parent_model_id = " + parent_model_id + " and model_id = " + model_id.ToString() + " and instance_id = " + instance_id.ToString();
            tbl = helper.RunQuery(QueryString);
            // A non-null value is the cached result from an earlier call.
            if (Convert.IsDBNull(tbl.Rows[0]["value"]))
            {
                List<DataItem> keys = new List<DataItem>();
                List<DataItem> values = new List<DataItem>();
                // The sequence order matters because "-", "*" and "/" do not commute with the
                // running total.
                DataTable tbl2 = helper.RunQuery("select app_examine_model_bom.* from app_examine_model_bom where app_examine_model_bom.parent = " + model_id.ToString() + " order by app_examine_model_bom.sequence");
                if (tbl2.Rows.Count != 0)
                {
                    // Starting from 0 means a first child with "*" or "/" yields 0, so only "+" or
                    // "-" make sense for the first child. For example, A = 80 with scale 60 and
                    // "+", then B = 90 with scale 40 and "+", give 0 + 48 + 36 = 84.
                    value = 0;
                    double value2;
                    foreach (DataRow row2 in tbl2.Rows)
                    {
                        // A child's NaN turns value2, and then the running total, into NaN, so one
                        // unscored child blocks its whole parent chain.
                        value2 = GetTaskInstanceModelValue(instance_id, model_id, Convert.ToInt32(row2["child"]), flow_completed) * (Convert.ToDouble(row2["scale"]) / 100);
                        // An operator outside these four leaves the total unchanged, so that child
                        // is ignored.
                        switch (row2["operater"].ToString())
                        {
                            case "+":
                                value += value2;
                                break;
                            case "-":
                                value -= value2;
                                break;
                            case "*":
                                value *= value2;
                                break;
                            case "/":
                                value /= value2;
                                break;
                        }
                    }
                    // Only a numeric total is converted and cached; NaN leaves the row unscored
                    // for a later call.
                    if (!double.IsNaN(value))
                    {
                        // The conversion is applied to the parent's own combined total, after its
                        // children's conversions.
                        value = ComputeConvertValue(model_id, value);
                        keys.Add(new DataItem("id", Convert.ToInt32(tbl.Rows[0]["id"])));
                        values.Add(new DataItem("value", OleDbType.Double, value));
                        values.Add(new DataItem("flow_completed", 1));
                        values.Add(new DataItem("flow_completedatetime", DateTime.Now));
                        helper.UpdateData("app_examine_task_instance_model", values, keys);
                    }
                }
                else
                {
                    // A leaf is scored once its own flow is done, or when the caller passes true
                    // to force it even though scoring may be incomplete.
                    if (Convert.ToInt32(tbl.Rows[0]["flow_completed"]) == 1 || flow_completed)
                    {
                        // The instance-model id, not the model id, selects the detail rows.
                        value = ComputeDetailsValue(Convert.ToInt32(tbl.Rows[0]["id"]));
                        if (!double.IsNaN(value))
                        {
                            value = ComputeConvertValue(model_id, value);
                            keys.Add(new DataItem("id", Convert.ToInt32(tbl.Rows[0]["id"])));
                            values.Add(new DataItem("value", OleDbType.Double, value));
                            values.Add(new DataItem("flow_completed", 1));
                            values.Add(new DataItem("flow_completedatetime", DateTime.Now));
                            helper.UpdateData("app_examine_task_instance_model", values, keys);
                        }
                    }
                }
            }
            else
            {
                // Returning the cached value also skips every child under this node.
                value = Convert.ToDouble(tbl.Rows[0]["value"]);
            }
            return value;
        }
        #endregion
        #endregion

        #region  工作流生成
        //创建自由流程
        public static bool CreateFlow(int instance_id)
        {
            // The columns are aliased with their table-qualified names so that the three tables'
            // same-named columns, such as id and name, stay apart in the DataTable. Rows[0]
            // assumes the instance exists.
            string QueryString = "select app_examine_task.id as 'app_examine_task.id', app_examine_task.name as 'app_examine_task.name', app_examine_task.type as 'app_examine_task.type', app_examine_task.model_id as 'app_examine_task.model_id', app_examine_task.is_execute as 'app_examine_task.is_execute', app_examine_task.members as 'app_examine_task.members', app_examine_task.is_expand as 'app_examine_task.is_expand', app_examine_task.task_content as 'app_examine_task.task_content', app_examine_task_instance.id as 'app_examine_task_instance.id', app_examine_task_instance.task_id as 'app_examine_task_instance.task_id', app_examine_task_instance.instance_number as 'app_examine_task_instance.instance_number', app_examine_task_instance.plan_member as 'app_examine_task_instance.plan_member', app_examine_task_instance.plan_datetime as 'app_examine_task_instance.plan_datetime', app_examine_task_instance.member as 'app_examine_task_instance.member', app_examine_task_instance.value as 'app_examine_task_instance.value', app_examine_model.id as 'app_examine_model.id', app_examine_model.name as 'app_examine_model.name', app_examine_model.memo as 'app_examine_model.memo', app_examine_model.manager as 'app_examine_model.manager', app_examine_model.create_datetime as 'app_examine_model.create_datetime', app_examine_model.value_compute_model_id as 'app_examine_model.value_compute_model_id', app_examine_model.is_handcraft as 'app_examine_model.is_handcraft', app_examine_model.data_source as 'app_examine_model.data_source', app_examine_model.data_connection as 'app_examine_model.data_connection', app_examine_model.data_sql as 'app_examine_model.data_sql', app_examine_model.handcraft_model_id as 'app_examine_model.handcraft_model_id', app_examine_model.handcraft_dict as 'app_examine_model.handcraft_dict', app_examine_model.is_filter_limit as 'app_examine_model.is_filter_limit' from app_examine_task, app_examine_task_instance, app_examine_model where app_examine_task.id = app_examine_task_instance.task_id and app_examine_model.id = app_examine_task.model_id and app_examine_task_instance.id = " + instance_id.ToString();
            DataTable tbl = helper.RunQuery(QueryString);
            // The planner becomes the manager of the program registered below, if it has to be
            // created.
            string m_manager = tbl.Rows[0]["app_examine_task_instance.plan_member"].ToString();
            string app = string.Empty;
            // Every step of every per-instance flow uses one shared program, found by its fixed
            // code and registered on first use, so its id stays stable between calls.
            JALSALIA.ProgramLibrary.Program program = JALSALIA.ProgramLibrary.Instance.GetPrograms().FirstOrDefault(p => p.Code == "app_examine_task_instance_考核评价流程中间节点程序");
            if (program == null)
            {
                program = new JALSALIA.ProgramLibrary.Program();
                program.Code = "app_examine_task_instance_考核评价流程中间节点程序";
                program.Manager = m_manager as string;
                program.Title = "app_examine_task_instance_考核评价流程中间节点程序";
                program.URL = "/workflow/app_examine_task_instance/考核评价流程中间节点程序.aspx";
                program.Sort = "流程表单";
                program.FlowSort = string.Empty;
                program.ProgramSort = "flowpage";
                program.Explain = string.Empty;
                JALSALIA.Extensions.ProgramLibrary.InsertProgram(program);
            }
            // The program's id is the App every step opens.
            app = program.ID.ToString();

            // The planner's display name goes into the flow's topic.
            JALSALIA.Members.MemberCommon mbr = JALSALIA.Members.Instance.GetMember(new Guid(tbl.Rows[0]["app_examine_task_instance.plan_member"].ToString()));
            // The topic joins the task name, model name, planner name and planned time with "-",
            // and is saved on the instance at the end.
            string topic = tbl.Rows[0]["app_examine_task.name"].ToString() + "-" + tbl.Rows[0]["app_examine_model.name"].ToString() + "-" + mbr.Name + "-" + tbl.Rows[0]["app_examine_task_instance.plan_datetime"].ToString();
            // The flow definition is built for this one instance and allows a single instance of
            // it.
            Flow flow = FlowFactory.Instance().Create();
            flow.CanInstanceCount = 1;
            flow.Comment = string.Empty;
            flow.CompleteDeleted = CompleteDeletedType.Clear;
            flow.Managers.Add(new SimpleMemberInfo(tbl.Rows[0]["app_examine_task_instance.plan_member"].ToString()));
            flow.Name = topic;
            // The root department owns the flow, while the planner manages it.
            flow.Owners.Add(new SimpleMemberInfo(JALSALIA.Members.Instance.GetRootDept().ID));
            flow.Status = FlowStatusType.Normal;

            // The data set binds the flow to app_examine_task_instance by id, so the flow
            // instance's rows are looked up in that table.
            WfDataSet wf = WfDataSetFactory.Instance().Create();
            wf.Flow = flow;
            wf.Connection = "JALSALIAApplicationConnectionString(OleDb)";
            wf.IsMaster = true;
            wf.DataSet = "app_examine_task_instance";
            wf.PrimaryKey = "id";
            wf.Update();

            // The left join returns one row per evaluation step of the instance's handcraft model,
            // ordered by sequence and then id, and that order gives the step numbers and, in
            // chained mode, the order of the chain.
            QueryString = "select app_examine_handcraft_model.id as 'app_examine_handcraft_model.id', app_examine_handcraft_model.name as 'app_examine_handcraft_model.name', app_examine_handcraft_model.memo as 'app_examine_handcraft_model.memo', app_examine_handcraft_model.designer as 'app_examine_handcraft_model.designer', app_examine_handcraft_model.designer_datetime as 'app_examine_handcraft_model.designer_datetime', app_examine_handcraft_model.manager as 'app_examine_handcraft_model.manager', app_examine_handcraft_model.link_relation as 'app_examine_handcraft_model.link_relation', app_examine_handcraft_model_details.id as 'app_examine_handcraft_model_details.id', app_examine_handcraft_model_details.sequence as 'app_examine_handcraft_model_details.sequence', app_examine_handcraft_model_details.member_type as 'app_examine_handcraft_model_details.member_type', app_examine_handcraft_model_details.member as 'app_examine_handcraft_model_details.member', app_examine_handcraft_model_details.scale as 'app_examine_handcraft_model_details.scale' from app_examine_handcraft_model left join app_examine_handcraft_model_details on app_examine_handcraft_model.id = app_examine_handcraft_model_details.handcraft_model_id where app_examine_handcraft_model.id = " + tbl.Rows[0]["app_examine_model.handcraft_model_id"].ToString() + " order by app_examine_handcraft_model_details.sequence, app_examine_handcraft_model_details.id";
            DataTable tbl2 = helper.RunQuery(QueryString);
            List<DataItem> values = new List<DataItem>();

            // The opening step carries no handlers; it is the task run by the current user at the
            // end of this method.
            HandcraftStep firstStep = (HandcraftStep)flow.CreateStep(HandcraftStepFactory.Instance());
            firstStep.App = app;
            firstStep.AppParameters = string.Empty;
            firstStep.Archive = ArchiveType.Allow;
            firstStep.ArchiveParameters = string.Empty;
            firstStep.Away = AwayType.Require;
            firstStep.BackDispose = BackDisposeType.Waittingback;
            firstStep.Backer = null;
            firstStep.BackPolicy = BackPolicyType.Allow;
            firstStep.Comment = string.Empty;
            firstStep.DisposePolicy = DisposePolicyType.DirectlyAdvisement;
            firstStep.DisposeScale = 100;
            firstStep.DisposeTimeSpan = 2;
            firstStep.ExpandDisposeTimeSpan = 2;
            firstStep.History = HistoryType.View;
            firstStep.Name = "发起考核";//节点名称
            firstStep.OvertimeWarning = OvertimeWarningType.OpenWarningBar;
            firstStep.RuntimeSelectionType = RuntimeSelectionType.NoSelect;
            firstStep.SelectionParameters = string.Empty;
            firstStep.Sign = SignType.OpenSignForm;
            firstStep.Transactor = TransactorType.MustHandle;
            firstStep.Worktime = 16;
            // Setting FirstStep before the other steps are added lets the step links below start
            // from it.
            flow.FirstStep = firstStep;

            HandcraftStep backer = firstStep;
            int i = 1;
            // Each handcraft detail becomes one step, and its handlers are resolved when the flow
            // is built, not when the step is reached.
            foreach (DataRow row in tbl2.Rows)
            {
                List<Guid> userList = new List<Guid>();
                // member_type picks the resolver that turns an id into handler user ids.
                Member member = MemberFactory.GetMember(Convert.ToInt32(row["app_examine_handcraft_model_details.member_type"]));
                // For an instance with an examined member, every resolver other than Member0 works
                // from the examined member's id; a Member0 resolver, and every resolver on
                // instances with no member, uses the id stored on the detail.
                if (!Convert.IsDBNull(tbl.Rows[0]["app_examine_task_instance.member"]))
                {
                    if (member is Member0)
                        userList = member.GetUsers(new Guid(row["app_examine_handcraft_model_details.member"].ToString()));
                    else
                        userList = member.GetUsers(new Guid(tbl.Rows[0]["app_examine_task_instance.member"].ToString()));
                }
                else
                    userList = member.GetUsers(new Guid(row["app_examine_handcraft_model_details.member"].ToString()));

                HandcraftStep step = (HandcraftStep)flow.CreateStep(HandcraftStepFactory.Instance());
                step.App = app;
                step.AppParameters = string.Empty;
                step.Archive = ArchiveType.Allow;
                step.ArchiveParameters = string.Empty;
                step.Away = AwayType.Require;
                step.BackDispose = BackDisposeType.Mustback;
                step.Backer = null;
                step.BackPolicy = BackPolicyType.Allow;
                step.Comment = string.Empty;
                step.DisposePolicy = DisposePolicyType.DirectlyAdvisement;
                step.DisposeScale = 100;
                step.DisposeTimeSpan = 2;
                step.ExpandDisposeTimeSpan = 2;
                // Each resolved user id becomes a handler; an empty list leaves the step with no
                // handler.
                foreach (var userInfo in from p in userList select new SimpleMemberInfo(p))
                    step.Handlers.Add(userInfo);
                step.History = HistoryType.View;
                // Steps are numbered from 1 in the query's order.
                step.Name = "考核" + i.ToString();//节点名称
                step.OvertimeWarning = OvertimeWarningType.OpenWarningBar;
                step.RuntimeSelectionType = RuntimeSelectionType.NoSelect;
                step.SelectionParameters = string.Empty;
                step.Sign = SignType.OpenSignForm;
                step.Transactor = TransactorType.MustHandle;
                step.Worktime = 16;
                // DataItem is used here only as a pair: the detail id as the name and the step as
                // the value, kept for linking and mapping below.
                values.Add(new DataItem(row["app_examine_handcraft_model_details.id"].ToString(), step));
                // Each evaluation step gets the same two buttons, attached in sequence positions 2
                // and 3.
                WfButtonConfig backConfig = WfButtonConfigFactory.Instance().Create();
                backConfig.Step = step;
                backConfig.WfButton = WfButtonFactory.Instance().Load("1206d303-c34a-4997-a888-1ca9345c311a");
                backConfig.Sequence = 2; //按顺序调整按钮出现位置
                backConfig.Update();
                backConfig = WfButtonConfigFactory.Instance().Create();
                backConfig.Step = step;
                backConfig.WfButton = WfButtonFactory.Instance().Load("888591a6-0335-4fc6-88bc-fdf319b3a3bd");
                backConfig.Sequence = 3; //按顺序调整按钮出现位置
                backConfig.Update();
                // The field configurations give each step write access to the instance fields
                // (sequence 1 to 7) and to the detail fields (8 to 12) that the step's program
                // needs to read and fill.
                WfDataFieldConfig dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                dataFieldConfig.DataSet = "APP_ExAMINE_TASK_INSTANCE";
                dataFieldConfig.Field = "ID";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 1;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                dataFieldConfig.DataSet = "APP_ExAMINE_TASK_INSTANCE";
                dataFieldConfig.Field = "TASK_ID";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 2;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                dataFieldConfig.DataSet = "APP_ExAMINE_TASK_INSTANCE";
                dataFieldConfig.Field = "INSTANCE_NUMBER";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 3;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                dataFieldConfig.DataSet = "APP_ExAMINE_TASK_INSTANCE";
                dataFieldConfig.Field = "PLAN_MEMBER";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 4;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                dataFieldConfig.DataSet = "APP_ExAMINE_TASK_INSTANCE";
                dataFieldConfig.Field = "PLAN_DATETIME";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 5;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                dataFieldConfig.DataSet = "APP_ExAMINE_TASK_INSTANCE";
                dataFieldConfig.Field = "MEMBER";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 6;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                dataFieldConfig.DataSet = "APP_ExAMINE_TASK_INSTANCE";
                dataFieldConfig.Field = "VALUE";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 7;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                // From here the configured fields belong to the detail table, where the step's
                // scores are written.
                dataFieldConfig.DataSet = "APP_EXAMINE_TASK_INSTANCE_MODEL_DETAILS";
                dataFieldConfig.Field = "ID";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 8;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                dataFieldConfig.DataSet = "APP_EXAMINE_TASK_INSTANCE_MODEL_DETAILS";
                dataFieldConfig.Field = "INSTANCE_MODEL_ID";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 9;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                dataFieldConfig.DataSet = "APP_EXAMINE_TASK_INSTANCE_MODEL_DETAILS";
                dataFieldConfig.Field = "HANDCRAFT_MODEL_DETAILS_ID";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 10;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                dataFieldConfig.DataSet = "APP_EXAMINE_TASK_INSTANCE_MODEL_DETAILS";
                dataFieldConfig.Field = "EXAMINE_MEMBER";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 11;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                dataFieldConfig.DataSet = "APP_EXAMINE_TASK_INSTANCE_MODEL_DETAILS";
                dataFieldConfig.Field = "VALUE";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 12;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                i++;
            }

            // link_relation is a handcraft-model column repeated on every joined row, so the first
            // row suffices. A value of 0 puts every step directly after the first step, in
            // parallel; any other value chains them. With three steps: first→{1, 2, 3} versus
            // first→1→2→3.
            if (Convert.ToInt32(tbl2.Rows[0]["app_examine_handcraft_model.link_relation"]) == 0)
            {
                foreach (DataItem item in values)
                {
                    firstStep.Nexts.Add(item.Value as HandcraftStep);
                }
            }
            else
            {
                // backer walks the chain, so each step is linked to the one after it in sequence
                // order.
                backer = firstStep;
                foreach (DataItem item in values)
                {
                    backer.Nexts.Add(item.Value as HandcraftStep);
                    backer = item.Value as HandcraftStep;
                }
            }

            List<DataItem> values2 = new List<DataItem>();
            // One map row per step ties the instance and handcraft detail to the flow and step
            // ids, which is how a step's scores can be traced back to an evaluation step.
            foreach (DataItem item in values)
            {
                values2.Clear();
                values2.Add(new DataItem("instance_id", OleDbType.Integer, instance_id));
                // The detail id is held as a string in DataItem.Name and written to the integer
                // column.
                values2.Add(new DataItem("handcraft_model_details_id", OleDbType.Integer, item.Name));
                values2.Add(new DataItem("flow_id", OleDbType.VarChar, flow.Id.ToString()));
                values2.Add(new DataItem("step_id", OleDbType.VarChar, (item.Value as HandcraftStep).Id.ToString()));
                helper.InsertData("app_examine_task_instance_workflow_map", values2, "id");
            }

            List<DataItem> keys = new List<DataItem>();
            keys.Add(new DataItem("id", instance_id));
            values2 = new List<DataItem>();
            // The instance row gets the same topic used as the flow's name.
            values2.Add(new DataItem("topic", topic));
            helper.UpdateData("app_examine_task_instance", values2, keys);

            // The flow is saved only after every step, link and map row is in place.
            flow.Update();

            // The flow instance's id is derived from instance_id, which ties this run to its
            // task-instance row.
            FlowInstance flowInstance = flow.CreateInstance(instance_id.ToGuid());
            HandcraftTask task = (HandcraftTask)flowInstance.CreateTask(flow.FirstStep);
            flowInstance.FirstTask = task;

            RuntimeContext runtimeContext = new RuntimeContext();
            runtimeContext.CurrentFlow = flow;
            runtimeContext.CurrentStep = flow.FirstStep;
            runtimeContext.CurrentFlowInstance = flowInstance;
            runtimeContext.CurrentTask = task;
            // The current user is read from the web session's "memid" entry, so this method needs
            // an HTTP request with a session.
            runtimeContext.CurrentUser = new SimpleMemberInfo(HttpContext.Current.Session["memid"].ToString()); //当前处理人
            runtimeContext.DisposeType = FlowInstanceDisposeType.Normal;
            runtimeContext.HasSign = false;
            runtimeContext.Content = string.Empty; //填充的数据
            runtimeContext.CompleteDeleted = CompleteDeletedType.Save;
            runtimeContext.App = string.Empty;
            runtimeContext.AppParameters = string.Empty;
            runtimeContext.Comment = string.Empty;
            runtimeContext.ConditionParameters = string.Empty;
            runtimeContext.Content = string.Empty;
            runtimeContext.Name = topic;
            // Executing the opening task as the current user moves the flow on to the evaluation
            // steps.
            runtimeContext.CurrentTask.Execute(runtimeContext);

            return true;
        }

        //合并流程生成
        public static bool CreateMergeFlow(int task_id, Guid plan_member, string examine_members)
        {
            // Nothing to merge: no map rows or flows are created, and false is the only failure
            // result this method returns.
            if (string.IsNullOrEmpty(examine_members))
                return false;

            // Empty pieces are dropped, so stray separators do not produce ids.
            string[] members = examine_members.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

            // Maps a parent department id to the examined members under it; each entry becomes one
            // merged flow when per-unit flows are used.
            Dictionary<Guid, List<Guid>> workflowUnits = new Dictionary<Guid, List<Guid>>();

            //统计考核明细
            JALSALIA.Members.Dept rootDept = JALSALIA.Members.Instance.GetRootDept();
            // Every id is grouped under a department. For example, persons P1 and P2 in D and P3
            // in E give {D: [P1, P2], E: [P3]}, which means two flows. Ids of any other member
            // type are left out of every group.
            foreach (string mbr in members)
            {
                Guid mbr_id = new Guid(mbr);
                JALSALIA.Members.MemberCommon member = JALSALIA.Members.Instance.GetMember(mbr_id);
                // A department is grouped under its own parent department, not under itself.
                if (member.Type == JALSALIA.Members.MemberType.Dept)
                {
                    JALSALIA.Members.Dept parentDept;
                    // The root department has no parent, so it is grouped under itself.
                    if (mbr_id != rootDept.ID)
                    {
                        parentDept = member.GetParentDepts().FirstOrDefault();
                    }
                    else
                    {
                        parentDept = rootDept;
                    }
                    bool isSingleFlow = true;
                    // This scan finds an existing entry with the same department key, which keeps
                    // one list per department.
                    foreach (var item in workflowUnits)
                    {
                        if (item.Key == parentDept.ID)
                        {
                            item.Value.Add(mbr_id);
                            isSingleFlow = false;
                            break;
                        }
                    }
                    // The first member under a department creates its list.
                    if (isSingleFlow)
                    {
                        List<Guid> children = new List<Guid>();
                        children.Add(mbr_id);
                        workflowUnits.Add(parentDept.ID, children);
                    }
                }
                else if (member.Type == JALSALIA.Members.MemberType.Group || member.Type == JALSALIA.Members.MemberType.Personnel)
                {
                    // Groups and personnel are grouped under their first parent department.
                    JALSALIA.Members.Dept parentDept = member.GetParentDepts().FirstOrDefault();
                    bool isSingleFlow = true;
                    foreach (var item in workflowUnits)
                    {
                        if (item.Key == parentDept.ID)
                        {
                            item.Value.Add(mbr_id);
                            isSingleFlow = false;
                            break;
                        }
                    }
                    if (isSingleFlow)
                    {
                        List<Guid> children = new List<Guid>();
                        children.Add(mbr_id);
                        workflowUnits.Add(parentDept.ID, children);
                    }
                }
                else if (member.Type == JALSALIA.Members.MemberType.Station)
                {
                    // A station is grouped under the first parent department of its first station.
                    JALSALIA.Members.Station station = member.GetStations().FirstOrDefault();
                    JALSALIA.Members.Dept parentDept = station.GetParentDepts().FirstOrDefault();
                    bool isSingleFlow = true;
                    foreach (var item in workflowUnits)
                    {
                        if (item.Key == parentDept.ID)
                        {
                            item.Value.Add(mbr_id);
                            isSingleFlow = false;
                            break;
                        }
                    }
                    if (isSingleFlow)
                    {
                        List<Guid> children = new List<Guid>();
                        children.Add(mbr_id);
                        workflowUnits.Add(parentDept.ID, children);
                    }
                }
            }
            // Loads the task and its model with table-qualified aliases, the format
            // CreateSingleFlow reads.
            string QueryString = "select app_examine_task.id as 'app_examine_task.id', app_examine_task.name as 'app_examine_task.name', app_examine_task.type as 'app_examine_task.type', app_examine_task.model_id as 'app_examine_task.model_id', app_examine_task.is_execute as 'app_examine_task.is_execute', app_examine_task.members as 'app_examine_task.members', app_examine_task.is_expand as 'app_examine_task.is_expand', app_examine_task.task_content as 'app_examine_task.task_content', app_examine_model.id as 'app_examine_model.id', app_examine_model.name as 'app_examine_model.name', app_examine_model.memo as 'app_examine_model.memo', app_examine_model.manager as 'app_examine_model.manager', app_examine_model.create_datetime as 'app_examine_model.create_datetime', app_examine_model.value_compute_model_id as 'app_examine_model.value_compute_model_id', app_examine_model.is_handcraft as 'app_examine_model.is_handcraft', app_examine_model.data_source as 'app_examine_model.data_source', app_examine_model.data_connection as 'app_examine_model.data_connection', app_examine_model.data_sql as 'app_examine_model.data_sql', app_examine_model.handcraft_model_id as 'app_examine_model.handcraft_model_id', app_examine_model.handcraft_dict as 'app_examine_model.handcraft_dict', app_examine_model.is_filter_limit as 'app_examine_model.is_filter_limit' from app_examine_task, app_examine_model where app_examine_model.id = app_examine_task.model_id and app_examine_task.id = " + task_id.ToString();
            DataTable tbl = helper.RunQuery(QueryString);

            // Only hand-scored models get flows; for others the method still returns true without
            // writing anything.
            if (Convert.ToBoolean(tbl.Rows[0]["app_examine_model.is_handcraft"]))
            {
                DataTable tbl2, tbl3;
                // Details with a member_type other than 0 make the flows per department; when all
                // details have member_type 0, one flow covers every member.
                tbl3 = helper.RunQuery("select * from app_examine_handcraft_model_details where handcraft_model_id = " + tbl.Rows[0]["app_examine_model.handcraft_model_id"].ToString() + " and member_type <> 0");
                if (tbl3.Rows.Count > 0)
                {
                    // One map row and one flow for each department group.
                    foreach (var item in workflowUnits)
                    {
                        string instance_id_s = string.Empty;
                        foreach (var mbr in item.Value)
                        {
                            // For each member, the first instance of this task with that member is
                            // looked up; members without an instance are left out of
                            // instance_id_s.
                            tbl2 = helper.RunQuery("select top 1 id from app_examine_task_instance where task_id = " + task_id.ToString() + " and member = '" + mbr.ToString() + "'");
                            if (tbl2.Rows.Count > 0)
                            {
                                if (string.IsNullOrEmpty(instance_id_s))
                                    instance_id_s = tbl2.Rows[0]["id"].ToString();
                                else
                                    instance_id_s += "," + tbl2.Rows[0]["id"].ToString();
                            }
                        }
                        List<DataItem> values = new List<DataItem>();
                        values.Add(new DataItem("topic", OleDbType.VarChar, ""));
                        values.Add(new DataItem("task_id", OleDbType.Integer, task_id));
                        values.Add(new DataItem("instance_id_s", OleDbType.VarChar, instance_id_s));
                        values.Add(new DataItem("plan_member", OleDbType.VarChar, plan_member.ToString()));
                        values.Add(new DataItem("plan_datetime", OleDbType.DBTimeStamp, DateTime.Now));
                        values.Add(new DataItem("flow_completed", OleDbType.Integer, 0));
                        // The map row stands for the whole group, and its id keys the flow and its
                        // map rows.
                        object obj = helper.InsertData("app_examine_task_map", values, "id");
                        // The department id in item.Key is what CreateSingleFlow resolves handlers
                        // from, except for Member0 resolvers.
                        CreateSingleFlow(Convert.ToInt32(obj), tbl, plan_member, item);
                    }
                }
                else
                {
                    // A single flow collects every member's instance under one map row.
                    string instance_id_s = string.Empty;
                    List<Guid> children = new List<Guid>();
                    // Members that are not departments, groups, personnel or stations are also
                    // included here, unlike in the per-department grouping.
                    foreach (var mbr in members)
                    {
                        tbl2 = helper.RunQuery("select top 1 id from app_examine_task_instance where task_id = " + task_id.ToString() + " and member = '" + mbr + "'");
                        if (tbl2.Rows.Count > 0)
                        {
                            if (string.IsNullOrEmpty(instance_id_s))
                                instance_id_s = tbl2.Rows[0]["id"].ToString();
                            else
                                instance_id_s += "," + tbl2.Rows[0]["id"].ToString();
                        }
                        children.Add(new Guid(mbr));
                    }
                    List<DataItem> values = new List<DataItem>();
                    values.Add(new DataItem("topic", OleDbType.VarChar, ""));
                    values.Add(new DataItem("task_id", OleDbType.Integer, task_id));
                    values.Add(new DataItem("instance_id_s", OleDbType.VarChar, instance_id_s));
                    values.Add(new DataItem("plan_member", OleDbType.VarChar, plan_member.ToString()));
                    values.Add(new DataItem("plan_datetime", OleDbType.DBTimeStamp, DateTime.Now));
                    values.Add(new DataItem("flow_completed", OleDbType.Integer, 0));
                    object obj = helper.InsertData("app_examine_task_map", values, "id");
                    // The root department is used as the unit key for the single flow.
                    KeyValuePair<Guid, List<Guid>> child = new KeyValuePair<Guid, List<Guid>>(rootDept.ID, children);
                    CreateSingleFlow(Convert.ToInt32(obj), tbl, plan_member, child);
                }
            }
            return true;
        }

        /// <summary>
        /// Builds and starts one merged flow for a map row, in the same shape as CreateFlow but
        /// bound to app_examine_task_map. Handlers are resolved from the unit's department id, so
        /// one flow serves every instance listed in the map row. The tbl argument must carry the
        /// task-and-model columns loaded by CreateMergeFlow.
        /// </summary>
        private static bool CreateSingleFlow(int map_id, DataTable tbl, Guid plan_member, KeyValuePair<Guid, List<Guid>> workflowUnit)
        {
            string QueryString;

            string app = string.Empty;
            // Merged flows share their own program, registered once under a fixed code, separate
            // from the per-instance one.
            JALSALIA.ProgramLibrary.Program program = JALSALIA.ProgramLibrary.Instance.GetPrograms().FirstOrDefault(p => p.Code == "app_examine_task_map_考核评价合并流程中间节点程序");
            if (program == null)
            {
                program = new JALSALIA.ProgramLibrary.Program();
                program.Code = "app_examine_task_map_考核评价合并流程中间节点程序";
                program.Manager = plan_member.ToString() as string;
                program.Title = "app_examine_task_map_考核评价合并流程中间节点程序";
                program.URL = "/workflow/app_examine_task_map/考核评价合并流程中间节点程序.aspx";
                program.Sort = "流程表单";
                program.FlowSort = string.Empty;
                program.ProgramSort = "flowpage";
                program.Explain = string.Empty;
                JALSALIA.Extensions.ProgramLibrary.InsertProgram(program);
            }
            app = program.ID.ToString();

            // The topic includes the current time in place of a planner name, so merged flows for
            // the same task are told apart by the time they were created.
            string topic = tbl.Rows[0]["app_examine_task.name"].ToString() + "-" + tbl.Rows[0]["app_examine_model.name"].ToString() + "-" + DateTime.Now.ToString();
            Flow flow = FlowFactory.Instance().Create();
            flow.CanInstanceCount = 1;
            flow.Comment = string.Empty;
            flow.CompleteDeleted = CompleteDeletedType.Clear;
            // The planner manages the flow; the root department owns it, as in per-instance flows.
            flow.Managers.Add(new SimpleMemberInfo(plan_member));
            flow.Name = topic;
            flow.Owners.Add(new SimpleMemberInfo(JALSALIA.Members.Instance.GetRootDept().ID));
            flow.Status = FlowStatusType.Normal;

            // The data set points at app_examine_task_map, so the flow's form works on the map row
            // rather than on one instance.
            WfDataSet wf = WfDataSetFactory.Instance().Create();
            wf.Flow = flow;
            wf.Connection = "JALSALIAApplicationConnectionString(OleDb)";
            wf.IsMaster = true;
            wf.DataSet = "app_examine_task_map";
            wf.PrimaryKey = "id";
            wf.Update();

            // The same handcraft-model query as CreateFlow supplies one step per evaluation
            // detail, in sequence order.
            QueryString = "select app_examine_handcraft_model.id as 'app_examine_handcraft_model.id', app_examine_handcraft_model.name as 'app_examine_handcraft_model.name', app_examine_handcraft_model.memo as 'app_examine_handcraft_model.memo', app_examine_handcraft_model.designer as 'app_examine_handcraft_model.designer', app_examine_handcraft_model.designer_datetime as 'app_examine_handcraft_model.designer_datetime', app_examine_handcraft_model.manager as 'app_examine_handcraft_model.manager', app_examine_handcraft_model.link_relation as 'app_examine_handcraft_model.link_relation', app_examine_handcraft_model_details.id as 'app_examine_handcraft_model_details.id', app_examine_handcraft_model_details.sequence as 'app_examine_handcraft_model_details.sequence', app_examine_handcraft_model_details.member_type as 'app_examine_handcraft_model_details.member_type', app_examine_handcraft_model_details.member as 'app_examine_handcraft_model_details.member', app_examine_handcraft_model_details.scale as 'app_examine_handcraft_model_details.scale' from app_examine_handcraft_model left join app_examine_handcraft_model_details on app_examine_handcraft_model.id = app_examine_handcraft_model_details.handcraft_model_id where app_examine_handcraft_model.id = " + tbl.Rows[0]["app_examine_model.handcraft_model_id"].ToString() + " order by app_examine_handcraft_model_details.sequence, app_examine_handcraft_model_details.id";
            DataTable tbl2 = helper.RunQuery(QueryString);
            List<DataItem> values = new List<DataItem>();

            HandcraftStep firstStep = (HandcraftStep)flow.CreateStep(HandcraftStepFactory.Instance());
            firstStep.App = app;
            firstStep.AppParameters = string.Empty;
            firstStep.Archive = ArchiveType.Allow;
            firstStep.ArchiveParameters = string.Empty;
            firstStep.Away = AwayType.Require;
            firstStep.BackDispose = BackDisposeType.Waittingback;
            firstStep.Backer = null;
            firstStep.BackPolicy = BackPolicyType.Allow;
            firstStep.Comment = string.Empty;
            firstStep.DisposePolicy = DisposePolicyType.DirectlyAdvisement;
            firstStep.DisposeScale = 100;
            firstStep.DisposeTimeSpan = 2;
            firstStep.ExpandDisposeTimeSpan = 2;
            firstStep.History = HistoryType.View;
            firstStep.Name = "发起考核";//节点名称
            firstStep.OvertimeWarning = OvertimeWarningType.OpenWarningBar;
            firstStep.RuntimeSelectionType = RuntimeSelectionType.NoSelect;
            firstStep.SelectionParameters = string.Empty;
            firstStep.Sign = SignType.OpenSignForm;
            firstStep.Transactor = TransactorType.MustHandle;
            firstStep.Worktime = 16;
            flow.FirstStep = firstStep;

            HandcraftStep backer = firstStep;
            int i = 1;
            // The steps are built as in CreateFlow; only the handler source and the bound fields
            // differ.
            foreach (DataRow row in tbl2.Rows)
            {
                List<Guid> userList = new List<Guid>();
                Member member = MemberFactory.GetMember(Convert.ToInt32(row["app_examine_handcraft_model_details.member_type"]));
                // A Member0 resolver takes the id from the detail; any other resolver works from
                // the unit's department id.
                if (member is Member0)
                    userList = member.GetUsers(new Guid(row["app_examine_handcraft_model_details.member"].ToString()));
                else
                    userList = member.GetUsers(workflowUnit.Key);

                HandcraftStep step = (HandcraftStep)flow.CreateStep(HandcraftStepFactory.Instance());
                step.App = app;
                step.AppParameters = string.Empty;
                step.Archive = ArchiveType.Allow;
                step.ArchiveParameters = string.Empty;
                step.Away = AwayType.Require;
                step.BackDispose = BackDisposeType.Mustback;
                step.Backer = null;
                step.BackPolicy = BackPolicyType.Allow;
                step.Comment = string.Empty;
                step.DisposePolicy = DisposePolicyType.DirectlyAdvisement;
                step.DisposeScale = 100;
                step.DisposeTimeSpan = 2;
                step.ExpandDisposeTimeSpan = 2;
                foreach (var userInfo in from p in userList select new SimpleMemberInfo(p))
                    step.Handlers.Add(userInfo);
                step.History = HistoryType.View;
                step.Name = "考核" + i.ToString();//节点名称
                step.OvertimeWarning = OvertimeWarningType.OpenWarningBar;
                step.RuntimeSelectionType = RuntimeSelectionType.NoSelect;
                step.SelectionParameters = string.Empty;
                step.Sign = SignType.OpenSignForm;
                step.Transactor = TransactorType.MustHandle;
                step.Worktime = 16;
                // The detail id and step are paired for the linking and mapping below.
                values.Add(new DataItem(row["app_examine_handcraft_model_details.id"].ToString(), step));
                WfButtonConfig backConfig = WfButtonConfigFactory.Instance().Create();
                backConfig.Step = step;
                backConfig.WfButton = WfButtonFactory.Instance().Load("1206d303-c34a-4997-a888-1ca9345c311a");
                backConfig.Sequence = 2; //按顺序调整按钮出现位置
                backConfig.Update();
                backConfig = WfButtonConfigFactory.Instance().Create();
                backConfig.Step = step;
                backConfig.WfButton = WfButtonFactory.Instance().Load("888591a6-0335-4fc6-88bc-fdf319b3a3bd");
                backConfig.Sequence = 3; //按顺序调整按钮出现位置
                backConfig.Update();

                // The fields configured here belong to the map table only, sequence 1 to 8; no
                // detail fields are bound for merged flows.
                WfDataFieldConfig dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                dataFieldConfig.DataSet = "APP_EXAMINE_TASK_MAP";
                dataFieldConfig.Field = "ID";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 1;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                dataFieldConfig.DataSet = "APP_EXAMINE_TASK_MAP";
                dataFieldConfig.Field = "TOPIC";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 2;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                dataFieldConfig.DataSet = "APP_EXAMINE_TASK_MAP";
                dataFieldConfig.Field = "TASK_ID";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 3;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                dataFieldConfig.DataSet = "APP_EXAMINE_TASK_MAP";
                dataFieldConfig.Field = "INSTANCE_ID_S";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 4;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                dataFieldConfig.DataSet = "APP_EXAMINE_TASK_MAP";
                dataFieldConfig.Field = "PLAN_MEMBER";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 5;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                dataFieldConfig.DataSet = "APP_EXAMINE_TASK_MAP";
                dataFieldConfig.Field = "PLAN_DATETIME";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 6;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                dataFieldConfig.DataSet = "APP_EXAMINE_TASK_MAP";
                dataFieldConfig.Field = "FLOW_COMPLETED";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 7;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                dataFieldConfig = WfDataFieldConfigFactory.Instance().Create();
                dataFieldConfig.DataSet = "APP_EXAMINE_TASK_MAP";
                dataFieldConfig.Field = "FLOW_COMPLETEDATETIME";
                dataFieldConfig.Step = step;
                dataFieldConfig.Sequence = 8;
                dataFieldConfig.FieldStatus = FieldStatusType.Write;
                dataFieldConfig.FieldValidateStatus = FieldValidateStatusType.NotValidate;
                dataFieldConfig.Update();
                i++;
            }

            // link_relation 0 puts the steps in parallel after the first step; any other value
            // chains them in sequence order.
            if (Convert.ToInt32(tbl2.Rows[0]["app_examine_handcraft_model.link_relation"]) == 0)
            {
                foreach (DataItem item in values)
                {
                    firstStep.Nexts.Add(item.Value as HandcraftStep);
                }
            }
            else
            {
                backer = firstStep;
                foreach (DataItem item in values)
                {
                    backer.Nexts.Add(item.Value as HandcraftStep);
                    backer = item.Value as HandcraftStep;
                }
            }

            List<DataItem> values2 = new List<DataItem>();
            foreach (DataItem item in values)
            {
                values2.Clear();
                // The map id goes into the instance_id column, so merged-flow rows share that
                // column with per-instance rows, and the flow and step ids are what tell them
                // apart.
                values2.Add(new DataItem("instance_id", OleDbType.Integer, map_id));
                values2.Add(new DataItem("handcraft_model_details_id", OleDbType.Integer, item.Name));
                values2.Add(new DataItem("flow_id", OleDbType.VarChar, flow.Id.ToString()));
                values2.Add(new DataItem("step_id", OleDbType.VarChar, (item.Value as HandcraftStep).Id.ToString()));
                helper.InsertData("app_examine_task_instance_workflow_map", values2, "id");
            }

            List<DataItem> keys = new List<DataItem>();
            keys.Add(new DataItem("id", map_id));
            values2 = new List<DataItem>();
            values2.Add(new DataItem("topic", topic));
            // The map row's topic is set to the flow name.
            helper.UpdateData("app_examine_task_map", values2, keys);

            flow.Update();

            FlowInstance flowInstance = flow.CreateInstance(new Guid(map_id, 0, 1, new byte[8])); //前四个字节为 map_id, 与任务实例 id 的流程实例标识区分
            HandcraftTask task = (HandcraftTask)flowInstance.CreateTask(flow.FirstStep);
            flowInstance.FirstTask = task;

            RuntimeContext runtimeContext = new RuntimeContext();
            runtimeContext.CurrentFlow = flow;
            runtimeContext.CurrentStep = flow.FirstStep;
            runtimeContext.CurrentFlowInstance = flowInstance;
            runtimeContext.CurrentTask = task;
            // As in CreateFlow, a session entry "memid" must be present for the current user.
            runtimeContext.CurrentUser = new SimpleMemberInfo(HttpContext.Current.Session["memid"].ToString()); //当前处理人
            runtimeContext.DisposeType = FlowInstanceDisposeType.Normal;
            runtimeContext.HasSign = false;
            runtimeContext.Content = string.Empty; //填充的数据
            runtimeContext.CompleteDeleted = CompleteDeletedType.Save;
            runtimeContext.App = string.Empty;
            runtimeContext.AppParameters = string.Empty;
            runtimeContext.Comment = string.Empty;
            runtimeContext.ConditionParameters = string.Empty;
            runtimeContext.Content = string.Empty;
            runtimeContext.Name = topic;
            // Running the opening task as the current user starts the merged evaluation.
            runtimeContext.CurrentTask.Execute(runtimeContext);

            // True is returned whenever no exception is thrown.
            return true;
        }
        #endregion
    }
}
