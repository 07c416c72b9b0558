// 命名空间 SqlDB: CJ_TransPlanItem 所在文件引用了它 (using SqlDB;), 但不使用其中任何成员
namespace SqlDB
{
}
