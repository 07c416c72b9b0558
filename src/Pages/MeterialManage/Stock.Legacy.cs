/*
 * Holds one supply record that links a provider to a material, and tracks whether it is new or has
 * been edited. UpdateRedundanceData fills the R_ copy fields by looking up the material type,
 * material and provider. UpdateRedundanceDataToTable then writes those copies into
 * Stock_ProvideMeterialBreed rows that share this SupplyID. Each public setter, including those
 * called during the lookups, marks the record as changed.
 */
using System;
using JALSALIA;
using System.Web;

namespace JALSALIA.MeterialManage
{
    /// <summary>
    /// 供应的库存物资
    /// </summary>
    public class Stock_Supply
    {
        private decimal _SupplyID;
        /// <summary>
        /// Every setter stores the value and sets IsChange, even when the new value equals the old
        /// one.
        /// </summary>
        public decimal SupplyID { get { return _SupplyID; } set { _SupplyID = value; IsChange = true; } }

        private decimal _ProviderID;
        public decimal ProviderID { get { return _ProviderID; } set { _ProviderID = value; IsChange = true; } }

        private decimal _MeterialID;
        public decimal MeterialID { get { return _MeterialID; } set { _MeterialID = value; IsChange = true; } }

        private string _Note;
        public string Note { get { return _Note; } set { _Note = value; IsChange = true; } }

        private int _TimeSpan;
        public int TimeSpan { get { return _TimeSpan; } set { _TimeSpan = value; IsChange = true; } }

        private decimal _BatNum;
        public decimal BatNum { get { return _BatNum; } set { _BatNum = value; IsChange = true; } }

        private int _IsVaild;
        public int IsVaild { get { return _IsVaild; } set { _IsVaild = value; IsChange = true; } }

        private DateTime _CreateDate;
        public DateTime CreateDate { get { return _CreateDate; } set { _CreateDate = value; IsChange = true; } }

        /// <summary>
        /// The R_ fields copy names, codes, units and PY values from the provider, material and
        /// type records; UpdateRedundanceData fills them from lookups.
        /// </summary>
        private string _R_ProviderName;
        public string R_ProviderName { get { return _R_ProviderName; } set { _R_ProviderName = value; IsChange = true; } }
        private string _R_ProviderCode;
        public string R_ProviderCode { get { return _R_ProviderCode; } set { _R_ProviderCode = value; IsChange = true; } }
        private string _R_MeterialName;
        public string R_MeterialName { get { return _R_MeterialName; } set { _R_MeterialName = value; IsChange = true; } }
        private string _R_MeterialCode;
        public string R_MeterialCode { get { return _R_MeterialCode; } set { _R_MeterialCode = value; IsChange = true; } }
        private decimal _R_MeterialTypeID;
        public decimal R_MeterialTypeID { get { return _R_MeterialTypeID; } set { _R_MeterialTypeID = value; IsChange = true; } }
        private string _R_MeterialTypeName;
        public string R_MeterialTypeName { get { return _R_MeterialTypeName; } set { _R_MeterialTypeName = value; IsChange = true; } }
        private string _R_MeterialTypeCode;
        public string R_MeterialTypeCode { get { return _R_MeterialTypeCode; } set { _R_MeterialTypeCode = value; IsChange = true; } }
        private int _R_IsTurnOverMeterial;
        public int R_IsTurnOverMeterial { get { return _R_IsTurnOverMeterial; } set { _R_IsTurnOverMeterial = value; IsChange = true; } }
        private string _R_MeterialUnit;
        public string R_MeterialUnit { get { return _R_MeterialUnit; } set { _R_MeterialUnit = value; IsChange = true; } }
        private string _R_ProviderPY;
        public string R_ProviderPY { get { return _R_ProviderPY; } set { _R_ProviderPY = value; IsChange = true; } }
        private string _R_MeterialPY;
        public string R_MeterialPY { get { return _R_MeterialPY; } set { _R_MeterialPY = value; IsChange = true; } }
        private string _R_MeterialTypePY;
        public string R_MeterialTypePY { get { return _R_MeterialTypePY; } set { _R_MeterialTypePY = value; IsChange = true; } }

        private decimal _Price;
        public decimal Price { get { return _Price; } set { _Price = value; IsChange = true; } }

        private bool _IsChange;
        /// <summary>
        /// The setter is private, and only the constructors assign the flag directly; nothing shown
        /// clears it after construction.
        /// </summary>
        public bool IsChange { get { return _IsChange; } private set { _IsChange = value; } }

