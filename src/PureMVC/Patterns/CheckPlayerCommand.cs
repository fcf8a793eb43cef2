/*
 * Routes check-player notifications to CheckPlayerProxy by notification type: one requests another
 * player's equipment list, the other all of that player's info, each passing the notification body
 * on unchanged. Unlisted types do nothing.
 */
namespace PureMVC.Patterns {
    public class CheckPlayerCommand : SimpleCommand {
        public CheckPlayerCommand() {
        }

        public static string NAME = "CheckPlayerCommand";

        public override void Execute(PureMVC.Interfaces.INotification notification) {
            CheckPlayerProxy proxy = Facade.RetrieveProxy(CheckPlayerProxy.NAME) as CheckPlayerProxy;
            switch (notification.Type) {
                case "CHECKPLAYER_REQ_EQUIP_LIST":
                    proxy.ReqOtherPlayerEquipList(notification.Body);
                    break;
                case "CHECKPLAYER_REQ_OTHER_ALL_INFO":
                    proxy.ReqOtherPlayerAllInfo(notification.Body);
                    break;
            }
        }
    }
}
