/*
 * Holds the game's Simplified Chinese interface text as public static strings and string arrays,
 * with no methods, so other code reads every value directly through the class name. Single strings
 * cover one-off messages. Arrays group related lines that are picked by position, so each array's
 * order is part of its meaning. None of the fields is readonly, so any code can replace a string
 * or a whole array at run time, and every later reader sees the change.
 */
using UnityEngine;

/// <summary>
/// Declares no instance members, so an instance carries no data and all use goes through the static
/// fields.
/// </summary>
public class TextCNY
{
	/// <summary>
	/// Like every field below, this is a mutable static, so assigning a new value changes the text
	/// for all code that reads it afterwards.
	/// </summary>
	public static string RANKED_PLAY_IS_UNAVAILIABLE = "排名打法是无法在这个时候。";

	public static string PLAY_RANKED_GAME_NOW = "现在玩免费游戏排名。";

	public static string MY_RANK = "我的排名";

	public static string RANK_UP = "你的排名有所提升！";

	public static string WINS_NEEDED = "赢得更多的战斗，以提高您的排名。";

	public static string RANK_DOWN = "你已经被贬秩！";

	public static string RESOURCES_REFRESHED = "资源已经因为你的胜利刷新。";

	public static string lev15Req = string.Empty;

	public static string VipRequiresYellowDiamond = "VIP仅限黄钻玩家。";

	/// <summary>
	/// The %1 token is stored as-is and nothing in this class replaces it, so showing the string
	/// unchanged would display the literal %1.
	/// </summary>
	public static string minimumCards = "你需要至少%1个飞船来战斗。";

	public static string battleBoosts = "选择一个增强将对你下面五次侵袭有效。";

	public static string boostsDarkMatter = "为了不错过增强物，请确保你在进入战斗时有足够的暗物质。";

	public static string activeBoost = "增强物有效中";

	public static string getBoost = "解锁后将对5场战斗有效\n5";

	/// <summary>
	/// The minus sign is already in the text, so a value put in place of %1 that carried its own
	/// sign would show twice, as in -%1 with -3 becoming --3.
	/// </summary>
	public static string energyUse = "-%1能量";

	public static string energyGain = "+%1能量";

	/// <summary>
	/// Thirteen effect lines, each picked by position. The boosts array further down has twelve
	/// entries, so the two arrays cannot be read with the same index.
	/// </summary>
	public static string[] boostEffects = new string[]
	{
		"基础武器对小型目标造成双倍伤害。",
		"导弹武器有双倍弹药",
		"螺旋武器对大型目标造成双倍伤害。",
		"激光和长枪获得50％对防护罩的穿透力。",
		"鱼雷获得一个区域内有效伤害爆发。.",
		"轨道武器获得额外50％的射程。",
		"等离子武器对没有防护罩的目标造成额外50％的伤害。",
		"离子武器对防护罩造成双倍伤害。",
		"所有小型飞船能量消耗减1。",
		"对战斗机的伤害减弱。",
		"对重型飞船的伤害减弱。",
		"给巨型飞船50％的额外护甲。",
		"双倍发射战斗机的速度"
	};

	public static string startBattle = "开始战斗";

	/// <summary>
	/// The first six entries describe purchases and the rest are status and duration labels. The
	/// duration labels end with a newline, so any text added after them starts on a new line.
	/// </summary>
	public static string[] newShopText = new string[]
	{
		"双倍任务和登陆金币奖励！",
		"每日登陆获得额外经验！",
		"再次减半升级时间！",
		"为你的金币和太空站提供对掠夺的保护。",
		"不再需要等待你的资源刷新！同时双倍每日金币，和获得的经验并对升级时间减半！",
		"在此页面的任何购买将有一次性奖励20个暗物质，并且在有效期内消除广告！",
		"不活跃",
		"加入一个月\n",
		"加入一个星期\n",
		"加入一天\n",
		"加入8个小时\n",
		"永久解锁"
	};

	/// <summary>
	/// The last entry holds a newline, so that title is shown on two lines.
	/// </summary>
	public static string[] titleText = new string[]
	{
		"武器",
		"升级",
		"升级计时",
		"完成",
		"进攻",
		"护甲",
		"防护罩",
		"等级",
		"模块",
		"伤害",
		"射程",
		"加入",
		"清除",
		"购买",
		"飞船库",
		"武器库",
		"任务和对战",
		"联盟",
		"基地",
		"扩展舰队",
		"战争\n商城"
	};

	/// <summary>
	/// Entries 0 and 4 hold the same text, so either index gives the same label. Inserting or
	/// removing an entry shifts every later index.
	/// </summary>
	public static string[] buttonText = new string[]
	{
		"创建一个新角色",
		"登陆角色",
		"当前角色",
		"新角色",
		"创建一个新角色",
		"输入角色",
		"输入星战猪密码",
		"角色已保存",
		"密码已保存",
		"选择这个角色",
		"使用已有角色登陆",
		"输入角色名",
		"输入密码",
		"再次输入密码",
		"开始游戏",
		"请输入一个密码。",
		"生成一个新角色",
		"前一个",
		"下一个",
		"选择另一个角色",
		"撤退",
		"返回目录",
		"瞄准",
		"开始进攻!",
		"掠夺",
		"进攻!",
		"袭击并掠夺",
		"公开挑战",
		"删除不需要的飞船",
		"取消删除",
		"飞船库已满。 删除不需要的飞船以获得空间。",
		"赢取战斗获得免费飞船",
		"立即领取免费飞船",
		"明天领取更多免费飞船",
		"飞船主体",
		"加速",
		"侵袭",
		"护甲",
		"防护罩",
		"上架升级",
		"模块空槽",
		"主体升级将在达到4级后解锁",
		"解锁武器"
	};

