// 所有界面及其创建者的标记接口
public interface UIBase
{
}
