/*
 * Names the manor war stage numbers; the views compare manorStageInfo.stage with raw values such
 * as 1 or 4 rather than with this enum.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;
using Config;

public class GuildFightStage
{
    public enum StageType : int
    {
        none = 0,
        STAGE_APPLY = 1,              //报名
        STAGE_MATCH = 2,              //匹配开始
        STAGE_PREPARE = 3,
        STAGE_START = 4,
        STAGE_END = 5,
        STAGE_SUNDAY = 6,             //周日没有活动
        STAGE_GRAY = 7
    }
}
