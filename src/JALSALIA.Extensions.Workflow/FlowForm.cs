/*
 * Reads a workflow instance's form data from OLE DB tables and exposes it to form pages. Each flow
 * dataset is queried by the instance key: the primary key for the master and the foreign key for
 * detail datasets. GetData returns the results as a whole DataSet. FormParam.DataSets instead
 * pairs each dataset with the fields the current step configures and builds a row of cells from
 * the first matching record. DataSets and each row are built once and cached on their objects.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Web;
using JALSALIA.Workflow;

namespace JALSALIA.Extensions.Workflow
{
    // 流程表单页 (PageDesigner.PageFactory 生成的页面) 的运行时: 表单的数据集, 行和单元格, 表单头, 实例的数据
    public static partial class FrameworkUtility
    {
        /// <summary>
        /// Case-insensitive ordinal comparison, used for every dataset, field and cell name lookup
        /// here.
        /// </summary>
        private static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        // 数据集中属于流程实例的记录: 主数据集按主键, 明细按外键, 取主数据集记录的主键值
        private static DataTable GetInstanceTable(WfDataSet thisDataSet, FlowInstance thisFlowInstance)
        {
            // The table is named after the dataset, so GetData's result can be addressed by
            // dataset name.
            DataTable table = new DataTable(thisDataSet.DataSet);
            using (OleDbConnection con = new OleDbConnection(ConfigurationManager.ConnectionStrings[thisDataSet.Connection].ConnectionString))
            using (OleDbDataAdapter da = new OleDbDataAdapter("select * from " + thisDataSet.DataSet + " where " + (thisDataSet.IsMaster ? thisDataSet.PrimaryKey : thisDataSet.ForeignKey) + " = ?", con))
            {
                // OLE DB binds the ? placeholder by position, so the parameter name does not
                // matter. The value is the instance Id converted to the master key's type.
                da.SelectCommand.Parameters.AddWithValue("@key", ConvertMasterDataSetPrimaryKeyValue(thisFlowInstance.Flow, thisFlowInstance.Id.ToString()));
                da.Fill(table);
            }
            return table;
        }

        /// <summary>
        /// 流程实例的数据: 流程各数据集中属于实例的记录, 表名为数据集名
        /// </summary>
        public static DataSet GetData(this FlowInstance thisFlowInstance)
        {
            DataSet data = new DataSet();
            // Adds one table per dataset, and a table is empty when the instance has no record in
            // it yet.
            foreach (WfDataSet thisDataSet in thisFlowInstance.Flow.GetWfDataSets())
                data.Tables.Add(GetInstanceTable(thisDataSet, thisFlowInstance));
            return data;
        }

        /// <summary>
        /// 表单头: 单位, 流程名称和当前步骤
        /// </summary>
        public static string ShowFormHead(Step thisStep, string Unit)
        {
            // All three texts are HTML-encoded: the unit on the first line, the flow name below
            // it, and the step name right-aligned.
            return "<table class=\"FormHead\" width=\"100%\"><tr><td align=\"center\"><h2>" + HttpUtility.HtmlEncode(Unit) + "</h2><h3>" +
                HttpUtility.HtmlEncode(thisStep.Flow.Name) + "</h3></td></tr><tr><td align=\"right\">" + HttpUtility.HtmlEncode(thisStep.Name) + "</td></tr></table>";
        }

        public partial class FormParam
        {
            private FormDataSetCollection _DataSets;

            /// <summary>表单主题 (表名.标题), 随参数交给任务服务引擎</summary>
            public string Topic
            {
                // Stored as a top-level param named topic and read back through the same path
                // lookup.
                get { return Get("topic"); }
                set { Set("topic", value); }
            }

            public Step Step
            {
                // Needs a task/id param, because without one Task is null and this throws.
                get { return Task.Step; }
            }

            public FlowInstance FlowInstance
            {
                get { return Task.FlowInstance; }
            }

            /// <summary>
            /// 表单的数据集: 流程的数据集, 各带本步骤为它配置的字段
            /// </summary>
            public FormDataSetCollection DataSets
            {
                get
                {
                    // Built from the task on first access and reused for the rest of this
                    // FormParam's life.
                    if (_DataSets == null)
                    {
                        HandcraftTask task = Task;
                        // The cast requires the step to be a HandcraftStep. Its field configs are
                        // materialized once, then filtered per dataset by case-insensitive name.
                        WfDataFieldConfig[] fields = ((HandcraftStep)task.Step).GetWfDataFieldConfigs().ToArray();
                        _DataSets = new FormDataSetCollection();
                        _DataSets.AddRange(task.Flow.GetWfDataSets().Select(d => new FormDataSet(d, task.FlowInstance, fields.Where(f => Same(f.DataSet, d.DataSet)))));
                    }
                    return _DataSets;
                }
            }

            public class FormDataSetCollection : List<FormDataSet>
            {
                public FormDataSet GetDataSet(string Name)
                {
                    // Returns the first match, or null when no dataset has that name.
                    return this.FirstOrDefault(d => Same(d.Name, Name));
                }
            }

            public class FormDataSet
            {
                private readonly WfDataSet _DataSet;
                private readonly FlowInstance _FlowInstance;
                private readonly List<FormField> _Fields;
                private FormRow _Row;

                internal FormDataSet(WfDataSet thisDataSet, FlowInstance thisFlowInstance, IEnumerable<WfDataFieldConfig> Fields)
                {
                    _DataSet = thisDataSet;
                    _FlowInstance = thisFlowInstance;
                    // Copies only name and status. DefaultValue, ControlType and ExtendedProperty
                    // start null for callers to set.
                    _Fields = Fields.Select(f => new FormField(f.Field, f.FieldStatus)).ToList();
                }

                public string Name
                {
                    get { return _DataSet.DataSet; }
                }

                /// <summary>本步骤配置的字段 (未配置的为 null)</summary>
                public FormField GetField(string Name)
                {
                    return _Fields.FirstOrDefault(f => Same(f.Name, Name));
                }

                /// <summary>
                /// 实例的记录 (明细取第一条), 单元格为配置的字段; 新实例尚无记录, 其单元格为空
                /// </summary>
                public FormRow GetRow()
                {
                    if (_Row == null)
                    {
                        DataTable table = GetInstanceTable(_DataSet, _FlowInstance);
                        DataRow row = table.Rows.Count == 0 ? null : table.Rows[0];
                        // Convert.ToString turns DBNull into an empty string, so cell values are
                        // never null. row[f.Name] throws if a configured field is not a column of
                        // the table.
                        _Row = new FormRow(_Fields.Select(f => new FormCell(f.Name, f.Status, row == null ? string.Empty : Convert.ToString(row[f.Name]))).ToList());
                    }
                    return _Row;
                }

                public class FormRow
                {
                    private readonly List<FormCell> _Cells;

                    internal FormRow(List<FormCell> Cells)
                    {
                        _Cells = Cells;
                    }

                    public FormCell GetCell(string Name)
                    {
                        // Returns null when the step configured no field of that name.
                        return _Cells.FirstOrDefault(c => Same(c.Name, Name));
                    }
                }

                public class FormField
                {
                    internal FormField(string Name, FieldStatusType Status)
                    {
                        this.Name = Name;
                        this.Status = Status;
                    }

                    public string Name { get; private set; }
                    public FieldStatusType Status { get; private set; }
                    public string DefaultValue { get; set; }
                    /// <summary>控件类型: flowhtmleditor, flowword, flowexcel, flowuploadfile</summary>
                    public string ControlType { get; set; }
                    /// <summary>控件的扩展属性 (富文本: 上传文件的文件夹)</summary>
                    public string ExtendedProperty { get; set; }
                }

                public class FormCell
                {
                    internal FormCell(string Name, FieldStatusType Status, string Value)
                    {
                        this.Name = Name;
                        this.Status = Status;
                        this.Value = Value;
                    }

                    public string Name { get; private set; }
                    public FieldStatusType Status { get; private set; }
                    public string Value { get; set; }
                }
            }
        }
    }

    public static partial class FileSystemUtility
    {
        /// <summary>
        /// 文件夹 (流程实例的, 或上传用的临时文件夹) 下放文件的文件夹 files, 不以 "/" 结尾
        /// </summary>
        public static string GetFilesPath(string basePath)
        {
            // Trailing slashes are trimmed first, so /a/ and /a both give /a/files.
            return basePath.TrimEnd('/') + "/files";
        }
    }
}
