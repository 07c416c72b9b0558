/*
 * Deletes every evaluator detail row of one handcraft model in a DataSet round trip: the rows are
 * loaded, marked deleted, then written back.
 */
using System.Data;
using System.Data.OleDb;

namespace Applications.Examine
{
    /// <summary>
    /// 人工评价模型的评价人明细 (app_examine_handcraft_model_details)
    /// </summary>
    public class handcraft_model_details_body
    {
        public static void delete_handcraft_model_detail_body_by_handcraft_model_id(int original_handcraft_model_id)
        {
            DataSet ds = new DataSet();
            string query = "select id, handcraft_model_id, sequence, member_type, member, scale from app_examine_handcraft_model_details where handcraft_model_id = " + original_handcraft_model_id.ToString();
            OleDbCommand command = new OleDbCommand(query, helper.GetConnection());
            OleDbDataAdapter adapter = new OleDbDataAdapter(command);
            // The command builder derives the DELETE statement from the select, which must
            // therefore include the id key. Bracket quoting wraps each table and column name it
            // writes.
            OleDbCommandBuilder builder = new OleDbCommandBuilder(adapter);
            builder.QuotePrefix = "[";
            builder.QuoteSuffix = "]";

            adapter.FillSchema(ds, SchemaType.Mapped);
            adapter.Fill(ds);

            foreach (DataRow old_row in ds.Tables[0].Rows)
            {
                old_row.Delete();
            }
            // With no matching rows nothing is marked deleted, and Update sends no command.
            adapter.Update(ds);
        }
    }
}
