/*
 * Holds the notification and event names used by the social module. Social_NewCommand switches on
 * the request names as notification types, Social_NewMediator listens for SOCIAL_SHOW_PANEL by
 * name, and the mediator subscribes to the three update values as SocialManager event names.
 */
using UnityEngine;

    public class Social_NewNotes
    {
        public const string SOCIAL_ADD_FRIEND = "_SOCIAL_ADD_FRIEND";                       //添加好友
        public const string SOCIAL_DEL_FRIEND = "_SOCIAL_DEL_FRIEND";                       //删除好友
        public const string SOCIAL_LOOKFOR_FRIEND = "_SOCIAL_LOOKFOR_FRIEND";               //查找好友
        public const string SOCIAL_SHOW_PANEL = "_SOCIAL_SHOW_PANEL";                       //显示界面
        public const string SOCIAL_LOOK_ENEMY = "_SOCIAL_LOOK_ENEMY";                       //侦查仇人
        public const string SOCIAL_RECOMMEND_FRIEND = "_SOCIAL_RECOMMEND_FRIEND";           //推荐好友
        /// <summary>
        /// Unlike the others, its value has no leading underscore; the mediator's subscription uses
        /// this exact text.
        /// </summary>
        public const string SOCIACL_RECOMMEND_FRIEND_LIST_UPDATE = "SOCIACL_RECOMMEND_FRIEND_LIST_UPDATE";//推荐好友列表更新
        public const string SOCIAL_SELECT_FRIEND_LIST = "_SOCIAL_SELECT_FRIEND_LIST";//请求好友列表
        public const string SOCIAL_BLESSING = "_SOCIAL_BLESSING";//祝福好友
        public const string SOCIAL_SERVER_REWARD_LIST = "_SOCIAL_SERVER_REWARD_LIST";//活动累计获得奖励列表
        public const string SOCIAL_TAKE_INVITE_ITEM = "_SOCIAL_TAKE_INVITE_ITEM";//领取物品
        public const string SOCIAL_GET_INVITE_CODE = "_SOCIAL_GET_INVITE_CODE";//活动是否打开
        public const string SOCIAL_INVITE_CODE_UPDATE = "_SOCIAL_INVITE_CODE_UPDATE";//获取邀请码
        public const string SOCIAL_SUBMIT_INVITE_CODE = "_SOCIAL_SUBMIT_INVITE_CODE";//提交邀请码
        public const string SOCIAL_GET_INVITE_FRIEND_LIST = "_SOCIAL_GET_INVITE_FRIEND_LIST";//获取玩家的邀请列表
        public const string SOCIAL_INVITE_FRIEND_LIST_UPDATE = "_SOCIAL_INVITE_FRIEND_LIST_UPDATE";//获取被邀请玩家的好友列表
    }
