namespace Applications.Plan
{
    /// <summary>
    /// 计划状态类型
    /// </summary>
    public enum StatusType
    {
        /// <summary>
        /// 未执行计划
        /// </summary>
        Ready,
        /// <summary>
        /// 正在执行计划
        /// </summary>
        Running,
        /// <summary>
        /// 已完成的计划
        /// </summary>
        Completed,
    }
}
