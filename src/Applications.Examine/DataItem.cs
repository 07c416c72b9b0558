/*
 * Carries one column name and value, and optionally its OleDb type, for the helper's insert and
 * update builders.
 */
using System.Data.OleDb;

namespace Applications.Examine
{
    /// <summary>
    /// 字段名与值 (helper 的 UpdateData/InsertData 用; Type 为插入时参数的 OleDb 类型)
    /// </summary>
    public class DataItem
    {
        public DataItem(string Name, OleDbType Type, object Value)
        {
            this.Name = Name;
            this.Type = Type;
            this.Value = Value;
        }

        /// <summary>
        /// Leaves Type at the enum's default value.
        /// </summary>
        public DataItem(string Name, object Value)
        {
            this.Name = Name;
            this.Value = Value;
        }

        public string Name { get; set; }
        public OleDbType Type { get; set; }
        public object Value { get; set; }
    }
}
