/*
 * Reads and edits examine models and their parent/child links, held in the app_examine_model_bom
 * table, over OleDb. The two list queries filter models by where they sit in that link graph, and
 * each row carries the joined value-compute-model name, which is null when there is no match.
 * Reads fill a DataSet through an adapter on helper.GetConnection(). Writes open that connection
 * when it is closed, run one command and close it again. Ids and scale are concatenated into the
 * SQL text, while operater is bound through a positional ? parameter.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using System.Data;


namespace Applications.Examine
{
    public class model_body
    {
        public model_body()
        { }
        /// <summary>
        /// Excludes only top-level parents, meaning parents that are never anyone's child. Leaves,
        /// intermediate nodes and models with no links remain. With links 1→2 and 2→3, this returns
        /// 2, 3 and every unlinked model.
        /// </summary>
        public static DataSet get_all_model_bodys()
        {
            DataSet ds = new DataSet();
            string cmdStr = "select app_examine_model.*, app_examine_value_compute_model.name as value_compute_model_name from app_examine_model " +
                "left join app_examine_value_compute_model on app_examine_model.value_compute_model_id = app_examine_value_compute_model.id " +
                "where app_examine_model.id not in (select parent from app_examine_model_bom where parent not in (select child from app_examine_model_bom)) order by app_examine_model.id";
            OleDbDataAdapter dAdapter = new OleDbDataAdapter(cmdStr, helper.GetConnection());
            dAdapter.Fill(ds);
            return ds;
        }
        /// <summary>
        /// Adds a second filter that keeps only leaf children: models that appear as a child but
        /// never as a parent. With links 1→2 and 2→3, only model 3 is returned, and unlinked models
        /// are dropped.
        /// </summary>
        public static DataSet get_all_model_bodys1()
        {
            DataSet ds = new DataSet();
            string cmdStr = "select app_examine_model.*, app_examine_value_compute_model.name as value_compute_model_name from app_examine_model " +
                "left join app_examine_value_compute_model on app_examine_model.value_compute_model_id = app_examine_value_compute_model.id " +
                "where app_examine_model.id not in (select parent from app_examine_model_bom where parent not in (select child from app_examine_model_bom)) and " +
                "app_examine_model.id in (select child from app_examine_model_bom where child not in(select parent from app_examine_model_bom)) order by app_examine_model.id";
            OleDbDataAdapter dAdapter = new OleDbDataAdapter(cmdStr, helper.GetConnection());
            dAdapter.Fill(ds);
            return ds;
        }
        /// <summary>
        /// Lists the direct links of one parent in sequence order. The name comes from a left join,
        /// so it is null when the child id has no model row.
        /// </summary>
        public static DataSet get_all_child_model_bodys(int model_id)
        {
            DataSet ds = new DataSet();
            string cmdStr = "select app_examine_model_bom.*, app_examine_model.name from app_examine_model_bom left join " +
                "app_examine_model on app_examine_model_bom.child = app_examine_model.id where app_examine_model_bom.parent = " + Convert.ToString(model_id) + " order by app_examine_model_bom.sequence";
            OleDbDataAdapter dAdapter = new OleDbDataAdapter(cmdStr, helper.GetConnection());
            dAdapter.Fill(ds);
            return ds;
        }
        public static void insert_child_model_body(int parent, int child, double scale, string operater)
        {
            OleDbConnection connection = helper.GetConnection();
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }
            System.Data.DataTable results = helper.RunQuery("select * from app_examine_model_bom where parent = " + Convert.ToString(parent));
            // The next sequence is the parent's current link count plus one, so three existing
            // links give 4. It counts rows rather than reading the highest sequence.
            int sequence = results.Rows.Count + 1;
            string cmdStr = "insert into app_examine_model_bom (parent, child, scale, operater, sequence) values(" + Convert.ToString(parent) + ", " + Convert.ToString(child) + ", " + scale + ", ?, " + sequence + ")";
            OleDbCommand com = new OleDbCommand(cmdStr, connection);
            // A null operater is stored as an empty string.
            com.Parameters.AddWithValue("@operater", (object)operater ?? string.Empty);
            com.ExecuteNonQuery();
            connection.Close();
        }
        public static void update_child_model_body(int original_parent, int original_child, string name, double scale, string operater)
        {
            OleDbConnection connection = helper.GetConnection();
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }
            // Finds the link by its old parent and child ids and sets scale and operater on every
            // row with that pair.
            string cmdStr = "update app_examine_model_bom set scale = " + scale + ", operater = ? where parent = " + Convert.ToString(original_parent) + " and child = " + Convert.ToString(original_child);
            OleDbCommand com = new OleDbCommand(cmdStr, connection);
            com.Parameters.AddWithValue("@operater", (object)operater ?? string.Empty);
            com.ExecuteNonQuery();
            connection.Close();
        }
        public static void delete_child_model_body(int original_parent, int original_child)
        {
            OleDbConnection connection = helper.GetConnection();
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }
            // Removes every row with this pair; the remaining rows keep their sequence numbers.
            string cmdStr = "delete from app_examine_model_bom where parent = " + Convert.ToString(original_parent) + " and child = " + Convert.ToString(original_child);
            OleDbCommand com = new OleDbCommand(cmdStr, connection);
            com.ExecuteNonQuery();
            connection.Close();
        }
    }
}
