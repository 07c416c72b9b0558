/*
 * Holds one supplier record and copies its PY, Name and Code into the R_Provider columns of
 * related stock tables. Every public setter marks the record changed. The keyed constructor
 * creates a record that is existing and unchanged; the parameterless one creates a record that is
 * new and changed. UpdateRedundanceData is empty, while UpdateRedundanceDataToTable builds a batch
 * of seven UPDATE statements and runs it as one command.
 */
using System;
using System.Web;
using System.Data.SqlClient;

namespace JALSALIA.MeterialManage
{
    public class Stock_Provider
    {
        #region 私有字段
        private decimal _ProviderID;
        private string _Name;
        private string _Address;
        private string _Bank;
        private string _Account;
        private int _IsVaild;
        private string _Code;
        private string _Type;
        private DateTime _CreateDate;
        private DateTime _StartDate;
        private string _Note;
        private string _PY;
        private string _ProvidePowerScope;
        private string _TeamScope;
        /// <summary>
        /// These two flags can be set only inside this class, through the constructors and property
        /// setters.
        /// </summary>
        private bool _IsChange;
        private bool _IsNewData;
        #endregion
        #region 构造函数
        /// <summary>
        /// For a record read from storage. The key is written to the field directly, so the record
        /// starts unchanged.
        /// </summary>
        public Stock_Provider(decimal ProviderID)
        {

            this.IsChange = false;
            this.IsNewData = false;
            this._ProviderID = ProviderID;
        }
        /// <summary>
        /// For a record not yet stored: it is flagged new and changed, and ProviderID stays 0.
        /// </summary>
        public Stock_Provider()
        {
            this.IsNewData = true;
            this.IsChange = true;
        }
        #endregion
        #region 公开属性

        /// <summary>
        /// Setting the key also marks the record changed, like every other public setter.
        /// </summary>
        public decimal ProviderID
        {
            get { return _ProviderID; }
            set
            {
                _ProviderID = value;
                this.IsChange = true;
            }
        }
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                this.IsChange = true;
            }
        }
        public string Address
        {
            get { return _Address; }
            set
            {
                _Address = value;
                this.IsChange = true;
            }
        }
        public string Bank
        {
            get { return _Bank; }
            set
            {
                _Bank = value;
                this.IsChange = true;
            }
        }
        public string Account
        {
            get { return _Account; }
            set
            {
                _Account = value;
                this.IsChange = true;
            }
        }
        public int IsVaild
        {
            get { return _IsVaild; }
            set
            {
                _IsVaild = value;
                this.IsChange = true;
            }
        }
        public string Code
        {
            get { return _Code; }
            set
            {
                _Code = value;
                this.IsChange = true;
            }
        }
        public string Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                this.IsChange = true;
            }
        }
        public DateTime CreateDate
        {
            get { return _CreateDate; }
            set
            {
                _CreateDate = value;
                this.IsChange = true;
            }
        }
        public DateTime StartDate
        {
            get { return _StartDate; }
            set
            {
                _StartDate = value;
                this.IsChange = true;
            }
        }
        public string Note
        {
            get { return _Note; }
            set
            {
                _Note = value;
                this.IsChange = true;
            }
        }
        public string PY
        {
            get { return _PY; }
            set
            {
                _PY = value;
                this.IsChange = true;
            }
        }
        public string ProvidePowerScope
        {
            get { return _ProvidePowerScope; }
            set
            {
                _ProvidePowerScope = value;
                this.IsChange = true;
            }
        }
        public string TeamScope
        {
            get { return _TeamScope; }
            set
            {
                _TeamScope = value;
                this.IsChange = true;
            }
        }
        public bool IsChange
        {
            get { return _IsChange; }
            private set { _IsChange = value; }
        }
        public bool IsNewData
        {
            get { return _IsNewData; }
            private set { _IsNewData = value; }
        }
        #endregion
        /// <summary>
        /// Has no body. It does not call UpdateRedundanceDataToTable, so callers such as Edit in
        /// Stock_ManagerOP write nothing through it.
        /// </summary>
        public void UpdateRedundanceData()
        {
        }
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, and turns
        /// null into an empty string. For example, ab'c becomes ab''c.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        public void UpdateRedundanceDataToTable()
        {
            string py = SqlText(this.PY);
            // Name must be non-null here, because ToString is called on it before SqlText runs. PY
            // and Code go through SqlText alone.
            string name = SqlText(this.Name.ToString());
            string code = SqlText(this.Code);
            String SQLStr = "";
            // Each statement starts with a space and is appended to one string. ProviderID is
            // written unquoted as a number in every WHERE clause.
            SQLStr = SQLStr + " Update Stock_ProviderLinkMan set R_ProviderPY='" + py + "', R_ProviderName='" + name + "',R_ProviderCode='" + code + "' where ProviderID=" + this.ProviderID;
            SQLStr = SQLStr + " Update Stock_Supply set R_ProviderPY='" + py + "', R_ProviderName='" + name + "',R_ProviderCode='" + code + "' where ProviderID=" + this.ProviderID;
            // From here on, the tables get no PY column. Stock_ProvideMeterialBreed and the two
            // detail tables match on R_ProviderID instead of ProviderID.
            SQLStr = SQLStr + " Update Stock_ProvideMeterialBreed set R_ProviderName='" + name + "',R_ProviderCode='" + code + "' where R_ProviderID=" + this.ProviderID;
            SQLStr = SQLStr + " Update Stock_Input set R_ProviderName='" + name + "',R_ProviderCode='" + code + "' where ProviderID=" + this.ProviderID;
            SQLStr = SQLStr + " Update Stock_InputDetail set R_ProviderName='" + name + "',R_ProviderCode='" + code + "' where R_ProviderID=" + this.ProviderID;
            SQLStr = SQLStr + " Update Stock_ExitOutput set R_ProviderName='" + name + "',R_ProviderCode='" + code + "' where ProviderID=" + this.ProviderID;
            SQLStr = SQLStr + " Update Stock_ExitOutDetail set R_ProviderName='" + name + "',R_ProviderCode='" + code + "' where R_ProviderID=" + this.ProviderID;
            // The whole batch goes to JALSALIAApplicationConnectString, not the
            // Comm.Config.ConnectString used by Stock_ManagerOP, over a newly created connection.
            Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), SQLStr);
        }
    }
}
