/*
 * Runs the chat analyser end to end. Each test builds a fresh session with ChatSession.Start and
 * feeds synthetic sync messages through Receive. It then inspects the actions queued on
 * MainForm.wx.ActionList (sends, member edits, verifications, info fetches) or the static MainForm
 * lists. Start resets process-wide state, so the tests share the "session" collection. Two tests
 * read private fields by reflection: the guide worker thread, which they join before checking its
 * messages, and (inside Start) the remembered removal list.
 */
using System.Linq;
using System.Threading;
using BRARITIA.bll;
using BRARITIA.MyForm;
using BRARITIA.Properties;
using BRARITIA.webtool;
using Xunit;
using static BRARITIA.Tests.ChatSession;

namespace BRARITIA.Tests
{
    /// <summary>
    /// xUnit runs tests of one collection one at a time, which keeps these tests from racing on the
    /// static settings, MainForm.wx and MainForm's lists.
    /// </summary>
    [Collection("session")]
    public class ChatJobTests
    {
        [Fact]
        public void KickCommand_InAMonitoredGroup_QueuesTheMembersRemoval()
        {
            var analysis = Start();

            // A type 1 message from the bot account into the monitored group is read as a command
            // typed by the bot. The kick text names Bob by his nickname.
            analysis.Receive(1, Bot, Group, "踢人鲍勃");

            // MemberEdit(0) returns the first queued member edit of type 0, which these tests read
            // as a removal from the group.
            var edit = MemberEdit(0);
            Assert.Equal(Group, edit.GroupUserName);
            Assert.Equal(new[] { Bob }, edit.UserNameList);
        }

        [Fact]
        public void KickCommand_LeavesAManagerAndAWhitelistedMemberInTheGroup()
        {
            var analysis = Start();
            // "1002" is Bob's Wxh in the session, so this makes Bob a manager, and the kick must
            // queue no removal.
            MainForm.ManageList.Add("1002");
            analysis.Receive(1, Bot, Group, "踢人鲍勃");
            Assert.Null(MemberEdit(0));

            MainForm.ManageList.Clear();
            // With the manager list emptied, a whitelist entry with the same Uin also protects
            // Bob. The group gets the msg17 reply filled with his nickname instead.
            MainForm.WhiteList.Add(new MyInfoClass.BW_UserInfo { Uin = "1002", NicName = "鲍勃" });
            analysis.Receive(1, Bot, Group, "踢人鲍勃");
            Assert.Null(MemberEdit(0));
            // Single also shows that the manager round queued no type-2 text to the group, since
            // both rounds share one ActionList.
            Assert.Equal(Filled(Settings.Default.msg17, Bob), SentTexts(Group).Single());
        }

        [Fact]
        public void CannedReply_AnswersAFriendWithItsTemplate()
        {
            var analysis = Start();

            // A direct message from Alice, a friend, is answered to Alice with the zzmsg1
            // template, its [nn] filled with her nickname.
            analysis.Receive(1, Alice, Bot, "文本模式");

            Assert.Equal(Filled(Settings.Default.zzmsg1, Alice), SentTexts(Alice).Single());
        }

        [Fact]
        public void FriendRequest_IsAcceptedWithItsTicketOnlyWhenAutoAcceptIsOn()
        {
            var analysis = Start();
            var request = new RecommendInfo { UserName = "@carol", NickName = "卡罗尔", Content = "我是卡罗尔" };

            // Type 37 from "fmessage" is a friend request. RecommendInfo and the ticket ride in
            // the AddMsgList entry and must reach the verify action unchanged. Reset settings
            // leave auto-accept on.
            analysis.Receive(37, "fmessage", Bot, "", request, "ticket-1");
            var verify = (MyInfoClass.wxActionInfo_verifymsg)MainForm.wx.ActionList.Single().ActionData;
            Assert.Equal("@carol", verify.UserName);
            Assert.Equal("ticket-1", verify.Ticket);

            MainForm.wx.ActionList.Clear();
            // ActionList is cleared first, so with user_autoaddme off the second request must
            // queue nothing at all.
            Settings.Default.user_autoaddme = false;
            analysis.Receive(37, "fmessage", Bot, "", request, "ticket-2");
            Assert.Empty(MainForm.wx.ActionList);
        }

