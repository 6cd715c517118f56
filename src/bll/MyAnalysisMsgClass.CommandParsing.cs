/*
 * Routes each incoming WeChat message to a command and its parameters, and sends recommended goods
 * one at a time. DoCommand checks whether the chat is a group (a username starting with "@@") or a
 * friend chat. It then picks a type: 0 for an ordinary group, 1 for a monitored group and 2 for a
 * friend; GetCommandCode may change type 1 to 3. GetCommandCode removes any nickname prefix or
 * @-mention and passes the rest of the text to one of five Parse* methods. Each of these matches
 * the text through GetCommandParams against its own list of command names, then fills in UserName,
 * Uin, keyword, points, order id, gift id or a message, and DoCommand passes these to CallWX.
 * SendGoods fills a message template for one item of a GuideInfo list, can queue the item's image,
 * and starts a background thread that later sends the next item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using BRARITIA.MyForm;
using BRARITIA.webtool;
using BRARITIA.Properties;

namespace BRARITIA.bll
{
    public partial class MyAnalysisMsgClass
    {
        #region Command

        // 处理微信命令
        private bool DoCommand(string fromusername, string tousername, string contentstr)
        {
            bool result = false;

            string groupusername = string.Empty;
            string friendusername = string.Empty;
            int giftid = 0;
            bool issend = false;

            // The group lookup runs first. The friend lookup runs only when neither side starts
            // with "@@", so a group chat never takes the friend branch. Each lookup sets issend to
            // true when this account wrote the message.
            groupusername = GetGroupUserName(fromusername, tousername, out issend);
            if (string.IsNullOrEmpty(groupusername))
            {
                friendusername = GetFriendUserName(fromusername, tousername, out issend);
            }
            // Nothing happens when no group or friend name is found. In a non-group chat, that is
            // the case only when both sides are this account.
            if (!(string.IsNullOrEmpty(groupusername) && string.IsNullOrEmpty(friendusername)))
            {
                if (groupusername != string.Empty)
                {
                    string codestr = string.Empty;
                    string commandusername = string.Empty;
                    string uin = string.Empty;
                    string username = string.Empty;
                    string keywordstr = string.Empty;
                    int jfl = 0;
                    string orderid = string.Empty;
                    string msg = string.Empty;
                    int type = 0;

                    // Monitored groups start at type 1 and other groups at type 0. type goes in by
                    // ref, so the value passed to CallWX is whatever GetCommandCode left in it,
                    // which can be 3 for a non-manager mention.
                    if (MyFindClass.IsMonitorGroup(groupusername))
                    {
                        type = 1;
                        codestr = GetCommandCode(contentstr, fromusername, tousername, issend, ref type, out commandusername, out uin, out username, out keywordstr, out jfl, out orderid, out msg, groupusername, out giftid);
                        CallWX(codestr, type, commandusername, uin, username, keywordstr, jfl, orderid, msg, groupusername, giftid);
                    }
                    else
                    {
                        type = 0;
                        codestr = GetCommandCode(contentstr, fromusername, tousername, issend, ref type, out commandusername, out uin, out username, out keywordstr, out jfl, out orderid, out msg, groupusername, out giftid);
                        CallWX(codestr, type, commandusername, uin, username, keywordstr, jfl, orderid, msg, groupusername, giftid);
                    }
                }
                else if (fromusername != string.Empty)
                {
                    string codestr = string.Empty;
                    string commandusername = string.Empty;
                    string uin = string.Empty;
                    string username = string.Empty;
                    string keywordstr = string.Empty;
                    int jfl = 0;
                    string orderid = string.Empty;
                    string msg = string.Empty;
                    int type = 2;

                    codestr = GetCommandCode(contentstr, fromusername, tousername, issend, ref type, out commandusername, out uin, out username, out keywordstr, out jfl, out orderid, out msg, groupusername, out giftid);
                    // The reply target is the other party: tousername when this account sent the
                    // message, fromusername when the friend sent it.
                    if (issend)
                    {
                        CallWX(codestr, type, commandusername, uin, username, keywordstr, jfl, orderid, msg, tousername, giftid);
                    }
                    else
                    {
                        CallWX(codestr, type, commandusername, uin, username, keywordstr, jfl, orderid, msg, fromusername, giftid);
                    }
                }
            }

            return result;
        }

        // 获取命令
        private string GetCommandCode(string Contentstr, string fromusername, string tousername, bool issend,
            ref int type, out string CommandUserName,
            out string Uin, out string UserName,
            out string keywordstr, out int jfl, out string orderid, out string msg, string groupusername, out int giftid)
        {
            // Every out parameter is reset first, so each type branch only sets the fields its
            // commands use. A type other than 0, 1 or 2 returns an empty command.
            string newcmd;
            string CmdDes, tempusername, nicname;
            newcmd = string.Empty;
            CommandUserName = string.Empty;
            Uin = string.Empty;
            UserName = string.Empty;
            keywordstr = string.Empty;
            jfl = 0;
            orderid = string.Empty;
            msg = string.Empty;
            giftid = 0;
            string tempcontentstr = Contentstr;
            if (type == 0)
            {
                CmdDes = string.Empty;
                nicname = string.Empty;
                // A type-0 message can carry the prefix "群昵称:<name> 消息内容:<text>". CmdDes gets the
                // text between the two markers, and the command text becomes everything after the
                // first "内容:". For example, "群昵称:Tom 消息内容:查询" gives CmdDes "Tom" and the text
                // "查询".
                if (tempcontentstr.StartsWith("群昵称:") && tempcontentstr.Contains(" 消息内容:"))
                {
                    CmdDes = MyConvertClass.SubString(tempcontentstr, "群昵称:", " 消息内容:");
                    nicname = MyConvertClass.ReplaceEmojiBq(MyFindClass.User_UserNameToNicName(CmdDes), 999, 0);
                    tempcontentstr = tempcontentstr.Substring(tempcontentstr.IndexOf("内容:") + "内容:".Length);
                }

                // Without the prefix, this account counts as the command user. In both cases only
                // the three lookup commands of ParseOtherGroupCommand are recognised.
                if (string.IsNullOrEmpty(CmdDes))
                {
                    CommandUserName = wxAction.wxUserName;
                    ParseOtherGroupCommand(ref newcmd, ref tempcontentstr, ref groupusername, ref UserName, ref Uin, ref msg);
                }
                else
                {
                    // IsManage takes the chatroom id from Group_UserNameToChatroomID, not the
                    // group's "@@" username.
                    tempusername = MyFindClass.Group_UserNameToChatroomID(groupusername);
                    if (MyFindClass.IsManage(CmdDes, tempusername) < 1)
                    {
                        CommandUserName = CmdDes;
                        ParseOtherGroupCommand(ref newcmd, ref tempcontentstr, ref groupusername, ref UserName, ref Uin, ref msg);
                    }
                    else
                    {
                        CommandUserName = CmdDes;
                        ParseOtherGroupCommand(ref newcmd, ref tempcontentstr, ref groupusername, ref UserName, ref Uin, ref msg);
                    }
                }
            }
            else if (type == 1)
            {
                CmdDes = string.Empty;
                nicname = string.Empty;
                if (tempcontentstr.StartsWith("@") && tempcontentstr.Contains("\u2005"))
                {
                    CmdDes = MyConvertClass.SubString(tempcontentstr, "@", "\u2005");
                    nicname = MyConvertClass.ReplaceEmojiBq(MyFindClass.User_UserNameToNicName(CmdDes), 999, 0);
                    tempcontentstr = tempcontentstr.Substring(tempcontentstr.IndexOf("\u2005") + "\u2005".Length);
                }
                // With no mention, this account is both the command user and the subject, and the
                // wider command list of ParseOwnGroupCommand applies.
                if (string.IsNullOrEmpty(CmdDes))
                {
                    CommandUserName = wxAction.wxUserName;
                    UserName = wxAction.wxUserName;
                    ParseOwnGroupCommand(ref newcmd, ref tempcontentstr, ref groupusername, ref UserName, ref Uin, ref keywordstr, ref jfl, ref orderid, ref msg, ref giftid);
                    // The block runs only when this account sent an unmentioned command. Its
                    // permission commands and goods add, edit and delete commands are then turned
                    // into 未知命令 with msg2, and a red log line names the text.
                    if (issend)
                    {
                        if (newcmd == Settings.Default.修改超级权限 ||
                            newcmd == Settings.Default.修改管理权限 ||
                            newcmd == Settings.Default.新增商品 ||
                            newcmd == Settings.Default.修改商品 ||
                            newcmd == Settings.Default.删除商品
                            )
                        {
                            newcmd = Settings.Default.未知命令;
                            msg = Settings.Default.msg2;
                            ShowLog.Show(0, "Gkp", "未知命令", " 命令" + tempcontentstr + "失效，原因: " + msg, Color.Red, groupusername, wxAction.wxUserName);
                        }
                    }
                }
                else
                {
                    tempusername = MyFindClass.Group_UserNameToChatroomID(groupusername);
                    // A mentioned member for whom IsManage returns less than 1 gets the ParseMemberMentionCommand
                    // command list and type 3. That type reaches CallWX through the ref parameter.
                    // Any other mentioned member gets the ParseManagerMentionCommand list.
                    if (MyFindClass.IsManage(CmdDes, tempusername) < 1)
                    {
                        type = 3;
                        CommandUserName = CmdDes;
                        UserName = CmdDes;
                        ParseMemberMentionCommand(ref newcmd, ref tempcontentstr, ref groupusername, ref UserName, ref Uin, ref keywordstr, ref jfl, ref orderid, ref msg, ref giftid);
                    }
                    else
                    {
                        CommandUserName = CmdDes;
                        UserName = CmdDes;
                        ParseManagerMentionCommand(ref newcmd, ref tempcontentstr, ref groupusername, ref UserName, ref Uin, ref keywordstr, ref jfl, ref orderid, ref msg, ref giftid);
                    }
                }
            }
            else if (type == 2)
            {
                // In a friend chat, both the command user and the subject are the other party: the
                // recipient when this account sent the message, the sender otherwise.
                if (issend)
                {
                    CommandUserName = tousername;
                    UserName = tousername;
                }
                else
                {
                    CommandUserName = fromusername;
                    UserName = fromusername;
                }
                // CommandUserName fills ParseFriendCommand's UserName parameter, so every Uin there is
                // resolved for the friend.
                ParseFriendCommand(ref newcmd, ref tempcontentstr, ref CommandUserName, ref Uin, ref jfl, ref keywordstr, ref orderid, ref giftid);
                // A friend's own message that resolves to 当前上级号 is reported as 未指定上级 with an empty
                // msg. Only messages this account sent keep 当前上级号.
                if (!issend && newcmd == Settings.Default.当前上级号)
                {
                    newcmd = Settings.Default.未指定上级;
                    msg = string.Empty;
                }
            }
            return newcmd;
        }

        // 获取命令参数详情
        private string GetCommandParams(string ContentStr, List<string> CodeList, out List<string> paramsList)
        {
            // Returns the name of the first entry in MainForm.MyCodeList whose name is in CodeList
            // and whose Value pattern matches the whole content. paramsList receives that match's
            // capture groups from 1 upward. The search follows MyCodeList order, not CodeList
            // order.
            string result = string.Empty;
            paramsList = new List<string>();
            List<MyCodeClass> CodeList2 = MainForm.MyCodeList.FindAll(code => CodeList.Contains(code.Name));
            if (CodeList2 != null && CodeList2.Count > 0)
            {
                string reStr = string.Empty;
                Match match = null;
                // ToArray takes a copy, so the loop goes over the entries found at the start of
                // the call.
                foreach (var code in CodeList2.ToArray())
                {
                    // Entries with a blank pattern are skipped, so they can never match.
                    if (code.Value.Trim() != string.Empty)
                    {
                        // Only ^, *, |, { and } are escaped to literals. Other regex syntax such
                        // as (, ), ., +, ? and [ ] stays active, which is how a stored pattern
                        // declares its parameters. For example, Value "查分(\d+)" becomes
                        // "^查分(\d+)$", and the content "查分100" returns that name with paramsList
                        // ["100"].
                        reStr = code.Value.Replace("^", "\\^").Replace("*", "\\*").Replace("|", "\\|").Replace("{", "\\{").Replace("}", "\\}");
                        // The anchors make the pattern match the entire string. If the raw text
                        // fails, the trimmed text is tried, then the text with all backslashes
                        // removed.
                        match = Regex.Match(ContentStr, "^" + reStr + "$");
                        if (match == null || match.Success == false)
                        {
                            match = Regex.Match(ContentStr.Trim(), "^" + reStr + "$");
                        }
                        if (match == null || match.Success == false)
                        {
                            match = Regex.Match(ContentStr.Replace("\\", string.Empty), "^" + reStr + "$");
                        }
                        // Groups.Count is at least 1 (group 0) on any match, so Success decides. A
                        // pattern with no capture groups returns its name with an empty
                        // paramsList.
                        if (match.Success && match.Groups.Count > 0)
                        {
                            for (int ij = 1; ij < match.Groups.Count; ij++)
                            {
                                paramsList.Add(match.Groups[ij].Value);
                            }
                            return code.Name;
                        }
                    }
                }
            }
            // An empty string means no listed pattern matched. The Parse* methods then compare an
            // empty codestr against settings values.
            return result;
        }

        // 获取好友用户名
        private string GetFriendUserName(string fromusername, string tousername, out bool issend)
        {
            // issend is true only when this account wrote the message.
            issend = false;
            if (fromusername == wxAction.wxUserName)
            {
                issend = true;
            }
            // Returns whichever side is not this account, preferring the sender. For example,
            // from=A and to=self gives A, from=self and to=B gives B, and both self gives an empty
            // string.
            string username = fromusername != wxAction.wxUserName ? fromusername : string.Empty;
            if (string.IsNullOrEmpty(username))
            {
                username = tousername != wxAction.wxUserName ? tousername : string.Empty;
            }

            return username;
        }

        // 获取群用户名
        private string GetGroupUserName(string fromusername, string tousername, out bool issend)
        {
            // issend follows the same rule as in GetFriendUserName.
            issend = false;
            if (fromusername == wxAction.wxUserName)
            {
                issend = true;
            }
            // Returns the side whose username starts with "@@", preferring the sender, or an empty
            // string when neither does.
            string username = fromusername.StartsWith("@@") ? fromusername : string.Empty;
            if (string.IsNullOrEmpty(username))
            {
                username = tousername.StartsWith("@@") ? tousername : string.Empty;
            }

            return username;
        }

        /// <summary>
        /// Used for a type-1 message that mentions a member for whom IsManage is 1 or more. On
        /// entry, UserName already holds the mentioned name from GetCommandCode; a captured
        /// nickname can replace it.
        /// </summary>
        private void ParseManagerMentionCommand(ref string codestr, ref string tempcontentstr, ref string groupusername, ref string UserName, ref string Uin, ref string keywordstr, ref int jfl, ref string orderid, ref string msg, ref int giftid)
        {
            List<string> list;
            string tempnicname;
            codestr = GetCommandParams(tempcontentstr, new List<string>() {
                        Settings.Default.新增商品,
                        Settings.Default.修改商品,
                        Settings.Default.查询商品,
                        Settings.Default.新增玩家,
                        Settings.Default.修改玩家,
                        Settings.Default.查询玩家,
                        Settings.Default.新增交易,
                        Settings.Default.修改交易,
                        Settings.Default.查询交易,
                        Settings.Default.新增交易_外,
                        Settings.Default.新增交易_订单,
                        Settings.Default.修改交易_基本,
                        Settings.Default.修改交易_礼包,
                        Settings.Default.修改交易_积分,
                        Settings.Default.修改交易_订单,
                        Settings.Default.修改交易_下级,
                        Settings.Default.修改玩家管理,
                        Settings.Default.修改玩家超级管理,
                        Settings.Default.修改商品备注,
                        Settings.Default.修改交易备注,
                        Settings.Default.推荐群查询,
                        Settings.Default.交易排行,
                        Settings.Default.交易详情 }, out list);
            // For player and trade commands, the first capture is a nickname. It is resolved to a
            // username within this group, then to a Uin.
            if (list.Count > 0 && (codestr == Settings.Default.修改培训权限 ||
                codestr == Settings.Default.修改玩家管理 ||
                codestr == Settings.Default.修改玩家超级管理 ||
                codestr == Settings.Default.修改玩家 ||
                codestr == Settings.Default.查询玩家 ||
                codestr == Settings.Default.修改交易 ||
                codestr == Settings.Default.查询交易))
            {
                tempnicname = list[0];
                UserName = MyFindClass.User_NicNameToUserName(tempnicname, groupusername);
                Uin = MyFindClass.User_UserNameToUin(UserName);
                // A Uin that is empty or shorter than two characters, on a trade command, turns
                // the result into 创建失败 with the mwxh message.
                if ((string.IsNullOrEmpty(Uin) || Uin.Length < 2) && (
                    codestr == Settings.Default.修改交易_基本 ||
                    codestr == Settings.Default.修改交易_礼包 ||
                    codestr == Settings.Default.修改交易_积分 ||
                    codestr == Settings.Default.修改交易_订单 ||
                    codestr == Settings.Default.修改交易_下级 ||
                    codestr == Settings.Default.修改交易 ||
                    codestr == Settings.Default.查询交易 ||
                    codestr == Settings.Default.交易详情 ||
                    codestr == Settings.Default.交易排行 ||
                    codestr == Settings.Default.点赞提交))
                {
                    codestr = Settings.Default.创建失败;
                    msg = Settings.Default.mwxh;
                }
            }
            else if (list.Count > 0 && codestr == Settings.Default.修改商品备注)
            {
                // For 修改商品备注, the capture is kept as the keyword and no Uin is resolved.
                keywordstr = list[0];
            }
            else if (list.Count > 0 && codestr == Settings.Default.修改交易_订单)
            {
                // The order id comes from the capture, and the Uin belongs to the mentioned member
                // set by GetCommandCode.
                orderid = list[0];
                Uin = MyFindClass.User_UserNameToUin(UserName);
            }
            else if (list.Count > 0 && codestr == Settings.Default.修改交易_礼包)
            {
                try
                {
                    // A capture that is not a valid Int32 throws inside Convert.ToInt32, and the
                    // empty catch leaves giftid at 0. The Uin is still resolved.
                    giftid = Convert.ToInt32(list[0]);
                }
                catch
                { }
                Uin = MyFindClass.User_UserNameToUin(UserName);
            }
            else if (list.Count > 1 && codestr == Settings.Default.上分提交)
            {
                try
                {
                    jfl = Convert.ToInt32(list[0]);
                }
                catch
                { }
                tempnicname = list[1];
                UserName = MyFindClass.User_NicNameToUserName(tempnicname, groupusername);
                Uin = MyFindClass.User_UserNameToUin(UserName);
                if ((string.IsNullOrEmpty(Uin) || Uin.Length < 2) && codestr == Settings.Default.上分提交2)
                {
                    codestr = Settings.Default.创建失败;
                    msg = Settings.Default.mwxh;
                }
            }
            else if (codestr == Settings.Default.查分提交 ||
                codestr == Settings.Default.自动提交 ||
                codestr == Settings.Default.下分提交 ||
                codestr == Settings.Default.查询交易码 ||
                codestr == Settings.Default.上级正查 ||
                codestr == Settings.Default.上级倒查 ||
                codestr == Settings.Default.业绩提交 ||
                codestr == Settings.Default.礼包提交 ||
                codestr == Settings.Default.交易评分 ||
                codestr == Settings.Default.交易聊天 ||
                codestr == Settings.Default.交易详情)
            {
                Uin = MyFindClass.User_UserNameToUin(UserName);
            }
        }

        /// <summary>
        /// Handles commands in ordinary groups. Only the three lookup commands are matched.
        /// </summary>
        private void ParseOtherGroupCommand(ref string codestr, ref string tempcontentstr, ref string groupusername, ref string UserName, ref string Uin, ref string msg)
        {
            List<string> list;
            string tempnicname;
            codestr = GetCommandParams(tempcontentstr, new List<string>() {
                        Settings.Default.查询指定上级,
                        Settings.Default.修改指定上级点赞,
                        Settings.Default.查询指定上级点赞
                        }, out list);
            // Any capture is read as a nickname. UserName and Uin flow back through
            // GetCommandCode's out parameters to CallWX.
            if (list.Count > 0)
            {
                tempnicname = list[0];
                UserName = MyFindClass.User_NicNameToUserName(tempnicname, groupusername);
                Uin = MyFindClass.User_UserNameToUin(UserName);
                // For the two query commands, an empty or one-character Uin becomes 未指定上级 with
                // mwxh.
                if ((string.IsNullOrEmpty(Uin) || Uin.Length < 2) && (codestr == Settings.Default.查询指定上级 || codestr == Settings.Default.查询指定上级点赞))
                {
                    codestr = Settings.Default.未指定上级;
                    msg = Settings.Default.mwxh;
                }
            }
        }

        /// <summary>
        /// UserName here is the friend's username, passed in as CommandUserName, so each Uin
        /// resolved below belongs to the friend.
        /// </summary>
        private void ParseFriendCommand(
            ref string codestr, ref string tempcontentstr,
            ref string UserName, ref string Uin, ref int jfl, ref string keywordstr, ref string orderid, ref int giftid)
        {
            List<string> list;
            codestr = GetCommandParams(tempcontentstr, new List<string>() {
                        Settings.Default.领取系统红包,
                        Settings.Default.体现系统积分,
                        Settings.Default.修改系统礼包,
                        Settings.Default.修改系统积分,
                        Settings.Default.上级点赞,
                        Settings.Default.下级点赞,
                        Settings.Default.查询发展下级,
                        Settings.Default.添加用户,
                        Settings.Default.修改图片红包_操作,
                        Settings.Default.查询图片红包,
                        Settings.Default.查询订单,
                        Settings.Default.查询上级,
                        Settings.Default.查询徒弟 }, out list);
            // The first capture is read as points. A non-numeric or out-of-range value leaves jfl
            // at 0, and the Uin is still resolved.
            if (list.Count > 0 && codestr == Settings.Default.查积分提交)
            {
                try
                {
                    jfl = Convert.ToInt32(list[0]);
                }
                catch { }
                Uin = MyFindClass.User_UserNameToUin(UserName);
            }
            else if (list.Count > 0 && codestr == Settings.Default.查礼包提交)
            {
                try
                {
                    giftid = Convert.ToInt32(list[0]);
                }
                catch { }
                Uin = MyFindClass.User_UserNameToUin(UserName);
            }
            else if (list.Count > 0 && codestr == Settings.Default.查询图片红包)
            {
                // The capture is kept as text in keywordstr, and no Uin is resolved.
                keywordstr = list[0];
            }
            else if (list.Count > 0 && codestr == Settings.Default.查询订单Orderid)
            {
                // The capture is kept as text in orderid, and the Uin belongs to the friend.
                orderid = list[0];
                Uin = MyFindClass.User_UserNameToUin(UserName);
            }
            else if (codestr == Settings.Default.领取红包 ||
                codestr == Settings.Default.查询信息 ||
                codestr == Settings.Default.查积分 ||
                codestr == Settings.Default.体验会员 ||
                codestr == Settings.Default.领取礼包 ||
                codestr == Settings.Default.查礼包 ||
                codestr == Settings.Default.领取积分 ||
                codestr == Settings.Default.体现积分 ||
                codestr == Settings.Default.取消体现积分)
            {
                // Commands without parameters only need the friend's Uin.
                Uin = MyFindClass.User_UserNameToUin(UserName);
            }
        }

        /// <summary>
        /// Used for a type-1 message that mentions a member for whom IsManage is below 1.
        /// GetCommandCode has set type to 3 and UserName to the mentioned name.
        /// </summary>
        private void ParseMemberMentionCommand(ref string codestr, ref string tempcontentstr, ref string groupusername, ref string UserName, ref string Uin, ref string keywordstr, ref int jfl, ref string orderid, ref string msg, ref int giftid)
        {
            List<string> list;
            codestr = GetCommandParams(tempcontentstr, new List<string>() {
                        Settings.Default.修改图片红包,
                        Settings.Default.申请修改图片红包,
                        Settings.Default.微信商品转链提交,
                        Settings.Default.apple机审提交,
                        Settings.Default.倒查下级,
                        Settings.Default.查询指定下级,
                        Settings.Default.下级审核通过提交,
                        Settings.Default.下级审核驳回提交,
                        Settings.Default.添加指定下级,
                        Settings.Default.查询邀请码,
                        Settings.Default.凭空生成邀请码,
                        Settings.Default.按级别查指定下级,
                        Settings.Default.返现明细查询,
                        Settings.Default.自动申请修改图片红包,
                        Settings.Default.群内申请修改图片红包,
                        Settings.Default.自动申请领取图片红包,
                        Settings.Default.群内申请领取图片红包,
                        Settings.Default.查询返现关键词
                }, out list);
            string strTemp = string.Empty;

            // The first capture names the member. The same two-character Uin rule as ParseManagerMentionCommand
            // applies, ending in 创建失败 with mwxh.
            if (list.Count > 0 && (
                codestr == Settings.Default.倒查下级 ||
                codestr == Settings.Default.查询指定下级 ||
                codestr == Settings.Default.修改图片红包 ||
                codestr == Settings.Default.微信商品转链提交 ||
                codestr == Settings.Default.apple机审提交
                ))
            {
                strTemp = string.Empty;
                strTemp = list[0];
                UserName = MyFindClass.User_NicNameToUserName(strTemp, groupusername);
                Uin = MyFindClass.User_UserNameToUin(UserName);
                if ((string.IsNullOrEmpty(Uin) || Uin.Length < 2) && (
                    codestr == Settings.Default.倒查下级 ||
                    codestr == Settings.Default.查询指定下级 ||
                    codestr == Settings.Default.下级审核通过提交 ||
                    codestr == Settings.Default.下级审核驳回提交 ||
                    codestr == Settings.Default.添加指定下级 ||
                    codestr == Settings.Default.自动申请修改图片红包 ||
                    codestr == Settings.Default.群内申请修改图片红包
                    ))
                {
                    codestr = Settings.Default.创建失败;
                    msg = Settings.Default.mwxh;
                }
            }
            else if (list.Count > 0 && codestr == Settings.Default.查询邀请码)
            {
                // The capture is kept as the keyword, and no Uin is resolved.
                keywordstr = list[0];
            }
            else if (list.Count > 0 && codestr == Settings.Default.查询返现关键词)
            {
                // The capture from 查询返现关键词 goes into orderid, and the Uin belongs to the mentioned
                // member.
                orderid = list[0];
                Uin = MyFindClass.User_UserNameToUin(UserName);
            }
            else if (list.Count > 0 && codestr == Settings.Default.查询微商商品关键词)
            {
                try
                {
                    // The capture is converted to giftid. A conversion failure leaves 0, and the
                    // Uin is still resolved.
                    giftid = Convert.ToInt32(list[0]);
                }
                catch
                { }
                Uin = MyFindClass.User_UserNameToUin(UserName);
            }
            else if (codestr == Settings.Default.当前上级状态 ||
                codestr == Settings.Default.当前需申请 ||
                codestr == Settings.Default.当前图片为 ||
                codestr == Settings.Default.当前正在申请 ||
                codestr == Settings.Default.当前不需申请 ||
                codestr == Settings.Default.添加指定下级成功 ||
                codestr == Settings.Default.商品未转链 ||
                codestr == Settings.Default.倒查下级统计 ||
                codestr == Settings.Default.返现查询失败 ||
                codestr == Settings.Default.返现关键词错误 ||
                codestr == Settings.Default.微商商品链接错误)
            {
                // Status and result commands carry no capture, so the Uin belongs to the mentioned
                // member.
                Uin = MyFindClass.User_UserNameToUin(UserName);
            }
        }

        /// <summary>
        /// Used for an unmentioned type-1 message. UserName holds this account on entry, so
        /// commands without a nickname capture resolve this account's Uin.
        /// </summary>
        private void ParseOwnGroupCommand(ref string codestr, ref string tempcontentstr, ref string groupusername, ref string UserName, ref string Uin, ref string keywordstr, ref int jfl, ref string orderid, ref string msg, ref int giftid)
        {
            List<string> list;
            string tempnicname;
            codestr = GetCommandParams(tempcontentstr, new List<string>() {
                        Settings.Default.修改超级权限,
                        Settings.Default.修改管理权限,
                        Settings.Default.新增商品,
                        Settings.Default.修改商品,
                        Settings.Default.删除商品,
                        Settings.Default.新增玩家,
                        Settings.Default.修改玩家,
                        Settings.Default.查询玩家,
                        Settings.Default.新增交易,
                        Settings.Default.修改交易,
                        Settings.Default.查询交易,
                        Settings.Default.查询交易_内,
                        Settings.Default.新增交易_外,
                        Settings.Default.新增交易_订单,
                        Settings.Default.修改交易_基本,
                        Settings.Default.修改交易_礼包,
                        Settings.Default.修改交易_积分,
                        Settings.Default.修改交易_订单,
                        Settings.Default.修改交易_下级,
                        Settings.Default.修改玩家管理,
                        Settings.Default.修改玩家超级管理,
                        Settings.Default.修改商品备注,
                        Settings.Default.修改交易备注,
                        Settings.Default.推荐群查询
                    }, out list);

            // Same resolution rules as ParseManagerMentionCommand, with the permission, new-player and new-trade
            // commands added.
            if (list.Count > 0 && (codestr == Settings.Default.修改培训权限 ||
                codestr == Settings.Default.修改玩家管理 ||
                codestr == Settings.Default.修改玩家超级管理 ||
                codestr == Settings.Default.修改超级权限 ||
                codestr == Settings.Default.修改管理权限 ||
                codestr == Settings.Default.新增玩家 ||
                codestr == Settings.Default.修改玩家 ||
                codestr == Settings.Default.查询玩家 ||
                codestr == Settings.Default.新增交易 ||
                codestr == Settings.Default.修改交易 ||
                codestr == Settings.Default.查询交易))
            {
                tempnicname = list[0];
                UserName = MyFindClass.User_NicNameToUserName(tempnicname, groupusername);
                Uin = MyFindClass.User_UserNameToUin(UserName);
                if ((string.IsNullOrEmpty(Uin) || Uin.Length < 2) && (
                    codestr == Settings.Default.修改交易_基本 ||
                    codestr == Settings.Default.修改交易_礼包 ||
                    codestr == Settings.Default.修改交易_积分 ||
                    codestr == Settings.Default.修改交易_订单 ||
                    codestr == Settings.Default.修改交易_下级 ||
                    codestr == Settings.Default.修改交易 ||
                    codestr == Settings.Default.查询交易 ||
                    codestr == Settings.Default.查询交易_内 ||
                    codestr == Settings.Default.新增交易 ||
                    codestr == Settings.Default.修改玩家
                    ))
                {
                    codestr = Settings.Default.创建失败;
                    msg = Settings.Default.mwxh;
                }
            }
            else if (list.Count > 0 && codestr == Settings.Default.修改交易备注)
            {
                // For 修改交易备注, the capture is the remark text.
                keywordstr = list[0];
            }
            else if (list.Count > 0 && codestr == Settings.Default.添加推荐群)
            {
                try
                {
                    // For 添加推荐群, the capture is read as a number into jfl, 0 if it cannot be
                    // converted, and no Uin is resolved.
                    jfl = Convert.ToInt32(list[0]);
                }
                catch
                { }
            }
            else if (list.Count > 0 && codestr == Settings.Default.修改交易_订单)
            {
                // The capture is the order id, and the Uin is this account's, from UserName.
                orderid = list[0];
                Uin = MyFindClass.User_UserNameToUin(UserName);
            }
            else if (list.Count > 0 && codestr == Settings.Default.修改交易_礼包)
            {
                try
                {
                    // The gift id comes from the capture, 0 if it cannot be converted, and the Uin
                    // is this account's.
                    giftid = Convert.ToInt32(list[0]);
                }
                catch
                { }
                Uin = MyFindClass.User_UserNameToUin(UserName);
            }
            else if (list.Count > 1 && codestr == Settings.Default.上分提交)
            {
                try
                {
                    jfl = Convert.ToInt32(list[0]);
                }
                catch
                { }
                tempnicname = list[1];
                UserName = MyFindClass.User_NicNameToUserName(tempnicname, groupusername);
                Uin = MyFindClass.User_UserNameToUin(UserName);
                if ((string.IsNullOrEmpty(Uin) || Uin.Length < 2) && codestr == Settings.Default.上分提交2)
                {
                    codestr = Settings.Default.创建失败;
                    msg = Settings.Default.mwxh;
                }
            }
            else if (codestr == Settings.Default.查分提交 ||
                codestr == Settings.Default.自动提交 ||
                codestr == Settings.Default.下分提交 ||
                codestr == Settings.Default.查询交易码 ||
                codestr == Settings.Default.上级正查 ||
                codestr == Settings.Default.上级倒查 ||
                codestr == Settings.Default.业绩提交 ||
                codestr == Settings.Default.礼包提交 ||
                codestr == Settings.Default.交易评分 ||
                codestr == Settings.Default.交易聊天 ||
                codestr == Settings.Default.交易详情)
            {
                // Commands without parameters resolve the Uin for UserName, which here is this
                // account.
                Uin = MyFindClass.User_UserNameToUin(UserName);
            }
        }

        /// <summary>
        /// 发送商品
        /// </summary>
        private void SendGoods(MyInfoClass.GuideInfo gi)
        {
            // Once Index passes the last item, only the closing text is sent, with "@" and the
            // nickname in front when the target is a group. No further thread is started, so the
            // chain ends here.
            if (gi.Index >= gi.GoodsList.Count)
            {
                MyActionClass.SendWxMsg((gi.MsgUserName.StartsWith("@@") ? "@" + gi.NicName : string.Empty) + "本次推荐结束", gi.MsgUserName);
            }
            else
            {
                bool issendimg = false;
                string per_msg = string.Empty;

                // Items with a coupon price below 1 use template msg29 and all others use msg21.
                // For example, QuanPrice 0 selects msg29 and QuanPrice 5 selects msg21.
                if (gi.GoodsList[gi.Index].QuanPrice < 1)
                {
                    per_msg = Settings.Default.msg29;
                }
                else
                {
                    per_msg = Settings.Default.msg21;
                }
                // The nickname goes through GetEmoji before it is inserted.
                per_msg = per_msg.Replace("[--昵称--]", MyConvertClass.GetEmoji(gi.NicName)).Replace("[--商品标题--]", gi.GoodsList[gi.Index].GoodsTitle);

                // [--是否发布商品图片--] is only a switch. It is removed from the text and turns on the
                // image download below.
                if (per_msg.Contains("[--是否发布商品图片--]"))
                {
                    per_msg = per_msg.Replace("[--是否发布商品图片--]", string.Empty);
                    issendimg = true;
                }

                // ToString with an empty format string gives the general numeric format, the same
                // as ToString().
                per_msg = per_msg.Replace("[--商品原价--]", gi.GoodsList[gi.Index].GoodsPrice.ToString())
                        .Replace("[--券后价--]", gi.GoodsList[gi.Index].QuanPrice.ToString())
                        .Replace("[--实惠价--]", gi.GoodsList[gi.Index].LastPrice.ToString(string.Empty))
                        .Replace("[--销量--]", gi.GoodsList[gi.Index].Sellnum30)
                        .Replace("[--商品口令--]", gi.GoodsList[gi.Index].Tkl);

                // With addintegraltype 1, points are computed from LastPrice. Otherwise [--积分--]
                // is not filled in. The [--是否发布积分--] flag is stripped either way.
                if (Settings.Default.addintegraltype == 1)
                {
                    per_msg = per_msg.Replace("[--积分--]", MyAliClass.GetIntegral(gi.GoodsList[gi.Index].LastPrice, gi.GoodsList[gi.Index].LastPrice).ToString()).Replace("[--是否发布积分--]", string.Empty);
                }
                else if (per_msg.Contains("[--是否发布积分--]"))
                {
                    per_msg = per_msg.Replace("[--是否发布积分--]", string.Empty);
                    ShowLog.Show("转链", System.Drawing.Color.Red, string.Empty, string.Empty);
                }

                per_msg = per_msg.Replace("[--附言--]", Settings.Default.msg28);

                if (gi.GoodsList[gi.Index].Dtk)
                {
                    // Dtk items use ShortLink and all others use CouponLink. Either link is passed
                    // through GetShortUrl before it is inserted.
                    per_msg = per_msg.Replace("[--下单链接--]", MyConvertClass.GetShortUrl(gi.GoodsList[gi.Index].ShortLink));
                }
                else
                {
                    per_msg = per_msg.Replace("[--下单链接--]", MyConvertClass.GetShortUrl(gi.GoodsList[gi.Index].CouponLink));
                }

                // [--墙群图片--] takes the Value of the MyCodeList entry named 入群红包照片, or is removed
                // when that entry is absent.
                MyCodeClass code2 = MainForm.MyCodeList.Find(code => code.Name == Settings.Default.入群红包照片);
                if (code2 != null)
                {
                    per_msg = per_msg.Replace("[--墙群图片--]", code2.Value);
                }
                else
                {
                    per_msg = per_msg.Replace("[--墙群图片--]", string.Empty);
                }

                if (issendimg)
                {
                    string imgname = string.Empty;
                    // Nothing is queued when the download returns null. The text message is still
                    // sent.
                    Image ImageNew = new MyHttpRequest().HttpRequestImg(gi.GoodsList[gi.Index].GoodsImgUrl, null);
                    if (ImageNew != null)
                    {
                        // The file gets a new GUID in "N" format, 32 hex digits with no dashes, so
                        // saved images do not overwrite each other.
                        imgname = Guid.NewGuid().ToString("N") + ".jpg";
                        try
                        {
                            ImageNew.Save(Application.StartupPath + "/img/good/" + imgname, ImageFormat.Jpeg);
                        }
                        catch
                        {
                            // If the JPEG save throws, the same image is saved again as PNG under
                            // the same base name. The queued path uses whichever name was saved.
                            imgname = imgname.Replace(".jpg", ".png");
                            ImageNew.Save(Application.StartupPath + "/img/good/" + imgname, ImageFormat.Png);
                        }
                        ImageNew.Dispose();

                        // The image is not sent directly. It is added to MainForm.wx.ActionList as
                        // ActionType 1 with send data of Type 1, addressed from this account to
                        // the guide's target.
                        MyInfoClass.wxActionInfo wxa = new MyInfoClass.wxActionInfo()
                        {
                            ActionType = 1,
                            AddTime = DateTime.Now,
                            SendType = MyInfoClass.SendType.发送内容
                        };
                        MyInfoClass.wxActionInfo_send was = new MyInfoClass.wxActionInfo_send()
                        {
                            Type = 1,
                            ImagePath = Application.StartupPath + "/img/good/" + imgname,
                            FromUserName = wxAction.wxUserName,
                            ToUserName = gi.MsgUserName
                        };
                        wxa.ActionData = was;
                        MainForm.wx.ActionList.Add(wxa);
                    }
                }

                // The text goes out through SendWxMsg after the image action has been queued.
                MyActionClass.SendWxMsg(per_msg, gi.MsgUserName);

                // The next item is sent from a background thread, so the caller is not blocked.
                // The thread waits 1.5 s, then checks every 0.5 s for a queued action of type 1
                // whose send data has Type 2. Once none is left it waits another 2.5 s. The index
                // is passed through Start, so the thread uses the value gi.Index had at this
                // point.
                new Thread(delegate (object idx)
                {
                    int index = (int)idx;
                    Thread.Sleep(1500);
                    while (true)
                    {
                        // The wait checks only queued actions whose send data has Type 2, so the
                        // Type 1 image queued above does not hold it up. FindAll returns a list,
                        // never null, so the loop ends when that list is empty.
                        var thanitem = MainForm.wx.ActionList.FindAll(action => action.ActionType == 1 && (action.ActionData as MyInfoClass.wxActionInfo_send)?.Type == 2);
                        if (thanitem != null && thanitem.Count == 0)
                        {
                            Thread.Sleep(2500);
                            break;
                        }
                        Thread.Sleep(500);
                    }
                    // Moves to the next index. gi is shared with the thread, so changes to its
                    // list made elsewhere are seen when the next item is sent.
                    SendGoods(gi, index + 1);
                })
                { IsBackground = true }.Start(gi.Index);
            }
        }

        #endregion
    }
}
