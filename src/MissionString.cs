/*
 * Holds the player-facing Chinese text for missions: titles, dialogue lines and two
 * optional-objective texts for each main and branch mission, thirty tip lines, a few fixed
 * prompts, and two lookups that map a mission ID and a zero-based step index to that step's
 * objective text. There is no state beyond these static tables. Callers read array slots by
 * position and call the lookups for the step they are on. Most strings embed bracketed hex tags
 * closed by [-], which are returned unchanged. The lookups return string.Empty for an unknown ID
 * or step, but reading an array past its last slot throws IndexOutOfRangeException.
 */
using UnityEngine;

/// <summary>
/// Has only static members, so every caller reads the same shared arrays and strings and no
/// instance is ever needed.
/// </summary>
public class MissionString 
{
 
    /// <summary>
    /// Seventeen main-mission titles in slots 0 through 16. MissionMainDescribe, both
    /// SpecialMissionMain arrays and the case range of GetLittleMissionMainDescribe also have 17
    /// positions each. Adding or removing an entry here without the same edit in those places
    /// leaves the tables with different lengths, and every later slot then holds a different
    /// mission's text.
    /// </summary>
    public static string[] MissionMainTitle = new string[]
    {
        "开始者的幸运",
        "流星",
        "赏金猎人",
        "迷路的马",
        "只是威士忌",
        "阴沉的一天",
        "亲爱的鹿",
        "分开的牛仔",
        "寻宝者",
        "赏金猎人2",
        "好的、坏的、丑的",
        "结束了吗？",
        "混乱的复活",
        "迷失的牛仔",
        "昆廷的困境”",
        "开始者的重新开始",
        "野帮伙",
    };

    /// <summary>
    /// One dialogue line per main mission, in the form speaker name wrapped in a [36D80F]...[-]
    /// tag, a colon, then the line. Slots 0 and 15 have identical text and speaker. This matches
    /// case 15 of GetLittleMissionMainDescribe, which repeats the opening steps of case 0 and then
    /// sends the player back to that same speaker.
    /// </summary>
    public static string[] MissionMainDescribe = new string[]
    {
        "[36D80F]弗兰克[-]: 啊，你回来了！去干掉一些坏人，不是吗？",
        "[36D80F]夏娃[-]: 觉得无聊吗？去射击场发射些子弹！",
        "[36D80F]布兰迪[-]: 想要发财吗？我这有份好工作给你！",
        "[36D80F]罗斯[-]: 我的一匹马在野外迷路了，你能找到他并把它带回来吗？",
        "[36D80F]史密斯[-]: 这附近有一些不起眼的收藏品，试着拿一些，它会卖个好价钱",
        "[36D80F]赫克托[-]: 嘿，兄弟！我谅你不敢去哪,一些奇怪的事情会发生，呵呵...",
        "[36D80F]坤廷[-]: 如果你口袋里有鹿皮，我愿意为它们付出一个好价钱。",
        "[36D80F]查克[-]: 我和我弟弟被坏人分开了，你能找到他并把他带回来吗？",
        "[36D80F]赫克托[-]: 嘿，你又来了！我听说矿井里有很多宝藏，你知道的，呵呵…",
        "[36D80F]布兰迪[-]: 上次在森林里看到一个大恶棍，快去把他打倒！",
        "[36D80F]弗兰克[-]: 我不想这么说，但我们需要你杀了墓地里的任何人或任何东西！",
        "[36D80F]夏娃[-]: 我们都被困在这个西方世界，我们都一遍又一遍地重复同样的事情，请给我们一条出路！",
        "[36D80F]夏娃[-]: 不，你不该回来，出了什么事，这个世界真是大错特错！",
        "[36D80F]史密斯[-]: 嘿，你是……新来的吗？奇怪的是，我认得你的脸，但我想我以前没见过你。",
        "[36D80F]坤廷[-]: 我真的不记得我是怎么来到这里的，那些动物，它们，它们真的不应该在这里！",
        "[36D80F]弗兰克[-]: 啊，你回来了！去干掉一些坏人，不是吗？",
        "[36D80F]威廉[-]: 嗯，这个很容易，只要杀了任何人就行了。",
    };

