/*
 * Marks an empty command class with id 20046 and the MergeExpStateResp message type.
 */
namespace NetProtocol
{
    [PrireLin.Net.Protocol.Cmd(20046, typeof(NetProtocol.MergeExpStateResp),"合服世界经验状态")]
   internal  class MergeExpStateRespCommand : PrireLin.Net.Protocol.Command
    {
   }
}