        [Fact]
        public void BannedWord_PostedInAMonitoredGroup_RemovesThePoster()
        {
            var analysis = Start();
            // Group messages arrive from the group's UserName; the poster's UserName precedes the
            // msgsource block and the text follows "<br/>".
            MainForm.DelKeyList = true;
            MainForm.KeyWordList.Add("加微信");

            analysis.Receive(1, Group, Bot, "@bob<msgsource><atuserlist>@bob</atuserlist></msgsource>:<br/>有货请加微信");

            Assert.Equal(new[] { Bob }, MemberEdit(0).UserNameList);
        }

        [Fact]
        public void OverlongMessage_RemovesThePosterButNotAManager()
        {
            var analysis = Start();
            // The text after "<br/>" has 14 characters, more than the limit of 10, so both posts
            // break the rule.
            MainForm.UsingMaxContentLength = true;
            MainForm.MaxContentLength = 10;
            // This entry for Uin "1001" in room1 makes Alice a group manager there. Her overlong
            // post queues nothing while Bob's queues his removal.
            MainForm.GroupManageList.Add(new MyInfoClass.wxGroupManageInfo { Uin = "1001", RoomID = "room1" });

            analysis.Receive(1, Group, Bot, "@alice<msgsource><atuserlist>@alice</atuserlist></msgsource>:<br/>这是一条非常非常长的消息内容");
            Assert.Null(MemberEdit(0));

            analysis.Receive(1, Group, Bot, "@bob<msgsource><atuserlist>@bob</atuserlist></msgsource>:<br/>这是一条非常非常长的消息内容");
            Assert.Equal(new[] { Bob }, MemberEdit(0).UserNameList);
        }

        [Fact]
        public void ShareLink_InAMonitoredGroup_RemovesThePosterOnlyWhenTheRuleIsOn()
        {
            var analysis = Start();
            // Type 49 carries an HTML-escaped appmsg with a url element. The first round runs with
            // DelShareLink still off after the reset, so nothing is queued.
            const string link = "@bob<msgsource><atuserlist>@bob</atuserlist></msgsource>:<br/>&lt;appmsg&gt;&lt;url&gt;http://example.invalid&lt;/url&gt;&lt;/appmsg&gt;";
            analysis.Receive(49, Group, Bot, link);
            Assert.Null(MemberEdit(0));

            MainForm.DelShareLink = true;
            analysis.Receive(49, Group, Bot, link);
            Assert.Equal(new[] { Bob }, MemberEdit(0).UserNameList);
        }

        [Fact]
        public void MemberSweep_RemovesABlacklistedMemberOfAMonitoredGroup()
        {
            // Start's return value is not needed: CheckUserLegal is static and sweeps the
            // monitored group's members rather than reacting to a message.
            Start();
            MainForm.DelBalckList = true;
            MainForm.BalckList.Add(new MyInfoClass.BW_UserInfo { Uin = "1002", NicName = "鲍勃" });

            MyAnalysisMsgClass.CheckUserLegal();

            Assert.Equal(new[] { Bob }, MemberEdit(0).UserNameList);
        }

        [Fact]
        public void InviteNotice_QueuesTheInviteAndFetchesBothContacts()
        {
            var analysis = Start();
            // Start does not touch the static InviteList, so the test empties it itself.
            MyAnalysisMsgClass.InviteList.Clear();

            // Type 10000 is a system notice. The inviter, named first, becomes UserName, and
            // YqrWxh takes his Wxh; the invitee becomes UserNameB.
            analysis.Receive(10000, Group, Bot, "\"爱丽丝\" 邀请\"鲍勃\" 加入群聊");

            var invite = MyAnalysisMsgClass.InviteList.Single();
            Assert.Equal(Alice, invite.UserName);
            Assert.Equal(Bob, invite.UserNameB);
            Assert.Equal("1001", invite.YqrWxh);
            // The getinfo action is queued off the test thread, so the test waits up to 2000 ms.
            // SpinUntil's result is ignored; First throws if nothing arrived.
            SpinWait.SpinUntil(() => MainForm.wx.ActionList.Any(a => a.ActionData is MyInfoClass.wxActionInfo_getinfo), 2000);
            var getinfo = (MyInfoClass.wxActionInfo_getinfo)MainForm.wx.ActionList.First(a => a.ActionData is MyInfoClass.wxActionInfo_getinfo).ActionData;
            Assert.Equal(new[] { Alice, Bob }, getinfo.UserNameList);

            // The notice of an invite that took the bot in too names the inviter first as well.
            MyAnalysisMsgClass.InviteList.Clear();
            // This wording has no space after the first quoted name, and the bot is among those
            // invited. Bob must still be parsed as inviter and Alice as invitee.
            analysis.Receive(10000, Group, Bot, "\"鲍勃\"邀请你和\"爱丽丝\"加入群聊");
            invite = MyAnalysisMsgClass.InviteList.Single();
            Assert.Equal(Bob, invite.UserName);
            Assert.Equal(Alice, invite.UserNameB);
        }

