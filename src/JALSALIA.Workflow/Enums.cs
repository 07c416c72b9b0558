/*
 * Enums used by the workflow engine. TaskStatusType is a flag set whose single-bit members are
 * combined into the Pending and Completed groups. Task code tests those groups with a bitwise AND.
 * The other enums pick per-step or per-instance behaviour, and several of them have only one or
 * two members.
 */
using System;

namespace JALSALIA.Workflow
{
    /// <summary>
    /// 任务状态 (位标志)
    /// </summary>
    [Flags]
    public enum TaskStatusType
    {
        None = 0,
        /// <summary>打开</summary>
        CommonPending = 1,
        /// <summary>保存</summary>
        SavedOut = 2,
        /// <summary>归档</summary>
        Achived = 4,
        /// <summary>暂停</summary>
        Suspend = 8,
        /// <summary>他人已处理</summary>
        ShouldPending = 16,
        /// <summary>等待</summary>
        Idle = 32,
        /// <summary>待处理</summary>
        Underway = 64,
        /// <summary>退回</summary>
        Returned = 128,
        /// <summary>完成</summary>
        Successed = 256,
        /// <summary>取消</summary>
        Canceled = 512,
        /// <summary>
        /// Aliases share the value of the member they name: Suspended is 8, the same as Suspend.
        /// </summary>
        Suspended = Suspend,
        /// <summary>尚待承办人处理</summary>
        Pending = CommonPending | SavedOut | Underway,
        /// <summary>
        /// Runed is an alias with the same value, 67.
        /// </summary>
        Runed = Pending,
        /// <summary>已处理</summary>
        Completed = Successed | ShouldPending | Returned | Achived
    }

    /// <summary>
    /// 步骤的办理人规则: 指定的承办人 (Handlers), 或相对提交人由组织机构得出
    /// </summary>
    public enum TransactorType
    {
        /// <summary>
        /// HandcraftStep.GetDisposeUsers derives users itself only for Reporter, ApplyForUser, the
        /// manager rules, StationManager and the subordinate rules. Every other member, including
        /// this one, returns the step's Handlers.
        /// </summary>
        AnyUserWithinRole,
        AnyUserWithinOrganizationUnit,
        AnyUserWithinGroup,
        ScalableUser,
        SpecificUser,
        /// <summary>全体承办人都须办理</summary>
        StationWideAll,
        /// <summary>全体承办人都须办理</summary>
        MustHandle,
        DepartmentManager,
        DirectManager,
        PositionManager,
        Subordinate,
        SubordinateExceptSelf,
        Reporter,
        ApplyForUser,
        StationManager
    }

    /// <summary>
    /// 流程实例完成后: 保留或删除 (PreferFlowInstance: 按流程的设置)
    /// </summary>
    public enum CompleteDeletedType
    {
        /// <summary>
        /// PreferFlowInstance is 0, so it is the default of any unset CompleteDeletedType.
        /// </summary>
        PreferFlowInstance,
        Save,
        Delete,
        /// <summary>
        /// Clear is an alias with the same value as Delete.
        /// </summary>
        Clear = Delete
    }

    /// <summary>
    /// 任务的处理方式
    /// </summary>
    public enum FlowInstanceDisposeType
    {
        Submit,
        /// <summary>
        /// Normal is an alias of Submit. Both are 0, so an unset DisposeType means submit.
        /// </summary>
        Normal = Submit,
        Save,
        Back
    }

    public enum ArchiveType { Allow, NeedChoose }

    public enum FlowStatusType { Normal }

    public enum AwayType { Require }

    public enum BackDisposeType { Waittingback, Mustback }

    public enum BackPolicyType { Allow }

    public enum DisposePolicyType { DirectlyAdvisement }

    public enum HistoryType { View }

    public enum OvertimeWarningType { OpenWarningBar }

    public enum RuntimeSelectionType { NoSelect }

    public enum SignType { OpenSignForm }
}
