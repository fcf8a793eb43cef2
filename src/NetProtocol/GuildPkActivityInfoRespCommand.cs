using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    /// 帮会PK活动详细信息(rank)
    /// </summary>
    [Cmd(20040, typeof(GuildPkActivityInfoResp), "帮会PK排行")]
    class GuildPkActivityInfoRespCommand : Command
    {
    }
}
