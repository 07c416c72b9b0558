using System;

namespace ZENRERIX
{
    #region 枚举类型
    /// <summary>
    /// 计价方式
    /// </summary>
    [Flags]
    public enum PriceMode : int
    {
        /// <summary>
        /// 计价方式:按车计价
        /// </summary>
        按车计价 = 1,
        /// <summary>
        /// 计价方式:按吨计价
        /// </summary>
        按吨计价 = 2,
        /// <summary>
        /// 计价方式:按方计价
        /// </summary>
        按方计价 = 4,
        /// <summary>
        /// 计价方式:按件计价
        /// </summary>
        按件计价 = 8
    }
    /// <summary>
    /// 账户模式
    /// </summary>
    [Flags]
    public enum AccountMode : int
    {
        /// <summary>
        /// 到付
        /// </summary>
        到付 = 1,
        /// <summary>
        /// 回结
        /// </summary>
        回结 = 2,
        /// <summary>
        /// 现付
        /// </summary>
        现付 = 4,
        /// <summary>
        /// 月结
        /// </summary>
        月结 = 8
    }

    /// <summary>
    /// 交接方式
    /// </summary>
    [Flags]
    public enum ExchangeMode : int
    {
        /// <summary>
        /// 自提
        /// </summary>
        自提 = 1,
        /// <summary>
        /// 送到
        /// </summary>
        送到 = 2
    }
    /// <summary>
    /// 运费模式
    /// </summary>
    [Flags]
    public enum TransAccountMode : int
    {
        /// <summary>
        /// 回结
        /// </summary>
        回结 = 1,
        /// <summary>
        /// 到付
        /// </summary>
        到付 = 2
    }
    /// <summary>
    /// 日志类型
    /// </summary>
    [Flags]
    public enum LogType : int
    {
        /// <summary>
        /// 区域
        /// </summary>
        区域维护 = 0,
        /// <summary>
        /// 客户
        /// </summary>
        客户维护 = 1,
        /// <summary>
        /// 业务员
        /// </summary>
        业务员维护 =2,
        /// <summary>
        /// 计划
        /// </summary>
        计划维护 =3,
        /// <summary>
        /// 车辆
        /// </summary>
        车辆维护 =4,
        /// <summary>
        /// 其他
        /// </summary>
        其他维护 = 5,
        /// <summary>
        /// 客户联系人
        /// </summary>
        客户联系人维护 = 6,
        /// <summary>
        /// 驾驶员
        /// </summary>
        驾驶员维护 =7,
        /// <summary>
        /// 收货人
        /// </summary>
        收货人维护 =8, 
        /// <summary>
        /// 车辆跟踪
        /// </summary>
        车辆追踪 =9,
        /// <summary>
        /// 订车，装车
        /// </summary>
        订车装车维护 =10

    }

    #endregion

    /// <summary>
    /// 数据变化委托
    /// </summary>
    public delegate void Change(object sender, DataChangeArgs args);
}
