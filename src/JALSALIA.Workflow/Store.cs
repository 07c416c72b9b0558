/*
 * Persistence helpers for the workflow tables. Each statement opens its own connection from the
 * configured connection string, and positional arguments bind as @p0, @p1 and so on. Save updates
 * a row by Id and inserts it when no row changed. ToXml and FromXml reflect an object's simple
 * public properties into attributes of a settings element and back. The Ids helpers turn id lists
 * into semicolon-joined strings and back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using JALSALIA.Common;

namespace JALSALIA.Workflow
{
    /// <summary>
    /// 引擎的持久化: db/Workflow.sql 的 Basic_WfFlow, Basic_WfStep, Basic_WfFlowInstance, Basic_WfTask, Basic_WfConsign
    /// </summary>
    internal static class Store
    {
        private static SqlCommand Command(SqlConnection con, string sql, object[] args)
        {
            SqlCommand cmd = new SqlCommand(sql, con);
            for (int i = 0; i < args.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>
        /// 查询, 参数依次为 @p0, @p1 ...
        /// </summary>
        internal static DataRow[] Query(string sql, params object[] args)
        {
            DataTable table = new DataTable();
            using (SqlConnection con = new SqlConnection(Comm.Config.JALSALIAApplicationConnectString))
            using (SqlDataAdapter da = new SqlDataAdapter(Command(con, sql, args)))
            {
                // Fill opens and closes the connection itself, so it is never opened explicitly
                // here.
                da.Fill(table);
            }
            return table.Rows.Cast<DataRow>().ToArray();
        }

        internal static int Execute(string sql, params object[] args)
        {
            using (SqlConnection con = new SqlConnection(Comm.Config.JALSALIAApplicationConnectString))
            {
                con.Open();
                return Command(con, sql, args).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 按 Id 写一行: 有则修改, 无则新建
        /// </summary>
        internal static void Save(string table, Guid id, params object[] columnsAndValues)
        {
            // The arguments alternate between column name and value. For example, Save("T", id,
            // "A", 1, "B", null) gives columns A and B and values 1, null, id, so the id is always
            // the last parameter.
            string[] columns = columnsAndValues.Where((v, i) => i % 2 == 0).Cast<string>().ToArray();
            object[] values = columnsAndValues.Where((v, i) => i % 2 == 1).Concat(new object[] { id }).ToArray();
            string sets = string.Join(",", columns.Select((c, i) => "[" + c + "]=@p" + i));
            // Continuing the example, the update is "update T set [A]=@p0,[B]=@p1 where Id=@p2".
            // Zero rows affected means no such row, so the code inserts with [A],[B],Id and
            // @p0,@p1,@p2, the id again last.
            if (Execute("update " + table + " set " + sets + " where Id=@p" + columns.Length, values) == 0)
            {
                Execute("insert into " + table + "(" + string.Join(",", columns.Select(c => "[" + c + "]")) + ",Id) values(" +
                    string.Join(",", values.Select((v, i) => "@p" + i)) + ")", values);
            }
        }

        // 属性的 XML: 可读写的字符串, 整数, 逻辑和枚举属性
        private static IEnumerable<PropertyInfo> SimpleProperties(object node)
        {
            // Only properties with a public setter and a type of string, int, bool or any enum are
            // included, and SerializStatus is excluded. Guid, DateTime, list and object properties
            // are left to the extra attributes callers pass in.
            return node.GetType().GetProperties().Where(p => p.CanRead && p.GetSetMethod() != null && p.Name != "SerializStatus" &&
                (p.PropertyType == typeof(string) || p.PropertyType == typeof(int) || p.PropertyType == typeof(bool) || p.PropertyType.IsEnum));
        }

        internal static XElement ToXml(object node, params XAttribute[] more)
        {
            // A null string property becomes an empty attribute, and an enum is written by its
            // name.
            return new XElement("settings", SimpleProperties(node).Select(p => new XAttribute(p.Name, p.GetValue(node, null) ?? "")), more);
        }

        internal static XElement FromXml(object node, string xml)
        {
            XElement settings = XElement.Parse(xml);
            foreach (PropertyInfo p in SimpleProperties(node))
            {
                XAttribute a = settings.Attribute(p.Name);
                if (a != null)
                    p.SetValue(node, p.PropertyType.IsEnum ? Enum.Parse(p.PropertyType, a.Value) : Convert.ChangeType(a.Value, p.PropertyType), null);
            }
            return settings;
        }

        internal static string Ids(IEnumerable<Guid> ids)
        {
            // An empty list gives an empty string.
            return string.Join(";", ids);
        }

        internal static Guid[] Ids(XAttribute ids)
        {
            // Empty segments are dropped, so "" gives no ids. Any other segment must be a Guid
            // string, or the Guid constructor throws.
            return ids == null ? new Guid[0] : ids.Value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(s => new Guid(s)).ToArray();
        }

        internal static Guid? Id(object value)
        {
            // Both null and DBNull become null, and any other value must be a Guid.
            return value == null || value is DBNull ? (Guid?)null : (Guid)value;
        }

        internal static SimpleMemberInfo Member(object value)
        {
            Guid? id = Id(value);
            return id.HasValue ? new SimpleMemberInfo(id.Value) : null;
        }
    }
}
