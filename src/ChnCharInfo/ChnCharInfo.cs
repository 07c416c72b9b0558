// 命名空间 ChnCharInfo: HttpUrlChannelInterface.cs 只 using 它, 不用其中的类型
namespace ChnCharInfo
{
}