    /// <summary>
    /// Seventeen branch-mission titles in slots 0 through 16. This is the same length as
    /// MissionBranchDescribe, both SpecialMissionBranch arrays and the case range of
    /// GetLittleMissionBranchDescribe, so edits must be made to all of them together.
    /// </summary>
    public static string[] MissionBranchTitle = new string[]
    {
        "贪婪的赌徒",
        "飞镖",
        "骑手",
        "快还是死",
        "森林中的死亡",
        "墓地里的鬼魂",
        "野狼",
        "裸熊",
        "被监禁的美洲豹",
        "分开的牛仔2",
        "赏金猎人3",
        "僵尸杀手",
        "怪物猎人",
        "杀人机器",
        "陌生人探索",
        "昆廷的迷失",
        "鬼魂与荣耀",
    };

    /// <summary>
    /// One speaker-tagged dialogue line per branch mission, in the same format as
    /// MissionMainDescribe. Slots 11 to 13 each state a three-minute limit. Cases 11 to 13 of
    /// GetLittleMissionBranchDescribe repeat that limit in every step, so changing the limit means
    /// editing both places.
    /// </summary>
    public static string[] MissionBranchDescribe = new string[]
    {
        "[36D80F]克里斯[-]: 那些家伙永远都在玩牌，我要他们离开！",
        "[36D80F]克里斯[-]: 飞镖不只是装饰品，去飞几圈吧。",
        "[36D80F]罗斯[-]: 尝试挑战记录，成为真正的距离骑手！",
        "[36D80F]夏娃[-]: 如果你不害怕死亡，决斗总是这里最受欢迎的消遣。",
        "[36D80F]弗兰克[-]: 最近森林不太平静，有空去看看。",
        "[36D80F]弗兰克[-]: 我知道，这次是公墓。小心，那有的不只是人类。",
        "[36D80F]坤廷[-]: 嘿，是时候去野猎了，去杀一些野狼，把它们的皮取下来。",
        "[36D80F]坤廷[-]: 你见过森林里的熊吗？我听说熊皮的黄金可以让你退休一段时间！",
        "[36D80F]坤廷[-]: 似乎你受过良好的训练，但这次，要格外小心，这是敏捷和恶毒的，然而，这是值得的危险。",
        "[36D80F]诺里斯[-]: 嘿，是我，诺里斯，谢谢你上次救了我的命，但我有一段时间没见到我弟弟了，你能帮我找到他吗？",
        "[36D80F]布兰迪[-]: 还在闲逛？我听说YKW的头值很多钱，上次检查时，他把自己藏在一个山洞里。",
        "[36D80F]威廉[-]: 3分钟内，杀死所有僵尸。",
        "[36D80F]威廉[-]: 3分钟内，杀死所有怪物。",
        "[36D80F]威廉[-]: 3分钟内，杀死所有敌人。",
        "[36D80F]陌生人[-]: 你必须快点，他有危险，我们也一样！",
        "[36D80F]坤廷[-]: 我想我在山洞里丢了什么东西，你能帮忙吗？",
        "[36D80F]弗兰克[-]: 我有没有告诉过你去墓地检查？该死，我太老了！",
    };

    /// <summary>
    /// First optional-objective text for each main mission, slots 0 through 16: headshot counts,
    /// combo and hit-rate thresholds, time limits and knife-kill counts. The numbers exist only
    /// inside the text. Nothing in this class reads or enforces them, so changing a number here
    /// changes only what is displayed.
    /// </summary>
    public static string[] SpecialMissionMainDescibe1 = new string[]
    {
        "2次爆头",      
        "获得10连击",      
        "超过50%的命中率",      
        "150秒内完成",      
        "180秒内完成",      
        "刀杀3个或更多僵尸",      
        "用1颗子弹杀死一头鹿",      
        "3次爆头",      
        "超过60%的命中率",      
        "骑马杀死峡谷中的敌人",      
        "5次爆头",      
        "",      
        "超过70%的命中率",      
        "刀杀8个或更多敌人",      
        "200秒内完成",      
        "15次爆头",      
        "骑马杀死所有敌人",      
    };

    /// <summary>
    /// Second optional-objective text per main mission, with the same 17 slots. Several entries
    /// repeat across missions, such as the pistol-only, shotgun-only and hit-rate lines. Because of
    /// this, matching text cannot reveal a shifted slot; count positions instead.
    /// </summary>
    public static string[] SpecialMissionMainDescibe2 = new string[]
    {
        "超过50%的命中率",
        "赢得1000金币",
        "只使用手枪",
        "110秒内完成",
        "只使用猎枪",
        "不使用血瓶",
        "超过70%的命中率",
        "只使用猎枪",
        "不要使用血瓶",
        "只使用手枪",
        "刀杀5个或更多敌人",
        "",
        "只使用猎枪",
        "10次爆头",
        "不要使用血瓶",
        "超过80%的命中率",
        "只使用手枪",
};

