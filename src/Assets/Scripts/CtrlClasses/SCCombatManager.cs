// 伤害判定的目标类型
public static class SCCombatManager
{
	/// <summary>
	/// Player is the only target kind passed to SCDamageCollider.init.
	/// </summary>
	public enum DamageTarget { Player }
}
