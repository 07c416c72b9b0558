/*
 * Reads and writes rows of app_examine_value_compute_model_details. Each row holds a segment start
 * value, a segment end value and an expressions string for one value compute model id. The three
 * readers fill a DataSet and return it as is. The write methods load the affected rows into a
 * DataSet with FillSchema and Fill, change them in memory, and let an OleDbCommandBuilder generate
 * the INSERT, UPDATE or DELETE that adapter.Update sends. Every method gets its connection from
 * helper.GetConnection and keeps no state between calls.
 */
using System.Linq;
using System.Web;
using System.Data.OleDb;
using System.Data;

namespace Applications.Examine
{
    public class value_compute_model_details_body
    {
        public value_compute_model_details_body()
        { }

        /// <summary>
        /// Returns all detail rows ordered by id in the DataSet's first table; when there are none,
        /// that table comes back empty.
        /// </summary>
        public static DataSet get_all_value_compute_model_detail_bodys()
        {
            DataSet ds = new DataSet();
            string query = "select id, value_compute_model_id, segment_start_value, segment_end_value, expressions from app_examine_value_compute_model_details order by id";
            OleDbDataAdapter adapter = new OleDbDataAdapter(query, helper.GetConnection());
            adapter.Fill(ds);
            return ds;
        }

        /// <summary>
        /// Returns a DataSet whose first table holds the row with this id, or no rows if the id
        /// does not exist.
        /// </summary>
        public static DataSet get_value_compute_model_detail_body_by_id(int id)
        {
            DataSet ds = new DataSet();
            string query = "select id, value_compute_model_id, segment_start_value, segment_end_value, expressions from app_examine_value_compute_model_details where id = " + id.ToString();

            OleDbCommand command = new OleDbCommand(query, helper.GetConnection());
            OleDbDataAdapter adapter = new OleDbDataAdapter(command);
            adapter.Fill(ds);

            return ds;
        }

        /// <summary>
        /// Returns every segment row of one model in the first table, with no ORDER BY, so the row
        /// order is not fixed.
        /// </summary>
        public static DataSet get_value_compute_model_detail_body_by_value_compute_model_id(int value_compute_model_id)
        {
            DataSet ds = new DataSet();
            string query = "select id, value_compute_model_id, segment_start_value, segment_end_value, expressions from app_examine_value_compute_model_details where value_compute_model_id = " + value_compute_model_id.ToString();

            OleDbCommand command = new OleDbCommand(query, helper.GetConnection());
            OleDbDataAdapter adapter = new OleDbDataAdapter(command);
            adapter.Fill(ds);

            return ds;
        }

        public static void insert_value_compute_model_detail_body(int value_compute_model_id, double segment_start_value, double segment_end_value, string expressions)
        {
            DataSet ds = new DataSet();
            // The condition 1 = 2 is never true, so the select fetches the column layout without
            // any rows and gives an empty table to add the new row to.
            string query = "select id, value_compute_model_id, segment_start_value, segment_end_value, expressions from app_examine_value_compute_model_details where 1 = 2";

            OleDbDataAdapter adapter = new OleDbDataAdapter(query, helper.GetConnection());
            // The builder derives the INSERT from this select, and the square-bracket quote
            // settings wrap column names in the generated SQL.
            OleDbCommandBuilder builder = new OleDbCommandBuilder(adapter);
            builder.QuotePrefix = "[";
            builder.QuoteSuffix = "]";

            // FillSchema loads column types and constraints into the table before Fill. The id
            // column is not assigned here.
            adapter.FillSchema(ds, SchemaType.Mapped);
            adapter.Fill(ds);

            DataTable table = ds.Tables[0];
            DataRow new_row = table.NewRow();
            new_row["value_compute_model_id"] = value_compute_model_id;
            new_row["segment_start_value"] = segment_start_value;
            new_row["segment_end_value"] = segment_end_value;
            new_row["expressions"] = expressions;

            table.Rows.Add(new_row);
            // Update sends the generated INSERT for the single row in Added state.
            adapter.Update(ds);
        }

