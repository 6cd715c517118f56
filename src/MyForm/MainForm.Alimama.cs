/*
 * Adds an Alimama menu and a status-line label to the main window, and drives the Alimama sign-in
 * and the earnings display. AliLogin asks for the account on the UI thread and signs in on a
 * background thread. It then returns to the UI thread with BeginInvoke to store the shared
 * AliCookie and AliIsLogin, start MyAliClass's update and start a five-minute timer. Both the
 * timer and the menu call RefreshAliEstimates, which fetches off the UI thread and writes the
 * label on it.
 */
using System;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using BRARITIA.bll;
using BRARITIA.Properties;
using BRARITIA.webtool;

namespace BRARITIA.MyForm
{
    /// <summary>
    /// Alimama part of the main window: the sign-in (menu), the order sync it starts and the
    /// estimates in the status line. The sync ends when the window closes.
    /// </summary>
    public partial class MainForm
    {
        private readonly ToolStripStatusLabel aliEstimatesLabel = new ToolStripStatusLabel("阿里妈妈：未登录");

        /// <summary>
        /// 300000 ms is five minutes between estimate refreshes. The timer is only started after a
        /// confirmed sign-in.
        /// </summary>
        private readonly System.Windows.Forms.Timer aliEstimatesTimer = new System.Windows.Forms.Timer { Interval = 300000 };

        partial void InitAlimama()
        {
            ToolStripMenuItem aliMenu = new ToolStripMenuItem("阿里妈妈");
            aliMenu.DropDownItems.Add("登录阿里妈妈", null, delegate { AliLogin(); });
            aliMenu.DropDownItems.Add("刷新收益预估", null, delegate { RefreshAliEstimates(); });
            mainMenu.Items.Add(aliMenu);
            statusStrip.Items.Add(aliEstimatesLabel);
            aliEstimatesTimer.Tick += delegate { RefreshAliEstimates(); };
            // Stopping the timer as the window closes keeps a later tick from starting a refresh
            // on a closing form. Nothing in this file clears the static Stop flag again.
            FormClosing += delegate
            {
                aliEstimatesTimer.Stop();
                MainForm.Stop = true;
            };
        }