    /// <summary>
    /// First optional-objective text for each branch mission, slots 0 through 16. Slots 0 to 3 are
    /// round, medal and game limits for the four mini-games that cases 0 to 3 of
    /// GetLittleMissionBranchDescribe send the player to.
    /// </summary>
    public static string[] SpecialMissionBranchDescibe1 = new string[]
    {
        "5回合内完成",      
        "2回合内完成",      
        "赢得金牌",      
        "一局打完",      
        "只使用手枪",      
        "4次爆头",      
        "120秒内完成",      
        "120秒内完成",      
        "120秒内完成",      
        "超过70%的命中率",      
        "刀杀3个或更多敌人",      
        "刀杀5个或更多僵尸",      
        "刀杀5个或更多怪物",      
        "刀杀5个或更多敌人",      
        "3分钟内完成",      
        "只使用猎枪",      
        "不要使用血瓶",      
    };

    /// <summary>
    /// Second optional-objective text per branch mission. Slots 0 to 3 are gold targets of 1000,
    /// 1000, 1000 and 1500 for those same four mini-games. Slots 6 to 8 repeat the same no-damage
    /// text.
    /// </summary>
    public static string[] SpecialMissionBranchDescibe2 = new string[]
    {
        "赢得1000金币",
        "赢得1000金币",
        "赢得1000金币",
        "赢得1500金币",
        "超过60%的命中率",
        "不要使用血瓶",
        "不要受伤",
        "不要受伤",
        "不要受伤",
        "只使用手枪",
        "10次爆头",
        "不要使用血瓶",
        "不要使用血瓶",
        "只使用猎枪",
        "超过80%的命中率",
        "15次爆头",
        "只使用手枪",
};

    /// <summary>
    /// Thirty tip lines in slots 0 through 29, carrying no hex tags, unlike the mission arrays.
    /// Bounding any index by LoadingTips.Length rather than 30 keeps a reader correct if tips are
    /// added or removed.
    /// </summary>
    public static string[] LoadingTips = new string[]
    {
        "和敌人打交道有困难吗？升级你的武器以获得更多的攻击伤害！",
        "材料，可以从敌人或箱子里掉落，用它们来升级你的枪。",
        "你可以从商店里出售的箱子里找到许多宝藏和资源。",
        "有些动物只在一天中的某个时间出来，确保你不会错过它们。",
        "不要离敌人太远，如果你远距离射击，枪的伤害会降低。",
        "这个城镇有名字吗？嗯，只是城镇，城镇，你高兴吗？",
        "如果你在这个世界上的任何地方被击倒，你都可以从酒吧里恢复过来，那里总是安全的。",
        "小镇旁边的峡谷很宽，通向许多方向，正如你在地图上看到的那样。",
        "被遗弃的监狱，曾经是那些令人发指的违法者的地方。现在？为什么不自己去看看呢？",
        "如果你想呼吸点新鲜空气的话，你可以去森林。",
        "有人说，墓地里似乎永远不会阳光明媚，因为那里有阴郁的生物。",
        "对那个神秘洞穴里的怪物要格外小心，使用高伤害武器是必要的！",
        "穿一套合适的衣服可以给你一些特别的能力提升。",
        "威士忌瓶子，你知道的，藏在这个世界的每个角落，价值很多，我的意思是，很多！",
        "弗兰克，镇上的治安官，你别跟镇上的治安官有牵连。",
        "克里斯是酒吧老板，不是酒保，他讨厌别人这么叫他。",
        "夏娃，多漂亮的名字啊，你一定想知道她为什么会来这里。",
        "罗斯，一个简单的新郎，不特别，不英勇，甚至不知道他为什么来这里。",
        "史密斯，城里最早来的人之一，你不想在他工作的时候打扰他。",
        "布朗迪总是在酒吧里，似乎从不清醒，如果你知道他经历了什么，你可能会感到惊讶。",
        "赫克托是你生活中必须遇到的人，令人毛骨悚然，邪恶和背叛。",
        "昆廷……等等，谁给这个命名的？你真的没名字了？对了，他是个商人。",
        "查克是一个新来的牛仔，和他哥哥在一起，我认为他们想找点宝藏。",
        "你几乎不能称诺里斯为牛仔，也许是个胆小鬼！",
        "如果你在这里呆的时间足够长，你会遇到威廉，一个你在别处一定很熟悉的人。",
        "在城外很容易找到狐狸，它的皮肤可以用来扩大你的血容量。",
        "在森林里很容易找到鹿，它的皮肤可以用来扩大你的血容量。",
        "狼，通常呆在公墓里，你可以用它们的皮肤来扩大你的手枪弹药容量。",
        "熊，又大又脾气暴躁，有时在森林里也能找到，它们的皮肤很好，足以扩大你的猎枪弹药容量。",
        "美洲虎，一种罕见的动物，有时在监狱里会被发现，你可以用它们的皮肤来扩大你的步枪弹药容量。",
    };

