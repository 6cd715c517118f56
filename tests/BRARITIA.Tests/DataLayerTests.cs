/*
 * Tests the database-backed jobs: sign-in, points, gifts, black and white lists, invites and
 * orders. The constructor points MyWxDBClass.DbPath into a unique temp folder, builds a
 * three-member group and constructs a MainForm. Say runs one bot message through a new
 * MyAnalysisMsgClass and returns the group reply; Restart builds another MainForm so a test can
 * check what reached the file. Dispose reverses the static changes, restores every setting changed
 * through Set and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using BRARITIA.bll;
using BRARITIA.MyForm;
using BRARITIA.Properties;
using BRARITIA.webtool;
using Xunit;

namespace BRARITIA.Tests
{
    /// <summary>
    /// The jobs that keep their data in the program's database, each on its own temporary file.
    /// Chat commands are typed by the bot account into a monitored group (ParseOwnGroupCommand); the chat
    /// command names are settings, so a test gives a job's command the name of a ParseOwnGroupCommand candidate.
    /// Members are named by their group display name: wxUserInfo.NickName is cut at a hidden marker
    /// and always reads empty, so the replies carry empty names.
    /// </summary>
    public class DataLayerTests : IDisposable
    {
        private const string Bot = "@bot";
        private const string Group = "@@group1";

        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder and
        /// database file.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "brdb-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initialisers run before the constructor body, so this captures the path in use
        /// before the test changes it.
        /// </summary>
        private readonly string oldPath = MyWxDBClass.DbPath;
        /// <summary>
        /// Holds only the first old value of each setting changed through Set, so Dispose restores
        /// the value from before the test.
        /// </summary>
        private readonly Dictionary<string, object> oldSettings = new Dictionary<string, object>();
        /// <summary>
        /// Each MainForm built by the constructor or by Restart is kept here so that Dispose can
        /// dispose all of them.
        /// </summary>
        private readonly List<MainForm> forms = new List<MainForm>();

        /// <summary>
        /// Typed as ApplicationSettingsBase so settings can be read and written by names chosen at
        /// runtime through the string indexer.
        /// </summary>
        private static readonly ApplicationSettingsBase settings = Settings.Default;

        public DataLayerTests()
        {
            // The file sits in a Data subfolder of dir; deleting dir in Dispose removes it with
            // everything else.
            MyWxDBClass.DbPath = Path.Combine(dir, "Data", "test.db");
            wxAction.wxUserName = Bot;
            MainForm.wx = new wxAction();
            MainForm.AliIsLogin = true;
            MainForm.WhiteList.Clear();
            MainForm.BalckList.Clear();
            MainForm.GiftList.Clear();
            MainForm.BackIntegralList.Clear();
            MainForm.OrderDT.Reset();
            MyInfoClass.wxGroupInfo g = new MyInfoClass.wxGroupInfo { UserName = Group, ChatRoomID = "room1", NickName = "一群" };
            foreach (string name in new[] { "bot", "alice", "bob" })
            {
                // For "alice" this gives DisplayName "ALICE" and Wxh "alice_wx". Commands name
                // members by display name, while the store keys them by Wxh.
                MyInfoClass.wxUserInfo u = new MyInfoClass.wxUserInfo { UserName = "@" + name, DisplayName = name.ToUpper(), Wxh = name + "_wx" };
                MainForm.wx.UserList.Add(u);
                g.MemberList.Add(u);
            }
            MainForm.wx.GroupList.Add(g);
            // The program starts on a new file: the schema is created.
            forms.Add(new MainForm());
            // Both lists are set after the form is built, so only Group is monitored and only
            // commands added through Command exist.
            MainForm.MonitorList.Clear();
            MainForm.MonitorList.Add(Group);
            MainForm.MyCodeList.Clear();
        }

        public void Dispose()
        {
            // The forms are disposed before the static state is reset and the folder is deleted.
            foreach (MainForm f in forms)
            {
                f.Dispose();
            }
            foreach (KeyValuePair<string, object> kv in oldSettings)
            {
                // Puts back each setting changed through Set, since Settings.Default is shared by
                // every test in the process.
                settings[kv.Key] = kv.Value;
            }
            MainForm.AliIsLogin = false;
            MainForm.OrderDT.Reset();
            MainForm.wx = new wxAction();
            wxAction.wxUserName = string.Empty;
            MainForm.MonitorList.Clear();
            MainForm.MyCodeList.Clear();
            MainForm.WhiteList.Clear();
            MainForm.BalckList.Clear();
            MainForm.GiftList.Clear();
            MainForm.BackIntegralList.Clear();
            MyWxDBClass.DbPath = oldPath;
            // Releases pooled connections that could still hold the file, or Directory.Delete
            // could fail.
            SQLiteConnection.ClearAllPools();
            Directory.Delete(dir, true);
        }

        private void Set(string name, object value)
        {
            // A second Set of the same name must not overwrite the remembered original with the
            // test's own value.
            if (!oldSettings.ContainsKey(name))
            {
                oldSettings[name] = settings[name];
            }
            settings[name] = value;
        }

        /// <summary>
        /// Names the job's command (setting `job`) like the ParseOwnGroupCommand candidate `slot` and gives it
        /// the pattern `value`.
        /// </summary>
        private void Command(string job, string slot, string value)
        {
            // Command("jfqdcode", "查询玩家", "签到(.+)") sets both settings to "cmd-jfqdcode" and adds
            // a code of that name with the given pattern. A matching bot message then reaches the
            // sign-in job.
            Set(job, "cmd-" + job);
            Set(slot, "cmd-" + job);
            MainForm.MyCodeList.Add(new MyCodeClass { Name = "cmd-" + job, Value = value });
        }

        /// <summary>
        /// The bot types content into the group; returns the reply queued for the group.
        /// </summary>
        private string Say(string content)
        {
            // Clearing the queue first means the returned reply can only come from this message.
            MainForm.wx.ActionList.Clear();
            // AnalysisMsg takes the list by ref, which needs a variable. The local starts as the
            // same list the reply is then read from.
            List<MyInfoClass.wxActionInfo> actions = MainForm.wx.ActionList;
            new MyAnalysisMsgClass().AnalysisMsg(new webwxsyncData
            {
                AddMsgList = new[] { new AddMsgList { MsgType = 1, FromUserName = Bot, ToUserName = Group, Content = content, MsgId = "1" } }
            }, ref actions);
            // Only send actions to the group count. The last one is returned, or null when the
            // message produced no reply.
            return MainForm.wx.ActionList.Select(a => a.ActionData).OfType<MyInfoClass.wxActionInfo_send>()
                .Where(s => s.ToUserName == Group).Select(s => s.Content).LastOrDefault();
        }

        private void Sql(string sql)
        {
            // Each helper opens its own connection on the current DbPath, so it sees what the
            // program has written, and closes it when the using block ends.
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + MyWxDBClass.DbPath))
            {
                conn.Open();
                new SQLiteCommand(sql, conn).ExecuteNonQuery();
            }
        }

        private object SqlValue(string sql)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + MyWxDBClass.DbPath))
            {
                conn.Open();
                // ExecuteScalar returns the first column of the first row, or null when the query
                // finds no row.
                return new SQLiteCommand(sql, conn).ExecuteScalar();
            }
        }

        /// <summary>
        /// A new start of the program: MainForm loads its tables from the database file.
        /// </summary>
        private void Restart()
        {
            // The in-memory tables are emptied first so anything present after the new MainForm is
            // built came from the file.
            MainForm.WhiteList.Clear();
            MainForm.BalckList.Clear();
            MainForm.GiftList.Clear();
            MainForm.BackIntegralList.Clear();
            MainForm.OrderDT.Reset();
            // Test commands exist only in memory. The list is set aside and put back after
            // construction, and Group is added to MonitorList again.
            List<MyCodeClass> codes = MainForm.MyCodeList;
            forms.Add(new MainForm());
            MainForm.MonitorList.Add(Group);
            MainForm.MyCodeList = codes;
        }

        private MyWxDBClass.UserIntegralInfo Points(string uin)
        {
            MyWxDBClass.UserIntegralInfo info;
            // Fails the test if the member has no points record.
            Assert.True(MyWxDBClass.GetUserOrderIntegral(uin, out info));
            return info;
        }

        [Fact]
        public void SignIn_AwardsTheDailyPointsOnceADay()
        {
            Command("jfqdcode", "查询玩家", "签到(.+)");
            // qdintegral 10 makes each successful sign-in worth 10 points.
            Set("qdintegral", 10);

            Assert.Equal(" 签到成功，获得 10 积分，现有 10 积分", Say("签到ALICE"));
            // A second sign-in on the same day is refused, and the balance stays at 10.
            Assert.Equal(" 今天已签到，明天再来吧。现有 10 积分", Say("签到ALICE"));
            Assert.Equal(10, Points("alice_wx").Integral);

            // Yesterday's sign-in does not count for today.
            Sql("UPDATE wx_checkin_tb SET wc_date = '2000-01-01'");
            // With the stored date in the past, today's sign-in succeeds again, and 10 + 10 gives
            // 20.
            Assert.StartsWith(" 签到成功", Say("签到ALICE"));
            Assert.Equal(20, Points("alice_wx").Integral);
        }

        [Fact]
        public void PointsQuery_ShowsTheCountersOrSaysThereAreNone()
        {
            Command("jfcxcode", "查询玩家", "积分(.+)");

            // Bob has no record yet, so the query reports none.
            Assert.Equal(" 没有积分记录", Say("积分BOB"));

            MyWxDBClass.EditUserIntegral("bob_wx", 30);
            // After adding 30, only the valid counter is non-zero.
            Assert.Equal(" 有效30 已兑换0 未确认0 有效单0 未确认单0 失效单0 积分", Say("积分BOB"));
            // Points never go below zero.
            Assert.False(MyWxDBClass.EditUserIntegral("bob_wx", -31));
            Assert.True(MyWxDBClass.EditUserIntegral("bob_wx", -30));
            Assert.Equal(0, Points("bob_wx").Integral);
        }

        [Fact]
        public void GiftExchange_TakesThePointsAndIsRefusedWhenTheyAreShort()
        {
            // The gift costs 15 and has a stock of 2. It is written straight into the table, and
            // Restart loads it into GiftList, where the command addresses it as 1.
            Sql("INSERT INTO wx_gift_tb (gf_title, gf_detail, gf_integral, gf_num) VALUES ('杯子', '保温杯', 15, 2)");
            Restart();
            Command("jfdhcode", "修改交易_礼包", "兑换(\\d+)");

            // The bot itself exchanges, keyed by "bot_wx", which has no record yet.
            Assert.Equal(" 没有积分记录，无法兑换", Say("兑换1"));
            MyWxDBClass.EditUserIntegral("bot_wx", 10);
            // 10 is less than 15, so the exchange is refused and the stock is left at 2.
            Assert.Equal(" 积分不足，兑换 杯子 需要 15 积分，现有 10 积分", Say("兑换1"));
            Assert.Equal(2, MainForm.GiftList[0].Num);

            MyWxDBClass.EditUserIntegral("bot_wx", 10);
            // The balance is now 20. The exchange leaves 20 − 15 = 5, counts 15 as used in
            // YsyIntagral and writes a row to wx_giftexchange_tb.
            Assert.Equal(" 兑换成功", Say("兑换1"));
            MyWxDBClass.UserIntegralInfo p = Points("bot_wx");
            Assert.Equal(5, p.Integral);
            Assert.Equal(15, p.YsyIntagral);
            Assert.Equal("杯子", SqlValue("SELECT ge_title FROM wx_giftexchange_tb WHERE ge_uin = 'bot_wx' AND ge_integral = 15"));

            // The stock taken is still taken after a restart.
            Restart();
            // The stock of 2, less one exchange, is read back as 1 from the file.
            Assert.Equal(1, MainForm.GiftList[0].Num);
        }

        [Fact]
        public void BlackAndWhiteLists_FollowTheCommandsAndSurviveARestart()
        {
            // Each command gets its own candidate slot so both can be active at once.
            Command("delcom", "查询玩家", "拉黑(.+)");
            Command("addcom", "修改玩家", "加白(.+)");

            Assert.Equal(" 已加入黑名单", Say("拉黑ALICE"));
            // Alice is blacklisted by her Wxh, not by her UserName.
            Assert.Equal(new[] { "alice_wx" }, MainForm.BalckList.Select(b => b.Uin));
            Restart();
            Assert.Single(MainForm.BalckList, b => b.Uin == "alice_wx");

            Assert.Equal(" 已加入白名单", Say("加白ALICE"));
            // Whitelisting Alice also takes her off the blacklist, and the restart shows the file
            // agrees.
            Assert.Empty(MainForm.BalckList);
            Assert.True(MyFindClass.IsWhiteListUser("alice_wx"));
            Restart();
            Assert.Empty(MainForm.BalckList);
            Assert.Equal(new[] { "alice_wx" }, MainForm.WhiteList.Select(b => b.Uin));

            // The kick command's blacklist entry, by UserName; an unknown user is refused.
            Assert.True(MyWxDBClass.AddBWInfoForUserName("@bob", false));
            // "@stranger" is in no user list, so there is no Wxh to store.
            Assert.False(MyWxDBClass.AddBWInfoForUserName("@stranger", false));
            Assert.Equal(new[] { "bob_wx" }, MainForm.BalckList.Select(b => b.Uin));
        }

        [Fact]
        public void Invites_AreCountedRankedAndCleared()
        {
            // Four invite commands, each on a different candidate slot.
            Command("qmtscode", "查询玩家", "群邀(.+)");
            Command("qmyqcode", "修改玩家", "谁邀请(.+)");
            Command("yyqmph", "推荐群查询", "邀请排行");
            Command("qmsyqmcode", "新增玩家", "清除(.+)");
            // Carol is a known user but not a member of the group.
            MainForm.wx.UserList.Add(new MyInfoClass.wxUserInfo { UserName = "@carol", DisplayName = "CAROL", Wxh = "carol_wx" });
            string msg;
            // Three invites are recorded. The fourth has an unknown inviter with an empty Uin and
            // is refused.
            Assert.True(MyWxDBClass.AddInviteByUserName("@alice", "@bob", "alice_wx", "bob_wx", out msg, Group));
            Assert.True(MyWxDBClass.AddInviteByUserName("@alice", "@carol", "alice_wx", "carol_wx", out msg, Group));
            Assert.True(MyWxDBClass.AddInviteByUserName("@bot", "@alice", "bot_wx", "alice_wx", out msg, Group));
            Assert.False(MyWxDBClass.AddInviteByUserName("@ghost", "@bob", string.Empty, "bob_wx", out msg, Group));

            // CAROL is not (or no longer) in the group.
            Assert.Equal(" 共邀请 2 人，退群 1 人，有效 1 人", Say("群邀ALICE"));
            Assert.Equal(" 暂无邀请记录", Say("群邀BOB"));
            // With names blank, the inviter is told by Uin.
            Assert.Equal(" 的邀请人是 alice_wx", Say("谁邀请BOB"));
            string inviter;
            // The store gives Carol's inviter as alice_wx. The bot was never invited, so it has no
            // inviter.
            Assert.True(MyWxDBClass.GetInviterUin("carol_wx", out inviter));
            Assert.Equal("alice_wx", inviter);
            Assert.False(MyWxDBClass.GetInviterUin("bot_wx", out inviter));
            // The ranking counts only valid invites: Alice has 1 (Carol is gone) and the bot has 1
            // (Alice). That gives the msg8 header followed by two identical lines, since names are
            // blank.
            string line = (string)settings["msg19"] + settings["msg20"] + 1 + settings["msg2"];
            Assert.Equal(settings["msg8"] + line + line, Say("邀请排行"));

            // Clearing Alice's invites also removes her as Bob's inviter.
            Say("清除ALICE");
            Assert.Equal(" 暂无邀请记录", Say("群邀ALICE"));
            Assert.Equal(" 没有邀请人", Say("谁邀请BOB"));
        }

        [Fact]
        public void OrderBinding_CountsThePaidOrderAndFollowsItsStateChanges()
        {
            // Ten-digit Unix timestamps: one for now and one for 60 days ago.
            long now = MyConvertClass.UNIX_TIMESTAMP_10(DateTime.Now);
            long old = MyConvertClass.UNIX_TIMESTAMP_10(DateTime.Now.AddDays(-60));
            // Three unbound orders with commissions 3.0, 2.0 and 2.0; the third is the 60-day-old
            // one.
            Sql("INSERT INTO wx_order_tb (wo_id, wo_createtime, wo_ordernum, wo_title, wo_state, wo_price, wo_yjbl, wo_yj, wo_integral, wo_goodsid) VALUES " +
                "(1, " + now + ", '1000000001234', '水杯', 12, 30.0, 10.0, 3.0, 0, 'g1'), " +
                "(2, " + now + ", '1000000005678', '雨伞', 12, 20.0, 10.0, 2.0, 0, 'g2'), " +
                "(3, " + old + ", '1000000009999', '旧单', 12, 20.0, 10.0, 2.0, 0, 'g3')");
            Restart();
            // The loaded table has 19 columns, and rows below are read by position: 4 holds the
            // state, 17 the room and 18 the Uin.
            Assert.Equal(19, MainForm.OrderDT.Columns.Count);
            string msg;

            // BindOrderNum's own binding stops at its reply (a blank hidden placeholder, MyAliClass.zo(),
            // throws in string.Replace) before it counts; the sync binding by remembered last four
            // digits counts each order, then stops the same way (MyAliClass.aaf()).
            Set("integraltype", 1);
            string uid;
            Assert.True(MyWxDBClass.CheckUser("alice_wx", "ALICE", "alice_wx", out uid, out msg));
            // The remembered digits match all three orders, but only the two recent ones get
            // bound.
            MyWxDBClass.EditUserLastOrder4Nums("alice_wx", new List<string> { "1234", "5678", "9999" });
            Assert.Throws<ArgumentException>(() => MyAliClass.BindSyncOrderNum("alice_wx", "ALICE", "alice_wx", Group, "一群", "room1", out msg));
            // Already bound to ALICE: it does not count for BOB; the 60 days old one is bound to nobody.
            MyAliClass.BindOrderNum("1000000001234", "bob_wx", "BOB", "bob_wx", Group, "一群", "room1", out msg);
            MyWxDBClass.UserIntegralInfo p = Points("alice_wx");
            // Two pending orders: 150 points for 1234 plus 100 for 5678 make 250.
            Assert.Equal(250, p.WqrIntegral);
            Assert.Equal(2, p.WqrOrderNum);
            Assert.Equal(0, Points("bob_wx").WqrOrderNum);
            // Column 9 stays DBNull for the old order, which nobody got.
            Assert.Equal(DBNull.Value, MainForm.OrderDT.Select("wo_ordernum = '1000000009999'").Single()[9]);

            // Alimama's states: 1234 settled, 5678 invalid.
            MethodInfo update = typeof(MyAliClass).GetMethod("UpdateOrder", BindingFlags.NonPublic | BindingFlags.Static);
            update.Invoke(null, new object[] { new PaymentDetailsResponse.PaymentList { TaobaoTradeParentId = "1000000001234", AuctionId = "g1", FeeString = "3.0", PayStatus = 3 } });
            update.Invoke(null, new object[] { new PaymentDetailsResponse.PaymentList { TaobaoTradeParentId = "1000000005678", AuctionId = "g2", FeeString = "2.0", PayStatus = 13 } });
            p = Points("alice_wx");
            // Settling moves the 150 to valid points, and the invalid order drops its 100, leaving
            // nothing pending. The counters show one confirmed and one invalid order.
            Assert.Equal(new[] { 150, 0, 1, 0, 1 }, new[] { p.Integral, p.WqrIntegral, p.YqrOrderNum, p.WqrOrderNum, p.SxOrderNum });

            // The bindings reach the file (SaveOrderDT runs in the background).
            MyWxDBClass.SaveOrderDT(false);
            Restart();
            DataRow row = MainForm.OrderDT.Select("wo_ordernum = '1000000001234'").Single();
            Assert.Equal("alice_wx", row[18]);
            // State 3 matches the PayStatus given for this order.
            Assert.Equal(3L, row[4]);
            Assert.Equal("room1", row[17]);
        }

        [Fact]
        public void OrderWindow_UnbindTakesThePointsBackAndDeleteRemovesTheRow()
        {
            long now = MyConvertClass.UNIX_TIMESTAMP_10(DateTime.Now);
            Sql("INSERT INTO wx_order_tb (wo_id, wo_createtime, wo_ordernum, wo_title, wo_state, wo_price, wo_yjbl, wo_yj, wo_integral, wo_goodsid) VALUES " +
                "(1, " + now + ", '2000000001111', '水杯', 12, 30.0, 10.0, 3.0, 0, 'g1'), (2, " + now + ", '2000000002222', '雨伞', 12, 20.0, 10.0, 2.0, 0, 'g2')");
            Restart();
            string msg;
            Set("integraltype", 1);
            string uid;
            MyWxDBClass.CheckUser("alice_wx", "ALICE", "alice_wx", out uid, out msg);
            MyWxDBClass.EditUserLastOrder4Nums("alice_wx", new List<string> { "1111" });
            // Only the 1111 order matches the remembered digits, so 2222 stays unbound.
            Assert.Throws<ArgumentException>(() => MyAliClass.BindSyncOrderNum("alice_wx", "ALICE", "alice_wx", Group, "一群", "room1", out msg));
            MyWxDBClass.SaveOrderDT(false);

            List<MyInfoClass.OrderInfo> list;
            // The argument is appended as an SQL clause, so the list comes back in wo_id order.
            MyWxDBClass.GetOrders("ORDER BY wo_id", out list);
            // The unbound order's Uin reads as an empty string.
            Assert.Equal(new[] { "alice_wx", string.Empty }, list.Select(o => o.Uin));
            Assert.Equal(150, list[0].Integral);
            Assert.Equal(30m, list[0].Price);

            // Unbinding takes the 150 pending points back and clears column 9. A second unbind of
            // the same order fails because it is no longer bound.
            Assert.True(MyWxDBClass.DelOrders("2000000001111", out msg));
            Assert.Equal(0, Points("alice_wx").WqrIntegral);
            Assert.Equal(DBNull.Value, MainForm.OrderDT.Rows[0][9]);
            Assert.False(MyWxDBClass.DelOrders("2000000001111", out msg));

            // DelOrders2 removes the row from the file and from OrderDT; DelAllOrders2 then
            // removes the rest.
            Assert.True(MyWxDBClass.DelOrders2("2000000002222", out msg));
            MyWxDBClass.GetOrders(string.Empty, out list);
            Assert.Equal(new[] { "2000000001111" }, list.Select(o => o.OrderNum));
            Assert.Equal(1, MainForm.OrderDT.Rows.Count);
            Assert.True(MyWxDBClass.DelAllOrders2(out msg));
            MyWxDBClass.GetOrders(string.Empty, out list);
            Assert.Empty(list);
        }
    }
}