        /// <summary>
        /// Asks for the account, signs in and confirms the sign-in with the account's context;
        /// on success AliCookie and AliIsLogin are set and the order sync starts.
        /// </summary>
        private void AliLogin()
        {
            string account;
            string password;
            // A cancelled dialog or a blank account returns before the label changes or any thread
            // starts.
            if (!AskAliAccount(out account, out password))
            {
                return;
            }
            aliEstimatesLabel.Text = "阿里妈妈：正在登录…";
            // The network calls run on a background thread so the window stays responsive.
            // IsBackground lets the process exit while a sign-in is still pending.
            new Thread(delegate()
            {
                string nick;
                MyCookieContainer cookie = SignIn(account, password, out nick);
                // Shared fields and controls are touched only inside BeginInvoke, which runs the
                // delegate on the window's UI thread.
                BeginInvoke(new MethodInvoker(delegate
                {
                    if (cookie == null)
                    {
                        aliEstimatesLabel.Text = "阿里妈妈：登录失败";
                        ShowLog.Show("阿里妈妈登录失败", Color.Red);
                        return;
                    }
                    AliCookie = cookie;
                    AliIsLogin = true;
                    ShowLog.Show("阿里妈妈已登录：" + nick, Color.Green);
                    // The sync and the timer start only here, so neither runs before a confirmed
                    // sign-in. Signing in again calls StartUpdate and Start a second time.
                    MyAliClass.StartUpdate();
                    aliEstimatesTimer.Start();
                    RefreshAliEstimates();
                }));
            })
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// Posts the account to the sign-in service and reads the member's nick back with the
        /// cookies it set; null when either step fails.
        /// </summary>
        private static MyCookieContainer SignIn(string account, string password, out string nick)
        {
            nick = string.Empty;
            MyCookieContainer cookie = new MyCookieContainer();
            MyHttpRequest myHttpRequest = new MyHttpRequest();
            myHttpRequest.Method = "POST";
            myHttpRequest.PostData = Encoding.UTF8.GetBytes("account=" + HttpUtility.UrlEncode(account) + "&password=" + HttpUtility.UrlEncode(password));
            // The login reply body is ignored. Success is judged by the context request below,
            // which sends the cookies this call stored in the same container.
            myHttpRequest.HttpRequest(Settings.Default.AliServerPath + "login", cookie);
            myHttpRequest.SetDefault();
            bool flag;
            MemberContextResponse.GetUnionPubContextInfo info = JsonFormat.Str_To_Class<MemberContextResponse.GetUnionPubContextInfo>(myHttpRequest.HttpRequest(Settings.Default.AliServerPath + "common/getUnionPubContextInfo.json", cookie), out flag);
            // A failed parse, a missing Data or a missing Memberid each count as a failed sign-in
            // and return null, which AliLogin reports in red.
            if (!flag || info.Data == null || info.Data.Memberid == null)
            {
                return null;
            }
            nick = info.Data.MmNick;
            return cookie;
        }

        private bool AskAliAccount(out string account, out string password)
        {
            using (Form dialog = new Form { Text = "登录阿里妈妈", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(300, 120), MaximizeBox = false, MinimizeBox = false })
            {
                TextBox accountBox = new TextBox { Location = new Point(80, 15), Width = 200 };
                TextBox passwordBox = new TextBox { Location = new Point(80, 45), Width = 200, UseSystemPasswordChar = true };
                Button ok = new Button { Text = "登录", Location = new Point(205, 80), DialogResult = DialogResult.OK };
                dialog.Controls.Add(new Label { Text = "账号", Location = new Point(15, 18), AutoSize = true });
                dialog.Controls.Add(new Label { Text = "密码", Location = new Point(15, 48), AutoSize = true });
                dialog.Controls.Add(accountBox);
                dialog.Controls.Add(passwordBox);
                dialog.Controls.Add(ok);
                dialog.AcceptButton = ok;
                // The result needs both OK and a non-blank account. The out values are set either
                // way, with the account trimmed and the password kept exactly as typed.
                bool result = dialog.ShowDialog(this) == DialogResult.OK && accountBox.Text.Trim() != string.Empty;
                account = accountBox.Text.Trim();
                password = passwordBox.Text;
                return result;
            }
        }

        /// <summary>
        /// Reads MyAliClass.GetEstimates in the background and shows it in the status line.
        /// </summary>
        private void RefreshAliEstimates()
        {
            // Before a sign-in, the timer and the menu only reset the label; no thread starts.
            if (!AliIsLogin)
            {
                aliEstimatesLabel.Text = "阿里妈妈：未登录";
                return;
            }
            new Thread(delegate()
            {
                MyInfoClass.AliEstimatesInfo estimates = MyAliClass.GetEstimates();
                // The window may have closed while GetEstimates ran, and BeginInvoke on a disposed
                // form would throw, so the result is dropped instead.
                if (IsDisposed)
                {
                    return;
                }
                BeginInvoke(new MethodInvoker(delegate
                {
                    // Prices are shown with two decimals, so 12.5 becomes 12.50. The click count
                    // is shown as it is.
                    aliEstimatesLabel.Text = string.Format("阿里妈妈：今日 {0:0.00} 元 点击 {1} | 昨日 {2:0.00} | 本月 {3:0.00} | 上月 {4:0.00}",
                        estimates.TodayEstimatesPrice, estimates.TodayClickNum, estimates.YesterdayEstimatesPrice, estimates.ThisMonthEstimatesPrice, estimates.LastMonthEstimatesPrice);
                }));
            })
            { IsBackground = true }.Start();
        }
    }
}
