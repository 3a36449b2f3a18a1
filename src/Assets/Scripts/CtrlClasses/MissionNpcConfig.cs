//任务人物/动物的模型配置
public class MissionNpcConfig
{
    /// <summary>
    /// ID is the key MissionNpcConfigLoader stores this row under.
    /// </summary>
    public int ID;
    public string prefabClass;
}