	/// <summary>
	/// Each entry is one tutorial step. A lookup by position depends on this order.
	/// </summary>
	public static string[] tutorialText = new string[]
	{
		"长官，欢迎来到武器库!\n我在此为您服务.",
		"我已经有了优化你的飞船武器的方法",
		"请立即选择升级按钮!",
		"你可以在这里增强飞船的攻击力度和射程。",
		"现在升级你的初级火炮。",
		"现在请选择升级按钮!",
		"再升级需要等到你的系统冷时间结束，或者使用暗物质。",
		"别在这里磨蹭了，去飞船库吧!\n我为你的舰队准备了更多的飞船。",
		"欢迎回来长官!\n接下来我来演示如何给飞船配置新的武器",
		"选择右侧新的鸬鹚小军舰。",
		"选择[飞船主体]按钮离开升级界面。",
		"选择[飞船主体]按钮离开武器界面。",
		"现在你可以选择武器按钮来查看当前飞船的配置。",
		"这里你可以解锁新武器并给你的飞船装备上。",
		"不同武器应对不同的战局。\n高射炮防护可以射落火箭, 而初级火炮有更强的威力。",
		"欢迎来到战场长官!",
		"你还记得战斗训练吗?",
		"不记得？! 好吧，应该不是问题. 我将带你走进六边形战场。",
		"这是六边形战场, 你可以看到你的神鹰驱逐舰在左侧。\n也可以看到蜗牛侦查队。",
		"你可以操控你的飞船，只需点击他们，然后选择目标。",
		"现在你的神鹰驱逐舰已经接近蜗牛侦查队。选择它作为目标。",
		"好极了!\n现在选择你的驱逐舰来攻击。",
		"现在你可以迎战敌军了!\n按那个大的按钮来进攻。",
		"现在蜗牛侦查队中的一员已经被消灭了, 把你的神鹰驱逐舰移向其它目标。",
		"利用六边形战场, 你可以同时选择进攻多个目标来加快战斗。",
		"试一下同时选择剩余的两个蜗牛侦查小队。",
		"现在再次选择你的神鹰驱逐舰进攻。",
		"接下来就攻击它们!",
		"干得好, 扫除这些蜗牛队后我们就离解锁PVP对战更近了!",
		"蜗牛队这次倾巢出动了。 集中你的战斗力。",
		"在你的舰队中选择飞船，把他们放入六边形战场,",
		"在外要小心, 你可以使用你的战斗机在前部侦查。",
		"更多的蜗牛队正在接近，快把它们消灭。",
		"选择一个飞船连.",
		"把它放在一个空的六边形区域内!",
		"选择一个部分来捕获!",
		"刚才干得很棒长官!\n但是现在你将需要更多的火力。",
		"在继续消灭更多蜗牛敌人之前。 你需要去一趟飞船库。",
		"你用飞船库来加强你的舰队。\n现在就去那里看看。",
		"我们的科学家已经研究出一些新的科技。\n去武器库看看。",
		"你已经做的非常好！你为你的舰队赢得了更多飞船\n去飞船库领取他们。",
		"经过努力，你开启了加入PVP对战的大门! 但是在此之前，科学家需要见见你。\n去一趟武器库吧。",
		"你在战斗中表现得非常好, 但是我们的飞行员数量有限，不会一直都有。",
		"你派遣到战斗中的每一架飞船都由勇敢的猪们驾驶着，他们为你赌上了自己的生命。",
		"因为所有的舰队长官都需要飞行员， 我们决定根据你的领导才能来分配我们新招募的成员。",
		"在你屏幕的左下角你可以看到一个横条。",
		"这个横条显示你目前拥有的飞行员数量和你总共需要的数量。",
		"如果你没有足够的飞行员，就会发生这种情况...",
		"要招募飞行员，或者需要其他资源来发展科技的话； 就去拜访基地界面。",
		"等级没有达到加入PvP对战的要求\n打败在猪肉星球2号周围的蜗牛残党来获得通行证！",
		"这里我们将可以挑战其它战争中的舰队并且参与特殊的任务。",
		"当然，因为这些猪肉星球2号周围的蜗牛，战争没有对我们开放。",
		"前进吧，带领你的舰队消灭那些蜗牛！\n对战需要你!",
		"就是这样! 蜗牛已被迫远远撤离猪肉星球2号了，现在你可以正式加入PVP对战了!",
		"现在你可以继续消灭蜗牛，或者你可以赌一把向前进入对战!",
		"在首次进攻后那些蜗牛正在聚拢。\n一艘驱逐舰将无法抵挡。",
		"我已经为你提供了额外的飞船来使用。\n仅需要选择这些新的飞船并把他们加入你的舰队中。",
		"太棒了, 现在你已经准备好继续消灭蜗牛舰队了。\n去任务界面继续游戏。",
		"你的下一个任务将带你进入陨石带, 你需要把这些新的战斗机加入你的舰队。",
		"你的舰队已经做好了战斗准备。\n 去任务界面继续游戏。",
		"每天你都可以通过赢得挑战来获得更多的飞船。",
		"3次胜利将解锁这些飞船。\n立即领取你的免费飞船。",
		"你也可以使用暗物质来获得更多飞船。",
		"再完成一个挑战就会允许我们进入战斗了。\n在你准备就绪后，排放任务界面"
	};

