/*
 * Loads the chat command table and the moderation rules from JSON files in the Config folder
 * beside the executable. It copies each rule field into the matching static field of MainForm.
 * Monitored groups are stored by ChatRoomID, and RefreshMonitorList maps them to this session's
 * group user names in MonitorList. That mapping runs on load, on each sweep and from the WeChat
 * status tick. The sweep starts ten seconds after init and repeats every minute on a thread-pool
 * thread. It calls CheckUserLegal only when at least one group is monitored.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BRARITIA.bll;

namespace BRARITIA.MyForm
{
    /// <summary>
    /// The chat rules: the command table (Config/MyCode.json) and the moderation lists and
    /// switches (Config/ChatRules.json), both files a user edits. Groups are kept there by
    /// ChatRoomID and turned into this session's group user names once the groups are loaded; the
    /// member sweep (CheckUserLegal) then runs on the monitored groups.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Matches MainForm's rule fields name for name and starts with the same initial values;
        /// LoadChatRules copies them across one by one.
        /// </summary>
        public class ChatRulesInfo
        {
            public List<string> MonitorRoomIDs = new List<string>();
            public List<string> ManageList = new List<string>();
            public List<MyInfoClass.wxGroupManageInfo> GroupManageList = new List<MyInfoClass.wxGroupManageInfo>();
            public List<string> KeyWordList = new List<string>();
            public List<string> NicKeyList = new List<string>();
            public List<string> SpecialWordsList = new List<string>();
            public List<MyInfoClass.ReplyContentInfo> ReplyContentGroupList = new List<MyInfoClass.ReplyContentInfo>();
            public List<MyInfoClass.ReplyContentInfo> ReplyContentFriendsList = new List<MyInfoClass.ReplyContentInfo>();
            public List<string> AutoYqGroupList = new List<string>();
            public int MaxContentLength = 200;
            public bool UsingMaxContentLength;
            public bool DelBadUserInvite;
            public bool AutoGroupGuide;
            public bool AutoFriendsGuide;
            public bool DelShareLink;
            public bool DelQRcode;
            public bool DelNicList;
            public bool DelKeyList;
            public bool DelBalckList;
            public bool ContinueSpecialWords;
            public int sddyjl = 50;
            public int jfforyuan = 100;
        }

        public static string ConfigDir = Path.Combine(Application.StartupPath, "Config");

        public static ChatRulesInfo ChatRules = new ChatRulesInfo();

        private System.Threading.Timer sweepTimer;

        partial void InitChatRules()
        {
            LoadChatRules();
            // As a threading timer, a sweep that runs longer than a minute can overlap the next
            // one.
            sweepTimer = new System.Threading.Timer(state => SweepMembers(), null, 10000, 60000);
            // Disposing the timer together with the window ends further sweeps.
            Disposed += (s, e) => sweepTimer.Dispose();
        }

        /// <summary>
        /// Reads the command table and the rules into the lists that the chat code reads.
        /// </summary>
        public static void LoadChatRules()
        {
            // Both files are read again on every call, so calling LoadChatRules later picks up
            // edits. The static lists are replaced by the loaded instances, not cleared, so code
            // that kept an old list reference still sees the old contents.
            MyCodeList = MyConfigClass.load<List<MyCodeClass>>(Path.Combine(ConfigDir, "MyCode.json"));
            // ChatRules keeps the whole loaded object so RefreshMonitorList can read
            // MonitorRoomIDs, which has no MainForm counterpart.
            ChatRulesInfo rules = ChatRules = MyConfigClass.load<ChatRulesInfo>(Path.Combine(ConfigDir, "ChatRules.json"));
            ManageList = rules.ManageList;
            GroupManageList = rules.GroupManageList;
            KeyWordList = rules.KeyWordList;
            NicKeyList = rules.NicKeyList;
            SpecialWordsList = rules.SpecialWordsList;
            ReplyContentGroupList = rules.ReplyContentGroupList;
            ReplyContentFriendsList = rules.ReplyContentFriendsList;
            AutoYqGroupList = rules.AutoYqGroupList;
            MaxContentLength = rules.MaxContentLength;
            UsingMaxContentLength = rules.UsingMaxContentLength;
            DelBadUserInvite = rules.DelBadUserInvite;
            AutoGroupGuide = rules.AutoGroupGuide;
            AutoFriendsGuide = rules.AutoFriendsGuide;
            DelShareLink = rules.DelShareLink;
            DelQRcode = rules.DelQRcode;
            DelNicList = rules.DelNicList;
            DelKeyList = rules.DelKeyList;
            DelBalckList = rules.DelBalckList;
            ContinueSpecialWords = rules.ContinueSpecialWords;
            sddyjl = rules.sddyjl;
            jfforyuan = rules.jfforyuan;
            RefreshMonitorList();
        }

        /// <summary>
        /// Turns the monitored ChatRoomIDs into the group user names of this session.
        /// </summary>
        public static void RefreshMonitorList()
        {
            List<string> monitor = new List<string>();
            // GroupList is locked while IsMonitor is set on each group; the WeChat status tick
            // takes the same lock to count the groups.
            lock (wx.GroupList)
            {
                foreach (MyInfoClass.wxGroupInfo g in wx.GroupList)
                {
                    g.IsMonitor = ChatRules.MonitorRoomIDs.Contains(g.ChatRoomID);
                    if (g.IsMonitor)
                    {
                        monitor.Add(g.UserName);
                    }
                }
            }
            // A new list is built and swapped in by one assignment, so a reader of MonitorList
            // sees either the old list or the complete new one.
            MonitorList = monitor;
        }

        private static void SweepMembers()
        {
            RefreshMonitorList();
            if (MonitorList.Count > 0)
            {
                MyAnalysisMsgClass.CheckUserLegal();
            }
        }
    }
}