    /// <summary>
    /// Prompt pointing the player at a destination position via the minimap. The next field is the
    /// same idea for a target scene instead of a position.
    /// </summary>
    public static string MissionArrivePos = "沿着小地图，到达目的地！";
    public static string MissionArriveScene = "跟随小地图，到达目标场景！";
    /// <summary>
    /// Variant of the destination prompt that also tells the player to accept the mission on
    /// arrival.
    /// </summary>
    public static string MissionAcceptPos = "跟随小地图，到达目的地并接受任务！";
    public static string MissionKillEnemy = "小心，敌人来了！";
    /// <summary>
    /// Generic prompt for winning a mini-game, with no reference to which game.
    /// </summary>
    public static string MissionSmallGame = "赢得小游戏！";
    /// <summary>
    /// Holds exactly the same text as MissionFindHorseCanNotRide, so editing one does not update
    /// the other.
    /// </summary>
    public static string MissionFindHorse = "去，在这个场景中找到马！";
    /// <summary>
    /// Refusal prompt shown without any mission context, unlike the find-horse prompts around it.
    /// </summary>
    public static string CanNotRideHorse = "你不能在这里骑马！";
    public static string MissionFindHorseCanNotRide = "去，在这个场景中找到马！";
    /// <summary>
    /// Prompt requiring the player to travel on horseback, as opposed to the two find-horse prompts
    /// above it.
    /// </summary>
    public static string MissionFindHorseMustRide = "你必须骑马去村落！";

