// 命名空间 JALSALIA.DataTransfer: SMSHelper.cs 只 using 它, 不用其中的类型
namespace JALSALIA.DataTransfer
{
}
