/*
 * Runs a real wxAction client against the local WeChat server from StandIn.Start and checks both
 * directions. Messages posted through the server's control/post endpoint must reach the client,
 * and actions the client carries out must show up in the server's control/state record. Each test
 * gets a new server and client from the constructor, which waits until the client is logged in
 * with both groups loaded. Carry queues one action and waits for its callbacks, and Until polls a
 * condition every 50 ms up to a deadline. Dispose stops the client and server and puts back the
 * static MainForm and Settings values.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using BRARITIA.bll;
using BRARITIA.MyForm;
using BRARITIA.Properties;
using BRARITIA.webtool;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BRARITIA.Tests
{
    /// <summary>
    /// The web-WeChat client against the stand-in of stubs/wechat, which each test starts on a
    /// free port.
    /// </summary>
    public class WeChatClientTests : IDisposable
    {
        private readonly Process server;
        private readonly string baseUrl;
        /// <summary>
        /// Read at field initialization, before the constructor puts this test's client into
        /// MainForm.wx.
        /// </summary>
        private readonly wxAction saved = MainForm.wx;
        private readonly wxAction client = new wxAction();
        private readonly string oldPath = Settings.Default.WxServerPath;
        /// <summary>
        /// A concurrent queue lets the test thread read the log while the client adds to it.
        /// </summary>
        private readonly ConcurrentQueue<string> log = new ConcurrentQueue<string>();

        public WeChatClientTests()
        {
            server = StandIn.Start("wechat", out baseUrl);
            Settings.Default.WxServerPath = baseUrl;
            MainForm.sendlog = (type, uin, nic, msg, c, g, u) => log.Enqueue(msg);
            MainForm.wx = client;
            client.Start();
            // Tests pick groups by nickname, so nothing may start until both groups have arrived.
            Until(() => client.State == "已登录" && client.GroupList.Count == 2);
        }

        public void Dispose()
        {
            // The client is stopped before the server is killed.
            client.Stop();
            MainForm.wx = saved;
            MainForm.sendlog = null;
            // These statics are set at login and are cleared here so the next test's login starts
            // blank.
            wxAction.wxUserName = string.Empty;
            wxAction.wxNicName = string.Empty;
            Settings.Default.WxServerPath = oldPath;
            StandIn.Stop(server);
        }

        [Fact]
        public void SyncReply_ReachesAnalysisMsg_AndAQueuedReplyLeavesThroughTheClient()
        {
            MyInfoClass.wxGroupInfo group = client.GroupList.Single(g => g.NickName == "福利群1");
            Assert.Equal("7000001", group.ChatRoomID);
            // The logged-in account owns 福利群1, which the member-removal test depends on.
            Assert.Equal(wxAction.wxUserName, group.ChatRoomOwner);
            Assert.Equal(new[] { "bot_helper", "alice_wx", "bob_wx", "carol_wx" }, group.MemberList.Select(m => m.Wxh));
            Assert.Equal("alice_wx", MyFindClass.User_UserNameToWxh(UserName("alice")));

            Post("{\"from\":\"bob\",\"chat\":\"bob\",\"kind\":\"text\",\"text\":\"你好机器人\"}");
            // The text only lands in the log once the incoming message has gone through the
            // client's message handling.
            Until(() => log.Contains("你好机器人"));

            MyActionClass.SendWxMsg("收到", UserName("bob"));
            Until(() => Sent().Any(s => (string)s["kind"] == "text" && (string)s["to"] == "bob" && (string)s["content"] == "收到"));
            // The reply goes out as a queued action, which leaves ActionList once it has been
            // carried out.
            Until(() => client.ActionList.Count == 0);
        }

        [Fact]
        public void FriendRequest_IsAcceptedByTheChatCodesAction_AndTheNewFriendJoinsUserList()
        {
            bool old = Settings.Default.user_autoaddme;
            // With auto-add on, a friend request is accepted without any queued action from the
            // test.
            Settings.Default.user_autoaddme = true;
            try
            {
                Post("{\"from\":\"erin\",\"kind\":\"request\",\"text\":\"我是erin\"}");
                Until(() => Sent().Any(s => (string)s["kind"] == "accept" && (string)s["to"] == "erin"));
                Until(() => MyFindClass.IsFriend(UserName("erin")));
            }
            finally
            {
                Settings.Default.user_autoaddme = old;
            }
        }

        [Fact]
        public void VerifyWithAWrongTicket_Fails()
        {
            bool old = Settings.Default.user_autoaddme;
            Settings.Default.user_autoaddme = false;
            try
            {
                Post("{\"from\":\"erin\",\"kind\":\"request\",\"text\":\"hi\"}");
                // A made-up ticket makes the server answer Ret 1, which ends in ActionFail.
                object reply = Carry(MyInfoClass.SendType.通过好友验证, new MyInfoClass.wxActionInfo_verifymsg { UserName = UserName("erin"), Ticket = "wrong" }, false);
                Assert.Equal(1, ((webwxoplogData)reply).BaseResponse.Ret);
            }
            finally
            {
                Settings.Default.user_autoaddme = old;
            }
        }

        [Fact]
        public void RemovingAMember_HandsTheActionDataToTheCallbacks_AndFailsWhereTheAccountIsNotOwner()
        {
            string g1 = client.GroupList.Single(g => g.NickName == "福利群1").UserName;
            var remove = new MyInfoClass.wxActionInfo_edituser { GroupUserName = g1, Type = 0 };
            remove.UserNameList.Add(UserName("bob"));
            // The success callback receives the very object that was queued. The server records
            // bob's removal, and the group drops from four members to three.
            Assert.Same(remove, Carry(MyInfoClass.SendType.增删成员, remove, true));
            Assert.Contains(Sent(), s => (string)s["kind"] == "remove" && (string)s["member"] == "bob");
            Until(() => client.GroupList.Single(g => g.UserName == g1).MemberList.Count == 3);

            string g2 = client.GroupList.Single(g => g.NickName == "闲聊群").UserName;
            var notOwner = new MyInfoClass.wxActionInfo_edituser { GroupUserName = g2, Type = 0 };
            notOwner.UserNameList.Add(UserName("dave"));
            // The account does not own 闲聊群, so the removal fails, yet ActionFail still receives
            // the same data object.
            Assert.Same(notOwner, Carry(MyInfoClass.SendType.增删成员, notOwner, false));
        }

        [Fact]
        public void GetInfo_HandsTheBatchReplyToSuccess_AndUnknownUsersFail()
        {
            string g1 = client.GroupList.Single(g => g.NickName == "福利群1").UserName;
            var info = new MyInfoClass.wxActionInfo_getinfo { GroupUserName = g1 };
            info.UserNameList.Add(UserName("carol"));
            var reply = (webwxbatchgetcontactData)Carry(MyInfoClass.SendType.获取详细信息, info, true);
            Assert.Equal("carol_wx", reply.ContactList.Single().Alias);

            var unknown = new MyInfoClass.wxActionInfo_getinfo { GroupUserName = g1 };
            unknown.UserNameList.Add("@nobody");
            // An unknown user name fails; the callback argument is not needed.
            Carry(MyInfoClass.SendType.获取详细信息, unknown, false);
        }

        [Fact]
        public void SendingText_ToAnUnknownChatFails()
        {
            // Type 2 sends text, and a chat the server does not know gives a nonzero Ret.
            var reply = (webwxsendmsgData)Carry(MyInfoClass.SendType.发送内容, new MyInfoClass.wxActionInfo_send { Type = 2, Content = "x", ToUserName = "@nobody" }, false);
            Assert.NotEqual(0, reply.BaseResponse.Ret);
        }

        [Fact]
        public void SendingAnImage_FailsWhileTheUploadFormsEncodingNameIsHidden()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            new Bitmap(4, 4).Save(path);
            try
            {
                // Type 1 sends an image. The action fails with Ret -1 and the server records no
                // image.
                var reply = (BaseResponse)Carry(MyInfoClass.SendType.发送内容, new MyInfoClass.wxActionInfo_send { Type = 1, ImagePath = path, ToUserName = UserName("alice") }, false);
                Assert.Equal(-1, reply.Ret);
                Assert.DoesNotContain(Sent(), s => (string)s["kind"] == "image");
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void GuideSubscription_SendsTheProductThenTheEndNotice_AndAppliesForTheHigherCampaignOnly()
        {
            ChatSession.LoadShippedRules();
            lock (MainForm.GuideList)
            {
                MainForm.GuideList.Clear(); // a guide worker of an earlier test may still read it
            }
            // The cookie is kept so the finally block can restore it after AliStub's sign-in
            // replaces it.
            var cookie = MainForm.AliCookie;
            using (var stub = new AliStub())
            {
                try
                {
                    MainForm.AliIsLogin = true;
                    MainForm.AliCookie = stub.SignIn();
                    // 560001 (tkRate 20) has a campaign at 30 %, 560002 (tkRate 15) only one at 10 %.
                    // Each subscription is alone in its chat: its end notice waits only for its own texts.
                    var subscribed = new List<string>();
                    foreach (var key in new[] { "T恤", "保温杯" })
                    {
                        // The expected subscription text is the msg23 template with [nn] and
                        // [group] emptied and [key] filled.
                        subscribed.Add(Settings.Default.msg23.Replace("[nn]", "").Replace("[group]", "").Replace("[key]", key));
                        Post("{\"from\":\"alice\",\"chat\":\"alice\",\"kind\":\"text\",\"text\":\"找" + key + "\"}");
                        // Waits up to 60 s until there is one end notice per key so far, so the
                        // second request starts only after the first has finished.
                        Until(() => Sent().Count(s => (string)s["content"] == "本次推荐结束") == subscribed.Count, 60);
                    }

                    string[] texts = Sent().Where(s => (string)s["kind"] == "text").Select(s => (string)s["to"] + ":" + (string)s["content"]).ToArray();
                    // Each key gives three texts: subscription, product and end notice.
                    Assert.Equal(6, texts.Length);
                    // Indexes 1 and 4 are the product texts, which are checked by pattern below,
                    // so i % 3 != 1 leaves out those two.
                    Assert.Equal(new[] { "alice:" + subscribed[0], "alice:本次推荐结束", "alice:" + subscribed[1], "alice:本次推荐结束" }, texts.Where((t, i) => i % 3 != 1));
                    Assert.Matches("^alice: *纯棉短袖T恤", texts[1]);
                    Assert.Matches("^alice: *不锈钢保温杯", texts[4]);
                    // Only item 560001 ends with an applied campaign.
                    Assert.Contains("\"Exist\": true", stub.Get("pubauc/getCommonCampaignByItemId.json?itemId=560001", MainForm.AliCookie));
                    Assert.Contains("\"Exist\": false", stub.Get("pubauc/getCommonCampaignByItemId.json?itemId=560002", MainForm.AliCookie));
                }
                finally
                {
                    MainForm.AliIsLogin = false;
                    MainForm.AliCookie = cookie;
                }
            }
        }

        /// <summary>
        /// Queues one action and waits for its callback; returns the callback's argument.
        /// </summary>
        private object Carry(MyInfoClass.SendType kind, object data, bool success)
        {
            object argument = null;
            // Stays null until one of the callbacks runs, which is what the wait below checks.
            bool? succeeded = null;
            var action = new MyInfoClass.wxActionInfo { ActionType = 1, SendType = kind, ActionData = data };
            action.ActionSuccess += o => { argument = o; succeeded = true; };
            action.ActionFail += o => { argument = o; succeeded = false; };
            // The client reads ActionList on its own thread, so every access takes the list's
            // lock.
            lock (client.ActionList)
            {
                client.ActionList.Add(action);
            }
            Until(() => succeeded.HasValue);
            Assert.Equal(success, succeeded.Value);
            lock (client.ActionList)
            {
                // After its callback has run, the action must be gone from the queue.
                Assert.DoesNotContain(action, client.ActionList);
            }
            return argument;
        }

        private string Post(string json)
        {
            using (WebClient web = new WebClient { Encoding = Encoding.UTF8 })
            {
                string reply = web.UploadString(baseUrl + "control/post", json);
                Assert.Contains("\"ok\": true", reply);
                return reply;
            }
        }

        private JObject State()
        {
            using (WebClient web = new WebClient { Encoding = Encoding.UTF8 })
            {
                return JObject.Parse(web.DownloadString(baseUrl + "control/state"));
            }
        }

        private JToken[] Sent()
        {
            return State()["sent"].ToArray();
        }

        private string UserName(string key)
        {
            // Maps the server's person key to the UserName it gave this session; Single throws if
            // the key is unknown.
            return (string)State()["people"].Single(p => (string)p["key"] == key)["UserName"];
        }

        private static void Until(Func<bool> condition, int seconds = 15)
        {
            // The condition is checked before any sleep, so one that is already true returns at
            // once; otherwise the test fails with "timed out" at the deadline.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }
    }
}