	/// <summary>
	/// Entry 0 is empty and five descriptions follow, giving six entries, the same count as
	/// resourceNames. Index 1 here therefore lines up with resourceNames[1].
	/// </summary>
	public static string[] resDescriptions = new string[]
	{
		string.Empty,
		"颜色: 黄色\n稀有度: 普通\n毒性: 无\n来源：熔岩坑\n用于激光和高级飞船。",
		"颜色: 红色\n稀有度: 不普通\n毒性: 无\n有趣的特点：无\n为更大的飞船制造非常强壮的合金。",
		"颜色: 绿色\n稀有度: 少有\n毒性: 高\n其它用途: 僵尸颜料\n针对核武器有奇效。",
		"颜色: 银色\n稀有度: 罕见\n极其强力的材质，高级飞船所需。",
		"颜色: 蓝色\n稀有度: 珍稀\n用途s: 强就一个字。"
	};

	/// <summary>
	/// The empty entries hold their slots so that later descriptions keep their positions. For
	/// example, entries 0 and 1 are empty, so the first real description is at index 2, and
	/// deleting an empty slot would move every later text down by one.
	/// </summary>
	public static string[] wepDescriptions = new string[]
	{
		string.Empty,
		string.Empty,
		"威力: 低\n射程: 近\n发射频率: 高\n外壳: 全金属\nA 前期飞船的初级武器。",
		"威力: 低\n射程: 近\n发射频率: 高\n外壳: 全金属\n有效击落战斗机。",
		"威力: 中\n射程: 近\n发射频率: 非常高\n火炮管: 6\n可轻易摧毁小型飞船。",
		"威力: 低\n射程: 极远\n发射次数: 1\n麻烦度: 高\n仅高射炮塔可以阻止。",
		"威力: 低\n射程: 极远\n发射次数: 4\n麻烦度:极高\n把他们给你的巡洋舰装备上。",
		"威力: 中\n射程: 极远\n发射次数 10\n歼灭: 轰炸机\n把巡洋舰变成导弹发射台。",
		"威力: 中\n射程:中\n发射频率: 低\n火炮管: 1, 非常大\n一击摧毁小型飞船。",
		string.Empty,
		string.Empty,
		"威力: 中\n射程: 中\n发射频率: 中\n磁场: 紫色\n大幅提升原有的科技。",
		string.Empty,
		"威力: 中\n射程: 远\n发射频率: 低\n克星: 防护罩\n可远距离击落目标。",
		"威力: 高\n射程: Point blank\n发射次数: 1\n提供: 回报\n给战斗机造成额外的打击。",
		"威力: 高\n射程: 极远\n发射次数: 10\n针对战斗机群给与额外远距离支持。",
		"威力: 中\n射程: 极度\n发射次数 4\n主要用户: 悲哀者\n现在更强大并让人厌恶。",
		string.Empty,
		"威力: 高\n射程: 远\n发射频率: 持续的\n穿透力: 强h\n可削弱敌军的防护罩。",
		"威力: 高\n射程: 远\n发射频率: 持续的\n瞄准: 任何目标\n不需要返回。",
		"威力: 高\n射程: 远\n发射频率: 持续的\n棒极了: 是\n现在我们可以远距离攻击重型飞船了。",
		"威力: 极度\n射程: 很大\n发射次数: 1\nA棒极了: 是\n轻易消灭驱逐舰。",
		"威力: 极高\n射程: 很远\n发射次数: 2\n在你特别想要摧毁那个重型飞船时使用。",
		"威力: 高\n射程: 近\n发射频率: 低\n轨迹: 螺旋\n让驱逐舰再次变得恐怖。",
		"威力: 高\n射程: 近\n发射频率: 低\n轨迹: 螺旋\n现在有一个180度的发射弧度。",
		"威力: 高\n射程: 中\n发射频率: 好\n瞄准: 缓慢和庞大\n威力强大的反重型飞船火炮。",
		string.Empty,
		"威力: 高\n射程: 近\n发射频率: 中\n微缩过了用来装入战斗机!",
		"威力: 极高\n射程: 中\n发射频率: 低\n能量: 纯绿色\n可能比一个鱼雷还要强大。",
		"威力: 极高\n射程: 中\n发射频率: 低\n任何靠近它的重型飞船都会很快被消灭。 除非有防护罩。",
		"威力: 致命\n射程: 远\n爆炸: 大\n防护罩: 会失效\n一击致命。",
		string.Empty,
		"威力: 高\n射程: 中\n火星: 很多\n终极炮塔武器，用来消灭小型战斗机。",
		string.Empty,
		"威力: 无与伦比\n射程: 远\n发射次数: 4\n现在至少有四个东西会自动死亡。",
		"威力: 无与伦比\n射程: 远\n发射次数: 1\n有谁想要试试追踪爆炸死亡的?",
		"极大地强化飞船的防护罩。提供对抗镭射激光的强力防御。",
		"让你的飞船以超快速度追击他们的目标。",
		"增加所有武器的射程。",
		"使大部分袭来的火箭和鱼雷射偏。",
		"增强飞船的护甲。",
		"大大增加防护罩抵御能量武器的能力。",
		"当这架飞船存在时，战斗结束后战斗机不会减少生命。",
		"使用这架飞船时，所有额外的飞船消耗降低。",
		"每次战斗后修复损伤。",
		"调整战斗中所有飞船的战斗力。"
	};

