using System.Linq;
using System.Windows.Forms;
using BRARITIA.webtool;

namespace BRARITIA.MyForm
{
    /// <summary>
    /// The WeChat part of the main window: it starts the client, shows its sign-in state, the
    /// account and the number of friends and groups on the status line, and stops the client when
    /// the window closes.
    /// </summary>
    public partial class MainForm
    {
        private readonly ToolStripStatusLabel wxStateLabel = new ToolStripStatusLabel("微信: 未登录");

        private readonly ToolStripStatusLabel wxAccountLabel = new ToolStripStatusLabel();

        private readonly ToolStripStatusLabel wxCountLabel = new ToolStripStatusLabel();

        private readonly Timer wxTimer = new Timer { Interval = 1000 };

        private int shownGroups = -1;

        partial void InitWeChat()
        {
            statusStrip.Items.Add(wxStateLabel);
            statusStrip.Items.Add(wxAccountLabel);
            statusStrip.Items.Add(wxCountLabel);
            wxTimer.Tick += (sender, e) => ShowWeChatState();
            FormClosing += (sender, e) =>
            {
                wxTimer.Stop();
                wx.Stop();
            };
            wxTimer.Start();
            wx.Start();
        }

        private void ShowWeChatState()
        {
            wxStateLabel.Text = "微信: " + wx.State;
            if (wxAction.wxUserName == string.Empty)
            {
                return;
            }
            int friends;
            int groups;
            lock (wx.UserList)
            {
                friends = wx.UserList.Count(u => u.IsFriend);
            }
            lock (wx.GroupList)
            {
                groups = wx.GroupList.Count;
            }
            wxAccountLabel.Text = "账号: " + wxAction.wxNicName;
            wxCountLabel.Text = "好友 " + friends + " 个，群 " + groups + " 个";
            // Once the groups are loaded (or change), the monitored ones get this session's names.
            if (groups != shownGroups)
            {
                shownGroups = groups;
                RefreshMonitorList();
            }
        }
    }
}
