using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BRARITIA.bll;
using BRARITIA.MyForm;
using BRARITIA.Properties;
using BRARITIA.webtool;

namespace BRARITIA.Tests
{
    /// <summary>
    /// A signed-in session as the WeChat client leaves it: the bot, one monitored group with two
    /// members, a friend, and the shipped command table.
    /// </summary>
    internal static class ChatSession
    {
        public const string Bot = "@bot";
        public const string Group = "@@group1";
        public const string Alice = "@alice";
        public const string Bob = "@bob";

        public static MyAnalysisMsgClass Start()
        {
            Settings.Default.Reset();
            wxAction.wxUserName = Bot;
            wxAction.wxNicName = "机器人";
            MainForm.wx = new wxAction();
            var alice = new MyInfoClass.wxUserInfo { UserName = Alice, NickName = "爱丽丝", DisplayName = "爱丽丝", Wxh = "1001", IsFriend = true };
            var bob = new MyInfoClass.wxUserInfo { UserName = Bob, NickName = "鲍勃", DisplayName = "鲍勃", Wxh = "1002" };
            var bot = new MyInfoClass.wxUserInfo { UserName = Bot, NickName = "机器人", DisplayName = "机器人", Wxh = "1000" };
            MainForm.wx.UserList.AddRange(new[] { alice, bob, bot });
            var group = new MyInfoClass.wxGroupInfo { UserName = Group, NickName = "测试群", ChatRoomID = "room1", ChatRoomOwner = Bot };
            group.MemberList.AddRange(new[] { bot, alice, bob });
            MainForm.wx.GroupList.Add(group);
            LoadShippedRules();
            MainForm.ChatRules.MonitorRoomIDs.Add("room1");
            MainForm.RefreshMonitorList();
            MainForm.WhiteList.Clear();
            MainForm.BalckList.Clear();
            MainForm.TempBlackList.Clear();
            lock (MainForm.GuideList)
            {
                MainForm.GuideList.Clear(); // a guide worker of an earlier test may still read it
            }
            MainForm.AliIsLogin = false;
            // Removals already queued are remembered for the whole session; a test starts a new one.
            ((List<MyInfoClass.wxDelUserInfo>)typeof(MyAnalysisMsgClass).GetField("MyDelList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            return new MyAnalysisMsgClass();
        }

        /// <summary>
        /// The command table and chat rules shipped beside the program (Config/).
        /// </summary>
        public static void LoadShippedRules()
        {
            MainForm.ConfigDir = Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "Config");
            MainForm.LoadChatRules();
        }

        public static void Receive(this MyAnalysisMsgClass analysis, long type, string from, string to, string content, RecommendInfo recommend = null, string ticket = null)
        {
            var data = new webwxsyncData { AddMsgList = new[] { new AddMsgList { MsgId = "1", MsgType = type, FromUserName = from, ToUserName = to, Content = content, RecommendInfo = recommend, Ticket = ticket } } };
            analysis.AnalysisMsg(data, ref MainForm.wx.ActionList);
        }

        /// <summary>
        /// A template with [nn] filled as the program fills it (nicknames are read through
        /// MyFindClass, whose NickName getter depends on a hidden separator text).
        /// </summary>
        public static string Filled(string template, string username) => template.Replace("[nn]", MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(username)));

        public static List<string> SentTexts(string to)
        {
            var texts = new List<string>();
            foreach (var action in MainForm.wx.ActionList.ToArray())
            {
                if (action.ActionData is MyInfoClass.wxActionInfo_send send && send.Type == 2 && send.ToUserName == to)
                {
                    texts.Add(send.Content);
                }
            }
            return texts;
        }

        public static MyInfoClass.wxActionInfo_edituser MemberEdit(int type)
        {
            foreach (var action in MainForm.wx.ActionList.ToArray())
            {
                if (action.ActionData is MyInfoClass.wxActionInfo_edituser edit && edit.Type == type)
                {
                    return edit;
                }
            }
            return null;
        }
    }
}