    /// <summary>
    /// Returns the objective text for step index of main mission ID, using a switch on ID and an
    /// if/else chain on index. An ID outside 0 to 16 or an index past a case's last step reaches
    /// the string.Empty return at the end, so the result is never null. For example, ID 2 with
    /// index 3 gives its second kill-all-enemies step, while ID 2 with index 4 gives empty.
    /// </summary>
    public static string GetLittleMissionMainDescribe(int ID, int index)
    {
        // Each case lists its steps from index 0 upward with no gaps. Step counts differ per
        // mission, ranging from 2 in cases 0 and 1 up to 11 in case 13.
        switch (ID)
        {
            // Two steps. Index 0 sends the player to a location tagged with [17B5FF], and index 1
            // is a kill-all step with the target tagged [E71E1D].
            case 0:
                if (index == 0)
                {
                    return "去看看[17B5FF]破房子[-]";
                }
                else if (index == 1)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
            // Any index with no branch in this case lands here and leaves the switch, falling to
            // the string.Empty return below.
            break;

            case 1:
                if (index == 0)
                {
                    return "去玩[36D80F]射击游戏";
                }
                else if (index == 1)
                {
                    return "射击游戏中至少过[E71E1D]2回合[-]";
                }
            break;

            // Four steps that alternate travel and combat: go to the canyon, clear it, cross to
            // its other side, clear again. Steps 1 and 3 return identical text.
            case 2:
                if (index == 0)
                {
                    return "前往[17B5FF]峡谷[-]";
                }
                else if (index == 1)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 2)
                {
                    return "去[17B5FF]峡谷的另一边[-]";
                }
                else if (index == 3)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
            break;

            // Three steps: reach the prison, find the horse, then take it back to the speaker
            // named in MissionMainDescribe slot 3.
            case 3:
                if (index == 0)
                {
                    return "前往[17B5FF]监狱[-]";
                }
                else if (index == 1)
                {
                    return "找到[36D80F]马[-]";
                }
                else if (index == 2)
                {
                    return "把马带给[36D80F]罗斯[-]";
                }
                break;

            // Three steps, one per area (desert, forest, graveyard). Each has the same
            // find-and-shoot wording with only the area name changed.
            case 4:
                if (index == 0)
                {
                    return "找到并射击在[17B5FF]沙漠[-]中的[36D80F]威士忌[-]";
                }
                else if (index == 1)
                {
                    return "找到并射击在[17B5FF]森林[-]中的[36D80F]威士忌[-]";
                }
                else if (index == 2)
                {
                    return "找到并射击在[17B5FF]墓地[-]中的[36D80F]威士忌[-]";
                }
            break;

            // Five steps. Steps 2, 3 and 4 return identical text, so the index advances while the
            // displayed objective stays the same.
            case 5:
                if (index == 0)
                {
                    return "进入[17B5FF]墓地[-]";
                }
                else if (index == 1)
                {
                    return "检查[17B5FF]房子[-]";
                }
                else if (index == 2)
                {
                    return "杀死所有[E71E1D]僵尸[-]";
                }
                else if (index == 3)
                {
                    return "杀死所有[E71E1D]僵尸[-]";
                }
                else if (index == 4)
                {
                    return "杀死所有[E71E1D]僵尸[-]";
                }
            break;

            // Three steps: travel, collect three deer pelts, then return to the merchant who gave
            // the job.
            case 6:
                if (index == 0)
                {
                    return "前往[17B5FF]森林[-]";
                }
                else if (index == 1)
                {
                    return "收集3张[36D80F]鹿皮[-]";
                }
                else if (index == 2)
                {
                    return "返回[36D80F]昆廷[-]";
                }
            break;

            case 7:
                if (index == 0)
                {
                    return "去[17B5FF]监狱[-]";
                }
                else if (index == 1)
                {
                    return "清除[E71E1D]敌人[-]并找到[36D80F]诺里斯[-]";
                }
                else if (index == 2)
                {
                    return "摆脱[E71E1D]敌人[-]并回到[36D80F]查克[-]";
                }
                break;

            // Six steps, the deepest of the short cave missions, alternating check and kill. Step
            // 5 is the only step in this method that targets a boss.
            case 8:
                if (index == 0)
                {
                    return "检查[17B5FF]洞穴[-]";
                }
                else if (index == 1)
                {
                    return "杀死所有[E71E1D]怪物[-]";
                }
                else if (index == 2)
                {
                    return "走进[17B5FF]洞穴[-]深处";
                }
                else if (index == 3)
                {
                    return "杀死所有[E71E1D]怪物[-]";
                }
                else if (index == 4)
                {
                    return "检查[17B5FF]出口区域[-]";
                }
                else if (index == 5)
                {
                    return "杀死[E71E1D]怪物Boss[-]";
                }
            break;

            // Five steps. Steps 0 and 2 both send the player to the forest, and steps 3 and 4 are
            // identical kill-all texts.
            case 9:
                if (index == 0)
                {
                    return "前往[17B5FF]森林[-]";
                }
                else if (index == 1)
                {
                    return "摆脱[E71E1D]敌人[-]";
                }
                else if (index == 2)
                {
                    return "去[17B5FF]森林[-]";
                }
                else if (index == 3)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 4)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
            break;

