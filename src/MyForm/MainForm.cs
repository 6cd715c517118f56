/*
 * Holds the program's shared state in static fields: the WeChat client, the order table, the
 * Alimama cookie and flags, and the rule lists and switches. It also shows a log view, with a menu
 * and a status strip that each partial part fills. The constructor lays out the controls and
 * points the static sendlog at AddLog. It then calls the partial init methods in a fixed order:
 * data, chat rules, WeChat, Alimama, screens. AddLog can be called from any thread and moves
 * itself onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BRARITIA.bll;
using BRARITIA.webtool;

namespace BRARITIA.MyForm
{
    /// <summary>
    /// The main window: it holds the program's shared state and shows the log.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Signature of the log sink. AddLog shows only the time, uin, nic and msg in colour c, and
        /// does not use type or the two user names.
        /// </summary>
        public delegate void SendLogDelegate(int type, string uin, string nic, string msg, Color c, string groupusername, string username);

        /// <summary>
        /// Set to AddLog by the constructor, so it stays null until a MainForm has been built.
        /// </summary>
        public static SendLogDelegate sendlog;

        public static wxAction wx = new wxAction();

        public static DataTable OrderDT = new DataTable();

        public static MyCookieContainer AliCookie;

        public static bool AliIsLogin;

        public static bool Stop;

        public static List<MyInfoClass.GiftInfo> GiftList = new List<MyInfoClass.GiftInfo>();
        public static List<MyInfoClass.GuideInfo> GuideList = new List<MyInfoClass.GuideInfo>();
        public static List<MyInfoClass.BW_UserInfo> WhiteList = new List<MyInfoClass.BW_UserInfo>();
        public static List<MyInfoClass.BW_UserInfo> BalckList = new List<MyInfoClass.BW_UserInfo>();
        public static List<string> TempBlackList = new List<string>();
        public static List<MyInfoClass.MyDGGroupInfo> DGGroupList = new List<MyInfoClass.MyDGGroupInfo>();
        public static List<MyCodeClass> MyCodeList = new List<MyCodeClass>();
        public static List<string> ManageList = new List<string>();
        public static List<MyInfoClass.wxGroupManageInfo> GroupManageList = new List<MyInfoClass.wxGroupManageInfo>();
        public static List<string> MonitorList = new List<string>();
        public static List<string> KeyWordList = new List<string>();
        public static List<string> NicKeyList = new List<string>();
        public static List<string> SpecialWordsList = new List<string>();
        public static List<MyInfoClass.ReplyContentInfo> ReplyContentGroupList = new List<MyInfoClass.ReplyContentInfo>();
        public static List<MyInfoClass.ReplyContentInfo> ReplyContentFriendsList = new List<MyInfoClass.ReplyContentInfo>();
        public static List<MyInfoClass.IntegralSettingInfo> BackIntegralList = new List<MyInfoClass.IntegralSettingInfo>();
        public static List<string> AutoYqGroupList = new List<string>();

        /// <summary>
        /// These switches, like the rule lists above, are overwritten from ChatRules.json by
        /// LoadChatRules; the initial values hold only until then.
        /// </summary>
        public static int MaxContentLength = 200;
        public static bool UsingMaxContentLength;
        public static bool DelBadUserInvite;
        public static bool AutoGroupGuide;
        public static bool AutoFriendsGuide;
        public static bool DelShareLink;
        public static bool DelQRcode;
        public static bool DelNicList;
        public static bool DelKeyList;
        public static bool DelBalckList;
        public static bool ContinueSpecialWords;
        public static int sddyjl = 50;
        public static int jfforyuan = 100;

        private readonly ListView logView = new ListView();

        /// <summary>
        /// The window's menu and status line; each part of the program adds its own items.
        /// </summary>
        private readonly MenuStrip mainMenu = new MenuStrip();

        private readonly StatusStrip statusStrip = new StatusStrip();

        partial void InitData();

        partial void InitChatRules();

        partial void InitWeChat();

        partial void InitAlimama();

        partial void InitScreens();

        public MainForm()
        {
            Text = "BRARITIA";
            Size = new Size(900, 600);
            logView.Dock = DockStyle.Fill;
            logView.View = View.Details;
            logView.FullRowSelect = true;
            logView.Columns.Add("时间", 130);
            logView.Columns.Add("Uin", 100);
            logView.Columns.Add("昵称", 120);
            logView.Columns.Add("内容", 520);
            Controls.Add(logView);
            Controls.Add(statusStrip);
            // The add order matters for docking: the fill-docked log view, added first, takes only
            // the space the status strip and the menu leave.
            Controls.Add(mainMenu);
            MainMenuStrip = mainMenu;
            sendlog = AddLog;
            // Data and rules are loaded before InitWeChat starts the client; the Alimama and
            // screen menus are added after it.
            InitData();
            InitChatRules();
            InitWeChat();
            InitAlimama();
            InitScreens();
        }

        private void AddLog(int type, string uin, string nic, string msg, Color c, string groupusername, string username)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                // From another thread the call is posted again with the same arguments, without
                // waiting. It then runs on the UI thread, where InvokeRequired is false.
                BeginInvoke(new SendLogDelegate(AddLog), type, uin, nic, msg, c, groupusername, username);
                return;
            }
            ListViewItem item = new ListViewItem(new[] { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), uin, nic, msg }) { ForeColor = c };
            logView.Items.Add(item);
            item.EnsureVisible();
        }
    }
}