        private bool _IsNewData;
        public bool IsNewData { get { return _IsNewData; } private set { _IsNewData = value; } }

        //初始化结构
        public Stock_Supply(decimal SupplyID)
        {
            // Writing _SupplyID rather than SupplyID keeps IsChange false, so a record opened by
            // id starts out unchanged. The other fields keep their defaults: 0, null or
            // DateTime.MinValue.
            IsChange = false;
            IsNewData = false;
            _SupplyID = SupplyID;
        }

        public Stock_Supply()
        {
            // A record built without an id counts as both new and changed from the start.
            IsNewData = true;
            IsChange = true;
        }

        /// <summary>
        /// Runs three lookups in a fixed order, and each lookup only runs when its id is above
        /// zero. A lookup that returns null leaves the existing values in place.
        /// </summary>
        public void UpdateRedundanceData()
        {
            // This uses the current R_MeterialTypeID, before the material block below may replace
            // it.
            if (R_MeterialTypeID > 0)
            {
                Stock_MeterialType model = Stock_MeterialTypeOP.OpenOne(R_MeterialTypeID);
                if (model != null)
                {
                    R_MeterialTypeName = model.TypeName;
                    R_MeterialTypePY = model.PY;
                    R_MeterialTypeCode = model.Code;
                }
            }
            // The material block runs after the type block, so a found material overwrites the
            // type name, code, PY and id just loaded. For example, with MeterialID 0 and
            // R_MeterialTypeID 5, only type 5's values and the provider's values are applied.
            if (MeterialID > 0)
            {
                Stock_Meterial model = Stock_MeterialOP.OpenOne(MeterialID);
                if (model != null)
                {
                    R_IsTurnOverMeterial = model.IsTurnOverMeterial;
                    R_MeterialCode = model.Code;
                    R_MeterialName = model.Name;
                    R_MeterialTypeCode = model.R_MeterialTypeCode;
                    R_MeterialTypeID = model.TypeID;
                    R_MeterialTypeName = model.R_MeterialTypeName;
                    R_MeterialUnit = model.Unit;
                    R_MeterialTypePY = model.R_MeterialTypePY;
                    R_MeterialPY = model.PY;
                }
            }
            // The provider lookup sets only the provider code, name and PY, so it does not
            // interact with the two blocks above.
            if (ProviderID > 0)
            {
                Stock_Provider model = Stock_ProviderOP.OpenOne(ProviderID);
                if (model != null)
                {
                    R_ProviderCode = model.Code;
                    R_ProviderName = model.Name;
                    R_ProviderPY = model.PY;
                }
            }

        }

        /// <summary>
        /// Builds one UPDATE statement by concatenation and applies it to every
        /// Stock_ProvideMeterialBreed row whose SupplyID matches. Numbers go in through ToString,
        /// and text goes in quoted through SqlText.
        /// </summary>
        public void UpdateRedundanceDataToTable()
        {
            //库存物资，供应外键更新
            string sql = "";
            sql += " Update Stock_ProvideMeterialBreed set R_ProviderID=" + this.ProviderID.ToString() + ",R_ProviderName='" + SqlText(this.R_ProviderName) + "',R_ProviderCode='" + SqlText(this.R_ProviderCode) + "',R_MeterialID=" + this.MeterialID.ToString() + ",R_MeterialName='" + SqlText(this.R_MeterialName) + "',R_MeterialCode='" + SqlText(this.R_MeterialCode) + "',";
            sql += "R_MeterialUnit='" + SqlText(this.R_MeterialUnit) + "',R_MeterialTypeID=" + this.R_MeterialTypeID.ToString() + ",R_MeterialTypeName='" + SqlText(this.R_MeterialTypeName) + "',R_MeterialTypeCode='" + SqlText(this.R_MeterialTypeCode) + "'";
            sql += ",R_IsTrunOverMeterial=" + this.R_IsTurnOverMeterial.ToString() + " where SupplyID=" + this.SupplyID.ToString();
            // Opens a connection from the configured connection string and runs the statement.
            // Call UpdateRedundanceData first if the copied fields must be current.
            Comm.DBHelper.ExecCommand(Comm.DBHelper.CreateDataConnection(Comm.Config.JALSALIAApplicationConnectString), sql);
        }

        /// <summary>
        /// Doubles each single quote, so a'b becomes a''b. A null input is returned as null, and
        /// concatenation then turns it into empty text, so the column receives ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
    }


}
