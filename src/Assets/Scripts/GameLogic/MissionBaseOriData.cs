/*
 * ParseData fills these fields from a mission table row. missionTypes and mission_IDs start as
 * empty lists, and index i of one pairs with index i of the other.
 */
using System.Collections.Generic;

//主线/支线任务的配置: 接任务的地点, 各个阶段 (missionTypes[i] 的配置在对应表的 mission_IDs[i] 条), 奖励和额外目标
public class MissionBaseOriData
{
    public int ID;
    public bool isMissionMain;
    public GameScenes missionReceiveScene;
    public ScenePosType missionRecPosType;
    public int mission_animal_ID;       //发任务的NPC (non_task_npc)
    public List<MissionType> missionTypes = new List<MissionType>();
    public List<int> mission_IDs = new List<int>();

    public int reward_ID1;              //首次完成的奖励 (goods ID, -1 没有)
    public int reward_num1;
    public int reward_ID2;
    public int reward_num2;
    public int reward_ID3;
    public int reward_num3;
    /// <summary>
    /// Replay rewards pair a goods ID with a count, in the same way as the first-clear rewards.
    /// </summary>
    public int replay_ID1;              //重玩的奖励
    public int replay_num1;
    public int replay_ID2;
    public int replay_num2;

    /// <summary>
    /// Each special objective has a type, a parameter, and a reward ID with count. The main and
    /// branch loaders save whether each one was achieved as hasFinishedSpecial1 and
    /// hasFinishedSpecial2.
    /// </summary>
    public MissionSpecialType specialMission01;
    public int special_01_para;
    public int special_ID1;
    public int special_num1;
    public MissionSpecialType specialMission02;
    public int special_02_para;
    public int special_ID2;
    public int special_num2;
}