	/// <summary>
	/// Sixteen chassis descriptions, picked by position. Each packs several stat lines separated by
	/// newlines into a single entry.
	/// </summary>
	public static string[] chaDescriptions = new string[]
	{
		"护甲：低\n武器：初级火炮\n灵活性：好\n简单度: 完全\n你舰队中的基本单位。",
		"护甲：中\n武器：初级火炮\n灵活性：好\n计划：进攻\n足够的强力来抵挡大炮。.",
		"护甲：低\n武器：炮塔\n灵活性：好\n通吃: 战斗机\n一架有效抵御战斗机的飞船。",
		"护甲：中\n武器：炮塔\n灵活性：好\n使用：可个性化\n很棒的全能小飞船。",
		"护甲：无\n武器：几乎没有\n灵活性：令人惊讶\n速度：无与伦比\n用成批的这种飞船来群攻大型目标。",
		"穿透力：好\n灵活性：好\n令人敬畏：非常\n技术足够好可避开前来的攻击。",
		"穿透力: 疯狂\n灵活性：很棒\n像战斗机一样有穿透力，同时装载了武器。",
		"护甲：中\n武器：重型枪炮\n灵活性：中\n设计：砖头\n战斗机是天敌。",
		"护甲：中\n武器：炮塔\n灵活性：中\n害怕：无\n很棒的全能飞船。",
		"护甲：高\n武器：重型枪炮\n灵活性：差\n坚实的重型战斗机，攻击大型飞船特别棒。",
		"武器：大炸弹\n灵活性：一般\n视力：受限的\n终极反巡洋舰武器。",
		"武器: 多个炸弹\n灵活性：一般\n防御：炮塔\n因装有一个较大的停靠湾，这架飞船令敌人害怕。",
		"护甲: 高\n武器：重型炮塔\n灵活性：低\n大小：巨大\n出了名的可抵挡一整个舰队。",
		"护甲：无与伦比\n武器：所有\n出了名的可抵挡一整个舰队的巡洋舰!",
		"护甲：中\n武器：战斗机\n角色：支持\n把这些飞船放在后方。",
		"护甲：高\n武器：拦截器\n世界上最危险的飞船。"
	};

	/// <summary>
	/// Every entry begins with "+" except the last, which begins with "-", so the sign is part of
	/// the text rather than added when the string is built.
	/// </summary>
	public static string[] boosts = new string[]
	{
		"+ 击落火箭",
		"+ 防御能量武器",
		"+ 速度和操控性",
		"+ 武器射程",
		"+ 火箭穿透力",
		"+ 护甲等级",
		"+ 防御等离子武器",
		"+ 战后战斗机补给",
		"+ 低耗能的舰队部署",
		"+ 降低伤害",
		"+ 全舰队的战斗力增强",
		"- 耗尽弹药后将受伤害"
	};

	/// <summary>
	/// Entries 6 to 8 cover the three save states, from nothing saved, to the name saved without
	/// the password, to both saved.
	/// </summary>
	public static string[] options = new string[]
	{
		"游戏选项",
		"游戏声音",
		"角色名 ",
		"登出",
		"角色存贮",
		"Facebook鉴定。",
		"角色没有保存。",
		"角色已保存。\n密码没有保存。",
		"角色已保存。\n密码已保存。",
		"你可以在登陆界面修改相关信息。",
		"退出"
	};

	/// <summary>
	/// Entries 1 and 2 are identical, and both keep a space on each side so that text placed around
	/// them stays separated.
	/// </summary>
	public static string[] shopWords = new string[]
	{
		"选择你所需要的",
		" 需要 ",
		" 需要 ",
		" 额外金币。",
		" 更多暗物质。",
		"下载可用物品。",
		"兑换",
		"兑换汇率",
		"退出",
		"免费暗物质",
		"增强",
		"立即兑换",
		"商城",
		"返回",
		"购买的"
	};

	/// <summary>
	/// Six names. Position 0 is pilots and positions 1 to 5 are the materials described by the same
	/// index in resDescriptions and resourceDescriptions.
	/// </summary>
	public static string[] resourceNames = new string[]
	{
		"飞行员",
		"黄水晶",
		"红陨石",
		"绿铀",
		"超轻体",
		"蓝纯体"
	};

	/// <summary>
	/// A plain static flag set to false here. No member of this class reads it.
	/// </summary>
	public static bool isEnglish = false;

	public static string getStarterPack = "领取你的新手包!";

	public static string offerExpires = "新手包只在10级前有效!";

	/// <summary>
	/// Entry 7 ends with a space after the level label, and entry 8 starts with a newline. A level
	/// and a score placed after them therefore land on separate lines.
	/// </summary>
	public static string[] gameProgress = new string[]
	{
		"解锁百分比",
		"武器",
		"飞船",
		"升级",
		"飞船库百分比",
		"飞船",
		"飞船库",
		"我的进度:\n\n等级 ",
		"\n战争评分 ",
		"限时特价 - 消费即得双倍暗物质!",
		"每天获得额外金币和经验值!",
		"每天获得额外金币收入!",
		"每天获得免费经验值!"
	};

	/// <summary>
	/// Entries 1 to 4 are pieces meant to surround a coin amount. Their edge spaces are part of the
	/// values.
	/// </summary>
	public static string[] welcomeText = new string[]
	{
		"欢迎回来!",
		"我已经收集了",
		" 金币",
		"当你从游戏中暂时离开时. 每天返回游戏会得到额外的金币!",
		" 金币是作为你在对战中优秀表现的回报!",
		"谢谢!"
	};

	/// <summary>
	/// The labels from index 6 onward end with a colon and a space, so a number placed after them
	/// stays separated.
	/// </summary>
	public static string[] battleOutcomes = new string[]
	{
		"你击败了",
		"你输给了",
		"你的舰队大获全胜",
		"任务失败",
		"尝试一个不同的舰队组合来完成任务。",
		"你的舰队被击败了",
		"任务收入: ",
		"窃取金币数: ",
		"经验值收获: ",
		"伤害最高的最高武器: ",
		"伤害最高的战舰: ",
		"伤害: ",
		"更多任务可挑战!"
	};

