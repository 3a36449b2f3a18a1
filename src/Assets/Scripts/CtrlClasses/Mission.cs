//"using Mission;" 引用的命名空间
namespace Mission
{
}
