// 警察的属性: 警察表的一行, 带追捕规则和声音
public class Police_Infos : PoliceOriData
{
	/// <summary>
	/// ID of the Police_ChaseRule that PlayerBase loads on ModelGenerate.
	/// </summary>
	public int ChaseRule;
	public int blood;
	public int sound;
	public int sound_para0;
	public int sound_para1;
	public int sound_para2;
}
