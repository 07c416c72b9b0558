namespace JALSALIA.Commodity
{
    /// <summary>
    /// 出库性质
    /// </summary>
    public enum OutboundNature : int
    {
        /// <summary>
        /// 正常销售
        /// </summary>
        NormalSale = 1,
        /// <summary>
        /// 调拨
        /// </summary>
        Allocate = 2,
        /// <summary>
        /// 产品借用
        /// </summary>
        ProductLend = 3,
        /// <summary>
        /// 退货供应商
        /// </summary>
        ReturnProvider = 4,
        /// <summary>
        /// 报损
        /// </summary>
        Damage = 5


    };

    /// <summary>
    /// 入库性质
    /// </summary>
    public enum StoringNature : int
    {
        /// <summary>
        /// 采购
        /// </summary>
        Procurement = 1,
        /// <summary>
        /// 调拨
        /// </summary>
        Allocate = 2,
        /// <summary>
        /// 客户退货
        /// </summary>
        CustomerReturn = 3,
        /// <summary>
        /// 退款
        /// </summary>
        Refund = 4,
        /// <summary>
        /// 溢出
        /// </summary>
        Overflow =5

    };
    public enum OperationMode:int 
    {
        /// <summary>
        /// 增加
        /// </summary>
        Insert = 1,
        /// <summary>
        /// 修改
        /// </summary>
        Update = 2,
        /// <summary>
        /// 删除
        /// </summary>
        Delete = 3
    }
}