	/// <summary>
	/// Four connection failures, picked by position.
	/// </summary>
	public static string[] connectIssues = new string[]
	{
		"无法和服武器连接!",
		"服务器断开!",
		"版本过旧, 请去应用商城更新!",
		"版本过旧，请刷新你的缓存。"
	};

	public static string doubleDarkMatter = "10级以前购买即获双倍暗物质!";

	/// <summary>
	/// Two labels, a partial restock at index 0 and a full one at index 1.
	/// </summary>
	public static string[] restock = new string[]
	{
		"补充",
		"完全补充"
	};

	/// <summary>
	/// Entries with a leading space are suffixes that read after a value, while the others are
	/// complete phrases. Trimming the spaces changes any text built from these pieces.
	/// </summary>
	public static string[] timeStrings = new string[]
	{
		" 直到准备就绪",
		" 到最大值",
		"需要更多资源",
		"~8小时",
		"少于5分钟",
		"10分钟",
		"30分钟",
		"1小时",
		"2小时",
		"3小时",
		"4小时",
		"5小时s",
		"6小时",
		"7小时",
		" 天以前。",
		"昨天。",
		" 小时以前。",
		"1小时以前。",
		" 分钟以前。",
		"刚才"
	};

	/// <summary>
	/// Mostly fragments with meaningful edge spaces. For example, entry 6 ends with a space and
	/// entry 7 has one on both sides, so a name and an amount placed after them keep their gaps.
	/// </summary>
	public static string[] newsText = new string[]
	{
		" 偷袭了你的系统并窃取 ",
		"你被偷袭了并损失了 ",
		" 在一个挑战中打败了你并获得 ",
		"你被挑战了并损失了 ",
		" 在偷袭你系统时胆小地逃跑了。",
		"你成功抵御了一偷袭。",
		"你偷袭了 ",
		" 并窃取 ",
		"你偷袭了另一个玩家并窃取 ",
		"你挑战了 ",
		" 并赢取 ",
		"你赢了一个挑战并获得 ",
		"你未成功攻击 ",
		"你的攻击失败。",
		"你放弃了攻击 ",
		"你从偷袭中撤退。",
		"你受雇于 ",
		" 并赚取 ",
		"你被雇佣并赚取 ",
		"你解雇于 ",
		"你被解雇了。",
		"你雇佣了 ",
		" 以 ",
		"你被雇佣了并赚取 ",
		"你解雇了 ",
		" 收回 ",
		"你解雇了一个雇佣军并赚取 ",
		"你的雇佣军 ",
		" 被挖角了，你从中赚取 ",
		"你的雇佣军被挖角了，提供了 "
	};

	/// <summary>
	/// The first five entries are names and the last five are descriptions in the same order, so
	/// entry i pairs with entry i + 5 for i from 0 to 4. For example, index 3 pairs with index 8.
	/// </summary>
	public static string[] purchaseNames = new string[]
	{
		"每日金币收入增加",
		"每日经验收入",
		"道具升级增幅",
		"无广告",
		"VIP",
		"每日双倍金币收入。",
		"每日给与额外经验奖励。",
		"缩短一半升级时间。",
		"去掉游戏中所有广告。",
		"资源不会耗尽另加以上所有!"
	};

	/// <summary>
	/// After the title at 0 and "continue" at 1, the entries alternate: an even index is a briefing
	/// line and the odd index after it is the short reply. Inserting a single entry would break
	/// that pairing.
	/// </summary>
	public static string[] introText = new string[]
	{
		"星际飞船：阳光至上号战舰 \n信天翁母舰",
		"继续",
		"长官，欢迎你首次参加任务!",
		"欢迎",
		"在猪肉星球2号附近正有一支蜗牛军在捣乱。",
		"不要是猪肉星球2号!",
		"确实是, 猪肉星球2号.\n由于这些蜗牛军的阻挡，我们无法继续前往星际对战。",
		"太讨厌了",
		"最近在猪肉星球2号附近发现蜗牛侦探军.\n但是蜗牛军从来不单独航行。",
		"确实是，长官",
		"我们的科学家们预计将会有71架蜗牛飞船到达这里。",
		"看来很准确",
		"驾驶一架驱逐舰，在六边形战场加入战斗吧长官。",
		"他们看起来很强大",
		"你必需清除蜗牛军的区域才可重新开启我们去对战区域的道路。",
		"一定做到，长官",
		"在这次任务中好好表现吧， 我答应给你一个私人舰队去加入对战!",
		"前往战斗!"
	};

	public static string[] resourceTutorial = new string[]
	{
		"这里，你将看到你所有可用飞行员的介绍。",
		"资源可以升级，并通过点击升级按钮来提升!",
		"为什么不现在就试试?",
		"进一步升级将需要足够的金币。",
		"资源会随着时间产出, 但你可以使用一点点暗物质来加速产出速度。"
	};

	/// <summary>
	/// Entry 0 starts and ends with a space so that a name can go before it and an amount after it.
	/// Entry 1 ends with a newline.
	/// </summary>
	public static string[] retaliateString = new string[]
	{
		" 攻击了你。 反击他们来窃取 ",
		"反击!\n"
	};

	public static string[] playerStats = new string[]
	{
		"名字",
		" 金币/天",
		"等级",
		"战斗荣誉",
		"战争积分",
		"雇佣价值"
	};