        /// <summary>
        /// Changes the segment bounds and expressions of the row with original_id.
        /// value_compute_model_id is left as it is, and an id that does not exist sends no command.
        /// </summary>
        public static void update_value_compute_model_detail_body(int original_id, double segment_start_value, double segment_end_value, string expressions)
        {
            DataSet ds = new DataSet();
            string query = "select id, value_compute_model_id, segment_start_value, segment_end_value, expressions from app_examine_value_compute_model_details where id = " + original_id.ToString();
            OleDbCommand command = new OleDbCommand(query, helper.GetConnection());
            OleDbDataAdapter adapter = new OleDbDataAdapter(command);
            OleDbCommandBuilder builder = new OleDbCommandBuilder(adapter);
            builder.QuotePrefix = "[";
            builder.QuoteSuffix = "]";

            // The key information from FillSchema lets the builder produce an UPDATE whose WHERE
            // matches the loaded row.
            adapter.FillSchema(ds, SchemaType.Mapped);
            adapter.Fill(ds);

            DataTable table = ds.Tables[0];
            
            if (table.Rows.Count > 0)
            {
                DataRow old_row = table.Rows[0];
                old_row["segment_start_value"] = segment_start_value;
                old_row["segment_end_value"] = segment_end_value;
                old_row["expressions"] = expressions;
                adapter.Update(ds);
            }
        }

        /// <summary>
        /// Deletes the row with original_id if it exists; otherwise nothing is sent to the
        /// database.
        /// </summary>
        public static void delete_value_compute_model_detail_body(int original_id)
        {
            DataSet ds = new DataSet();
            string query = "select id, value_compute_model_id, segment_start_value, segment_end_value, expressions from app_examine_value_compute_model_details where id = " + original_id.ToString();
            OleDbCommand command = new OleDbCommand(query, helper.GetConnection());
            OleDbDataAdapter adapter = new OleDbDataAdapter(command);
            OleDbCommandBuilder builder = new OleDbCommandBuilder(adapter);
            builder.QuotePrefix = "[";
            builder.QuoteSuffix = "]";

            adapter.FillSchema(ds, SchemaType.Mapped);
            adapter.Fill(ds);

            DataTable table = ds.Tables[0];
            
            if (table.Rows.Count > 0)
            {
                DataRow old_row = table.Rows[0];
                // Delete only marks the row; the DELETE statement is issued by adapter.Update.
                old_row.Delete();
                adapter.Update(ds);
            }
        }

        /// <summary>
        /// Removes every segment row of one model in a single Update call, which issues one DELETE
        /// for each marked row.
        /// </summary>
        public static void delete_value_compute_model_detail_body_by_value_compute_model_id(int original_value_compute_model_id)
        {
            DataSet ds = new DataSet();
            string query = "select id, value_compute_model_id, segment_start_value, segment_end_value, expressions from app_examine_value_compute_model_details where value_compute_model_id = " + original_value_compute_model_id.ToString();
            OleDbCommand command = new OleDbCommand(query, helper.GetConnection());
            OleDbDataAdapter adapter = new OleDbDataAdapter(command);
            OleDbCommandBuilder builder = new OleDbCommandBuilder(adapter);
            builder.QuotePrefix = "[";
            builder.QuoteSuffix = "]";

            adapter.FillSchema(ds, SchemaType.Mapped);
            adapter.Fill(ds);

            DataTable table = ds.Tables[0];

            if (table.Rows.Count > 0)
            {
                // Rows loaded by Fill stay in the Rows collection when marked Deleted, so deleting
                // inside this foreach does not change the collection being iterated.
                foreach (DataRow old_row in table.Rows)
                {
                    old_row.Delete();
                }
                
                adapter.Update(ds);
            }
        }
    }
}
