/*
 * Processes incoming chat messages: logs them, reads group-invite notices into invite records, and
 * queues removals or friend acceptances for the background action list. CheckContent and DisTxtLog
 * handle logging and invite parsing. Invite records go into the locked InviteList, and a single
 * background InviteWorker thread is started when none is running. CheckMsgLegal and CheckUserLegal
 * apply the moderation rules switched on by MainForm flags, and both pass their removal candidates
 * to DelUser. DelUser merges them per group, skips anyone already recorded in MyDelList, and adds
 * one removal action per group to the shared wx.ActionList.
 */
using BRARITIA.MyForm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Text.RegularExpressions;
using System.Data.SQLite;
using System.Web;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using BRARITIA.webtool;
namespace BRARITIA.bll
{
    public partial class MyAnalysisMsgClass
    {
        /// <summary>
        /// Logs the command text through DisTxtLog first, so it appears in the log even if
        /// DoCommand does nothing with it.
        /// </summary>
        private void CheckCommand(string fromusername, string tousername, string contentstr)
        {
            DisTxtLog(fromusername, tousername, contentstr, "收到指令！");
            DoCommand(fromusername, tousername, contentstr);
        }
        /// <summary>
        /// Works only on groups that MyFindClass.IsMonitorGroup accepts; messages from any other
        /// sender are ignored here without a log entry.
        /// </summary>
        private void CheckContent(string fromusername, string tousername, string contentstr)
        {
            if (MyFindClass.IsMonitorGroup(fromusername))
            {
                // The notice saying the account has not yet been added to the group's contact list
                // ends processing. It gets a red warning instead of the normal group log line, and
                // no invite parsing is done.
                if (contentstr.Contains("你还没有被添加到群聊通讯录，请先向群里发一条消息"))
                {
                    ShowLog.Show(GlobalString.ActionLog_WeChat, Color.Red);
                }
                else
                {
                    // Every other monitored-group message is logged before the invite checks run,
                    // so invite notices also show up in the log.
                    ShowLog.Show(ShowLog.LogType.群聊消息, MyFindClass.Group_UserNameToChatroomID(fromusername), MyConvertClass.GetEmoji(MyFindClass.Group_UserNameToNicName(fromusername)), MyConvertClass.GetEmoji(contentstr), fromusername, tousername);

                    #region 检测邀请链接
                    // `&&` binds tighter than `||`, so this reads as: (contains 邀请 and does not
                    // start with 欢迎你) or (ends with 加入群聊 and does not end with 页面可查看详情). Either
                    // half on its own is enough to enter the branch.
                    if ((contentstr.Contains("邀请") && !contentstr.StartsWith("欢迎你")) || contentstr.EndsWith("加入群聊") && !contentstr.EndsWith("页面可查看详情"))
                    {
                        int type = 0;
                        string yqrname = string.Empty;
                        string byqrname = string.Empty;
                        bool isInfo = false;
                        string yzmsg = string.Empty;
                        string yzticket = string.Empty;

                        // Two notice layouts are tried in turn. type records which one matched,
                        // and the switch below uses it to pick which capture group is the inviter
                        // and which holds the invitees: "A" 邀请"B" and "A"邀请你和"B".
                        var match = Regex.Match(contentstr, "(.*)\"(.*)\" 邀请\"(.*)\" 加入群聊");
                        if (!match.Success)
                        {
                            type = 1;
                            match = Regex.Match(contentstr, "\"(.*)\"邀请你和\"(.*)\"加入群聊");
                        }
                        // If neither layout matches, the raw text is logged in red and nothing is
                        // queued. The worker thread is not started either.
                        if (!match.Success)
                        {
                            ShowLog.Show(GlobalString.InviteMsg_Error + contentstr, Color.Red);
                        }
                        else
                        {
                            switch (type)
                            {
                                case 0:
                                    yqrname = match.Groups[2].Value;
                                    byqrname = match.Groups[3].Value;
                                    break;
                                case 1:
                                    yqrname = match.Groups[1].Value;
                                    byqrname = match.Groups[2].Value;
                                    break;
                            }
                            // Several invitees come in one notice, joined by the enumeration comma
                            // '、'. For example, "Bob、Carol" gives two list items, and each one
                            // becomes its own invite record.
                            List<string> blist = new List<string>();
                            if (byqrname.Contains("、"))
                            {
                                blist.AddRange(byqrname.Split('、'));
                            }
                            else
                            {
                                blist.Add(byqrname);
                            }
                            foreach (var item in blist.ToArray())
                            {
                                // The inviter lookup is repeated for every invitee even though
                                // yqrname does not change. When it fails, only the current invitee
                                // is skipped and a red message is logged for it.
                                var yqrUserName = MyFindClass.User_NicNameToUserName(yqrname, fromusername);
                                if (string.IsNullOrEmpty(yqrUserName))
                                {
                                    ShowLog.Show(GlobalString.Info_NoFindUser + MyConvertClass.GetEmoji(yqrname) + GlobalString.From + MyConvertClass.GetEmoji(item) + GlobalString.From + MyConvertClass.GetEmoji(MyFindClass.Group_UserNameToNicName(fromusername)) + GlobalString.InviteFriendCheckFail, Color.Red);
                                    continue;
                                }
                                // The invitee's user name is looked up by nickname within this
                                // group. Unlike the inviter's, the result is stored without a
                                // check.
                                var jrUserName = MyFindClass.User_NicNameToUserName(item, fromusername);

                                var yqrWxh = MyFindClass.User_UserNameToWxh(yqrUserName);
                                var byqrWxh = MyFindClass.User_UserNameToWxh(jrUserName);

                                // One record per invitee, tying the inviter, the group and the
                                // invited member together, each with its account name from
                                // User_UserNameToWxh.
                                MyInviteInfoClass m = new MyInviteInfoClass
                                {
                                    UserName = yqrUserName,
                                    GroupUserName = fromusername,
                                    NicNameB = item,
                                    UserNameB = jrUserName,
                                    YqrWxh = yqrWxh,
                                    ByqrWxh = byqrWxh,
                                };
                                // Records are added while holding a lock on InviteList itself. Any
                                // other code that reads or drains the list must lock the same
                                // object.
                                lock (InviteList)
                                {
                                    InviteList.Add(m);
                                }
                            }
                            // A new background thread is created only when there is none or the
                            // last one has finished. Records added while the worker is alive are
                            // left for that running thread.
                            if (inviteThread == null || !inviteThread.IsAlive)
                            {
                                inviteThread = new Thread(new ThreadStart(InviteWorker));
                                inviteThread.IsBackground = true;
                                inviteThread.Start();
                            }
                        }
                    }
                    else if (contentstr.StartsWith(GlobalString.YouAreInvited) || contentstr.EndsWith(GlobalString.InChat))
                    {
                        int type = 0;
                        string yqrname = string.Empty;
                        string byqrname = string.Empty;
                        bool isInfo = false;
                        string yzmsg = string.Empty;
                        string yzticket = string.Empty;

                        // Layout 0 is "X邀请你加入群聊，rest": group 1 is the inviter and group 2 the
                        // rest. Layout 1 is 群聊"name"rest: group 1 is the quoted text and group 2
                        // what follows it.
                        var match = Regex.Match(contentstr, "(.*)邀请你加入群聊，(.*)");
                        if (!match.Success)
                        {
                            type = 1;
                            match = Regex.Match(contentstr, "群聊\"(.*)\"(.*)");
                        }
                        if (!match.Success)
                        {
                            ShowLog.Show(GlobalString.InviteMsg_Error + contentstr, Color.Red);
                        }
                        else
                        {
                            // The group roles are swapped between the two layouts. For layout 1
                            // the quoted part after 群聊 is treated as the invitee list, and the
                            // text after it as the inviter.
                            switch (type)
                            {
                                case 0:
                                    yqrname = match.Groups[1].Value;
                                    byqrname = match.Groups[2].Value;
                                    break;
                                case 1:
                                    yqrname = match.Groups[2].Value;
                                    byqrname = match.Groups[1].Value;
                                    break;
                            }
                            List<string> blist = new List<string>();
                            if (byqrname.Contains("、"))
                            {
                                blist.AddRange(byqrname.Split('、'));
                            }
                            else
                            {
                                blist.Add(byqrname);
                            }
                            // The inviter name parsed from the notice is replaced by the logged-in
                            // account's nickname. Every record from this branch therefore names
                            // the account itself as inviter.
                            yqrname = webtool.wxAction.wxNicName;
                            foreach (var item in blist.ToArray())
                            {
                                // The inviter's user name is the logged-in account's, not a group
                                // lookup. The empty check only fails if wxAction.wxUserName is
                                // itself unset.
                                var yqrUserName = webtool.wxAction.wxUserName;
                                if (string.IsNullOrEmpty(yqrUserName))
                                {
                                    ShowLog.Show(GlobalString.Info_NoFindUser + MyConvertClass.GetEmoji(yqrname) + GlobalString.InviteByFrom + MyConvertClass.GetEmoji(item) + GlobalString.From + MyConvertClass.GetEmoji(MyFindClass.Group_UserNameToNicName(fromusername)) + GlobalString.InviteFriendCheckFail, Color.Red);
                                    continue;
                                }
                                var jrUserName = MyFindClass.User_NicNameToUserName(item, fromusername);

                                var yqrWxh = MyFindClass.User_UserNameToWxh(yqrUserName);
                                var byqrWxh = MyFindClass.User_UserNameToWxh(jrUserName);

                                MyInviteInfoClass m = new MyInviteInfoClass
                                {
                                    UserName = yqrUserName,
                                    GroupUserName = fromusername,
                                    NicNameB = item,
                                    UserNameB = jrUserName,
                                    YqrWxh = yqrWxh,
                                    ByqrWxh = byqrWxh,
                                };
                                lock (InviteList)
                                {
                                    InviteList.Add(m);
                                }
                            }

                            // Same start-once rule as the first branch. Both branches share one
                            // inviteThread field.
                            if (inviteThread == null || !inviteThread.IsAlive)
                            {
                                inviteThread = new Thread(new ThreadStart(InviteWorker));
                                inviteThread.IsBackground = true;
                                inviteThread.Start();
                            }
                        }
                    }
                    #endregion
                }
            }
        }
        private void CheckInvite()
        {
        }
        public static void CheckMsgLegal(string msg, string groupusername, int type, string msgid = "")
        {
            if (MyFindClass.IsMonitorGroup(groupusername))
            {
                string username = string.Empty;
                // msg1 keeps the full original text, because msg is overwritten with the body once
                // the header has been removed.
                string msg1 = msg;
                // Only messages that start with "@" and contain ":<br/>" get a sender. Everything
                // else leaves username empty, and the check below then skips all rules for it.
                if (msg1.StartsWith("@") && msg1.Contains(":<br/>"))               //筛选@开头昵称结束的字段
                {
                    username = MyConvertClass.SubString(msg1, "<msgsource><atuserlist>", "</atuserlist>");         //获取@的群成员
                    // Keeps the text after the first ":<br/>". For example, "@x:<br/>hello"
                    // becomes "hello", and the length and keyword rules work on that.
                    msg = msg1.Substring(msg1.IndexOf(":<br/>") + ":<br/>".Length);                           //去掉@头部
                }

                // Rules apply only when a sender was found and the group name does not start with
                // IndentificationMarks, or does start with IndentificationMarks2.
                if (!string.IsNullOrEmpty(username) && (!groupusername.StartsWith(GlobalString.IndentificationMarks) || groupusername.StartsWith(GlobalString.IndentificationMarks2)))
                {
                    MyInfoClass.wxDelUserInfo tempu = new MyInfoClass.wxDelUserInfo();
                    var wxdui = new MyInfoClass.wxDelUserInfo();

                    // The flags form an else-if chain. For type 0 only the first enabled one among
                    // DelKeyList, UsingMaxContentLength and ContinueSpecialWords is checked. For
                    // example, with DelKeyList on, an over-long message that has no keyword is not
                    // removed.
                    if (MyForm.MainForm.DelKeyList && type == 0)
                    {
                        string chatroomid = MyFindClass.Group_UserNameToChatroomID(groupusername);
                        // Members for whom IsManage returns a positive value are never removed by
                        // any branch of this method.
                        if (MyFindClass.IsManage(username, chatroomid) > 0)
                        {
                            return;
                        }

                        var contentuin = MyFindClass.User_UserNameToUin(username);
                        string targetkey = string.Empty;
                        // MsgContains reports which keyword matched through targetkey, and that
                        // keyword is quoted in the removal message.
                        if (MyFindClass.MsgContains(msg, out targetkey))
                        {
                            if (MyFindClass.IsWhiteListUser(contentuin))
                            {
                                // A whitelisted sender gets a green log line built from the msg17
                                // setting, with <User> replaced by the nickname, and nothing is
                                // queued.
                                ShowLog.Show(Properties.Settings.Default.msg17.Replace("<User>", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(username))), Color.Green, groupusername, username);
                                return;
                            }
                            // tempu carries the sender's identity into the removal record that
                            // DelUser receives.
                            tempu.UserName = username;
                            tempu.Uin = MyFindClass.User_UserNameToUin(username);
                            if (MyFindClass.IsWhiteListUser(tempu.Uin))
                            {
                                return;
                            }

                            tempu.NickName = MyFindClass.User_UserNameToNicName(username);
                            tempu.Wxh = MyFindClass.User_UserNameToWxh(username);
                            tempu.Msg = GlobalString.DelKey + MyConvertClass.GetEmoji(tempu.NickName) + GlobalString.DelKey2 + targetkey + GlobalString.To;
                            tempu.Groupusername = groupusername;
                            DelUser(new List<MyInfoClass.wxDelUserInfo>() { tempu });
                        }

                    }
                    else if (MyForm.MainForm.UsingMaxContentLength && type == 0)
                    {
                        // Length is counted in UTF-16 characters of the body after the header is
                        // removed. With a limit of 200, a 201-character body is over it and a
                        // 200-character one is not.
                        if (msg.Length > MyForm.MainForm.MaxContentLength)
                        {
                            string chatroomid = MyFindClass.Group_UserNameToChatroomID(groupusername);
                            if (MyFindClass.IsManage(username, chatroomid) > 0)
                            {
                                return;
                            }
                            if (MyFindClass.IsWhiteListUser(MyFindClass.User_UserNameToUin(username)))
                            {
                                ShowLog.Show(Properties.Settings.Default.msg17.Replace("<User>", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(username))), Color.Green, groupusername, username);
                                return;
                            }
                            tempu.UserName = username;
                            tempu.Uin = MyFindClass.User_UserNameToUin(username);
                            if (MyFindClass.IsWhiteListUser(tempu.Uin))
                            {
                                return;
                            }

                            tempu.NickName = MyFindClass.User_UserNameToNicName(username);
                            tempu.Wxh = MyFindClass.User_UserNameToWxh(username);
                            tempu.Msg = GlobalString.LongContent + MyConvertClass.GetEmoji(tempu.NickName) + GlobalString.LongContent2 + msg.Length + GlobalString.LongContent3 + MyForm.MainForm.MaxContentLength + GlobalString.LongContent4;
                            tempu.Groupusername = groupusername;
                            DelUser(new List<MyInfoClass.wxDelUserInfo>() { tempu });
                        }

                        // Inviter removal runs only when the sender was queued above in this same
                        // call, which is the only place tempu.UserName gets set.
                        if (MyForm.MainForm.DelBadUserInvite && !string.IsNullOrEmpty(tempu.UserName))
                        {
                            string otheruin = string.Empty;
                            string chatroomid = MyFindClass.Group_UserNameToChatroomID(groupusername);
                            // An empty uin or one shorter than two characters cannot be used for
                            // the inviter lookup, so the method logs in orange and stops.
                            if (string.IsNullOrEmpty(tempu.Uin) || tempu.Uin.Length < 2)
                            {
                                ShowLog.Show(GlobalString.Info_NoFindUin + MyConvertClass.GetEmoji(tempu.NickName) + GlobalString.Info_NoFindUin2, Color.DarkOrange, groupusername, username);
                                return;
                            }
                            string InviterUin = string.Empty;
                            // GetInviterUin looks up who brought the sender into the group. If it
                            // returns false, an orange log line says the inviter could not be
                            // found and nothing is queued.
                            if (MyWxDBClass.GetInviterUin(tempu.Uin, out InviterUin))
                            {
                                // Despite its name, otheruin holds the inviter's user name within
                                // this group, mapped from InviterUin. The manager check and the
                                // removal record below both use it as a user name.
                                otheruin = MyFindClass.User_UinToUserName(InviterUin, groupusername);

                                if (MyFindClass.IsWhiteListUser(InviterUin))
                                {
                                    ShowLog.Show(Properties.Settings.Default.msg17.Replace("<User>", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(otheruin))), Color.Green, groupusername, username);
                                    return;
                                }

                                if (MyFindClass.IsManage(otheruin, chatroomid) > 0)
                                {
                                    return;
                                }

                                wxdui.UserName = otheruin;
                                wxdui.Uin = InviterUin;
                                if (MyFindClass.IsWhiteListUser(wxdui.Uin))
                                {
                                    return;
                                }
                                wxdui.NickName = MyFindClass.User_UserNameToNicName(otheruin);
                                wxdui.Wxh = MyFindClass.User_UserNameToWxh(otheruin);
                                // The inviter's removal message names both the inviter and the
                                // offending member, and repeats the length and limit from the
                                // member's message.
                                wxdui.Msg = GlobalString.InvitePersion + MyConvertClass.GetEmoji(wxdui.NickName) + GlobalString.InvitePersion2 + MyConvertClass.GetEmoji(tempu.NickName) + GlobalString.LongContent + msg.Length + GlobalString.LongContent3 + MyForm.MainForm.MaxContentLength + GlobalString.LongContent4;
                                wxdui.Groupusername = groupusername;
                                DelUser(new List<MyInfoClass.wxDelUserInfo>() { wxdui });
                            }
                            else
                            {
                                ShowLog.Show(GlobalString.Info_NoFindUin + MyConvertClass.GetEmoji(tempu.NickName) + GlobalString.Info_NoFindOtherUin, Color.DarkOrange, groupusername, username);
                            }
                        }
                    }
                    else if (MyForm.MainForm.ContinueSpecialWords && type == 0)
                    {
                        // PdSpecialWords decides whether the body counts as a special-words
                        // message. Unlike the keyword rule, there is no green whitelist log here,
                        // and a whitelisted sender is just skipped.
                        if (MyFindClass.PdSpecialWords(msg))
                        {
                            string chatroomid = MyFindClass.Group_UserNameToChatroomID(groupusername);
                            if (MyFindClass.IsManage(username, chatroomid) > 0)
                            {
                                return;
                            }
                            tempu.UserName = username;
                            tempu.Uin = MyFindClass.User_UserNameToUin(username);
                            if (MyFindClass.IsWhiteListUser(tempu.Uin))
                            {
                                return;
                            }

                            tempu.NickName = MyFindClass.User_UserNameToNicName(username);
                            tempu.Wxh = MyFindClass.User_UserNameToWxh(username);
                            tempu.Msg = GlobalString.SpecialWords + MyConvertClass.GetEmoji(tempu.NickName) + GlobalString.SpecialWords2;
                            tempu.Groupusername = groupusername;
                            DelUser(new List<MyInfoClass.wxDelUserInfo>() { tempu });
                        }

                        // Same inviter follow-up as the length rule, but without the whitelist
                        // check by inviter uin before the manager check. The message uses the
                        // special-words wording.
                        if (MyForm.MainForm.DelBadUserInvite && !string.IsNullOrEmpty(tempu.UserName))
                        {
                            string otheruin = string.Empty;
                            string chatroomid = MyFindClass.Group_UserNameToChatroomID(groupusername);
                            if (string.IsNullOrEmpty(tempu.Uin) || tempu.Uin.Length < 2)
                            {
                                ShowLog.Show(GlobalString.SpecialWords_NoFindUin + MyConvertClass.GetEmoji(tempu.NickName) + GlobalString.Info_NoFindUin2, Color.DarkOrange, groupusername, username);
                                return;
                            }
                            string InviterUin = string.Empty;
                            if (MyWxDBClass.GetInviterUin(tempu.Uin, out InviterUin))
                            {
                                otheruin = MyFindClass.User_UinToUserName(InviterUin, groupusername);
                                if (MyFindClass.IsManage(otheruin, chatroomid) > 0)
                                {
                                    return;
                                }
                                wxdui.UserName = otheruin;
                                wxdui.Uin = InviterUin;
                                if (MyFindClass.IsWhiteListUser(wxdui.Uin))
                                {
                                    return;
                                }
                                wxdui.NickName = MyFindClass.User_UserNameToNicName(otheruin);
                                wxdui.Wxh = MyFindClass.User_UserNameToWxh(otheruin);
                                wxdui.Msg = GlobalString.InvitePersion + MyConvertClass.GetEmoji(wxdui.NickName) + GlobalString.InvitePersonSpecialWords + MyConvertClass.GetEmoji(tempu.NickName) + GlobalString.InvitePersionSpecialWords2;
                                wxdui.Groupusername = groupusername;
                                DelUser(new List<MyInfoClass.wxDelUserInfo>() { wxdui });
                            }
                            else
                            {
                                ShowLog.Show(GlobalString.Info_NoFindUin + MyConvertClass.GetEmoji(tempu.NickName) + GlobalString.Info_NoFindOtherUin, Color.DarkOrange, groupusername, username);
                            }
                        }
                    }
                    else if (MyForm.MainForm.DelQRcode && type == 1)
                    {
                        // Type 1 messages are handled only when DelQRcode is on. The manager and
                        // whitelist checks run at once, and the content is parsed on a background
                        // thread.
                        string chatroomid = MyFindClass.Group_UserNameToChatroomID(groupusername);
                        if (MyFindClass.IsManage(username, chatroomid) > 0)
                        {
                            return;
                        }
                        if (MyFindClass.IsWhiteListUser(MyFindClass.User_UserNameToUin(username)))
                        {
                            return;
                        }
                        // The thread closes over msg, username, chatroomid and tempu, so it may
                        // run after CheckMsgLegal has returned and must not depend on the caller's
                        // state.
                        Thread t1 = new Thread((object param) =>
                        {
                            // The sender is looked up in the live wx.GroupList for this chat room.
                            // If the group or member is missing, the thread ends without doing
                            // anything.
                            var groupuserlist = MyForm.MainForm.wx.GroupList.Find(j => j.ChatRoomID == chatroomid)?.MemberList;
                            var i = groupuserlist?.Find(k => k.UserName == username);
                            if (i == null)
                            {
                                return;
                            }

                            var NickName = i.NickName;

                            // msg is treated as HTML markup. Line breaks are removed first so that
                            // the div regex below, whose `.` does not match newlines, can match
                            // across lines.
                            string htmlCode = msg.Replace("\n", "").Replace("\r", "");


                            // With an empty body, the only test left is the member's nickname:
                            // containing 天堂 or 大厅 is enough to queue the removal.
                            if (string.IsNullOrEmpty(htmlCode))
                            {
                                if (NickName.Contains("天堂") || NickName.Contains("大厅"))
                                {
                                    tempu.UserName = username;
                                    tempu.Uin = MyFindClass.User_UserNameToUin(tempu.UserName);
                                    if (MyFindClass.IsWhiteListUser(tempu.Uin))
                                    {
                                        return;
                                    }
                                    tempu.NickName = MyFindClass.User_UserNameToNicName(tempu.UserName);
                                    tempu.Wxh = MyFindClass.User_UserNameToWxh(tempu.UserName);
                                    tempu.Msg = GlobalString.SpecialWords + MyConvertClass.GetEmoji(tempu.NickName) + GlobalString.SpecialWords2;
                                    tempu.Groupusername = groupusername;
                                    DelUser(new List<MyInfoClass.wxDelUserInfo>() { tempu });
                                    return;
                                }

                            }

                            // The lazy pattern matches each `<div style=...>...</div>` block
                            // separately. The blocks are checked in document order.
                            var regex = new Regex("<div style=(.+?)>(.+?)</div>");
                            foreach (Match match in regex.Matches(htmlCode))
                            {
                                var str = match.Value;

                                str = str.Replace("<div style=\"text-align: center;\">", "").Replace("</div>", "");
                                // A block is only used when it contains a triple break. The text
                                // before it and the text after it are treated as two halves.
                                if (str.Contains("<br /><br /><br />"))
                                {
                                    var str1 = str.Substring(0, str.IndexOf("<br /><br /><br />"));
                                    var str2 = str.Substring(str.IndexOf("<br /><br /><br />") + "<br /><br /><br />".Length);
                                    // Both halves must share a layout, either double breaks in
                                    // both or `<span` in both. For example, "A<br /><br />B<br
                                    // /><br /><br />C<br /><br />D" gives halves "A<br /><br />B"
                                    // and "C<br /><br />D", and so the items A, B, C and D.
                                    if ((str1.Contains("<br /><br />") && str2.Contains("<br /><br />")) || (str1.Contains("<span") && str2.Contains("<span")))
                                    {
                                        var list = str1.Split(new string[] { "<br /><br />" }, StringSplitOptions.RemoveEmptyEntries);
                                        var list1 = str2.Split(new string[] { "<br /><br />" }, StringSplitOptions.RemoveEmptyEntries);
                                        // When spans are present, the halves are split on every
                                        // single break instead of on double breaks.
                                        if (str1.Contains("<span") && str2.Contains("<span"))
                                        {
                                            list = str1.Split(new string[] { "<br />" }, StringSplitOptions.RemoveEmptyEntries);
                                            list1 = str2.Split(new string[] { "<br />" }, StringSplitOptions.RemoveEmptyEntries);
                                        }
                                        var n = new List<string>();
                                        foreach (var item in list)
                                        {
                                            n.Add(item.Replace("<br />", ""));
                                        }
                                        foreach (var item in list1)
                                        {
                                            n.Add(item.Replace("<br />", ""));
                                        }
                                        var NicName = i.NickName;
                                        foreach (var item in n)
                                        {
                                            // The member is removed if their nickname contains any
                                            // collected item once full-width spaces are stripped.
                                            // Only the first matching item is used.
                                            if (NicName.Contains(item.Replace("　", "").Replace("", "")))
                                            {
                                                tempu.UserName = username;
                                                tempu.Uin = MyFindClass.User_UserNameToUin(tempu.UserName);
                                                if (MyFindClass.IsWhiteListUser(tempu.Uin))
                                                {
                                                    break;
                                                }
                                                tempu.NickName = MyFindClass.User_UserNameToNicName(tempu.UserName);
                                                tempu.Wxh = MyFindClass.User_UserNameToWxh(tempu.UserName);
                                                tempu.Msg = GlobalString.SpecialWords + MyConvertClass.GetEmoji(tempu.NickName) + GlobalString.SpecialWords2;
                                                tempu.Groupusername = groupusername;
                                                DelUser(new List<MyInfoClass.wxDelUserInfo>() { tempu });
                                                break;
                                            }
                                        }


                                        // Only the first block that has the two-halves layout is
                                        // examined, whether or not it led to a removal.
                                        break;
                                    }
                                }

                            }
                        })
                        {
                            IsBackground = true,
                        };
                        t1.Start();
                    }
                    else if (MyForm.MainForm.DelShareLink && type == 2)
                    {
                        // Type 2 messages, when DelShareLink is on, remove the sender unless they
                        // are a manager or whitelisted. There is no content test.
                        string chatroomid = MyFindClass.Group_UserNameToChatroomID(groupusername);
                        if (MyFindClass.IsManage(username, chatroomid) > 0)
                        {
                            return;
                        }

                        if (MyFindClass.IsWhiteListUser(MyFindClass.User_UserNameToUin(username)))
                        {
                            ShowLog.Show(Properties.Settings.Default.msg17.Replace("<User>", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(username))), Color.Green, groupusername, username);
                            return;
                        }

