/// <summary>
/// Holds compile-time constants for a club ladder system: a base win score, score deduction
/// coefficients, reference ladder scores for each dan tier, win-rate parameters, the starting
/// level, experience and score, and experience conversion coefficients. Because they are const,
/// each value is copied into any code that reads it, so changing one means recompiling that code.
/// </summary>
public class ClubConfig
{
    public const int BASE_WIN_SCORE = 8;                    //基础胜利天梯分
    /// <summary>
    /// The five deduction coefficients rise in steps of 0.5 from 0 to 2, one for each win-count
    /// band named in their comments.
    /// </summary>
    public const float DEDUCT_SCORE_COFF_0 = 0f;            //0-20%最高胜利场次期间的扣分系数为0
    public const float DEDUCT_SCORE_COFF_0_1 = 0.5f;        //1s-100S最低胜利场次期间的扣分系数为0.5
    public const float DEDUCT_SCORE_COFF_1_2 = 1f;          //101s-200S最低胜利场次期间的扣分系数为1
    public const float DEDUCT_SCORE_COFF_2_3 = 1.5f;        //201s-300S最低胜利场次期间的扣分系数为1.5
    public const float DEDUCT_SCORE_COFF_3 = 2f;            //301s-340S最低胜利场次期间的扣分系数为2
    public const int CLUB_DAN_0_SCORE = 500;                //新手段位参考天梯分
    public const int CLUB_DAN_1_SCORE = 1000;               //高手段位参考天梯分
    public const int CLUB_DAN_2_SCORE = 1800;               //精英段位参考天梯分
    public const int CLUB_DAN_3_SCORE = 2200;               //骑士及以上段位参考天梯分
    public const int BASE_WIN_RATE = 40;                    //基础胜率
    public const int CHANGEEABLE_WIN_RATE = 20;             //浮动胜率
    public const int DIFFER_SCORE_CHANGE_WIN_RATE = 100;    //15级天梯分与20级天梯分差值改变胜率
    public const int INITIAL_CLUB_LV = 1;                   //初始社团等级
    public const int INITIAL_CLUB_EXP = 0;                  //初始社团经验
    public const int INITIAL_CLUB_SCORE = 600;              //初始社团天梯分
    public const int WIN_TRANSLATE_EXP_COFF = 5;            //胜利社团同天财富系数
    public const int LOSE_TRANSLATE_EXP_COFF = 10;          //失败社团同天财富系数
    public const int BASE_CLUB_ADD_EXP = 8;                 //基础社团经验值奖励
}
