/*
 * Binds the single message type ImageFightInitResp to command id 19000 through one empty Command
 * subclass.
 */
using PrireLin.Net.Protocol;

namespace NetProtocol
{
    [Cmd(19000, typeof(NetProtocol.ImageFightInitResp), "发起镜像战斗")]
    class ImageFightInitRespCommand : Command
    {
        public ImageFightInitRespCommand()
        {
        }
    }
}
