/*
 * Holds Chinese text fragments for moderation, invite-tracking and friend-request messages. Each
 * field with a digit after its name reads as a later part of the sentence begun by the field of
 * the same stem without one, with a name or number to go between them. All fields are public,
 * static and not readonly, so any code can change them at run time.
 */
namespace BRARITIA.bll
{
    /// <summary>
    /// Texts of the moderation and invite-tracking code. The prefixes and notice phrases are the
    /// ones web-WeChat puts in group user names and system notices.
    /// </summary>
    public static class GlobalString
    {
        /// <summary>
        /// Tells the operator that the bot is not yet in the group's contacts and asks for a
        /// message to be sent in the group first.
        /// </summary>
        public static string ActionLog_WeChat = "机器人还没有被添加到群聊通讯录，请先向群里发一条消息";
        public static string AdminCommandFinish = "管理指令";
        public static string ApplyContent = "好友申请：";
        public static string ApplyFriendSuccess = "已通过 ";
        public static string ApplyFriendSuccess2 = " 的好友申请";
        public static string BadNicName = "昵称 ";
        public static string BadNicName2 = " 含违规词 ";
        public static string Balcklist_NicName = "黑名单成员 ";
        public static string Balcklist_NicName2 = " 已移出群聊";
        public static string DelFailed = " 失败";
        public static string DelKey = "成员 ";
        public static string DelKey2 = " 发送违规词 ";
        public static string DelSuccess = " 成功";
        public static string From = " 于 ";
        /// <summary>
        /// Reads "joined the group chat".
        /// </summary>
        public static string InChat = "加入了群聊";
        /// <summary>
        /// All three IndentificationMarks fields hold the same two characters, so a change to one
        /// leaves the others as they are.
        /// </summary>
        public static string IndentificationMarks = "@@";
        public static string IndentificationMarks2 = "@@";
        public static string IndentificationMarks4 = "@@";
        public static string Info_NoFindOtherUin = " 的邀请人Uin未找到";
        public static string Info_NoFindUin = "未找到 ";
        public static string Info_NoFindUin2 = " 的Uin，无法查找邀请人";
        public static string Info_NoFindUser = "未找到邀请人 ";
        public static string InviteByFrom = " 邀请 ";
        public static string InviteFriendCheckFail = " 邀请检测失败";
        public static string InviteMsg_Error = "无法识别的邀请通知：";
        public static string InvitePersion = "邀请人 ";
        public static string InvitePersion2 = " 邀请的成员发送超长消息，限制 ";
        public static string InvitePersionSpecialWords2 = " 连续特殊字符";
        public static string InvitePersonSpecialWords = " 邀请的成员发送";
        public static string InviteSpecialWords = "成员 ";
        public static string InviteSpecialWords2 = " 发送分享链接";
        public static string LongContent = "成员 ";
        /// <summary>
        /// Read in order, LongContent to LongContent4 say "member X sent an overlong message,
        /// length N, limit M characters".
        /// </summary>
        public static string LongContent2 = " 发送超长消息，长度 ";
        public static string LongContent3 = "，限制 ";
        public static string LongContent4 = " 字";
        public static string RemoveUserList = "移除成员 ";
        public static string SpecialWords = "成员 ";
        public static string SpecialWords2 = " 发送连续特殊字符";
        public static string SpecialWords_NoFindUin = "特殊字符：未找到 ";
        public static string TempBalcklist_NicName = "临时黑名单成员 ";
        public static string TempBalcklist_NicName2 = " 已移出群聊";
        /// <summary>
        /// Reads " has been removed".
        /// </summary>
        public static string To = " 已移出";
        public static string YouAreInvited = "欢迎你";
    }
}