	/// <summary>
	/// Six entries, aligned by index with resourceNames.
	/// </summary>
	public static string[] resourceDescriptions = new string[]
	{
		"一个飞行员的寿命很低。 真的。 不过所幸的是基地会源源不断地招募新的飞行员到来。",
		"这些发光的水晶有磁性, 传导性, 呈黄色并发光。 是建造所有酷酷的武器的必要元素，这些武器将装备在你的飞船上。",
		"通常是一个易碎的红石头， 仅仅需要加入一点钢， 碳合纤维和爱就能制成一种坚硬物质，用于建造更大飞船和更大枪炮。",
		"当科学家初次发现这个发光的绿色辐射矿物质，他们知道将这用在夜总会里会看起来将很棒。同时也很适用于核弹。",
		"名字讲述了一些，这个材料用于建造一种飞船，它可以灵活穿梭于战斗和陨石带，只会有轻微的裂痕。",
		"如果黄水晶和绿铀生个孩子，然后把它涂成闪光的蓝色，就是这个了。处处都有用，只是找到他们有点难。"
	};

	/// <summary>
	/// Entries 8 and 9 hold the same word, so either index shows the same label.
	/// </summary>
	public static string[] fleetResources = new string[]
	{
		"需要资源来派遣舰队!",
		"需要升级来派遣舰队!",
		"舰队派遣需要太多资源!",
		"请在升级或补给后派遣舰队!\n资源准备需要 ",
		"请在补给后派遣舰队!\n资源准备需要 ",
		"升级后增加储备供给!\n满资源需要 ",
		"满资源需要 ",
		"升级增加储备供给!",
		"升级",
		"升级",
		"再补充",
		"再储备 "
	};

	public static string yourWarFleet = "你的舰队";

	public static string[] fleetSize = new string[]
	{
		"舰队大小",
		"\n等级 ",
		" 被需要"
	};

	/// <summary>
	/// Only the last entry starts with a space, and that space is part of its value.
	/// </summary>
	public static string[] homeTitles = new string[]
	{
		"资源",
		"佣兵",
		"排名",
		" 社交"
	};

	/// <summary>
	/// The hour and minute units carry a leading space but the seconds unit does not, so a number
	/// joined to seconds has no gap.
	/// </summary>
	public static string[] mercText = new string[]
	{
		"雇佣价",
		"准备花费",
		"正在准备: ",
		"就绪!",
		" 小时",
		" 分钟",
		"秒",
		"解雇",
		"立即准备",
		"准备",
		"在8级解锁雇佣军!\n\n雇佣军是从其它玩家雇佣来的飞船，可参与协助你战斗，进一步增强你舰队的实力。",
		"搜索新的雇佣军",
		"正在雇佣",
		"雇佣价格",
		"-在挑战中你可以用雇佣军来帮助你而不需消耗额外资源。\n\n-你的雇佣军同时也被阻止攻击你。\n\n-如果另一个玩家挖走了你的雇佣军， 你将获得一点小小的报酬。\n\n-雇佣军每24小时可使用一次，除非你付一点奖金。"
	};

	/// <summary>
	/// Entries 12 and 14 are identical. Several entries end with a newline followed by a digit, and
	/// those are stored exactly as written.
	/// </summary>
	public static string[] dataBanksText = new string[]
	{
		"飞船库",
		"感谢你参与Star Pigs.\n你愿意通过游戏评价来支持我们吗? 这将帮助我们在今后提供更多的更新。",
		"立即评分!",
		"下次",
		"不再询问",
		"选择一个飞船来升级!",
		"升级你的 ",
		" 飞船，现在!",
		"扩展你的飞船库",
		"飞船库空间",
		"删除物品",
		"升级飞船!",
		"获得额外物品\n",
		"专署新手包",
		"获得额外物品\n",
		"5个额外物品",
		"获得20级以上飞船\n",
		"5张20级以上飞船",
		"获得30级以上飞船\n",
		"5张30级以上飞船",
		"获得40级以上飞船\n",
		"5张40级以上飞船",
		"你已经获得了新的物品!",
		"同时奉送稀有物品!",
		"领取奉送物品\n1",
		"奉送物品",
		"无视奉送",
		"继续",
		"已使用空间: "
	};

	/// <summary>
	/// Entries 4 and 26 hold the same label. Many labels end with a space or colon so that a value
	/// can follow them.
	/// </summary>
	public static string[] battleCore = new string[]
	{
		"对战目标",
		"我的排行: ",
		"等级 ",
		"积分 ",
		"经验: ",
		"没有金币!",
		"作战中!",
		"窃取: ",
		"进行中的战斗",
		"战斗所需资源!",
		"轮数 ",
		"活动:",
		"战斗!",
		"取消",
		"察看",
		"获胜",
		"失败",
		"选择一个对手",
		"抱歉 ",
		" 目前无法参战。",
		"在此输入名字",
		"下载数据...",
		"获得战斗空槽!",
		"立即获得!",
		"战斗空槽",
		"可以赚取: ",
		"经验: ",
		"特殊飞船: 传奇 ",
		"进入任务",
		"回复任务",
		"获得: ",
		"丢失: "
	};

	/// <summary>
	/// Entries 4 to 8 run from armoured to dying, each with a trailing space. Their order follows
	/// the order of the damage states.
	/// </summary>
	public static string[] arenaText = new string[]
	{
		"在你的移动结束后，敌军将可以反击。",
		"现在敌军可以在他们的回合内放置他们自己的飞船。",
		"你的回合将在你放置飞船或进攻后体力耗尽结束。",
		"取消进攻",
		"有护甲的 ",
		"轻微受损 ",
		"受损 ",
		"严重受损 ",
		"垂死 ",
		"进入六边形战场",
		"等待对手",
		"放弃战斗",
		"舰队操作",
		"前一个",
		"射程: ",
		"距离: ",
		"下一个",
		"雇佣军",
		"返回至飞船",
		"等待确认",
		"结束本回合",
		"撤退",
		"结束本回合",
		"选择一个飞船或闪光的六边形",
		"选择闪光的一个六边形",
		"选择一个目标",
		"选择额外的目标或飞船",
		"开始战斗!"
	};

