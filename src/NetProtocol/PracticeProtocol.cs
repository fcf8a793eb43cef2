/*
 * Assigns the three practice messages the consecutive ids 17000, 17001 and 17002. Each goes
 * through an empty Command subclass whose Cmd attribute gives the id, response type and label.
 */
using PrireLin.Net.Protocol;

namespace NetProtocol
{
    [Cmd(17000, typeof(NetProtocol.PracticeQueryResp), "进入双修页面")]
    class PracticeQueryRespCommand : Command
    {
        public PracticeQueryRespCommand()
        {
        }
    }
    [Cmd(17001, typeof(NetProtocol.PracticeOpenResp), "开启双修美女")]
    class PracticeOpenRespCommand : Command
    {
        public PracticeOpenRespCommand()
        {
        }
    }

    [Cmd(17002, typeof(NetProtocol.PracticePracticeResp), "双修")]
    class PracticePracticeRespCommand : Command
    {
        public PracticePracticeRespCommand()
        {
        }
    }
}
