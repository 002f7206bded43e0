/// <summary>
/// Holds the game's shared settings: build mode, combat tuning, starting resources, guide match,
/// energy, shop, reward, ad and event limits. Most members are const, but the session flags, the
/// VIP boxer id array and the two counters in the play-probability region are static fields that
/// can change at runtime.
/// </summary>
public class GameConfig
{
    public enum PackageMode
    {
        Inland = 0,//国内
        Overseas,//国外
    }
    /// <summary>
    /// As a const it is fixed at compile time, so changing the package mode needs a rebuild.
    /// </summary>
    public const PackageMode CurPackageMode = PackageMode.Overseas;//打包模式

    #region 进入时调动
    /// <summary>
    /// Static fields start as true on each launch and keep their value only for that session.
    /// </summary>
    public static bool FirstLogin = true;//进入时调动
    public static bool FirstIn = true;
    public static bool OffOne = true;//首次显示只单次弹出
    #endregion

    #region VIP权益
    public static int[] VIP_BOXER_ACTIVATE_ID = { 1001, 1002, 1003, 1004, 1005 };
    #endregion

    #region  播放概率
    /// <summary>
    /// Runtime counters, starting at zero each launch.
    /// </summary>
    public static int GET_SUR = 0;
    public static int GET_MAIN_NUM = 0;
    #endregion
    public const float EscapeInterval = 5f;

    #region 属性影响乘数
    public const int MAX_PROPERTY_VALUE = 500;
    /// <summary>
    /// Endurance cost per action: hook 40, uppercut 30, cross 20, while guard and dodge each cost
    /// 10.
    /// </summary>
    public const int ENDURANCE_CROSS_COST = 20;
    public const int ENDURANCE_HOOK_COST = 40;
    public const int ENDURANCE_UPHOOK_COST = 30;
    public const int ENDURANCE_GUARD_COST = 10;
    public const float ENDURANCE_GUARD_RESPONSE_COST_COFF = 0.04f;
    public const int ENDURANCE_DODGE_COST = 10;
    public const float RECOVERY_HP_COEFFICENTMAN = 1f;
    public const float RECOVERY_HP_COEFFICENT = 0.2f;
    public const float RECOVERY_HP_Player = 0.3f;//常数
    public const float RECOVERY_DODGE_COEFFICENT = 0.5f;
    /// <summary>
    /// The normal wait is 1, the empty wait 3, so recovery from empty waits three times as long.
    /// </summary>
    public const float RECOVRY_STAMINA_NORMAL_WAIT_TIME = 1f;//持续时间正常时一秒回一次耐力
    public const float RECOVRY_STAMINA_EMPTY_WAIT_TIME = 3f;//为空时回一次耐力
    public const float RECOVRY_STAMINA_TIME = 2f;
    /// <summary>
    /// Damage coefficients rise from cross 0.05 to hook 0.1 to uppercut 0.15, so an uppercut's is
    /// three times a cross's.
    /// </summary>
    public const float DAMAGE_CROSS_CONEFFICENT = 0.05f;
    public const float DAMAGE_HOOK_CONEFFICENT = 0.1f;
    public const float DAMAGE_UPHOOK_CONEFFICENT = 0.15f;


    /// <summary>
    /// With no stamina the attack weight factor is 0.2 against 1 with enough stamina, a fifth as
    /// much.
    /// </summary>
    public const float NO_STAMINA_ATTACK_WEIGHT = 0.2f;//没耐力时攻击权重
    public const float ENOUGH_STAMINA_ATTACK_WEIGHT = 1f;//足够耐力时权重
    public const float NORMAL_PUNCH_READY_SPEED = 0.5f; //Animator的预备倍速系数
    public const float NORMAL_PUNCH_SPEED = 1f;//Animator的攻击倍速系数
    public const float ADDITION_PUNCH_READY_SPEED = 0.5f;//inputCommond反击准备时间系数
    public const float WEAK_PUNCH_READY_SPEED = 0.5f;//重击准备
    public const float WEAK_PUNCH_SPEED = 0.7f;//重击进行

    #endregion
    #region 刺拳 勾拳 摆拳 防守回血
    public const int NORMAL_GET_SCORE = 1;//刺拳 勾拳 摆拳 防守回血
    public const int SPECIAL_GET_SCORE = 2;
    #endregion
    #region 货币
    public const int DEFAULT_BOXER = 1001;
    public const int DEFAULT_SHORT = 1001;
    public const int DEFAULT_GLOVE = 1001;
    /// <summary>
    /// Starting money; DEFAULT_ENERGY equals ENERY_UPPER_LIMIT and MAX_ENERGY, so new saves start
    /// with full energy.
    /// </summary>
    public const int DEFAULT_MONEY = 300;
    public const int DEFAULT_ENERGY = 5;
    public const int ENERY_UPPER_LIMIT = 5;
    public const int COMPETITION_MONEY_COFF = 2;//比赛金钱转换
    #endregion
    #region 引导相关
    public const int GUIDE_ENEMY_AI_ID = 1000;
    public const int GUIDE_ENEMY_PROPERTY_ID = 1000;
    /// <summary>
    /// The money of the guided first match: FirstIn and GuideDialog award it, and GuideDialog sets it as the cost.
    /// </summary>
    public const int GUIDE_COMPETITION_COST_MONEY = 80;
    public const int GUIDE_COST_ENERGY = 1;
    #endregion
    #region 能量相关
    public const int RECOVERY_ENERGY_TIME = 600;//回能时间
    /// <summary>
    /// The VIP recovery time is half the normal one, 300 against 600.
    /// </summary>
    public const int VIP_RECOVERY_ENERGY_TIME = 300;//VIP回能时间
    public const int MAX_ENERGY = 5;
    public const int DEFEAT_SHOW_VIP_CHECEK_NUM = 2;
    #endregion
    #region 商店相关
    public const int VIP_MONEY_ADDITION_COFF = 2;//vip购买后其他礼包乘以2倍

