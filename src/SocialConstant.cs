using UnityEngine;

    /// <summary>
    /// Page identifiers for the social panel tabs; the string values are what panels compare
    /// against, so they must stay unique.
    /// </summary>
    public class SocialConstant
    {
        /// <summary>
        /// 许愿页
        /// </summary>
        public const string PAGE_TYPE_WISH = "Social1";
        /// <summary>
        /// 好友页
        /// </summary>
        public const string PAGE_TYPE_FRIEND = "Social2";
        /// <summary>
        /// 仇人页
        /// </summary>
        public const string PAGE_TYPE_ENEMY = "Social3";
        /// <summary>
        /// 添加好友页
        /// </summary>
        public const string PAGE_TYPE_ADD_FRIEND = "Social4";
    /// <summary>
    /// 邀请有奖页
    /// </summary>
    public const string PAGE_TYPE_INVITE_REWARD = "Social5";
}
