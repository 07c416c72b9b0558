namespace JALSALIA.MeterialManage.Base
{
    /// <summary>
    /// 数据表名称
    /// </summary>
    public enum Tables : int
    {
        /// <summary>
        /// 物理仓库
        /// </summary>
        Stock_PhysicsDepot = 0,
        /// <summary>
        /// 逻辑仓库
        /// </summary>
        Stock_LogicDepot = 1,
        /// <summary>
        /// 仓库管理
        /// </summary>
        Stock_DepotManage = 2,
        /// <summary>
        /// 物资管理员
        /// </summary>
        Stock_Manager = 3,
        /// <summary>
        /// 项目
        /// </summary>
        Stock_Project = 4,
        /// <summary>
        /// 项目仓库
        /// </summary>
        Stock_ProjectDepot = 5,
        /// <summary>
        /// 账户
        /// </summary>
        Stock_Account = 6,
        /// <summary>
        /// 物资类型
        /// </summary>
        Stock_MeterialType = 7,
        /// <summary>
        /// 生产厂家
        /// </summary>
        Stock_MeterialFactory = 8,
        /// <summary>
        /// 物资
        /// </summary>
        Stock_Meterial = 9,
        /// <summary>
        /// 供应信息
        /// </summary>
        Stock_Supply = 10,
        /// <summary>
        /// 物资品牌型号
        /// </summary>
        Stock_MeterialBreed = 11,
        /// <summary>
        /// 供应商联系人
        /// </summary>
        Stock_ProviderLinkMan = 12,
        /// <summary>
        /// 供应商
        /// </summary>
        Stock_Provider=13,
        /// <summary>
        /// 供应商供应品牌
        /// </summary>
        Stock_ProvideMeterialBreed = 14
    }
}
