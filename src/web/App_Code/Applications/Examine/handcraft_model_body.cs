/*
 * Static data access for the app_examine_handcraft_model table over OleDb, with each call getting
 * its connection from helper.GetConnection(). The two readers fill a DataSet with the listed
 * columns. Update and delete first load the single row matching the id, let an OleDbCommandBuilder
 * generate the write statement from that select, change or delete the row in memory, and push it
 * back with Update. Deleting a body also removes its dependent detail rows.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace Applications.Examine
{
    public class handcraft_model_body
    {
        public handcraft_model_body()
        {
        }

        public static System.Data.DataSet get_all_handcraft_model_bodys()
        {
            DataSet ds = new DataSet();
            // Returns a DataSet with one table ordered by id, so callers can rely on ascending id
            // order.
            string strSelectSQL = "select id, name, memo, designer, designer_datetime, manager, link_relation from app_examine_handcraft_model order by id";
            OleDbDataAdapter objDa = new OleDbDataAdapter(strSelectSQL, helper.GetConnection());
            objDa.Fill(ds);
            return ds;
        }

        public static System.Data.DataSet get_handcraft_model_body_by_id(int handcraft_model_id)
        {
            DataSet ds = new DataSet();
            // An id that matches nothing is not an error; the returned table simply has zero rows.
            string strSelectSQL = "select id, name, memo, designer, designer_datetime, manager, link_relation from app_examine_handcraft_model where id = " + handcraft_model_id;
            OleDbCommand objCmd = new OleDbCommand(strSelectSQL, helper.GetConnection());
            OleDbDataAdapter objDa = new OleDbDataAdapter(objCmd);
            objDa.Fill(ds);
            return ds;
        }

        /// <summary>
        /// 更新稿件的 body 信息
        /// </summary>
        public static void update_handcraft_model_body(int original_id, string name, string designer, DateTime designer_datetime, string manager, bool link_relation)
        {
            DataSet ds = new DataSet();
            string strSelectSQL = "select * from app_examine_handcraft_model where id = " + original_id;
            OleDbCommand objCmd = new OleDbCommand(strSelectSQL, helper.GetConnection());
            OleDbDataAdapter objDa = new OleDbDataAdapter(objCmd);
            // The builder derives the UPDATE or DELETE text from this adapter's select, so the
            // select must identify the row by its key.
            OleDbCommandBuilder objBuilder = new OleDbCommandBuilder(objDa);
            // Bracket quoting wraps every table and column name in the generated statements, so
            // names that clash with reserved words still parse.
            objBuilder.QuotePrefix = "[";
            objBuilder.QuoteSuffix = "]";
            // Loading the schema first gives the table its key and column types before the row
            // arrives.
            objDa.FillSchema(ds, SchemaType.Mapped);
            objDa.Fill(ds);
            DataTable objTable = ds.Tables[0];
            // An unknown id makes the method a silent no-op. The memo column is not written and
            // keeps its stored value.
            if (objTable.Rows.Count > 0)
            {
                DataRow objRow = objTable.Rows[0];
                objRow["name"] = name;
                objRow["designer"] = designer;
                objRow["designer_datetime"] = designer_datetime;
                objRow["manager"] = manager;
                objRow["link_relation"] = link_relation;
                // Only the modified row is sent, through the generated UPDATE.
                objDa.Update(ds);
            }
        }

        /// <summary>
        /// 删除存在的稿件 body 及其从属的 Details 记录。
        /// </summary>
        public static void delete_handcraft_model_body(int original_id)
        {
            DataSet ds = new DataSet();
            string strSelectSQL = "select id, name, memo, designer, designer_datetime, manager, link_relation from app_examine_handcraft_model where id = " + original_id;
            OleDbCommand objCmd = new OleDbCommand(strSelectSQL, helper.GetConnection());
            OleDbDataAdapter objDa = new OleDbDataAdapter(objCmd);
            OleDbCommandBuilder objBuilder = new OleDbCommandBuilder(objDa);
            objBuilder.QuotePrefix = "[";
            objBuilder.QuoteSuffix = "]";
            objDa.FillSchema(ds, SchemaType.Mapped);
            objDa.Fill(ds);
            DataTable objTable = ds.Tables[0];
            if (objTable.Rows.Count > 0)
            {
                DataRow objRow = objTable.Rows[0];
                // Delete only marks the row; the generated DELETE runs at Update.
                objRow.Delete();
                // Detail rows are removed only after the body delete returns; if Update throws,
                // the details are left in place.
                objDa.Update(ds);

                // 删掉从属的所有 Details 记录
                handcraft_model_details_body.delete_handcraft_model_detail_body_by_handcraft_model_id(original_id);
            }
        }
    }
}
