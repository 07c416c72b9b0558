/*
 * Holds one manufacturer record and tracks whether it is new or edited. The constructor taking an
 * ID marks the object as existing and unchanged, the parameterless one marks it as new and
 * changed, and every property setter sets IsChange. UpdateRedundanceData recomputes PY from Name.
 * UpdateRedundanceDataToTable then copies PY, Name and Code into copies of those values kept on
 * five other tables, matched by the factory ID. The two steps are separate, so PY is written out
 * exactly as it stands when the second one runs.
 */
using Comm;
namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// 生产厂家实体类
    /// </summary>
    public class Stock_MeterialFactory
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public Stock_MeterialFactory(decimal FactoryID)
        {
            IsChange = false;
            IsNewData = false;
            // Assigns the backing field rather than the FactoryID property, so IsChange stays
            // false for a record that was just loaded.
            _FactoryID = FactoryID;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Stock_MeterialFactory()
        {
            IsNewData = true;
            IsChange = true;
        }

        private decimal _FactoryID;

        /// <summary>
        /// 厂家ID
        /// </summary>
        public decimal FactoryID
        {
            get { return _FactoryID; }
            // Every setter marks the object changed even when the new value equals the old one;
            // within this class only the ID constructor sets IsChange to false.
            set { _FactoryID = value; IsChange = true; }
        }

        private string _Address;

        /// <summary>
        /// 厂家地址
        /// </summary>
        public string Address
        {
            get { return _Address; }
            set { _Address = value; IsChange = true; }
        }


        private string _LinkInfo;
        /// <summary>
        /// 联系方式
        /// </summary>
        public string LinkInfo
        {
            get { return _LinkInfo; }
            set { _LinkInfo = value; IsChange = true; }
        }


        private string _Name;

        /// <summary>
        /// 生产厂家名
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; IsChange = true; }
        }

        private string _Note;

        /// <summary>
        /// 备注
        /// </summary>
        public string Note
        {
            get { return _Note; }
            set { _Note = value; IsChange = true; }
        }

        private string _Code;

        /// <summary>
        /// 代码
        /// </summary>
        public string Code
        {
            get { return _Code; }
            set { _Code = value; IsChange = true; }
        }
        private string _PY;

        /// <summary>
        /// 拼音码
        /// </summary>
        public string PY
        {
            get { return _PY; }
            set { _PY = value; IsChange = true; }
        }
        private bool _IsChange;

        /// <summary>
        /// 数据是否修改过
        /// </summary>
        public bool IsChange
        {
            get { return _IsChange; }
            private set { _IsChange = value; }
        }
        private bool _IsNewData;

        /// <summary>
        /// 是否新增加的数据
        /// </summary>
        public bool IsNewData
        {
            get { return _IsNewData; }
            private set { _IsNewData = value; }
        }

        /// <summary>
        /// 更新冗余数据
        /// </summary>
        public void UpdateRedundanceData()
        {
            // Goes through the PY setter, so this also sets IsChange; call it after Name changes
            // so that PY matches Name before UpdateRedundanceDataToTable copies it out.
            this.PY = Config.GetPY(this.Name);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so values fit inside the quoted SQL literals below, e.g.
            // A'B becomes A''B; null stays null, and concatenating null into the text gives an
            // empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 更新相应冗余数据表的冗余数据
        /// </summary>
        public  void UpdateRedundanceDataToTable()
        {
            string py = EscapeSql(PY);
            string name = EscapeSql(Name);
            string code = EscapeSql(Code);
            string sql = "";
            // The five UPDATE statements are joined with spaces into one batch sent in a single
            // ExecCommand call. The first two tables also get PY, the last three only name and
            // code, and the match column is FactoryID or R_FactoryID depending on the table. The
            // decimal ID goes in unquoted, e.g. 12 gives where FactoryID=12.
            sql += " Update Stock_MeterialBreed set R_FactoryPY='" + py + "', R_FactoryName='" + name + "',R_FactoryCode='" + code + "' where FactoryID=" + FactoryID.ToString();
            sql += " Update Stock_ProvideMeterialBreed set R_FactoryPY='" + py + "', R_FactoryName='" + name + "',R_FactoryCode='" + code + "' where R_FactoryID=" + FactoryID.ToString();
            sql += " Update Stock_InputDetail set R_FactoryName='" + name + "',R_FactoryCode='" + code + "' where FactoryID=" + FactoryID.ToString();
            sql += " Update Stock_ExitOutDetail set R_FactoryName='" + name + "',R_FactoryCode='" + code + "' where R_FactoryID=" + FactoryID.ToString();
            sql += " Update Stock_ExchageDetail set R_FactoryName='" + name + "',R_FactoryCode='" + code + "' where FactoryID=" + FactoryID.ToString();
            DBHelper.ExecCommand(DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql);
        }
    }
}
