/*
 * Shows the update log in a read-only box with two buttons. The later button just closes the form.
 * The update button downloads the file at exeUrl into the startup folder as ProName followed by
 * _new.exe, starts it, sets updatepro and closes. A failed download or start leaves the form open
 * with the error text, and updatepro stays false.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    /// <summary>
    /// Offers a new version: shows its update log and, on the user's word, downloads the new exe
    /// from the given address beside the program and starts it.
    /// </summary>
    public class UpdateForm : Form
    {
        /// <summary>
        /// Shared by every instance; it names both the window title and the downloaded file.
        /// </summary>
        public static string ProName = string.Empty;

        /// <summary>
        /// Becomes true only after the new exe was downloaded and started, and it can still be read
        /// after the form has closed.
        /// </summary>
        public bool updatepro;

        private readonly string exeUrl;

        private readonly Label stateLabel = new Label { Dock = DockStyle.Bottom, Height = 24 };

        public UpdateForm(string updateLog, string exeUrl, string currentVersion)
        {
            this.exeUrl = exeUrl;
            Text = ProName + " 更新（当前版本 " + currentVersion + "）";
            ClientSize = new Size(420, 300);
            TextBox logBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = updateLog };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button laterButton = new Button { Text = "以后再说" };
            laterButton.Click += (s, e) => Close();
            Button updateButton = new Button { Text = "立即更新" };
            updateButton.Click += UpdateButton_Click;
            buttons.Controls.Add(laterButton);
            buttons.Controls.Add(updateButton);
            Controls.Add(logBox);
            Controls.Add(stateLabel);
            Controls.Add(buttons);
        }

        private void UpdateButton_Click(object sender, EventArgs e)
        {
            string path = Path.Combine(Application.StartupPath, ProName + "_new.exe");
            try
            {
                // DownloadFile blocks the UI thread until the file is written, and it overwrites
                // any earlier file of the same name.
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(exeUrl, path);
                }
                Process.Start(path);
                updatepro = true;
                Close();
            }
            catch (Exception ex)
            {
                stateLabel.Text = "下载失败：" + ex.Message;
            }
        }
    }
}
