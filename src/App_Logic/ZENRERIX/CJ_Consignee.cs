/*
 * A record object with a decimal CID key, several string fields and a decimal ClientID, which
 * tracks whether it is new and whether any property has been assigned. The constructor that takes
 * a CID marks the object as an existing, unchanged record, and the parameterless one marks it as
 * new and changed. Each property setter raises the change flag. The two flags can be read from
 * outside but written only inside the class.
 */
namespace ZENRERIX
{
    /// <summary>
    /// CJ_Consignee 的强类型类
    /// CID																			
    /// Name			Name			收件单位			  
    /// Target			Target			业务类型			  
    /// Address			Address			地址			  
    /// LinkName			LinkName			联系人			  
    /// LinkInfo			LinkInfo			联系方式			  
    /// PY			PY			全拼			  
    /// LinkPY			LinkPY			联系人拼音			  
    /// ClientID			ClientID			客户
    /// </summary>
    public class CJ_Consignee
    {
    /// <summary>
    /// 获取指定的CJ_Consignee的强类型对象
    /// </summary>		
        public CJ_Consignee(decimal CID)
        {
            // Constructor for an existing record: both flags start false, and the key goes
            // straight into _CID instead of through the CID setter, so loading the key does not
            // count as a change.
            _IsChange = false;
            _IsNewData = false;
            _CID = CID;
        }
        /// <summary>
        /// 构造新的对象
        /// </summary>
        public CJ_Consignee()
        {
            // A new object counts as changed from the start, so IsChange is already true before
            // any property is set.
            _IsNewData = true;
            _IsChange = true;
        }

	    # region 属性和字段
        private decimal _CID;
        public decimal CID
        {
            get { return _CID; }
            // Every setter raises _IsChange without comparing values, so assigning Name the value
            // it already holds still makes IsChange true.
            set { _CID = value; _IsChange = true; }
        }
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; _IsChange = true; }
        }
        private string _Target;
        public string Target
        {
            get { return _Target; }
            set { _Target = value; _IsChange = true; }
        }
        private string _Address;
        public string Address
        {
            get { return _Address; }
            set { _Address = value; _IsChange = true; }
        }
        private string _LinkName;
        public string LinkName
        {
            get { return _LinkName; }
            set { _LinkName = value; _IsChange = true; }
        }
        private string _LinkInfo;
        public string LinkInfo
        {
            get { return _LinkInfo; }
            set { _LinkInfo = value; _IsChange = true; }
        }
        private string _PY;
        public string PY
        {
            get { return _PY; }
            set { _PY = value; _IsChange = true; }
        }
        private string _LinkPY;
        public string LinkPY
        {
            get { return _LinkPY; }
            set { _LinkPY = value; _IsChange = true; }
        }
        private decimal _ClientID;
        public decimal ClientID
        {
            get { return _ClientID; }
            set { _ClientID = value; _IsChange = true; }
        }
        //判断是否修改了数据
        private bool _IsChange;
        public bool IsChange
        {
            get { return _IsChange; }
            // The setter is private and the property setters above write the field directly, so
            // outside code can only read the flag.
            private set {_IsChange=value; }
        }
        //判断是否新的对象
        private bool _IsNewData;
        public bool IsNewData
        {
            get { return _IsNewData; }
            private set { _IsNewData = value; }
        }
	# endregion
    /// <summary>
    /// 预留的冗余字段补充方法，该方法在修改或新增对象的时候调用
    /// </summary>
    public void UpdateRedundanceData()
    {
    }
    /// <summary>
    /// 预留的冗余字段写回表的方法
    /// </summary>
    public void UpdateRedundanceDataToTable()
    {
    }
    }
}
