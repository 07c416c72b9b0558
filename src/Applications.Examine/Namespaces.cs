// MemberFactory.cs 引用 (using) 而不用其中成员的平台命名空间
namespace JALSALIA.DataProvider { }
namespace JALSALIA.Users.Web { }
namespace Applications.Application.Web { }
