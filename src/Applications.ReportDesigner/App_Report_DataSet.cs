/*
 * Maps report dataset rows for reading only. With no primary key column, LINQ to SQL refuses to
 * insert, update or delete these rows through SubmitChanges.
 */
using System.Data.Linq.Mapping;

namespace Applications.ReportDesigner
{
    /// <summary>
    /// 报表数据集 (app_report_dataset): type 0/1 为 SQL 语句, 2/3 为自定义程序及其返回变量
    /// </summary>
    [Table(Name = "dbo.app_report_dataset")]
    public class App_Report_DataSet
    {
        [Column]
        public int? type { get; set; }
        [Column]
        public string conn { get; set; }
        [Column]
        public string sql_str { get; set; }
        [Column]
        public string cus_prog { get; set; }
        [Column]
        public string return_variable { get; set; }
    }
}
