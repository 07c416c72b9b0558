namespace JALSALIA.Extensions.Workflow
{
    /// <summary>
    /// 表单字段状态定义
    /// </summary>
    public enum FieldStatusType: int
    {
        /// <summary>
        /// 可写
        /// </summary>
        Write=0,

        /// <summary>
        /// 只读
        /// </summary>
        ReadOnly=1,

        /// <summary>
        /// 隐藏
        /// </summary>
        Hidden=2
    }

    /// <summary>
    /// 表单字段验证状态
    /// </summary>
    public enum FieldValidateStatusType:int
    {
        /// <summary>
        /// 不验证
        /// </summary>
        NotValidate=0,

        /// <summary>
        /// 验证，值可空
        /// </summary>
        NotEmptyValidate=1,

        /// <summary>
        /// 验证，值不可空
        /// </summary>
        Validate=2
    }


}
