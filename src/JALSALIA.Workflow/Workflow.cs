// 命名空间 JALSALIA.Workflow (工作流引擎): Send.cs 和 SMSHelper.cs 只 using 它, 不用其中的类型
namespace JALSALIA.Workflow
{
}