        [Fact]
        public void EmojiTag_WithAFourDigitCode_GivesThatCharacter()
        {
            // The code inside the [e] tag is read as a hexadecimal code point, so "2600" gives
            // U+2600.
            Assert.Equal("\u2600", MyConvertClass.GetEmoji("[e]2600[/e]"));
        }

        [Fact]
        public void FriendSignIn_ThroughTheShippedCommandTable_AwardsThePointsOnce()
        {
            var analysis = Start();
            string old = MyWxDBClass.DbPath;
            // DbPath points into a new folder with a unique name. The finally block deletes it and
            // restores the old path even if an assertion fails.
            MyWxDBClass.DbPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "brchat-" + System.Guid.NewGuid().ToString("N"), "chat.db");
            try
            {
                // Two sign-ins on one day. The first reply contains the qdintegral amount and the
                // second differs from it. The store then holds exactly qdintegral points for
                // Alice's Wxh "1001", so points were awarded once.
                analysis.Receive(1, Alice, Bot, "签到");
                analysis.Receive(1, Alice, Bot, "签到");

                var replies = SentTexts(Alice);
                Assert.Equal(2, replies.Count);
                Assert.Contains(Settings.Default.qdintegral.ToString(), replies[0]);
                Assert.NotEqual(replies[0], replies[1]);
                MyWxDBClass.GetIntegral("1001", out int points);
                Assert.Equal(Settings.Default.qdintegral, points);
            }
            finally
            {
                // Pooled SQLite connections can keep the file open, which would make the directory
                // delete fail.
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                System.IO.Directory.Delete(System.IO.Path.GetDirectoryName(MyWxDBClass.DbPath), true);
                MyWxDBClass.DbPath = old;
            }
        }

        [Fact]
        public void GuideSubscription_FromAFriend_IsConfirmedAndNeedsAlimama()
        {
            var analysis = Start();
            // Start leaves AliIsLogin false, so the subscription is refused. msg26 goes to the
            // filehelper account, not Alice, and GuideList stays empty.
            analysis.Receive(1, Alice, Bot, "找手机");
            Assert.Equal(Settings.Default.msg26, SentTexts(Settings.Default.filehelper).Single());
            Assert.Empty(MainForm.GuideList);

            MainForm.AliIsLogin = true;
            analysis.Receive(1, Alice, Bot, "找手机");
            // The confirmation is msg23 with [nn] and [group] blank for a friend, and [key] set to
            // the text after the command word, here "手机".
            Assert.Equal(Settings.Default.msg23.Replace("[nn]", "").Replace("[group]", "").Replace("[key]", "手机"), SentTexts(Alice).First());
            Assert.Equal("手机", MainForm.GuideList.Single().Key);

            // The worker finds no goods (no Alimama answers here), ends the run and drops the subscription.
            GuideThread(analysis).Join();
            // The worker's last text to Alice is the end notice, and it has removed the
            // subscription by the time Join returns.
            Assert.Equal("本次推荐结束", SentTexts(Alice).Last());
            Assert.Empty(MainForm.GuideList);
        }

        /// <summary>
        /// Reads this analyser's private GuideThread field so the test can wait for the worker its
        /// message started.
        /// </summary>
        private static Thread GuideThread(MyAnalysisMsgClass analysis) =>
            (Thread)typeof(MyAnalysisMsgClass).GetField("GuideThread", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(analysis);
    }
}