	/// <summary>
	/// Sixteen names, the same count as eNames, so one index can select one from each array.
	/// </summary>
	public static string[] cNames = new string[]
	{
		"夜猫子",
		"长长",
		"旺仔",
		"玉兔",
		"欢欢",
		"圆圆",
		"灭绝",
		"牛魔王",
		"猪长官",
		"孙猴子",
		"咕咕",
		"猫先生",
		"长牙",
		"窝窝",
		"强强",
		"轻舞飞扬"
	};

	/// <summary>
	/// Entries 1 and 14 are identical, so those two indices give the same group name.
	/// </summary>
	public static string[] eNames = new string[]
	{
		"不死鸟",
		"草原帮",
		"黑手党的走狗",
		"海盗兔",
		"东方神者",
		"透特神的仆人",
		"侏罗纪恐怖",
		"奇特的金牛座",
		"猪肉联邦",
		"五指山水帘洞王国",
		"团结者",
		"猫霸主",
		"南帝北丐",
		"背包族",
		"草原帮",
		"鸟王"
	};

	public static string chooseName = "请为你的角色起一个名字。";

	public static string passDontMatch = "密码错误!";

	/// <summary>
	/// Has a trailing space, unlike OF_THE further down, so the two are not interchangeable when
	/// text is joined.
	/// </summary>
	public static string ofThe = "来自 ";

	public static string[] arenaInArena = new string[]
	{
		"每个参与者都可以在对战的最后获得大量金币奖励。",
		"在挑战结束时参与者会得到很多的经验奖励。",
		"获胜的联盟将有机会获得一个强大的升级令牌，让他们的舰队更强力!",
		"如果你的舰队受到严重的损伤，考虑用一个新的来替换它。",
		"参与这个挑战不需要资源。但是你将需要持续修复你的舰队。",
		"如果情况糟糕，你可以逃离战斗。",
		"即使是失败也会对我们的对战有所帮助。",
		"让你的朋友在你的舰队受损时帮助你修复。",
		"不断为你的联盟战斗吧，为了胜利。"
	};

	public static string[] arenaBeforeArena = new string[]
	{
		"任何参与者在挑战最后可以获得很多金币奖励。",
		"参与者会在挑战结束时获得很多经验奖励。",
		"获胜联盟将可以得到强大的令牌，让他们的舰队更强力！",
		"不要用你为对战所保留的飞船来部署此次挑战!",
		"参与这次挑战不需要资源。 但需要修复你的舰队。",
		"告诉你的朋友，让他们也加入你的联盟，这样就拥有更高的获胜机率!",
		"你的飞船决定你的舰队。 你的联盟将为你制定飞船的设计。"
	};

	public static string[] arenaBeforeChallenge = new string[]
	{
		"当挑战开始，选择你的联盟，为凯旋作准备吧!",
		"所有参与者在挑战结束时可以获得大量金币奖励。",
		"参与者在挑战结束时会获得大量经验奖励。",
		"获胜的联盟将有机会获得强大的升级令牌，让他们的舰队更强力!",
		"派遣由你飞船所组成的舰队参与挑战。",
		"你选择的舰队将挑战其他加入战斗的玩家。",
		"参与这场挑战不需要资源。 但你需要修复你的舰队。",
		"在挑战开始后返回!",
		"在挑战中只有你的飞船受到影响。这个设定对每个玩家都一样。"
	};

	/// <summary>
	/// Three names, picked by position.
	/// </summary>
	public static string[] allianceNames = new string[]
	{
		"草原搜捕队",
		"雾中国度",
		"烂泥霸主"
	};

	/// <summary>
	/// Several entries start with a newline or have edge spaces so that they can follow or surround
	/// other text, such as a name or a count of hours.
	/// </summary>
	public static string[] allianceText = new string[]
	{
		"欢迎返回战争 ",
		"欢迎来到联盟挑战!",
		"\n目前我们在战斗中领先!",
		"\n我们需要更努力地战斗来获得控制力!",
		"你已在上一次挑战中获得报酬!",
		"因为你的联盟在上一次挑战中获胜，你获得一个超级奖励!",
		" 金币",
		" 经验",
		"只限于胜利者。",
		"获得金币和经验\n1",
		"所有回报",
		"获得升级令牌",
		"获得金币，经验和升级令牌\n1",
		"下载数据...",
		"进入下一场联盟战!",
		"加入此联盟!\n2",
		"加入联盟",
		"直径没有联盟占上风。",
		" 目前在首位!",
		"挑战结束于 ",
		" 小时!",
		"挑战结束时间少于2小时!",
		"离新的挑战接受报名时间 ",
		"下一次联盟挑战赛将开始于 ",
		"下一次联盟挑战赛将在2小时内开始!",
		"下一次联盟挑战赛将开放于 ",
		"下一次联盟挑战赛将在2小时内开始!",
		"增加一个飞船",
		"修复舰队\n1",
		"寻求帮助。",
		"登陆获得帮助。",
		"派遣一个新舰队",
		"确认舰队!",
		"舰队处于 ",
		"% 威力",
		"舰队处于百分之百威力",
		"选择",
		"舰队修复"
	};

	/// <summary>
	/// Chinese number units in ascending size: thousand, ten thousand, million and hundred million,
	/// that is 10^3, 10^4, 10^6 and 10^8.
	/// </summary>
	public static string[] numberUnits = new string[]
	{
		"千",
		"万",
		"百万",
		"亿"
	};

	public static string WEBSITE_AND_FEEDBACK = "网站和反馈";

