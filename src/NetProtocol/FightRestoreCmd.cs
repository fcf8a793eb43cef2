/*
 * Registers the reconnect fight-restore command under code 20100, passing null as result type.
 */
using NetProtocol;
using PrireLin.Net.Protocol;

namespace NetProtocol
{
    [CmdAttribute(20100,null,"战斗恢复(断线重连)")]
    public class FightRestoreCmd : Command
    {
    }
}
