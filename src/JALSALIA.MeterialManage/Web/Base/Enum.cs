namespace JALSALIA.MeterialManage.Web.Base
{
    /// <summary>
    /// 组装供应信息时的处理模式
    /// </summary>
    public enum SupplyProcessMode: int
    {
        /// <summary>
        /// 按物资、生产厂家、供应商都指定的信息
        /// </summary>
        Auto=0,
        /// <summary>
        /// 按供应商添加新生产厂家
        /// </summary>
        ByProvider=1,  
        /// <summary>
        /// 按物资添加新供应商
        /// </summary>
        ByMeterial=2
    }

    /// <summary>
    /// 组装物资品牌型号时的处理方式
    /// </summary>
    public enum BreedProcessMode: int
    {
        /// <summary>
        /// 按物资、生产厂家都指定的信息
        /// </summary>
        Auto=0,
        /// <summary>
        /// 按生产厂家增加新物资
        /// </summary>
        ByFactory=1,  
        /// <summary>
        /// 按物资添加厂家
        /// </summary>
        ByMeterial=2
    }
}