                        tempu.UserName = username;
                        tempu.Uin = MyFindClass.User_UserNameToUin(username);
                        if (MyFindClass.IsWhiteListUser(tempu.Uin))
                        {
                            return;
                        }
                        tempu.NickName = MyFindClass.User_UserNameToNicName(username);
                        tempu.Wxh = MyFindClass.User_UserNameToWxh(username);
                        tempu.Msg = GlobalString.InviteSpecialWords + MyConvertClass.GetEmoji(tempu.NickName) + GlobalString.InviteSpecialWords2;
                        tempu.Groupusername = groupusername;
                        DelUser(new List<MyInfoClass.wxDelUserInfo>() { tempu });
                    }
                }
            }
        }
        /// <summary>
        /// Decides whether a member should be removed from their identity alone. It returns true
        /// with the log text in msg, or false with msg usually left empty.
        /// </summary>
        private static bool CheckUser(string username, string nic, string uin, string wxh, out string msg)
        {
            bool isdel = false;
            msg = string.Empty;

            // The blacklist mode takes priority. While it is enabled with a non-empty list, the
            // nickname keyword rule is never reached.
            if (MyForm.MainForm.DelBalckList && MyForm.MainForm.BalckList.Count > 0)
            {
                // Without a usable uin (at least two characters), the member is not treated as
                // blacklisted, and the temporary list is not checked either.
                if (string.IsNullOrEmpty(uin) || uin.Length < 2)
                {
                    return false;
                }
                // BalckList is matched by uin. TempBlackList is matched by user name and is
                // consulted only when the uin is not found.
                isdel = MyForm.MainForm.BalckList.FindIndex(i => i.Uin == uin) >= 0;
                if (isdel)
                {
                    msg = GlobalString.Balcklist_NicName + MyConvertClass.GetEmoji(nic) + GlobalString.Balcklist_NicName2;
                }
                else if (MyForm.MainForm.TempBlackList.Contains(username))
                {
                    isdel = true;
                    msg = GlobalString.TempBalcklist_NicName + MyConvertClass.GetEmoji(nic) + GlobalString.TempBalcklist_NicName2;
                }

                return isdel;
            }
            else if (MyForm.MainForm.DelNicList && MyForm.MainForm.NicKeyList.Count > 0)
            {
                string targetkey = string.Empty;
                // NicContains reports the matched keyword, which is then quoted in msg.
                if (MyFindClass.NicContains(nic, out targetkey))
                {
                    isdel = true;
                    // A whitelisted member is logged in green and not removed. msg is still filled
                    // in, but callers use it only when the result is true.
                    if (MyFindClass.IsWhiteListUser(uin))
                    {
                        ShowLog.Show(Properties.Settings.Default.msg17.Replace("<User>", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(username))), Color.Green, string.Empty, username);
                        isdel = false;
                    }
                    msg = GlobalString.BadNicName + MyConvertClass.GetEmoji(nic) + GlobalString.BadNicName2 + targetkey + GlobalString.To;
                }

                return isdel;
            }
            else
            {
                return isdel;
            }

        }
        /// <summary>
        /// Scans every member of every monitored group against CheckUser, and sends everyone found
        /// to DelUser in a single call.
        /// </summary>
        public static void CheckUserLegal()
        {
            List<MyInfoClass.wxDelUserInfo> dellist = new List<MyInfoClass.wxDelUserInfo>();
            List<MyInfoClass.wxGroupInfo> TempGroupList = new List<MyInfoClass.wxGroupInfo>();
            // The group list is copied under its lock, so the scan and lookups run on a snapshot
            // without holding the lock.
            lock (MyForm.MainForm.wx.GroupList)
            {
                TempGroupList = MyConvertClass.Clone(MyForm.MainForm.wx.GroupList);
            }
            foreach (MyInfoClass.wxGroupInfo g in TempGroupList.ToArray())
            {
                if (MyFindClass.IsMonitorGroup(g.UserName))
                {
                    foreach (var v in g.MemberList.ToArray())
                    {
                        string msg1 = string.Empty;

                        if (CheckUser(v.UserName, v.NickName, v.Uin, v.Wxh, out msg1))
                        {
                            // Managers are skipped even when CheckUser flags them.
                            if (MyFindClass.IsManage(v.UserName, g.ChatRoomID) > 0)
                            {
                                continue;
                            }
                            var wxdui = new MyInfoClass.wxDelUserInfo()
                            {
                                Groupusername = g.UserName,
                                Uin = v.Uin,
                                NickName = v.NickName,
                                UserName = v.UserName,
                                Wxh = v.Wxh,
                                Msg = msg1,
                            };
                            dellist.Add(wxdui);
                        }
                    }
                }
            }

            // DelUser is called only when at least one member was flagged. It splits the combined
            // list back out by group.
            if (dellist.Count > 0)
            {
                DelUser(dellist);

            }

            TempGroupList.Clear();
        }
        /// <summary>
        /// Logs a friend request with its text, then, if user_autoaddme is on, queues an action to
        /// accept it using the request's user name and ticket.
        /// </summary>
        private void CheckVerifyMsg(string fromusername, string tousername, string contentstr, string yzusername, string yznicname, string yzcontentstr, string yzticket)
        {
            ShowLog.Show(ShowLog.LogType.好友消息, MyFindClass.User_UserNameToUin(yzusername), MyConvertClass.GetEmoji(yznicname), GlobalString.ApplyContent + MyConvertClass.GetEmoji(yzcontentstr), yzusername, webtool.wxAction.wxUserName);

            if (Properties.Settings.Default.user_autoaddme)
            {
                MyInfoClass.wxActionInfo aInfo = new MyInfoClass.wxActionInfo();
                aInfo.AddTime = DateTime.Now;
                aInfo.ActionType = 1;
                aInfo.SendType = MyInfoClass.SendType.通过好友验证;
                MyInfoClass.wxActionInfo_verifymsg data = new MyInfoClass.wxActionInfo_verifymsg();
                data.UserName = yzusername;
                data.Ticket = yzticket;
                aInfo.ActionData = data;
                // Only success is reported. No failure handler is attached to this action.
                aInfo.ActionSuccess += delegate (object obj1)
                {
                    ShowLog.Show(GlobalString.ApplyFriendSuccess + MyConvertClass.GetEmoji(yznicname) + GlobalString.ApplyFriendSuccess2, Color.Green, string.Empty, yzusername);
                };
                MyForm.MainForm.wx.ActionList.Add(aInfo);
            }
        }

        /// <summary>
        /// Turns removal candidates into queued actions: one action per distinct group, listing
        /// every user name in that group not yet recorded in MyDelList.
        /// </summary>
        public static void DelUser(List<MyInfoClass.wxDelUserInfo> uilist)
        {
            List<string> glist = new List<string>();
            // glist collects distinct group names in first-seen order. For example, entries for
            // groups G1, G2 and G1 give two actions, G1 then G2.
            foreach (var a in uilist.ToArray())
            {
                if (!glist.Contains(a.Groupusername))
                {
                    glist.Add(a.Groupusername);
                }

            }

            foreach (var g in glist.ToArray())
            {
                List<MyInfoClass.wxDelUserInfo> t = uilist.FindAll(e => e.Groupusername == g);
                MyInfoClass.wxActionInfo aInfo = new MyInfoClass.wxActionInfo();
                aInfo.AddTime = DateTime.Now;
                aInfo.ActionType = 1;
                aInfo.SendType = MyInfoClass.SendType.增删成员;
                // msg is declared inside the loop, so each group's success and failure callbacks
                // report only that group's reasons. Each reason ends with '、'.
                string msg = string.Empty;
                var data = new MyInfoClass.wxActionInfo_edituser() { GroupUserName = g, Type = 0 };
                var tempm = new MyInfoClass.wxDelUserInfo();

                foreach (var i in t.ToArray())
                {
                    // Anyone already in MyDelList for the same group and user name is left out.
                    // Each new entry is recorded with a timestamp, so repeated calls do not list
                    // the same member twice.
                    if (MyDelList.Find(j => j.Groupusername == g && j.UserName == i.UserName) == null)
                    {
                        data.UserNameList.Add(i.UserName);
                        msg = msg + i.Msg + "、";
                        tempm = new MyInfoClass.wxDelUserInfo()
                        {
                            Groupusername = g,
                            UserName = i.UserName,
                            DateTime = DateTime.Now,
                        };
                        MyDelList.Add(tempm);
                    }
                }

                aInfo.ActionData = data;
                // The callbacks capture this group's g and its final msg, and log them when the
                // queued action succeeds or fails.
                aInfo.ActionSuccess += delegate (object obj1)
                {
                    ShowLog.Show(ShowLog.LogType.其他日志, string.Empty, GlobalString.AdminCommandFinish, GlobalString.RemoveUserList + msg + GlobalString.DelSuccess, g, webtool.wxAction.wxUserName);
                };
                aInfo.ActionFail += delegate (object obj1)
                {
                    ShowLog.Show(ShowLog.LogType.其他日志, string.Empty, GlobalString.AdminCommandFinish, GlobalString.RemoveUserList + msg + GlobalString.DelFailed, g, webtool.wxAction.wxUserName);
                };

                // The action is added even when every entry was skipped, in which case its
                // UserNameList is empty.
                MyForm.MainForm.wx.ActionList.Add(aInfo);


            }

        }
        /// <summary>
        /// Writes one log line for a group or private message and runs auto-reply for messages from
        /// others. type 0 logs the content, and any other value logs the separate msg text instead.
        /// </summary>
        private void DisTxtLog(string fromusername, string tousername, string contentstr, string msg = "", int type = 0)
        {
            // A sender starting with IndentificationMarks or a recipient starting with
            // IndentificationMarks2 marks a group message. Everything else is handled as private.
            if (fromusername.StartsWith(GlobalString.IndentificationMarks) || tousername.StartsWith(GlobalString.IndentificationMarks2))
            {

                // A sender starting with IndentificationMarks4 is treated as a message received in
                // the group. Otherwise the message is one the account sent into the group named by
                // tousername.
                if (fromusername.StartsWith(GlobalString.IndentificationMarks4))
                {
                    string username = string.Empty;
                    string nickname = string.Empty;
                    string message = string.Empty;
                    // For wrapped messages, the body is the text between ":<br/>" and "</msg>",
                    // and the author comes from the at-user list. The author's user name is
                    // replaced by their nickname in the logged text.
                    if (contentstr.StartsWith("<msg>") && contentstr.Contains(":<br/>"))
                    {
                        message = MyConvertClass.SubString(contentstr, ":<br/>", "</msg>");
                        username = MyConvertClass.SubString(contentstr, "<atuserlist>", "</atuserlist>");
                        nickname = MyConvertClass.ReplaceEmojiBq(MyFindClass.User_UserNameToNicName(username), 999, 0);
                        contentstr = contentstr.Replace(username, nickname).Replace(":<br/>", ":\r\n");
                    }
                    // If the content contains MyConfigClass.SpecialSpace, the ISIOS setting is
                    // switched on. It is never switched back off here.
                    if (contentstr.Contains(MyConfigClass.SpecialSpace))
                    {
                        Properties.Settings.Default.ISIOS = true;
                    }
                    // Group auto-reply gets the extracted body, which stays empty when the content
                    // was not in the wrapped form. The flag passed is 0 here and 1 for private
                    // chats.
                    if (Properties.Settings.Default.groupAutoReply)
                    {
                        MyFindClass.CheckReplyContent(message, username, MyConvertClass.GetEmoji(nickname), 0, fromusername);

                    }


                    if (type == 0)
                    {
                        ShowLog.Show(ShowLog.LogType.群聊消息, MyFindClass.Group_UserNameToChatroomID(fromusername), MyFindClass.Group_UserNameToNicName(fromusername), contentstr, fromusername, username);
                    }
                    else
                    {
                        ShowLog.Show(ShowLog.LogType.群聊消息, MyFindClass.Group_UserNameToChatroomID(fromusername), MyFindClass.Group_UserNameToNicName(fromusername), msg, fromusername, username);
                    }

                }
                else
                {
                    // Outgoing group text has its escaped "<br/>" turned into line breaks. It is
                    // logged against the group in tousername, with the logged-in account as
                    // author.
                    contentstr = contentstr.Replace("&lt;br/&gt;", "\r\n");
                    if (contentstr.Contains(MyConfigClass.SpecialSpace))
                    {
                        Properties.Settings.Default.ISIOS = true;
                    }
                    if (type == 0)
                    {
                        ShowLog.Show(ShowLog.LogType.群聊消息, MyFindClass.Group_UserNameToChatroomID(tousername), MyFindClass.Group_UserNameToNicName(tousername), contentstr, tousername, webtool.wxAction.wxUserName);
                    }
                    else
                    {
                        ShowLog.Show(ShowLog.LogType.群聊消息, MyFindClass.Group_UserNameToChatroomID(tousername), MyFindClass.Group_UserNameToNicName(tousername), msg, tousername, webtool.wxAction.wxUserName);
                    }
                }

            }
            else
            {
                // Only the "&amp;" entity is decoded for private messages. Other entities stay in
                // the logged text.
                contentstr = contentstr.Replace("&amp;", "&");
                // Messages sent by the logged-in account are logged against the recipient, and
                // they never trigger auto-reply.
                if (fromusername == webtool.wxAction.wxUserName)
                {
                    if (type == 0)
                    {
                        ShowLog.Show(ShowLog.LogType.好友消息, MyFindClass.User_UserNameToUin(tousername), MyFindClass.User_UserNameToNicName(tousername), contentstr, string.Empty, tousername);
                    }
                    else
                    {
                        ShowLog.Show(ShowLog.LogType.好友消息, MyFindClass.User_UserNameToUin(tousername), MyFindClass.User_UserNameToNicName(tousername), msg, string.Empty, tousername);
                    }
                }
                else
                {
                    // Incoming private messages go to auto-reply with the sender's nickname when
                    // friendsAutoReply is on, and are then logged against the sender.
                    if (Properties.Settings.Default.friendsAutoReply)
                    {
                        MyFindClass.CheckReplyContent(contentstr, fromusername, MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(fromusername)), 1, fromusername);
                    }

                    if (type == 0)
                    {
                        ShowLog.Show(ShowLog.LogType.好友消息, MyFindClass.User_UserNameToUin(fromusername), MyFindClass.User_UserNameToNicName(fromusername), contentstr, string.Empty, fromusername);
                    }
                    else
                    {
                        ShowLog.Show(ShowLog.LogType.好友消息, MyFindClass.User_UserNameToUin(fromusername), MyFindClass.User_UserNameToNicName(fromusername), msg, string.Empty, fromusername);
                    }
                }

            }

        }

    }
}
