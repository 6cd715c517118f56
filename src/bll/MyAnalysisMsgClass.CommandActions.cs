/*
 * Dispatches one parsed chat command to its handler and sends the reply. CallWX compares code,
 * together with the numeric type, against command strings held in Settings.Default, and only the
 * first matching branch of its else-if chain runs. When code is empty but msg is not, msg is sent
 * as is and nothing else happens. The branches share static state on MainForm (white and black
 * lists, TempBlackList, GiftList, GuideList, MyCodeList, the wx.ActionList queue, AliIsLogin) plus
 * this class's MyDelList and GuideThread, and read or write stored data through MyWxDBClass and
 * MyAliClass. Every outgoing message goes through MyActionClass.SendWxMsg, either to msgusername
 * or to the Settings.Default.filehelper account.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using BRARITIA.webtool;
using BRARITIA.MyForm;
using System.Threading;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using BRARITIA.Properties;
using System.Web;
using Newtonsoft.Json;

namespace BRARITIA.bll
{
    public partial class MyAnalysisMsgClass
    {

        /// <summary>
        /// Runs the action for one command. code picks the branch and type limits which branches
        /// accept it. CommandUserName is the sender whose manager level is checked, and UserName
        /// and Uin identify the member the action is about. msgusername is both the group key and
        /// the reply destination. keywordstr, jfl, orderid and giftid are read only by the branches
        /// that need them. Because this is one else-if chain, two settings holding the same string
        /// would let the earlier branch shadow the later one.
        /// </summary>
        private void CallWX(string code, int type, string CommandUserName, string Uin, string UserName, string keywordstr, int jfl, string orderid, string msg, string msgusername, int giftid)
        {
            // With both code and msg null or empty, the method does nothing at all.
            if (!string.IsNullOrEmpty(code) || !string.IsNullOrEmpty(msg))
            {
                // Inside the outer check, an empty code means msg is non-empty, so this path is
                // taken whenever code is empty. For example, code "" and msg "hi" just sends "hi"
                // to msgusername.
                if (string.IsNullOrEmpty(code) && msg != string.Empty)
                {
                    //发送信息
                    MyActionClass.SendWxMsg(msg, msgusername);
                    // Returning here keeps a plain message from being tested against any command
                    // string below.
                    return;
                }
                // The literal token inside msg is swapped for UserName's nickname, passed through
                // GetEmoji, and the edited text is then sent.
                if (code == "#文本语音开关" && msg != string.Empty)
                {
                    msg = msg.Replace("#文本语音开关", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName)));
                    //发送信息
                    MyActionClass.SendWxMsg(msg, msgusername);
                }
                else if (code == Settings.Default.delusercom && (type == 0 || type == 1))
                {
                    //群聊
                    string chatroomId = MyFindClass.Group_UserNameToChatroomID(msgusername);
                    // The sender's level in this chatroom must be 1, 2 or 3. The outer switch has
                    // no default, so any other value ends the command without a reply or log.
                    int isman = MyFindClass.IsManage(CommandUserName, chatroomId);
                    switch (isman)
                    {
                        case 1:
                        case 2:
                        case 3:
                            // The target's level is checked the same way. A target at level 1, 2
                            // or 3 is never queued for removal; only msg10 is logged.
                            int uinMan = MyFindClass.IsManage(UserName, chatroomId);
                            switch (uinMan)
                            {
                                case 1:
                                case 2:
                                case 3:
                                    // This refusal is written only to the local log through
                                    // ShowLog; nothing is sent to the chat.
                                    ShowLog.Show(0, Uin, MyFindClass.User_UserNameToNicName(UserName), Settings.Default.msg10, msgusername, UserName);
                                    break;
                                default:

                                    // Removal is attempted only when the bot's own account
                                    // (webtool.wxAction.wxUserName) passes IsCreatMan for this
                                    // group.
                                    if (MyFindClass.IsCreatMan(webtool.wxAction.wxUserName, msgusername))
                                    {
                                        //如果是群主

                                        string wxh = MyFindClass.User_UserNameToUin(UserName);
                                        // The whitelist check uses the uin looked up from
                                        // UserName. When that lookup returns null or empty, the
                                        // check is skipped and removal goes ahead.
                                        if (!string.IsNullOrEmpty(wxh) && MyFindClass.IsWhiteListUser(wxh))
                                        {
                                            //是白名單
                                            MyActionClass.SendWxMsg(Settings.Default.msg17.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName))), msgusername);
                                            // A whitelisted target gets msg17 in the group, and
                                            // returning here skips the queueing, MyDelList and
                                            // black-list steps.
                                            return;
                                        }



                                        // The removal is only queued here, not performed. The
                                        // action carries SendType 增删成员 and an edituser payload
                                        // whose Type 0 marks a delete, for one user in
                                        // msgusername.
                                        MyInfoClass.wxActionInfo mywai = new MyInfoClass.wxActionInfo();
                                        mywai.ActionType = 1;
                                        mywai.AddTime = DateTime.Now;
                                        mywai.SendType = MyInfoClass.SendType.增删成员;
                                        MyInfoClass.wxActionInfo_edituser mywai_eu = new MyInfoClass.wxActionInfo_edituser();
                                        mywai_eu.GroupUserName = msgusername;
                                        mywai_eu.Type = 0;//删
                                        mywai_eu.UserNameList.Add(UserName);

                                        mywai.ActionData = mywai_eu;
                                        // DelUserSuccess is attached only when deluserreply is on.
                                        // DelUserFail, on the next line, is attached in every
                                        // case.
                                        if (Settings.Default.deluserreply)
                                        {
                                            mywai.ActionSuccess += new MyDelegateClass.DelegateActionSuccess<object>(DelUserSuccess);
                                        }
                                        mywai.ActionFail += new MyDelegateClass.DelegateActionFail<object>(DelUserFail);

                                        //加入到发送列表
                                        MainForm.wx.ActionList.Add(mywai);
                                        //加入到过滤列表

                                        MyInfoClass.wxDelUserInfo mywdi = new MyInfoClass.wxDelUserInfo();
                                        // The same group, user and time are also recorded in
                                        // MyDelList alongside the queued action.
                                        mywdi.Groupusername = msgusername;
                                        mywdi.UserName = UserName;
                                        mywdi.DateTime = DateTime.Now;

                                        MyDelList.Add(mywdi);
                                        //增加待黑名单处理   
                                        if (MyWxDBClass.AddBWInfoForUserName(UserName, false))
                                        {
                                            // These "删成功" log lines are written when the action is
                                            // queued, before its success or fail callback runs.
                                            ShowLog.Show(0, Uin, MyFindClass.User_UserNameToNicName(UserName), "删成功，考虑控制群聊减少踢人。", Color.DarkOrange, msgusername, UserName);

                                        }
                                        else
                                        {
                                            // When AddBWInfoForUserName returns false, the user
                                            // goes into the in-memory TempBlackList instead. The
                                            // Contains check keeps one entry per user name.
                                            if (!MainForm.TempBlackList.Contains(UserName))
                                            {
                                                MainForm.TempBlackList.Add(UserName);
                                            }
                                            ShowLog.Show(0, Uin, MyFindClass.User_UserNameToNicName(UserName), "删成功，黑名单5次。", Color.DarkOrange, msgusername, UserName);

                                        }
                                    }
                                    else
                                    {
                                        //不是群主
                                        string notOwnerMsg = "非群主，无法删除成员。";
                                        // The refusal is both logged and sent to the filehelper
                                        // account, never to the group.
                                        ShowLog.Show(0, Uin, MyFindClass.User_UserNameToNicName(UserName), notOwnerMsg, msgusername, UserName);
                                        MyActionClass.SendWxMsg(notOwnerMsg, Settings.Default.filehelper);
                                    }
                                    break;

                            }


                            // This break ends the sender-level case. The nested switch's own
                            // breaks only leave the inner switch.
                            break;

                    }

                }
                else if (code == Settings.Default.delcom && (type == 0 || type == 1 || type == 3))
                {
                    //删

                    string chatroomId = MyFindClass.Group_UserNameToChatroomID(msgusername);
                    // This branch also accepts type 3. It uses the same two-level manager check as
                    // the removal branch, but only edits the lists; no removal action is queued.
                    int isman = MyFindClass.IsManage(CommandUserName, chatroomId);
                    switch (isman)
                    {
                        case 1:
                        case 2:
                        case 3:
                            int uinMan = MyFindClass.IsManage(UserName, chatroomId);
                            switch (uinMan)
                            {
                                case 1:
                                case 2:
                                case 3:
                                    // A target at manager level 1, 2 or 3 is only logged with
                                    // msg11 and stays off the black list.
                                    ShowLog.Show(0, Uin, MyFindClass.User_UserNameToNicName(UserName), Settings.Default.msg11, msgusername, UserName);
                                    break;
                                default:

                                    // Both lists are matched by Uin, not by user name. Removing
                                    // the entry from the white list first, with
                                    // DelBWInfoForUin(Uin, true), keeps one uin from sitting on
                                    // both lists.
                                    if (MainForm.WhiteList.FindIndex(bw => bw.Uin == Uin) >= 0)
                                    {

                                        ShowLog.Show(0, Uin, MyFindClass.User_UserNameToNicName(UserName), "用户信息在白名单，自动删除。", msgusername, UserName);
                                        MyWxDBClass.DelBWInfoForUin(Uin, true);
                                    }

                                    // Adding happens only when no entry with this Uin exists yet,
                                    // so repeating the command does not make duplicates; it just
                                    // logs "已在黑名单".
                                    if (MainForm.BalckList.FindIndex(bw => bw.Uin == Uin) < 0)
                                    {
                                        //显示信息

                                        ShowLog.Show(0, Uin, MyFindClass.User_UserNameToNicName(UserName), "用户，加入黑名单。", msgusername, UserName);
                                        // The false flag matches the black-list use here. The
                                        // white-list branch below passes true to the same methods.
                                        MyWxDBClass.AddBWInfoForUin(Uin, MyFindClass.User_UserNameToNicName(UserName), false);
                                    }
                                    else
                                    {
                                        //显示信息
                                        ShowLog.Show(0, Uin, MyFindClass.User_UserNameToNicName(UserName), "用户，已在黑名单。", msgusername, UserName);
                                    }

                                    //发信息
                                    MyActionClass.SendWxMsg(Settings.Default.msg16.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName))).Replace("[群ID]", "黑名单"), msgusername);
                                    // msg16 is sent whether the user was newly added or already
                                    // listed. [群ID] becomes the literal list name.
                                    break;

                            }


                            break;

                    }

                }
                else if (code == Settings.Default.addcom && (type == 0 || type == 1 || type == 3))
                {
                    //加白



                    string chatroomId = MyFindClass.Group_UserNameToChatroomID(msgusername);
                    // Unlike the black-list branch, the target's own manager level is not checked
                    // here. Only the sender must be level 1, 2 or 3.
                    switch (MyFindClass.IsManage(CommandUserName, chatroomId))
                    {
                        case 1:
                        case 2:
                        case 3:
                            // This mirrors the black-list branch: a black-list entry with the same
                            // Uin is removed (flag false) before the white-list add (flag true).
                            if (MainForm.BalckList.FindIndex(bw => bw.Uin == Uin) >= 0)
                            {
                                //删除黑名单
                                ShowLog.Show(0, Uin, MyFindClass.User_UserNameToNicName(UserName), "用户信息在黑名单，自动删除。", msgusername, UserName);
                                MyWxDBClass.DelBWInfoForUin(Uin, false);
                            }

                            // The white-list add is skipped when the Uin is already present. The
                            // group reply at the end is sent either way.
                            if (MainForm.WhiteList.FindIndex(bw => bw.Uin == Uin) < 0)
                            {
                                //加白名单
                                //显示信息

                                ShowLog.Show(0, Uin, MyFindClass.User_UserNameToNicName(UserName), "用户，加入白名单。", msgusername, UserName);
                                MyWxDBClass.AddBWInfoForUin(Uin, MyFindClass.User_UserNameToNicName(UserName), true);
                            }
                            else
                            {
                                //显示信息
                                ShowLog.Show(0, Uin, MyFindClass.User_UserNameToNicName(UserName), "用户，已在白名单。", msgusername, UserName);
                            }
                            //发信息
                            MyActionClass.SendWxMsg(Settings.Default.msg16.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName))).Replace("[群ID]", "白名单"), msgusername);

                            // Senders at other levels fall out of the switch silently.
                            break;
                    }

                }
                else if ((code == Settings.Default.qmtscode || code == Settings.Default.qm) && (type == 1 || type == 3))
                {
                    //群邀
                    if (string.IsNullOrEmpty(Uin))
                    {
                        //微号不存在
                        MyActionClass.SendWxMsg(Settings.Default.mwxh.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName))), msgusername);
                    }
                    else
                    {
                        //存在
                        string msgs = Settings.Default.invitemsg;
                        // is_sus holds GetInvite's result. The template is filled before that
                        // result is checked.
                        bool is_sus = false;
                        msgs = msgs.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName)));
                        MyWxDBClass.InviteInfo myii = new MyWxDBClass.InviteInfo();
                        // GetInvite supplies myii through its out parameter, so the InviteInfo
                        // created on the line above is replaced.
                        is_sus = MyWxDBClass.GetInvite(Uin, out myii);
                        msgs = msgs.Replace("[群邀总数]", myii.TotalInviteNum.ToString()).Replace("[群邀退群]", myii.OutNum.ToString()).Replace("[群邀有效]", myii.ValidNum.ToString());
                        // When GetInvite fails, the filled invite text is thrown away and the
                        // whole reply becomes msg3 with the nickname.
                        if (!is_sus)
                        {
                            msgs = Settings.Default.msg3.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName)));
                        }

                        // The reply goes to msgusername whichever template was used.
                        MyActionClass.SendWxMsg(msgs, msgusername);
                    }
                }
                else if (code == Settings.Default.yyqmph && (type == 1 || type == 3))
                {
                    //邀请ph
                    if (string.IsNullOrEmpty(MyFindClass.Group_UserNameToChatroomID(msgusername)))
                    {
                        //不是群聊
                        MyActionClass.SendWxMsg(Settings.Default.msg1, msgusername);
                    }
                    else
                    {
                        //是群聊

                        List<MyWxDBClass.InviteRankingInfo> mymriList = new List<MyWxDBClass.InviteRankingInfo>();
                        // The group check above relies on Group_UserNameToChatroomID returning
                        // empty for non-groups; only then is msg1 sent.
                        bool is_sus = false;
                        string msgs = string.Empty;
                        msgs = Settings.Default.msg8;
                        // The ranking is requested with the arguments 10 and 2 for this group. Its
                        // list is read even when the call reports failure.
                        is_sus = MyWxDBClass.GetInviteRanking(10, 2, out mymriList, msgusername);
                        foreach (MyWxDBClass.InviteRankingInfo myri in mymriList.ToArray())
                        {
                            // Each entry appends msg19, the emoji nickname, msg20, the valid
                            // invite count and msg2 to the msg8 header. With two entries, the text
                            // is msg8 followed by two such segments.
                            msgs += Settings.Default.msg19 + MyConvertClass.GetEmoji(myri.NicName) + Settings.Default.msg20 + myri.Invite.ValidNum + Settings.Default.msg2;
                        }
                        if (!is_sus)
                        {
                            // On failure, any appended lines are dropped and msg4 is sent instead.
                            msgs = Settings.Default.msg4;
                        }
                        MyActionClass.SendWxMsg(msgs, msgusername);

                    }
                }
                else if (code == Settings.Default.qmsyqmcode && type == 1)
                {
                    //清除
                    string chatroomId = MyFindClass.Group_UserNameToChatroomID(msgusername);
                    // Only levels 2 and 3 may clear invites; level 1, which other manager branches
                    // accept, falls through silently here.
                    switch (MyFindClass.IsManage(CommandUserName, chatroomId))
                    {
                        case 2:
                        case 3:
                            string msgs = string.Empty;
                            // The success text is built before ClearInvite runs. It is replaced by
                            // msg5 if clearing this Uin's invite data fails.
                            msgs = Settings.Default.userright + MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName)) + Settings.Default.msg21;
                            if (!MyWxDBClass.ClearInvite(Uin))
                            {
                                msgs = Settings.Default.msg5;
                            }
                            MyActionClass.SendWxMsg(msgs, msgusername);
                            break;
                    }
                }
                else if (code == Settings.Default.qmyqcode && (type == 1 || type == 3))
                {
                    //群邀
                    string InviteUin = string.Empty;
                    string msgs = string.Empty;
                    // There are three outcomes: the lookup fails (msg6), it succeeds with an empty
                    // inviter (msg7), or it names an inviter (msg15).
                    if (!MyWxDBClass.GetInviter(Uin, out InviteUin))
                    {
                        msgs = Settings.Default.msg6.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName)));
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(InviteUin))
                        {
                            msgs = Settings.Default.msg7.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName)));
                        }
                        else if (InviteUin != string.Empty)
                        {
                            // [邀nn] gets the nickname found for Uin within this group via
                            // User_UinToNicName. [nn] gets InviteUin itself passed through
                            // GetEmoji.
                            msgs = Settings.Default.msg15.Replace("[邀nn]", MyConvertClass.GetEmoji(MyFindClass.User_UinToNicName(Uin, msgusername))).Replace("[nn]", MyConvertClass.GetEmoji(InviteUin));
                        }
                    }
                    MyActionClass.SendWxMsg(msgs, msgusername);
                }
                else if (((code == Settings.Default.jfcxcode || code == Settings.Default.jf) && (type == 1 || type == 3)) || (code == Settings.Default.grjfcx && type == 2))
                {
                    // The group command (types 1 and 3) obeys groupintegral and the friend command
                    // (type 2) obeys friendsintegral. When the switch is off, the command is
                    // ignored with no reply.
                    if (((type == 1 || type == 3) && !Settings.Default.groupintegral) || (type == 2 && !Settings.Default.friendsintegral))
                    {
                        return;
                    }
                    //群查
                    if (!MainForm.AliIsLogin)
                    {
                        // When AliIsLogin is false, the asker gets no answer. Only the filehelper
                        // account is told, through msg26, and a red log line is written.
                        MyActionClass.SendWxMsg(Settings.Default.msg26, Settings.Default.filehelper);
                        ShowLog.Show("【[钉钉]未链接，群发送文件助手，通知[钉钉]连接】", Color.Red, string.Empty, string.Empty);
                        return;
                    }
                    if (string.IsNullOrEmpty(Uin))
                    {
                        //微号不存在
                        MyActionClass.SendWxMsg(Settings.Default.mwxh.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName))), msgusername);
                    }
                    else
                    {
                        //积分有效兑换
                        string emoji_nicName = MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName));
                        MyWxDBClass.UserIntegralInfo myuii = new MyWxDBClass.UserIntegralInfo();
                        // Success fills all eight placeholders of msg27 from the returned
                        // UserIntegralInfo, with [说明] taken from msg28. Failure sends msg14 with
                        // only the nickname filled.
                        if (MyWxDBClass.GetUserOrderIntegral(Uin, out myuii))
                        {

                            MyActionClass.SendWxMsg(Settings.Default.msg27
                            .Replace("[昵称]", emoji_nicName)
                            .Replace("[有效]", myuii.Integral.ToString())
                            .Replace("[有效兑换]", myuii.YsyIntagral.ToString())
                            .Replace("[无效]", myuii.WqrIntegral.ToString())
                            .Replace("[有效单]", myuii.YqrOrderNum.ToString())
                            .Replace("[无效单]", myuii.WqrOrderNum.ToString())
                            .Replace("[失效单]", myuii.SxOrderNum.ToString())
                            .Replace("[说明]", Settings.Default.msg28), msgusername);
                        }
                        else
                        {
                            MyActionClass.SendWxMsg(Settings.Default.msg14.Replace("[昵称]", emoji_nicName), msgusername);
                        }
                    }
                }
                else if (code == Settings.Default.jfscode && type == 1 || code == Settings.Default.grjfsc && type == 2)
                {
                    // Because && binds tighter than ||, this branch is reached only by jfscode
                    // with type 1 or grjfsc with type 2. The switch check then returns silently
                    // when the matching integral option is off.
                    if ((code == Settings.Default.jfscode && (type == 1 || type == 3) && !Settings.Default.groupintegral) || (code == Settings.Default.grjfsc && type == 2 && !Settings.Default.friendsintegral))
                    {
                        return;
                    }
                    string emoji_nicName = MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName));
                    // jfl is passed as is to EditUserIntegral, so its sign decides whether points
                    // are added or taken away. The reply is built only when the edit succeeds.
                    if (MyWxDBClass.EditUserIntegral(Uin, jfl))
                    {
                        int IntegralNum = 0;
                        // GetIntegral's result is not checked. Whatever IntegralNum holds
                        // afterwards is shown as the used total.
                        MyWxDBClass.GetIntegral(Uin, out IntegralNum);
                        // Only jfl above zero reads as "增加". For example, jfl -5 gives "减去5" and
                        // jfl 0 gives "减去0", each followed by msg28.
                        MyActionClass.SendWxMsg("【" + emoji_nicName + "】 : " + (jfl > 0 ? "增加" + Math.Abs(jfl) + Settings.Default.msg28 : "减去" + Math.Abs(jfl) + Settings.Default.msg28) + "，已用 ：" + IntegralNum + Settings.Default.msg28, msgusername);
                    }
                    else
                    {
                        //失败
                        MyActionClass.SendWxMsg("【" + emoji_nicName + "】 : " + Settings.Default.msg30, msgusername);
                    }
                }

                else if (code == Settings.Default.dpbzcode && (type == 1 || type == 2 || type == 3))
                {
                    // The gift list is shown only when the integral option for this chat type is
                    // on.
                    if (((type == 1 || type == 3) && !Settings.Default.groupintegral) || (type == 2 && !Settings.Default.friendsintegral))
                    {
                        return;
                    }

                    string tempgmsg = string.Empty;
                    // Gifts are numbered from i + 1, so the numbers users see are the 1-based
                    // giftid the exchange branch expects. With three gifts, "2" refers to
                    // GiftList[1].
                    for (int i = 0; i < MainForm.GiftList.Count; i++)
                    {

                        // Each gift line joins its number, Title, Detail, Integral and Num with
                        // the configured msg31 to msg37 pieces and giftemoji.
                        tempgmsg += Settings.Default.giftemoji + Settings.Default.msg31 + (i + 1) + Settings.Default.msg32 + Settings.Default.giftemoji + Settings.Default.msg33 + MainForm.GiftList[i].Title + Settings.Default.msg34 + MainForm.GiftList[i].Detail + Settings.Default.msg35 + MainForm.GiftList[i].Integral + Settings.Default.msg28 + Settings.Default.msg36 + MainForm.GiftList[i].Num + Settings.Default.msg37;
                    }
                    string simapc = string.Empty;
                    // The optional note comes from the MyCodeList entry named 商品备注, with "<br/>"
                    // turned into Environment.NewLine. When there is no such entry, the note is
                    // empty.
                    MyCodeClass mycu = MainForm.MyCodeList.Find(mc2 => mc2.Name == "商品备注");
                    if (mycu != null)
                    {
                        simapc = mycu.Value.Replace("<br/>", Environment.NewLine);
                    }
                    // With an empty GiftList, the reply still carries msg38, the note, msg39 and
                    // gifttail.
                    MyActionClass.SendWxMsg(tempgmsg + Settings.Default.msg38 + simapc + Settings.Default.msg39 + Settings.Default.gifttail, msgusername);
                }
                else if (code == Settings.Default.readme && (type == 1 || type == 2 || type == 3))
                {
                    // Binding an order needs both the integral switch for this chat type and an
                    // active AliIsLogin, in that order.
                    if (((type == 1 || type == 3) && !Settings.Default.groupintegral) || (type == 2 && !Settings.Default.friendsintegral))
                    {
                        return;
                    }
                    //绑定订单
                    if (!MainForm.AliIsLogin)
                    {
                        MyActionClass.SendWxMsg(Settings.Default.msg26, Settings.Default.filehelper);
                        ShowLog.Show("【[钉钉]未链接，群发送文件助手，通知[钉钉]连接】", Color.Red, string.Empty, string.Empty);
                        return;
                    }
                    if (string.IsNullOrEmpty(Uin))
                    {
                        //微号不存在
                        MyActionClass.SendWxMsg(Settings.Default.mwxh.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName))), msgusername);
                    }
                    else
                    {
                        //存在
                        string nicName = MyFindClass.User_UserNameToNicName(UserName);
                        string emoji_nicName = MyConvertClass.GetEmoji(nicName);
                        string wx = MyFindClass.User_UserNameToWxh(UserName);
                        string regMobile = string.Empty;
                        string groupnicName = string.Empty;
                        string ChatroomID = string.Empty;
                        string msgs = string.Empty;
                        // Only a msgusername starting with "@@" fills regMobile, groupnicName and
                        // ChatroomID. For other chats, all three are passed to the bind as empty
                        // strings.
                        if (msgusername.StartsWith("@@"))
                        {
                            regMobile = msgusername;
                            groupnicName = MyFindClass.Group_UserNameToNicName(regMobile);
                            ChatroomID = MyFindClass.Group_UserNameToChatroomID(regMobile);
                        }
                        // The order table is updated with updatedays and 100 before the bind runs,
                        // so binding follows that refresh.
                        MyAliClass.UpdateOrderTable(Settings.Default.updatedays, 100);
                        // BindOrderNum writes its reply text into msgs. Only its [nn] is filled in
                        // here before the text is sent.
                        MyAliClass.BindOrderNum(orderid, Uin, nicName, wx, regMobile, groupnicName, ChatroomID, out msgs);



                        MyActionClass.SendWxMsg(msgs.Replace("[nn]", emoji_nicName), msgusername);



                    }
                }
                else if (code == Settings.Default.jfcxauthcode && (type == 1 || type == 2 || type == 3))
                {
                    // This branch repeats the order-binding flow above, with the same guards and
                    // group fields, but calls BindSyncOrderNum, which takes no orderid.
                    if (((type == 1 || type == 3) && !Settings.Default.groupintegral) || (type == 2 && !Settings.Default.friendsintegral))
                    {
                        return;
                    }
                    //拍單
                    if (!MainForm.AliIsLogin)
                    {
                        MyActionClass.SendWxMsg(Settings.Default.msg26, Settings.Default.filehelper);
                        ShowLog.Show("【[钉钉]未链接，群发送文件助手，通知[钉钉]连接】", Color.Red, string.Empty, string.Empty);
                        return;
                    }
                    if (string.IsNullOrEmpty(Uin))
                    {
                        //微号不存在
                        MyActionClass.SendWxMsg(Settings.Default.mwxh.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName))), msgusername);
                    }
                    else
                    {
                        //存在
                        string nicName = MyFindClass.User_UserNameToNicName(UserName);
                        string emoji_nicName = MyConvertClass.GetEmoji(nicName);
                        string wx = MyFindClass.User_UserNameToWxh(UserName);
                        string regMobile = string.Empty;
                        string groupnicName = string.Empty;
                        string ChatroomID = string.Empty;

                        string msgs = string.Empty;
                        if (msgusername.StartsWith("@@"))
                        {
                            regMobile = msgusername;
                            groupnicName = MyFindClass.Group_UserNameToNicName(regMobile);
                            ChatroomID = MyFindClass.Group_UserNameToChatroomID(regMobile);
                        }
                        // The table update runs before the sync bind, just as it does in the
                        // orderid branch.
                        MyAliClass.UpdateOrderTable(Settings.Default.updatedays, 100);
                        MyAliClass.BindSyncOrderNum(Uin, nicName, wx, regMobile, groupnicName, ChatroomID, out msgs);



                        // BindSyncOrderNum's output text is sent whatever result the call returns.
                        MyActionClass.SendWxMsg(msgs.Replace("[nn]", emoji_nicName), msgusername);



                    }
                }
                else if (code == Settings.Default.jfqdcode && (type == 1 || type == 2 || type == 3))
                {
                    if (((type == 1 || type == 3) && !Settings.Default.groupintegral) || (type == 2 && !Settings.Default.friendsintegral))
                    {
                        return;
                    }
                    // A qdintegral setting below 1, including 0 and negative values, turns
                    // check-in off with no reply.
                    if (Settings.Default.qdintegral < 1)
                    {
                        return;
                    }
                    //签到
                    if (string.IsNullOrEmpty(Uin))
                    {
                        //微号不存在
                        MyActionClass.SendWxMsg(Settings.Default.mwxh.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName))), msgusername);
                    }
                    else
                    {
                        //存在
                        string nicName = MyFindClass.User_UserNameToNicName(UserName);
                        string emoji_nicName = MyConvertClass.GetEmoji(nicName);
                        string wx = MyFindClass.User_UserNameToWxh(UserName);
                        string msgs = string.Empty;
                        // CheckIn's boolean result is not read. Whatever text it puts into msgs is
                        // sent after [nn] is filled.
                        MyWxDBClass.CheckIn(Uin, nicName, wx, out msgs);

                        MyActionClass.SendWxMsg(msgs.Replace("[nn]", emoji_nicName), msgusername);
                    }
                }
                else if (code == Settings.Default.jfdhcode && (type == 1 || type == 2 || type == 3))
                {
                    if (((type == 1 || type == 3) && !Settings.Default.groupintegral) || (type == 2 && !Settings.Default.friendsintegral))
                    {
                        return;
                    }
                    //兌換
                    if (string.IsNullOrEmpty(Uin))
                    {
                        //微号不存在
                        MyActionClass.SendWxMsg(Settings.Default.mwxh.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName))), msgusername);
                    }
                    else
                    {
                        //存在
                        string nicName = MyFindClass.User_UserNameToNicName(UserName);
                        string emoji_nicName = MyConvertClass.GetEmoji(nicName);
                        // giftid must lie from 1 to GiftList.Count. With three gifts, 0 or 4 gets
                        // the gifterroe text, and a non-numeric request that arrives as 0 lands
                        // here too.
                        if (giftid < 1 || giftid > MainForm.GiftList.Count)
                        {
                            string tempgmsg = Settings.Default.gifterroe;
                            MyActionClass.SendWxMsg(tempgmsg.Replace("[nn]", emoji_nicName), msgusername);
                        }
                        else if (!(MainForm.GiftList[giftid - 1].Num > 0))
                        {
                            // A gift whose Num is zero or below gets msg13, and ExchangeGift is
                            // not called.
                            string tempgmsg = Settings.Default.msg13;
                            MyActionClass.SendWxMsg(tempgmsg.Replace("[nn]", emoji_nicName), msgusername);
                        }
                        else
                        {
                            string msgs = string.Empty;
                            // The gift's Gid, Integral cost and Title go to ExchangeGift. On
                            // failure, its msgs text becomes the reply.
                            if (MyWxDBClass.ExchangeGift(Uin, nicName, MainForm.GiftList[giftid - 1].Gid, MainForm.GiftList[giftid - 1].Integral, MainForm.GiftList[giftid - 1].Title, out msgs))
                            {
                                string tempgmsg = Settings.Default.exchangesucc.Replace("[nn]", emoji_nicName);
                                // Stock is lowered only in the in-memory GiftList after a
                                // successful exchange. For example, Num 1 becomes 0, so the next
                                // request for that gift gets msg13.
                                MainForm.GiftList[giftid - 1].Num = MainForm.GiftList[giftid - 1].Num - 1;
                                MyActionClass.SendWxMsg(tempgmsg, msgusername);
                            }
                            else
                            {
                                string tempgmsg = msgs;
                                MyActionClass.SendWxMsg(tempgmsg.Replace("[nn]", emoji_nicName), msgusername);
                            }
                        }


                    }
                }
                else if (code == Settings.Default.tpmsg5 && (type == 1 || type == 2 || type == 3))
                {
                    //导购退订
                    if (!MainForm.AliIsLogin)
                    {
                        // Without AliIsLogin, only msg26 goes to the filehelper account. Unlike
                        // the integral branches, no log line is written here.
                        MyActionClass.SendWxMsg(Settings.Default.msg26, Settings.Default.filehelper);
                        return;
                    }
                    string tempusername = string.Empty;
                    string tempmsg = Settings.Default.msg24;
                    // For type 2 with AutoFriendsGuide, the guide entry is keyed by the chat
                    // itself and both placeholders are blanked. For types 1 and 3 with
                    // AutoGroupGuide, it is keyed by the sender and [nn] is filled. Any other case
                    // returns silently.
                    if (type == 2 && MainForm.AutoFriendsGuide)
                    {
                        tempusername = msgusername;
                        tempmsg = tempmsg.Replace("[nn]", string.Empty).Replace("[group]", string.Empty);
                    }
                    else if ((type == 1 || type == 3) && MainForm.AutoGroupGuide)
                    {
                        tempusername = UserName;
                        tempmsg = tempmsg.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName)));
                    }
                    else
                    {
                        return;
                    }
                    if (!string.IsNullOrEmpty(tempusername))
                    {

                        // An entry matches only when both the keyed user name and msgusername
                        // agree. The same person therefore has separate entries per chat.
                        int tempi = MainForm.GuideList.FindIndex(g => g.UserName == tempusername && g.MsgUserName == msgusername);


                        // With no entry, msg24 is sent. With an entry, State is set to 3 and no
                        // reply is sent.
                        if (tempi < 0)
                        {
                            MyActionClass.SendWxMsg(tempmsg, msgusername);
                        }
                        else
                        {
                            //退订
                            MainForm.GuideList[tempi].State = 3;
                        }
                    }
                }
                else if (code == Settings.Default.guidecode && (type == 1 || type == 2 || type == 3))
                {
                    // The guide command also needs AliIsLogin, and like the unsubscribe branch it
                    // notifies only the filehelper account when that is off.
                    if (!MainForm.AliIsLogin)
                    {
                        MyActionClass.SendWxMsg(Settings.Default.msg26, Settings.Default.filehelper);
                        return;
                    }
                    string tempusername = string.Empty;

                    // msgusername is copied so that new and reset entries both record the chat the
                    // command came from.
                    string tempmsgusername = msgusername;
                    // The key rules are the same as in the unsubscribe branch, so both commands
                    // find the same GuideList entry.
                    if (type == 2 && MainForm.AutoFriendsGuide)
                    {
                        tempusername = msgusername;

                    }
                    else if ((type == 1 || type == 3) && MainForm.AutoGroupGuide)
                    {
                        tempusername = UserName;
                    }
                    else
                    {
                        return;
                    }
                    //创建线程处理商品信息
                    if (GuideThread == null || !GuideThread.IsAlive)
                    {
                        // GuideWorker is started lazily on a background thread, only when none
                        // exists or the previous one has ended. The thread is started before the
                        // keyword check, so even a blank keyword can start it.
                        GuideThread = new Thread(GuideWorker);
                        GuideThread.IsBackground = true;
                        GuideThread.Start();
                    }
                    // A null, empty or whitespace-only keyword adds or changes no entry and sends
                    // no reply.
                    if (!string.IsNullOrEmpty(tempusername) && !string.IsNullOrEmpty(keywordstr) && keywordstr.Trim() != string.Empty)
                    {

                        int tempi = MainForm.GuideList.FindIndex(g => g.UserName == tempusername && g.MsgUserName == msgusername);


                        if (tempi < 0)
                        {

                            // Type 2 blanks [nn] and [group]. Types 1 and 3 fill [nn] with the
                            // nickname. In both cases, the whole filled text is passed through
                            // GetEmoji once more.
                            if (type == 2)
                            {
                                MyActionClass.SendWxMsg(MyConvertClass.GetEmoji(Settings.Default.msg23.Replace("[nn]", string.Empty).Replace("[group]", string.Empty).Replace("[key]", keywordstr)), msgusername);
                            }
                            else if (type == 1 || type == 3)
                            {
                                MyActionClass.SendWxMsg(MyConvertClass.GetEmoji(Settings.Default.msg23.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName))).Replace("[key]", keywordstr)), msgusername);
                            }



                            //插入
                            MyInfoClass.GuideInfo myug = new MyInfoClass.GuideInfo();
                            // For type 2, UserName holds the chat key, while NicName is still
                            // looked up from UserName.
                            myug.UserName = tempusername;
                            myug.NicName = MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName));
                            myug.Key = keywordstr;
                            myug.MsgUserName = tempmsgusername;
                            // New entries start in State 1 with the given Key. The existing-entry
                            // path below resets an entry to the same state.
                            myug.State = 1;
                            // Only the Add takes the lock on GuideList; FindIndex and the in-place
                            // edits below do not.
                            lock (MainForm.GuideList)
                            {
                                MainForm.GuideList.Add(myug);
                            }
                        }
                        else if (MainForm.GuideList[tempi].State == 999)
                        {
                            // An entry in State 999 is left unchanged. The reply msg25 echoes that
                            // entry's stored Key rather than the new keyword.
                            MyActionClass.SendWxMsg(Settings.Default.msg25.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName))).Replace("[key]", MainForm.GuideList[tempi].Key), msgusername);
                        }
                        else
                        {
                            if (type == 2)
                            {
                                MyActionClass.SendWxMsg(MyConvertClass.GetEmoji(Settings.Default.msg23.Replace("[nn]", string.Empty).Replace("[group]", string.Empty).Replace("[key]", keywordstr)), msgusername);
                            }
                            else if (type == 1 || type == 3)
                            {
                                MyActionClass.SendWxMsg(MyConvertClass.GetEmoji(Settings.Default.msg23.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName))).Replace("[key]", keywordstr)), msgusername);
                            }
                            // Any other existing entry is restarted: its goods and Index are
                            // cleared, and the new keyword, State 1 and chat are written over the
                            // old values.
                            MainForm.GuideList[tempi].GoodsList.Clear();
                            MainForm.GuideList[tempi].Index = 0;
                            MainForm.GuideList[tempi].Key = keywordstr;
                            MainForm.GuideList[tempi].State = 1;
                            MainForm.GuideList[tempi].MsgUserName = tempmsgusername;
                        }
                    }
                }
                else if (code == "zz1" && (type == 1 || type == 2 || type == 3))
                {
                    // The zz1 to zz3 codes are fixed literals rather than Settings values. Each
                    // sends its zzmsg template with only [nn] filled.
                    MyActionClass.SendWxMsg(Settings.Default.zzmsg1.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName))), msgusername);
                }
                else if (code == "zz2" && (type == 1 || type == 2 || type == 3))
                {
                    // The zz2 code works the same way, with zzmsg2.
                    MyActionClass.SendWxMsg(Settings.Default.zzmsg2.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName))), msgusername);
                }
                else if (code == "zz3" && (type == 1 || type == 2 || type == 3))
                {
                    // The zz3 code works the same way, with zzmsg3. Unmatched codes fall through
                    // the whole chain with no action.
                    MyActionClass.SendWxMsg(Settings.Default.zzmsg3.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName))), msgusername);
                }
            }
        }

    }
}
