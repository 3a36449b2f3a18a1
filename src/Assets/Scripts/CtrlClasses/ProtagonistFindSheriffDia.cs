//新手教学里主角找警长的对话, 值就是对应的主线任务ID
public enum ProtagonistFindSheriffDia 
{
    XiaMuShiQinWei = 2,
}