	public static string OF_THE = "来自";

	/// <summary>
	/// Another %1 token, also left in place by this class, as are those in CONNECTING_TO_ACCOUNT,
	/// FAILED_TO_LOGIN and SERVER_RESTART.
	/// </summary>
	public static string LOGGING_INTO_ACCOUNT = "正在登陆%1的账号";

	public static string BACK = "返回";

	public static string CONNECTION_LOST = "抱歉服务器已经断开";

	public static string CONNECTING_TO_ACCOUNT = "正在登陆%1账号，正在连接。。。。。。";

	public static string CLICK_TO_CONTINUE = "点击任何地方继续";

	public static string FINDING_SERVER = "正在联系服务器";

	public static string CONNECTION_BROKEN = "抱歉，服务器已经断开。";

	public static string SAVE_PASSWORD = "保存账号？";

	public static string FAILED_TO_LOGIN = "无法登陆账号%1！连接超时";

	public static string RETRY = "重试";

	public static string SELECT_A_TARGET = "选择一个目标";

	public static string COMM_WITH_STOREKIT = "正在和商城联系";

	public static string PURCHASE_CANCELLED = "您的购物已取消。";

	public static string ARMOURED = "空袭机小队";

	public static string ELITE = "别动队";

	public static string LEGENDARY = "传奇";

	public static string REACHED_LEVEL = "到达等级";

	public static string NEW_UNLOCKS = "最新解锁";

	public static string CONTINUE = "继续";

	public static string MAX = "最大";

	public static string SERVER_RESTART = "离服务器重启还有%1分钟！";

	/// <summary>
	/// MinMerc and MaxMerc are separate fields from MAX, so changing MAX leaves MaxMerc unchanged
	/// even though they start with the same text.
	/// </summary>
	public static string MinMerc = "最小";

	public static string MaxMerc = "最大";

	public static string WEBSITE_URL = "http://www.spacegame.example/cny/index.html";

	public static string SAVE_USERNAME = "保存用户名？";

	/// <summary>
	/// This string and the three after it begin with a newline, so each starts on its own line when
	/// added after other text. ISSUE_CONNECTING begins with two newlines.
	/// </summary>
	public static string COULDNT_CONNECT = "\n无法连接服务器。";

	public static string TRY_CONNECT_AGAIN = "\n无法连接，请重试。";

	public static string USER_OR_PASS_WRONG = "\n用户名或密码不正确。";

	public static string USERNAME_EXISTS = "\n用户名已存在。";

	public static string ISSUE_CONNECTING = "\n\n似乎连接网络有问题，星际猪大战需要网络连接来支持多人游戏内容。";

	public static string ENHANCED = "增强";

	public static string RARE = "稀有";

	public static string RETALIATION = "反击";

	public static string HIRE = "雇佣";

	public static string RANDOM_ALLIANCE = "随机";

	public static string STATION_HAS_NO_GUNS = "目前你的防御太空站上没有武器!";

	public static string UNWANTED_STATION_CARDS = "用不需要的飞船来给你的太空站提供动力。";

	public static string NO_CARDS_FOR_THIS_UPGRADE = "没有飞船可以为这部分太空站提供动力。";

	/// <summary>
	/// Index 0 is the state with no station built, and later entries name the station forms in the
	/// order the array lists them.
	/// </summary>
	public static string[] stationChassisName = new string[]
	{
		"没有建设太空站",
		"武器平台的设计",
		"轻型武器平台",
		"武器平台",
		"重型武器平台",
		"增强型武器平台",
		"基础防御太空站",
		"重型防御太空站",
		"增强型防御太空站",
		"高级防御太空站",
		"基础深太空基地",
		"重型深太空基地",
		"增强深太空基地",
		"高级深太空基地",
		"重型战争平台",
		"增强型战争平台",
		"高级战争平台",
		"轻型基地恒星",
		"重型基地恒星",
		"增强型基地恒星",
		"高级基地恒星",
		"超级基地恒星",
		"战争卫星",
		"增强型战争卫星",
		"高级战争卫星",
		"终极战争卫星"
	};

	/// <summary>
	/// Five groups, one for each row of stationGotEffects in the same order.
	/// </summary>
	public static string[] stationGroupNames = new string[]
	{
		"轻型炮塔",
		"重型炮塔",
		"战斗机卫队",
		"导弹炮塔",
		"装甲电镀"
	};

	/// <summary>
	/// Five rows indexed by group, each with six entries, where entry 0 is empty and entries 1 to 5
	/// name the effects. For example, [1][2] gives "重型大炮炮塔", which belongs to stationGroupNames[1],
	/// "重型炮塔".
	/// </summary>
	public static string[][] stationGotEffects = new string[][]
	{
		new string[]
		{
			string.Empty,
			"火炮炮塔",
			"线圈炮塔",
			"附加镭射炮塔",
			"轨道炮塔",
			"额外高射炮塔"
		},
		new string[]
		{
			string.Empty,
			"大炮炮塔",
			"重型大炮炮塔",
			"附加长枪炮塔",
			"轨道炮塔",
			"等离子炮塔"
		},
		new string[]
		{
			string.Empty,
			"轻型卫队",
			"重型卫队",
			"轰炸卫队",
			"拦截卫队",
			"战斗机发射基地"
		},
		new string[]
		{
			string.Empty,
			"导弹包",
			"重型导弹包",
			"高级导弹",
			"重型高级导弹",
			"质子炮塔"
		},
		new string[]
		{
			string.Empty,
			"额外护甲",
			"坚韧护甲",
			"能量护甲",
			"防护罩护甲",
			"终极护甲"
		}
	};
}
