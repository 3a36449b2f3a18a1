/*
 * Holds the game's static UI resources and an exact-match table that maps English interface
 * strings to Chinese ones for an NGUI-based interface. The load coroutine, called on the single
 * shared instance, fills the table and then loads a UIFont from an asset bundle packed inside the
 * application. It marks loading done only when that font is found. transLang looks strings up in
 * the table and passes through anything it does not find, so before load has run every text comes
 * back unchanged. The remaining helpers copy a label's settings onto a new label, log the labels,
 * sprites, buttons or child objects under a GameObject, or set static flags from the string "1".
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AssetsManager
{
    public static Font defaultFont;
    /// <summary>
    /// Set only at the end of load, and true only when the bundle yielded a UIFont; while it is
    /// true, later load calls return at once without touching the table again.
    /// </summary>
    public static bool loaded;
    /// <summary>
    /// Created by the static initializer; getInstance returns this one object, which is the
    /// instance that load, setAsWhite and setAsBillingWhite run on.
    /// </summary>
    private static AssetsManager manager = new AssetsManager();
    /// <summary>
    /// Keys are compared by exact string equality, so case, spaces, \n and \r all have to match the
    /// text being translated.
    /// </summary>
    private static Hashtable transMap = new Hashtable();
    public static UIFont defaultUiFont;
    public static UIFont orignUiFont;
    /// <summary>
    /// Starts true and changes only when setAsWhite is called, becoming false for any argument
    /// other than "1".
    /// </summary>
    public static bool isWhite = true;
    public static bool showStore = false;
    public static bool isAutoEnter = false;
    public static bool showSpecialOffer = false;
    public static bool showBuyDialog = false;
    /// <summary>
    /// Starts true and changes only through setAsBillingWhite, using the same rule as isWhite.
    /// </summary>
    public static bool isBillingWhite = true;

    /// <summary>
    /// Coroutine, so it must be driven by StartCoroutine; it yields once while the bundle request
    /// is in flight and finishes on the frame after that request completes.
    /// </summary>
    public IEnumerator load()
    {
        Debug.Log("load assets");
        if (AssetsManager.loaded)
        {
            yield break;
        }
        // Runs before the font request, so translations are available even if the font fails to
        // load; Hashtable.Add throws on a key already present, so this must not run twice against
        // the same table.
        AssetsManager.initTransMap();
        // A jar:file URL reads an entry inside an archive: Application.dataPath names the package
        // file, and the path after '!' is the entry within it.
        WWW course = new WWW("jar:file://" + Application.dataPath + "!/assets/assetbundles/font/heiti.assetbundle");
        yield return course;
        // On error the coroutine stops with loaded still false and defaultUiFont unchanged.
        if (!string.IsNullOrEmpty(course.error))
        {
            Debug.Log("load assets fail." + course.error);
            yield break;
        }
        // The as cast gives null if the bundle has no asset of that name or it is not a UIFont,
        // and that null is what leaves loaded false below.
        AssetsManager.defaultUiFont = course.assetBundle.Load("heiti", typeof(UIFont)) as UIFont;
        UILabel.defultFont = AssetsManager.defaultFont;
        AssetsManager.loaded = AssetsManager.defaultUiFont != null;
        Debug.Log("load font" + (AssetsManager.defaultUiFont == null ? "fail" : "success" + AssetsManager.defaultUiFont));
    }
    public static AssetsManager getInstance()
    {
        return AssetsManager.manager;
    }

    /// <summary>
    /// Returns null for null, the mapped translation when the text is a key, and otherwise the
    /// input string itself, so callers can always display the result.
    /// </summary>
    public static string transLang(string text)
    {
        if (text == null)
        {
            return null;
        }
        // Both log lines swap one character for another, so the printed length equals the real
        // one; for example "MAIN\nQUEST" logs as |MAIN+QUEST|10, which shows where the line breaks
        // are.
        Debug.Log("|" + text.Replace("\n","+") + "|" + text.Length);
        Debug.Log("|" + text.Replace("\r", "_") + "|" + text.Length);
        // The Hashtable indexer returns null for a missing key rather than throwing, so a miss
        // reaches the pass-through branch.
        string result = AssetsManager.transMap[text] as string;
        if (result == null)
        {
            return text;
        }
        else
        {
            return result;
        }
    }


    /// <summary>
    /// Fills the table with fixed pairs and is called only from load; each Add throws if the key
    /// already exists, so every key listed here has to be distinct.
    /// </summary>
    private static void initTransMap()
    {
        transMap.Add("STORE","商城");
        // The trailing newline makes this a different key from "STORE", so both label forms get
        // translated.
        transMap.Add("STORE\n","商城\n");
        transMap.Add("EQUIPPED","已装备");
        transMap.Add("EQUIP","装备");
        transMap.Add("BUY","购买");
        transMap.Add("CLOTHES","衣服");
        transMap.Add("WEAPONS","武器");
        transMap.Add("HORSES","马");
        transMap.Add("SUPPLIES","补给");
        transMap.Add("COMPLETE","完成");
        transMap.Add("CHESTS","箱子");
        transMap.Add("<BACK","返回");
        transMap.Add("UPGRADE","升级");
        transMap.Add("QUEST","任务");
        transMap.Add("MAIN\nQUEST","主线\n任务");
        transMap.Add("SIDE\nQUEST","支线\n任务");
        transMap.Add("DAILY\nQUEST","日常\n任务");
        transMap.Add("MAP","地图");
        transMap.Add("PACKAGE","背包");
        transMap.Add("PAUSED","暂停");
        transMap.Add("ACHIEVEMENTS","成就");
        transMap.Add("CHARACTERS","角色");
        transMap.Add("MAIN MENU","主菜单");
        transMap.Add("MUSIC","音乐");
        transMap.Add("SOUND","音效");
        transMap.Add("NOTIFICATION","通知");
        transMap.Add("OPTIONS","选项");
        transMap.Add("LOADING","加载中");
        transMap.Add("TRACK","追踪");
        transMap.Add("(NEW)","(新)");
        transMap.Add("REPLAY","重新开始");
        transMap.Add("TRACKING...","进行中...");
        transMap.Add("DIAMONDS","宝石");
        transMap.Add("GOLDS","金币");
        transMap.Add("POWER","威力");
        transMap.Add("RANGE","范围");
        transMap.Add("RELOAD","装填");
        transMap.Add("AMMO","弹药");
        transMap.Add("FIRE RATE","射速");
        transMap.Add("USE","使用");
        transMap.Add("EXPAND","扩容");
        transMap.Add("Defense Value:","防御力：");
        transMap.Add("No special ability.","无特殊能力。");
        transMap.Add("SELL","出售");
        transMap.Add("FREE","免费");
        transMap.Add("CAPACITY:","容量：");
        transMap.Add("OWNED:","拥有：");
        transMap.Add("REFRESH NOW","立即刷新");
        transMap.Add("REFRESH AFTER","刷新倒计时");
        transMap.Add("TREASURES:","珍品");
        transMap.Add("SPEED:","速度：");
        transMap.Add("STAMINA:","耐力：");
        transMap.Add("ACCEL:","加速：");
        transMap.Add("VIP","会员");
        transMap.Add("VIP LEVEL","会员等级");
        transMap.Add("Current Perks","当前津贴");
        transMap.Add("Next Lv Perks","下一级津贴");
        transMap.Add("Spend Golds or Diamonds to gain VIP points!","花费金币或者钻石获得会员积分！");
        transMap.Add("DAILY BONUS","每日签到");
        transMap.Add("CLAIMED","已领取");
        transMap.Add("CLAIM","领取");
        transMap.Add("Howdy, cowboy! Come back everyday to claim your rewards!","你好，牛仔！ 每天回来领取奖励！");
        transMap.Add("SPECIAL OFFER","特别优惠");
        transMap.Add("TIME LEFT","剩余时间");
        // Multi-line keys keep every \r\n, including the last one, so only text with exactly these
        // line endings matches.
        string key= "Welcome to the west world.\r\nThere's something you need to know to survive in here.\r\nGet to the target location.\r\n";
        transMap.Add(key,"欢迎来到西部世界。\r\n在这里生存你有一些东西需要知道。\r\n达到目标位置。");
        transMap.Add("Swipe to move","滑动移动");
        transMap.Add("Swipe to look","滑动查看");
        transMap.Add("Shoot the enemy","射击敌人");
        transMap.Add("Draw your gun","拔出你的枪");
        transMap.Add("You\'re out of ammo.\r\nGo and buy a shotgun!","你没有子弹了。\n去买把猎枪！");
        transMap.Add("Kill the enemy","杀掉敌人");
        transMap.Add("Go check what he drops.","去查看掉落了什么。");
        transMap.Add("Luckily, it\'s a blood vial.","太幸运了，是个血瓶。");
        transMap.Add("Use the blood vial to recover.","使用血瓶恢复。");
        transMap.Add("Of course, you need a ride in the west\r.","当然，在西部你需要\r\n一匹马。");
        transMap.Add("Follow the map and get to the town\r.","跟随地图到达城镇。");
        // The key ends in "\r." so a plain "This is the west." misses, and transLang returns it
        // untranslated.
        transMap.Add("This is the west\r.","这里是西部。");
        transMap.Add("You\'re not new here I believe.","我相信你是第一次来这里。");
        transMap.Add("But do you remember how you got here?\r","但是还记得你是怎么来到这里的吗？");
        transMap.Add("And what are you looking for?\r","你在寻找什么?\r");
        transMap.Add("reload","装载");
        transMap.Add("EXTRA TARGETS:","额外目标");
        transMap.Add("REWARD:","奖励");
        transMap.Add("EXTRA:","额外");
        transMap.Add("ACCEPT","接受");
        transMap.Add("ACCEPTED","已接受");
        transMap.Add("MISSION","任务");
        transMap.Add("Quick buy ammo here.","这里快速购买子弹");
        // Bracketed hex codes and [-] are NGUI inline colour markup; the value keeps the same tags
        // so the translated text is coloured the same way.
        key = "Welcome, cowboy, to the lucky chests!\r\n\r\nHere are [E71E1D]4 types of chests[-] for you to invest, each one has tons of different treasures, go and take a chance!\r\n\r\nThe treasures in each chests will [F3A324]refresh[-] in a certain time, if you don\'t want or need them right now, a little refresh might change your mind.\r\n\r\nIf you find supply items in the chest while your package is full, you have to [F3A324]drop[-] them or come back to claim them [F3A324]later[-].";
        string value="欢迎来到幸运宝箱！\r\n\r\n这里有[E71E1D]4种宝箱[-]供你选择，每一种都有大量的不同的宝藏，去抓住机会！\r\n\r\n每个宝箱的宝藏会在一定的时间内[F3A324]刷新[-]， 如果你不想要或者现在不需要，一个小刷新或许能改变你的想法。\r\n\r\n如果发现供应品但是你的背包已满时，你不得不[F3A324]丢掉[-]它们或者[F3A324]稍后[-]回来领取。";
        transMap.Add(key,value);
        transMap.Add("You haven\'t got any side quest yet! \nGo complete some main quest!","你当前还没有支线任务！\n去完成主线任务吧！");
        transMap.Add("GIVE UP","放弃");
        transMap.Add("OK","确定");
        transMap.Add("CANCEL","取消");
        transMap.Add("YES","是的");
        transMap.Add("NO","不");
        transMap.Add("MORE GAMES","更多游戏");
        transMap.Add("EXIT THE GAME?","退出游戏？");
        transMap.Add("You need these resources:","你需要这些资源：");
        transMap.Add("WEAPON UPGRADE","武器升级");
        transMap.Add("Come back everyday to take your vip bouns!","每天记得回来领取你的会员福利！");
        transMap.Add("VIP Daily Bonus","每日会员福利");
        transMap.Add("AMOUNTS","数量");
        transMap.Add("EXPAND PACKAGE","背包扩容");
        transMap.Add("QUICK DRAW","快速拔枪");
        transMap.Add("Draw your gun, fire your enemy!","拔出你的枪，射击敌人！");
        transMap.Add("BET:","下注：");
        transMap.Add("QUIT","退出");
        transMap.Add("Finished Round:","完成回合：");
        // Listed as well as "BET:" because lookups are case-sensitive; "Get:" and "GET:" below are
        // paired for the same reason.
        transMap.Add("Bet:","下注：");
        transMap.Add("Get:","获得：");
        transMap.Add("GET:","获得：");
        transMap.Add("LEAVE","离开");
        transMap.Add("Tap at the right time to draw!","在正确的时机点击拔枪！");
        transMap.Add("LEFT","剩余");
        transMap.Add("Do you really want to give up?","你真的想放弃吗？");
        transMap.Add("Simple 301 rule, fly the darts!","简单的301规则，飞镖！");
        transMap.Add("1 PLAYER","1个玩家");
        transMap.Add("2 PLAYER","2个玩家");
        transMap.Add("1P","玩家1");
        transMap.Add("2P","玩家2");
        key = "- Get higher points without exceeding 21 to win\r\n- Hit: take another card\r\n- Stand: end your turn\r\n- Double: double wager, take a single card and end your turn\r";
        transMap.Add(key,"- 在不超过21分的情况下获得更高的分数以获胜\r\n- 要牌：再要1张牌\r\n- 停牌：不再要牌\r\n- 加倍：双倍下注，用一张牌结束你的回合\r");
        transMap.Add("RULES","规则");
        transMap.Add("10 Points","10点");
        transMap.Add("1 or 11 Points","1点或11点");
        transMap.Add("BLACK JACK","21点");
        transMap.Add("BET","下注");
        transMap.Add("BLACKJACK","21点");
        transMap.Add("PLAY","开始");
        transMap.Add("Come and play some cards, cowboy!","牛仔，过来玩牌！");
        transMap.Add("PLAYER:","玩家：");
        transMap.Add("DEALER:","庄家：");
        transMap.Add("DOUBLE","加倍");
        transMap.Add("HIT","要牌");
        transMap.Add("STAND","停牌");
        transMap.Add("DARTS","飞镖");
        transMap.Add("READY","准备");
        transMap.Add("DRAW","拔枪");
        transMap.Add("TIME:","时间");
        transMap.Add("Ready","准备");
        transMap.Add("Go!","出发");
        transMap.Add("Follow the light, finish the ride!","跟随着光圈，完成骑行！");
        transMap.Add("THE RANGE RIDER!","距离骑手");
        transMap.Add("SHOOT MISS","没打中");
        transMap.Add("BUST","打破");
        transMap.Add("TIME LEFT:","剩余时间:");
        transMap.Add("ROUND:","回合:");
        transMap.Add("TARGET:","目标:");
        transMap.Add("SCORE:","得分:");
        transMap.Add("SHOOT\'EM UP!","射击！");
        transMap.Add("Shoot the target, win the prize!","射击目标，赢得奖励！");
        transMap.Add("HEADSHOT","爆头");
        transMap.Add("Your profit:","收益:");
        transMap.Add("CAPACITY","容量");
        transMap.Add("You can replay completed quests here to make more money and resources.","你可以在这里重做完成的任务，以获得更多的金钱和资源。");
        transMap.Add("Now you\'ve got some side quests, go check it out!","你现在有支线任务了，去看看吧！");
        transMap.Add("Are you sure to give up the quest!","你确定要放弃这个任务吗？");
        transMap.Add("RETRY","重试");
        transMap.Add("CONTINUE","继续");
        transMap.Add("You\'ve got enough gold for a better gun, why not try it out!","你有足够的金子买一把更好的枪，为什么不试试呢！");
        transMap.Add("Pay half of your bet to buy insurance, if dealer get a blackjack, you can take back your bet.","支付一半赌注购买保险，如果庄家得到21点，你可以收回你的赌注。");
        transMap.Add("INSURANCE?","保险？");
        transMap.Add("GOT IT","知道了");
        transMap.Add("NOTICE","通知");
        transMap.Add("It\'s okay to give up sometimes, go finish the main quest first！","有时候放弃也是可以的，先完成主要任务吧！");
        transMap.Add("REST","休息");
        transMap.Add("DROP","扔掉");
        transMap.Add("LATER","稍后");
        transMap.Add("Sorry, your package is full!","抱歉，你的背包已满！");
        transMap.Add("OPEN","打开");
        transMap.Add("DAMAGE:","伤害:");
        transMap.Add("RANGE:","范围:");
        transMap.Add("You need to download some resources for this area!(Wifi connection suggested)","这个地图需要下载一些资源!");
        transMap.Add("DOWNLOAD","下载");
        transMap.Add("ENTER","进入");
        transMap.Add("SKIP","跳过");
        transMap.Add("It\'s dangerous to go alone, take this!","一个人去很危险，拿着这个!");
        transMap.Add("FREE GOLDS","免费金币");
        transMap.Add("Gold","金币");
    }

    /// <summary>
    /// Keeps the original label's overflow setting by passing it to the two-argument overload.
    /// </summary>
    public static UILabel replace(UILabel label)
    {
        return AssetsManager.replace(label, label.overflowMethod);
    }

    /// <summary>
    /// Adds a second UILabel to the same GameObject and copies the original's text, font, layout,
    /// anchors and effects onto it; overflow replaces the original's overflow method, and the new
    /// label is returned.
    /// </summary>
    public static UILabel replace(UILabel label, UILabel.Overflow overflow)
    {
        // Both labels share one GameObject and therefore one transform, so the position copy below
        // leaves the position as it is.
        UILabel uiLabel = NGUITools.AddWidget<UILabel>(label.gameObject);
        uiLabel.text = label.text;
        uiLabel.bitmapFont = label.bitmapFont;
        uiLabel.fontSize = label.fontSize;
        uiLabel.transform.position = label.transform.position;
        uiLabel.pivot = label.pivot;
        uiLabel.applyGradient = label.applyGradient;
        uiLabel.effectDistance = label.effectDistance;
        uiLabel.rawPivot = label.rawPivot;
        Debug.Log("xxxx " + uiLabel.depth + "," + label.depth);
        // The original label takes the new label's depth, not the reverse, so afterwards both
        // labels share one depth value.
        label.depth = uiLabel.depth;
        uiLabel.shrinkToFit = label.shrinkToFit;
        uiLabel.spacingX = label.spacingX;
        uiLabel.spacingY = label.spacingY;
        uiLabel.drawRegion = label.drawRegion;
        uiLabel.color = label.color;
        uiLabel.name = label.name;
        uiLabel.leftAnchor = label.leftAnchor;
        uiLabel.rightAnchor = label.rightAnchor;
        uiLabel.topAnchor = label.topAnchor;
        uiLabel.bottomAnchor = label.bottomAnchor;
        uiLabel.effectColor = label.effectColor;
        uiLabel.lineWidth = label.lineWidth;
        uiLabel.width = label.width;
        uiLabel.overflowMethod = overflow;
        uiLabel.alignment = label.alignment;
        uiLabel.effectStyle = label.effectStyle;
        return uiLabel;
    }

    /// <summary>
    /// Logs the name and text of every UILabel on the object, then of every UILabel found by
    /// GetComponentsInChildren, with bars around the text so leading and trailing whitespace shows
    /// in the log.
    /// </summary>
    public static void printLabel(GameObject gameObject)
    {
        Debug.Log("uvulog print");
        Component[] components = gameObject.GetComponents<UILabel>();
        Component[] array = components;
        for (int i = 0; i < array.Length; i++)
        {
            UILabel uiLabel = array[i] as UILabel;
            Debug.Log(string.Concat(new string[]
            {
                "uvulog ",
                uiLabel.name,
                " |",
                uiLabel.text,
                "|"
            }));
        }
        // GetComponentsInChildren also returns components on gameObject itself and skips inactive
        // children, so labels on the root are logged a second time.
        components = gameObject.GetComponentsInChildren<UILabel>();
        array = components;
        for (int i = 0; i < array.Length; i++)
        {
            UILabel uiLabel2 = array[i] as UILabel;
            Debug.Log(string.Concat(new string[]
            {
                "uvulog ",
                uiLabel2.name,
                " |",
                uiLabel2.text,
                "|"
            }));
        }
    }

    /// <summary>
    /// Logs sprite names in the same two passes as printLabel, so sprites on the root object appear
    /// twice.
    /// </summary>
    public static void printSprite(GameObject gameObject)
    {
        Debug.Log("uvulog print");
        Component[] components = gameObject.GetComponents<UISprite>();
        Component[] array = components;
        for (int i = 0; i < array.Length; i++)
        {
            UISprite uiSprite2 = array[i] as UISprite;
            Debug.Log("uvulog " + uiSprite2.name);
        }
        components = gameObject.GetComponentsInChildren<UISprite>();
        array = components;
        for (int i = 0; i < array.Length; i++)
        {
            UISprite uiSprite = array[i] as UISprite;
            Debug.Log("uvulog " + uiSprite.name);
        }
    }

    /// <summary>
    /// Assumes every button has a UILabel on itself or on a child; GetComponentInChildren returns
    /// null otherwise, and reading text from it throws.
    /// </summary>
    public static void printButton(GameObject gameObject)
    {
        Debug.Log("uvulog print");
        Component[] components = gameObject.GetComponents<UIButton>();
        Component[] array = components;
        for (int i = 0; i < array.Length; i++)
        {
            UIButton uiButton2 = array[i] as UIButton;
            Debug.Log(string.Concat(new string[]
            {
                "uvulog ",
                uiButton2.name,
                "|",
                uiButton2.GetComponentInChildren<UILabel>().text
            }));
        }
        components = gameObject.GetComponentsInChildren<UIButton>();
        array = components;
        for (int i = 0; i < array.Length; i++)
        {
            UIButton uiButton = array[i] as UIButton;
            Debug.Log(string.Concat(new string[]
            {
                "uvulog ",
                uiButton.name,
                "|",
                uiButton.GetComponentInChildren<UILabel>().text
            }));
        }
    }

    /// <summary>
    /// Walks the transform hierarchy depth-first and logs each object's name before those of its
    /// children, so a parent always appears above its descendants.
    /// </summary>
    public static void printObject(GameObject obj)
    {
        Debug.Log("uvulogobj " + obj.name);
        // Iterates by hand in the same way as foreach, disposing the enumerator in finally even if
        // a recursive call throws.
        IEnumerator enumerator = obj.transform.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                Transform transform = (Transform)enumerator.Current;
                AssetsManager.printObject(transform.gameObject);
            }
        }
        finally
        {
            IDisposable disposable;
            if ((disposable = (enumerator as IDisposable)) != null)
            {
                disposable.Dispose();
            }
        }
    }

    public void setAsWhite(string flag)
    {
        // Only the exact string "1" gives true; "true", " 1" or an empty string give false, and a
        // null flag throws.
        AssetsManager.isWhite = flag.Equals("1");
        Debug.Log("uvulog is white " + AssetsManager.isWhite);
    }

    public void setAsBillingWhite(string flag)
    {
        AssetsManager.isBillingWhite = flag.Equals("1");
        Debug.Log("uvulog is isBillingWhite " + AssetsManager.isBillingWhite);
    }
}
