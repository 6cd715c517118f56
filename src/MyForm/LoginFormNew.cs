/*
 * Builds a fixed-size sign-in dialog. On its button or on Enter, it posts the typed name, a hash
 * of the password and the stored machine code to the licence server's login address. The reply is
 * parsed as JSON into Info. A successful parse with Ok set makes Settings.Default.IsLogin true and
 * closes the form. Any other outcome keeps the form open and shows a message in stateLabel.
 */
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;
using BRARITIA.Properties;
using BRARITIA.webtool;

namespace BRARITIA.MyForm
{
    /// <summary>
    /// The licence sign-in. The user's name and password go with the machine code to the
    /// licence server at Settings.ServerPath; only its acceptance ({"ok":true}) sets IsLogin.
    /// A server that does not answer is a refusal.
    /// </summary>
    public class LoginFormNew : Form
    {
        private readonly TextBox userBox = new TextBox { Location = new Point(90, 20), Width = 180 };
        private readonly TextBox passwordBox = new TextBox { Location = new Point(90, 55), Width = 180, UseSystemPasswordChar = true };
        private readonly Label stateLabel = new Label { Location = new Point(20, 125), Size = new Size(260, 40) };

        public LoginFormNew()
        {
            Text = "登录";
            ClientSize = new Size(300, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Button loginButton = new Button { Text = "登录", Location = new Point(90, 90), Width = 80 };
            loginButton.Click += LoginButton_Click;
            Controls.Add(new Label { Text = "账号", Location = new Point(20, 23), AutoSize = true });
            Controls.Add(new Label { Text = "密码", Location = new Point(20, 58), AutoSize = true });
            Controls.AddRange(new Control[] { userBox, passwordBox, loginButton, stateLabel });
            // AcceptButton makes Enter in either text box run the same click handler as the
            // button.
            AcceptButton = loginButton;
        }

        private void LoginButton_Click(object sender, EventArgs e)
        {
            // IsLogin is cleared first, so a failed or refused attempt never leaves an earlier
            // acceptance in place.
            Settings.Default.IsLogin = false;
            MyHttpRequest request = new MyHttpRequest();
            request.SetDefault();
            request.Method = "POST";
            // The password is sent as the lowercase hex of its UTF-8 MD5 hash: the dashes that
            // BitConverter puts between byte pairs are removed, which leaves 32 characters.
            request.PostData = Encoding.UTF8.GetBytes("user=" + HttpUtility.UrlEncode(userBox.Text)
                + "&pwd=" + BitConverter.ToString(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(passwordBox.Text))).Replace("-", string.Empty).ToLower()
                + "&mac=" + HttpUtility.UrlEncode(Settings.Default.MacCode));
            Info info = JsonFormat.Str_To_Class<Info>(request.HttpRequest(Settings.Default.ServerPath + "login", null), out bool success);
            if (success && info.Ok)
            {
                Settings.Default.IsLogin = true;
                Close();
                return;
            }
            // When the reply parsed but was refused, the server's own Message is shown. When
            // parsing failed, the label says the licence server did not answer.
            stateLabel.Text = success ? Convert.ToString(info.Message) : "登录失败：授权服务器没有应答";
        }
    }
}
