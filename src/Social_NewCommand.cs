/*
 * Routes social requests by notification type to Social_NewProxy: each case casts the notification
 * body to the request that proxy method expects and calls it. Types not listed are ignored.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

    public class Social_NewCommand : SimpleCommand
    {
        /// <summary>
        /// Key under which Social_NewModule registers this command, so notifications sent with this
        /// name reach Execute.
        /// </summary>
        public static string NAME = "Social_NewCommand";

        /// <summary>
        /// 命令响应
        /// </summary>
        public override void	Execute( INotification notification  )
        {
            // Social_NewModule registers this proxy in the same step that registers the command.
            Social_NewProxy proxy = Facade.RetrieveProxy(Social_NewProxy.NAME) as Social_NewProxy;
            string type = notification.Type;
            // Switches on notification.Type, not Name; the name only selects this command.
            switch (type)
            {
                case Social_NewNotes.SOCIAL_DEL_FRIEND:            //删除好友
                    // The body must be a boxed long: unboxing a boxed int with this cast throws
                    // InvalidCastException. The same holds for SOCIAL_BLESSING.
                    proxy.DelFriend((long)notification.Body);
                    break;
                case Social_NewNotes.SOCIAL_LOOKFOR_FRIEND:
                    proxy.LookForFriend((string)notification.Body);
                    break;
                case Social_NewNotes.SOCIAL_ADD_FRIEND:            //添加好友
                    // A body of any other type throws InvalidCastException here and in the other
                    // request casts.
                    proxy.addFriend((NetProtocol.FriendAddReq)notification.Body);
                    break;
                case Social_NewNotes.SOCIAL_LOOK_ENEMY:            //侦查仇人
                    proxy.LookEnemy((NetProtocol.FriendUseTrackingReq)notification.Body);
                    break;
                case Social_NewNotes.SOCIAL_RECOMMEND_FRIEND:      //推荐好友
                    proxy.getRecommendFriend((NetProtocol.FriendRecommendReq)notification.Body);
                    break;
                case Social_NewNotes.SOCIAL_SELECT_FRIEND_LIST:
                    proxy.getFriendList((NetProtocol.FriendSelectReq)notification.Body);
                    break;
                case Social_NewNotes.SOCIAL_BLESSING:
                    proxy.blessing((long)notification.Body);break;
                case Social_NewNotes.SOCIAL_SERVER_REWARD_LIST:
                    proxy.getRewardList((NetProtocol.InviteRewardReq)notification.Body);break;
                case Social_NewNotes.SOCIAL_TAKE_INVITE_ITEM:
                    proxy.takeInviteItem((NetProtocol.GetInviteRewardReq)notification.Body);break;
                case Social_NewNotes.SOCIAL_GET_INVITE_CODE:
                    proxy.getInviteCode((NetProtocol.InviteInfoReq)notification.Body); break;
                case Social_NewNotes.SOCIAL_SUBMIT_INVITE_CODE:
                    proxy.submitInviteCode((NetProtocol.InviteSubmitReq)notification.Body); break;
                case Social_NewNotes.SOCIAL_GET_INVITE_FRIEND_LIST:
                    proxy.getInviteFriendList((NetProtocol.InviteListReq)notification.Body); break;
        }
        }
    }