    #endregion

    #region 签到相关
    public const int DAY_AWARD_MONEY = 300;
    #endregion
    #region 视频相关
    public const int MAX_REWARD_DOUBLE_TIME_PER_DAY = 2;//每日 奖励翻倍最大次数
    public const int MAX_REWARD_Alieve_TIME_PER_DAY = 20;//每日 免费激活能量 最大次数
    public const int MAX_REWARD_FreeGold_TIME_PER_DAY = 2;//每日 免费拿金币最大次数
    /// <summary>
    /// A daily total of four ad views sits beside the per-reward daily limits above.
    /// </summary>
    public const int MAX_AD_WATCH_TIME_TOTAL = 4;//每天合计广告观看
    public const int INLAND_VIDEO_AD_AWARD_MONEY = 200;
    public const int INLAND_VIDEO_AD_AWARD_ENERGY = 3;
    /// <summary>
    /// The overseas video reward gives the same money as inland, 200, but 1 energy instead of 3.
    /// </summary>
    public const int OVERSEAS_VIDEO_AWARD_MONEY = 200;
    public const int OVERSEAS_VIDEO_AWARD_ENERGY = 1;
    #endregion
    #region 惊喜时刻相关
    public const int SURPRISE_MONEY_COUNT = 300;
    public const int SURPRISE_ENGRY_COUNT = 1;
    public const int LORROFEN_PAY_ACTIVE_VIP_ID = 1001;
    public const int LORROFEN_PAY_ACTIVE_ZOMBIE_ID = 1006;
    public const int ALNENOR_PAY_ACTIVE_VIP_ID = 1001;
    public const int ALNENOR_SUPER_PACKAGE_ACTIVE_ID = 1001;
    public const int ALNENOR_NOADV_ACTIVE_ID = 1006;
    #endregion

    #region 评论

    public const int FIRST_SHOW_EVALUTION_COFF = 5;//第一次提示评论的场数系数
    public const int CONSECUTIVE_VICTORY_SHOW_EVALUTION_COFF = 3;//连续胜利提示评论的场数系数
    public const int EVALUTION_AWARD_MONEY = 1000;//评论的奖励金钱
    #endregion

    #region 冠军赛相关
    /// <summary>
    /// Three championship wins unlock the next challenge.
    /// </summary>
    public const int MAX_CHAMPION_SHIP_WIN_TIMES = 3;//冠军赛胜利3次可以挑战下一个
    #endregion
    #region 离线奖励相关
    public const int SIGN_PROCESS_COUNT = 7;//签到进度7天
    public const int OFFLINE_MONEY_COUNT_MAX = 300;//离线奖励上限
    public const int OFFLINE_MIN_TIME = 300;//最低奖励时长
    public const int OFFLINE_MIN_MONEY_COUNT = 50;//最低奖励时长金额
    /// <summary>
    /// At one money per 60 seconds, reaching OFFLINE_MONEY_COUNT_MAX of 300 takes 18000 seconds,
    /// and 300 seconds alone yield 5.
    /// </summary>
    public const float OFFLINE_MONEY_GROW_PER_SEC = 1.0f / 60.0f;//离线每秒钱增长
    #endregion
    #region 拳套租借相关
    public const int LEASE_GLOVE_ID = 1005;
    public const int LEASE_TIMES_EVERY_DAY = 3;
    #endregion
    #region IaaS看广告获取随机奖励 并且增加概率 从3展现 增加概率为3-5
    public const int GET_ENGRY_BYVIDEO = 2;
    public const int GET_MONEY_BYVIDEO = 2;
    public const int GET_ONE_FULL_BLOOD_BYVIDEO = 1;
    public const int GET_TWO_FULL_BLOOD_BYVIDEO = 1;
    public const int GET_ADD_TIME_BYVIDEO = 1;
    public const int GET_RESGURSE_BYVIDEO = 1;
    public const int GET_DOUBLE_PRICE_BYVIDEO = 2;
    public const int GET_OFFLING_REWARD = 2;
    public const int GET_SURPRISE_REWARD = 2;
    public const int GET_SURRISE_IMPOSE = 3;
    public const int GET_MATCH_NUM = 2;
    public const int GET_REMOVED_NUM = 3;
    #endregion
    #region 插屏展示机制
    public const int GET_INTSSHOW_NUM = 0;//插屏
    #endregion
    #region 锦标赛会召唤主页提示 0自动 1手动
    public const int GET_TOURNAMENT_NUM = 0;
    #endregion  
}