            // Six steps. Step 0 heads to the graveyard and step 2 enters it. Steps 3 to 5 are the
            // same kill-enemies-and-zombies text.
            case 10:
                if (index == 0)
                {
                    return "前往[17B5FF]墓地[-]";
                }
                else if (index == 1)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 2)
                {
                    return "进入[17B5FF]墓地[-]";
                }
                else if (index == 3)
                {
                    return "杀死所有[E71E1D]敌人和僵尸[-]";
                }
                else if (index == 4)
                {
                    return "杀死所有[E71E1D]敌人和僵尸[-]";
                }
                else if (index == 5)
                {
                    return "杀死所有[E71E1D]敌人和僵尸[-]";
                }
            break;

            // Three steps whose location texts, at index 0 and 2, carry no [17B5FF] tag, unlike
            // the location steps in other cases.
            case 11:
                if (index == 0)
                {
                    return "离开酒吧";
                }
                else if (index == 1)
                {
                    return "杀死所有在镇上的[E71E1D]人[-] ";
                }
                else if (index == 2)
                {
                    return "离开城镇";
                }
            break;

            case 12:
                if (index == 0)
                {
                    return "去看看酒吧外发生了什么事";
                }
                else if (index == 1)
                {
                    return "杀死出现的 [E71E1D]凶恶的动物[-]";
                }
                else if (index == 2)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 3)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
            break;

            // Eleven steps, indices 0 to 10, the longest main mission. After an opening step they
            // repeat one pattern three times: check an area, clear enemies and talk to the cowboy,
            // bring him back. The areas are the graveyard, prison and forest, with the same
            // clear-and-talk text at 3, 6 and 9.
            case 13:
                if (index == 0)
                {
                    return "去找别处找 [36D80F]3个丢失的牛仔[-]";
                }
                else if (index == 1)
                {
                    return "杀死峡谷中的[E71E1D]敌人[-]";
                }
                else if (index == 2)
                {
                    return "检查[17B5FF]墓地去寻找[36D80F]丢失的牛仔[-][-]";
                }
                else if (index == 3)
                {
                    return "清除[E71E1D]敌人[-]并与 [36D80F]丢失的牛仔[-]对话";
                }
                else if (index == 4)
                {
                    return "带回[36D80F]丢失的牛仔[-] ";
                }
                else if (index == 5)
                {
                    return "检查[17B5FF]监狱[-]去找到另一个[36D80F]丢失的牛仔[-]";
                }
                else if (index == 6)
                {
                    return "清除[E71E1D]敌人[-]并与 [36D80F]丢失的牛仔[-]对话";
                }
                else if (index == 7)
                {
                    return "带回[36D80F]丢失的牛仔[-] ";
                }
                else if (index == 8)
                {
                    return "检查[17B5FF]森林[-]去找到最后一个[36D80F]丢失的牛仔[-][-]";
                }
                else if (index == 9)
                {
                    return "清除[E71E1D]敌人[-]并与 [36D80F]丢失的牛仔[-]对话";
                }
                else if (index == 10)
                {
                    return "带回[36D80F]丢失的牛仔[-] ";
                }
                break;

            // Four steps that all return the same kill-animals-and-collect-pelts text, so the text
            // alone cannot tell which step is active.
            case 14:
                if (index == 0)
                {
                    return "杀死所有[E71E1D]动物[-]并收集它们的[36D80F]皮[-]";
                }
                else if (index == 1)
                {
                    return "杀死所有[E71E1D]动物[-]并收集它们的[36D80F]皮[-]";
                }
                else if (index == 2)
                {
                    return "杀死所有[E71E1D]动物[-]并收集它们的[36D80F]皮[-]";
                }
                else if (index == 3)
                {
                    return "杀死所有[E71E1D]动物[-]并收集它们的[36D80F]皮[-]";
                }
                break;

            // Seven steps. Steps 0 to 2 mirror case 0, step 3 sends the player back to the
            // mission's speaker mid-mission, and steps 4 to 6 are further identical kill-all
            // texts.
            case 15:
                if (index == 0)
                {
                    return "前往并检查[17B5FF]破房子[-]";
                }
                else if (index == 1)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 2)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 3)
                {
                    return "某种似曾相识的感觉？回到[36D80F]弗兰克[-]";
                }
                else if (index == 4)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 5)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 6)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
            break;

            // Five steps, all the same kill-all-enemies text.
            case 16:
                if (index == 0)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 1)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 2)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 3)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 4)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
            break;
        }

        // The single fallback for both an unknown ID and an unknown step. An empty string, never
        // null, is how this method signals that no text exists.
        return string.Empty;
    }
    
    /// <summary>
    /// Branch-mission counterpart of GetLittleMissionMainDescribe, with the same shape and the same
    /// string.Empty fallback for IDs outside 0 to 16 or steps past a case's end. For example, ID 7
    /// with index 2 gives the return-to-merchant text, and ID 7 with index 3 gives empty.
    /// </summary>
    public static string GetLittleMissionBranchDescribe(int ID, int index)
    {
        // Cases 0 to 3 have two steps each, going to a mini-game and then meeting its target.
        // Later cases are multi-step field missions.
        switch (ID)
        {
            // Step 1 asks for two wins, the same game the first text in
            // SpecialMissionBranchDescibe1 limits by rounds.
            case 0:
                if (index == 0)
                {
                    return "去玩[36D80F]二十一点[-]";
                }
                else if (index == 1)
                {
                    return "玩[36D80F]二十一点[-]并赢 [E71E1D]2局[-]";
                }
            break;

            case 1:
                if (index == 0)
                {
                    return "去[36D80F]飞镖游戏";
                }
                else if (index == 1)
                {
                    return "在[E71E1D]4局内[-]完成飞镖游戏";
                }
            break;

            case 2:
                if (index == 0)
                {
                    return "去[36D80F]骑手[-]游戏";
                }
                else if (index == 1)
                {
                    return "在比赛中至少赢[E71E1D]银奖[-]";
                }
            break;

            case 3:
                if (index == 0)
                {
                    return "去[36D80F]快速拔枪游戏";
                }
                else if (index == 1)
                {
                    return "通过快速拔枪游戏的所有[E71E1D]5轮[-]";
                }
            break;

            // Four steps. Steps 1 to 3 share one kill-all text, so only the index tells the waves
            // apart.
            case 4:
                if (index == 0)
                {
                    return "去[17B5FF]森林[-]";
                }
                else if (index == 1)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 2)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 3)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
            break;

            case 5:
                if (index == 0)
                {
                    return "去[17B5FF]墓地[-]";
                }
                else if (index == 1)
                {
                    return "杀死所有[E71E1D]敌人和僵尸[-]";
                }
                else if (index == 2)
                {
                    return "杀死所有[E71E1D]敌人和僵尸[-]";
                }
                else if (index == 3)
                {
                    return "杀死所有[E71E1D]敌人和僵尸[-]";
                }
            break;

            // Four steps. Steps 1 and 2 are both the collect-five-wolf-pelts text, and step 3
            // returns to the merchant.
            case 6:
                if (index == 0)
                {
                    return "进入[17B5FF]墓地[-]";
                }
                else if (index == 1)
                {
                    return "收集5张[36D80F]狼皮[-]";
                }
                else if (index == 2)
                {
                    return "收集5张[36D80F]狼皮[-]";
                }
                else if (index == 3)
                {
                    return "返回[36D80F]昆廷[-]";
                }
            break;

            case 7:
                if (index == 0)
                {
                    return "去[17B5FF]森林[-]";
                }
                else if (index == 1)
                {
                    return "收集1张[36D80F]熊皮[-]";
                }
                else if (index == 2)
                {
                    return "返回[36D80F]昆廷[-]";
                }
            break;

            // Three steps. Unlike the other pelt steps, the pelt name at step 1 is wrapped in the
            // [17B5FF] tag rather than [36D80F].
            case 8:
                if (index == 0)
                {
                    return "去[17B5FF]监狱[-]";
                }
                else if (index == 1)
                {
                    return "收集1张[17B5FF]美洲豹皮[-]";
                }
                else if (index == 2)
                {
                    return "返回[36D80F]昆廷[-]";
                }
            break;

            // Eight steps, indices 0 to 7. The search starts in the graveyard, step 3 moves it to
            // the cave, and step 7 returns to the brother named in MissionBranchDescribe slot 9.
            case 9:
                if (index == 0)
                {
                    return "去[17B5FF]墓地[-]";
                }
                else if (index == 1)
                {
                    return "杀死所有[E71E1D]僵尸";
                }
                else if (index == 2)
                {
                    return "去并寻找[36D80F]查克[-]";
                }
                else if (index == 3)
                {
                    return "查克不在这，去[17B5FF]洞穴[-]";
                }
                else if (index == 4)
                {
                    return "杀死所有[E71E1D]怪物[-]";
                }
                else if (index == 5)
                {
                    return "寻找[36D80F]查克[-]";
                }
                else if (index == 6)
                {
                    return "清除 [E71E1D]怪物[-]并与[36D80F]查克[-]对话";
                }
                else if (index == 7)
                {
                    return "摆脱[E71E1D]怪物[-]并回到[36D80F]诺里斯[-]";
                }
            break;

            // Six steps. Step 0 checks the cave, step 2 goes deeper, and steps 1, 3, 4 and 5 are
            // the same kill text.
            case 10:
                if (index == 0)
                {
                    return "去检查[17B5FF]洞穴[-]";
                }
                else if (index == 1)
                {
                    return "杀死所有[E71E1D]敌人和怪物[-]";
                }
                else if (index == 2)
                {
                    return "进入 [17B5FF]洞穴[-]更深处";
                }
                else if (index == 3)
                {
                    return "杀死所有[E71E1D]敌人和怪物[-]";
                }
                else if (index == 4)
                {
                    return "杀死所有[E71E1D]敌人和怪物[-]";
                }
                else if (index == 5)
                {
                    return "杀死所有[E71E1D]敌人和怪物[-]";
                }
            break;

            // Five steps, each with the same three-minute zombie text. The timing lives only in
            // the text, not in any code here.
            case 11:
                if (index == 0)
                {
                    return "3分钟之内杀死所有[E71E1D]僵尸[-]";
                }
                else if (index == 1)
                {
                    return "3分钟之内杀死所有[E71E1D]僵尸[-]";
                }
                else if (index == 2)
                {
                    return "3分钟之内杀死所有[E71E1D]僵尸[-]";
                }
                else if (index == 3)
                {
                    return "3分钟之内杀死所有[E71E1D]僵尸[-]";
                }
                else if (index == 4)
                {
                    return "3分钟之内杀死所有[E71E1D]僵尸[-]";
                }
            break;

            // Seven steps of identical three-minute monster text, the most waves among cases 11 to
            // 13.
            case 12:
                if (index == 0)
                {
                    return "3分钟之内杀死所有[E71E1D]怪物[-]";
                }
                else if (index == 1)
                {
                    return "3分钟之内杀死所有[E71E1D]怪物[-]";
                }
                else if (index == 2)
                {
                    return "3分钟之内杀死所有[E71E1D]怪物[-]";
                }
                else if (index == 3)
                {
                    return "3分钟之内杀死所有[E71E1D]怪物[-]";
                }
                else if (index == 4)
                {
                    return "3分钟之内杀死所有[E71E1D]怪物[-]";
                }
                else if (index == 5)
                {
                    return "3分钟之内杀死所有[E71E1D]怪物[-]";
                }
                else if (index == 6)
                {
                    return "3分钟之内杀死所有[E71E1D]怪物[-]";
                }
            break;

            // Six steps of identical three-minute enemy text.
            case 13:
                if (index == 0)
                {
                    return "3分钟之内杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 1)
                {
                    return "3分钟之内杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 2)
                {
                    return "3分钟之内杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 3)
                {
                    return "3分钟之内杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 4)
                {
                    return "3分钟之内杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 5)
                {
                    return "3分钟之内杀死所有[E71E1D]敌人[-]";
                }
            break;

            // Five steps. Steps 0 and 2 differ only by a space before the tag, and step 4 returns
            // to the stranger who gave the mission.
            case 14:
                if (index == 0)
                {
                    return "去 [17B5FF]森林[-]并找到另一个陌生人";
                }
                else if (index == 1)
                {
                    return "杀死所有在路上的[E71E1D]敌人[-]";
                }
                else if (index == 2)
                {
                    return "去[17B5FF]森林[-]并找到另一个陌生人";
                }
                else if (index == 3)
                {
                    return "杀死所有[E71E1D]敌人[-]并找到另一个陌生人";
                }
                else if (index == 4)
                {
                    return "回到陌生人";
                }
            break;

            // Eight steps. Steps 0 and 1 are both check-the-cave, steps 2 to 6 mix entering deeper
            // with kill-and-check-drops, and step 7 returns to the merchant.
            case 15:
                if (index == 0)
                {
                    return "检查[17B5FF]洞穴[-]";
                }
                else if (index == 1)
                {
                    return "检查[17B5FF]洞穴[-]";
                }
                else if (index == 2)
                {
                    return "杀死所有[E71E1D]敌人[-]并检查掉落";
                }
                else if (index == 3)
                {
                    return "进入 [17B5FF]洞穴[-]更深处";
                }
                else if (index == 4)
                {
                    return "杀死所有[E71E1D]敌人[-]并检查掉落";
                }
                else if (index == 5)
                {
                    return "杀死所有[E71E1D]敌人[-]并检查它们的掉落";
                }
                else if (index == 6)
                {
                    return "杀死所有[E71E1D]敌人[-]并检查它们的掉落";
                }
                else if (index == 7)
                {
                    return "返回[36D80F]昆廷[-]";
                }
            break;

            // Ten steps, indices 0 to 9, the longest branch mission. Return-to-the-speaker texts
            // appear at 4, 8 and 9, with kill-all waves at 1 to 3 and 5 to 7, so indices 8 and 9
            // show the same text.
            case 16:
                if (index == 0)
                {
                    return "去[17B5FF]墓地[-]";
                }
                else if (index == 1)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 2)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 3)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 4)
                {
                    return "回到[36D80F]弗兰克[-]";
                }
                else if (index == 5)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 6)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 7)
                {
                    return "杀死所有[E71E1D]敌人[-]";
                }
                else if (index == 8)
                {
                    return "回到[36D80F]弗兰克[-]";
                }
                else if (index == 9)
                {
                    return "回到[36D80F]弗兰克[-]";
                }
            break;
        }

        // Same fallback as the main-mission lookup: empty, never null, for any ID or step with no
        // text.
        return string.Empty;
    }
}
