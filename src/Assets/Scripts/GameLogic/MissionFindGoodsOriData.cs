//寻找阶段 (找东西/找马/找人/找宝)
public class MissionFindGoodsOriData
{
    public int ID;
    public GameScenes gameScene;
    public ScenePosType scenePosType;
    public int goods_ID;        //要找的: animal ID (马/人) 或 collectable ID (宝)
    public int animalID;        //要追的动物/人 (animal ID)
    public float radius_range;
    public bool hasEnemy;
    public int kill_enemy_id;   //hasEnemy 时的敌人 (mission_kill_enemy)
    public int goods_num;       //找东西: 要捡够的个数
}
