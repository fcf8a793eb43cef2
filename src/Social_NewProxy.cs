/*
 * Hands the social module's client requests to ProtocolManager, each under a fixed numeric message
 * id. Each method either forwards a prepared NetProtocol request or builds one from a single id or
 * name. The class holds no state and its OnRegister does nothing; Social_NewCommand calls these
 * methods after casting notification bodies.
 */
using UnityEngine;
using PureMVC.Patterns;
using NetProtocol;
using PrireLin.Managers;

    public class Social_NewProxy : Proxy
    {
        public static string NAME = "Social_NewProxy";

        public Social_NewProxy() : base(NAME)
        {

        }

        public override void OnRegister()
        {

        }

        #region/*******客户端发送协议************/

        /// <summary>
        /// 删除好友
        /// </summary>
        public void DelFriend(long id)
        {
            FriendDelReq req = new FriendDelReq();
            req.id = id;
            // Each method in this class uses its own message id; the twelve ids are all distinct,
            // ranging from 16000 to 16023.
            ProtocolManager.instance.SendMessage(16004, req);
        }

        public void LookForFriend(string name)
        {
            FriendFindReq req = new FriendFindReq();
            req.name = name;
            ProtocolManager.instance.SendMessage(16000, req);
        }

        /// <summary>
        /// Forwards the caller's request unchanged, as do the remaining methods below except
        /// blessing.
        /// </summary>
        public void addFriend(NetProtocol.FriendAddReq req)
        {
            ProtocolManager.instance.SendMessage(16001, req);
        }

        public void LookEnemy(NetProtocol.FriendUseTrackingReq req)
        {
            ProtocolManager.instance.SendMessage(16011, req);
        }
        public void getRecommendFriend(NetProtocol.FriendRecommendReq req)
        {
            ProtocolManager.instance.SendMessage(16013, req);
        }

        public void getFriendList(NetProtocol.FriendSelectReq req)
        {
            ProtocolManager.instance.SendMessage(16002, req);
        }
        public void blessing(long playerId)
        {
            BlessingReq req = new BlessingReq();
            req.friend_player_id = playerId;
            ProtocolManager.instance.SendMessage(16015, req);
        }
        public void getRewardList(NetProtocol.InviteRewardReq req)
        {
            ProtocolManager.instance.SendMessage(16019, req);
        }
        public void takeInviteItem(NetProtocol.GetInviteRewardReq req)
        {
            ProtocolManager.instance.SendMessage(16023, req);
        }
        public void getInviteCode(NetProtocol.InviteInfoReq req)
        {
            ProtocolManager.instance.SendMessage(16020, req);
        }
        public void submitInviteCode(NetProtocol.InviteSubmitReq req)
        {
            ProtocolManager.instance.SendMessage(16021, req);
        }
        public void getInviteFriendList(NetProtocol.InviteListReq req)
        {
            ProtocolManager.instance.SendMessage(16022, req);
        }

        #endregion
    }
