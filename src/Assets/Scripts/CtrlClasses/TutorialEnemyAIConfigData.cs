// 新手教程敌人的AI配置: 怪物配置之外, 还有心跳线状态和低血量
public class TutorialEnemyAIConfigData : MonsterAIConfigData
{
	/// <summary>
	/// Both start at defaults: lowHP false, heartlineState its enum's zero value.
	/// </summary>
	public TutorialEnemyHeartlineState heartlineState;
	public bool lowHP;
}
