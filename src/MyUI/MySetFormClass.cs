/*
 * Builds a custom title bar directly on a caller-supplied Form. Each of the three public Set
 * methods paints the form blue and adds a logo label and a title label at fixed positions. It also
 * adds image labels for close and, except in SetHeadWithOutMin, minimize, placed from the form's
 * Width at call time and anchored top-right, so their distance from the right edge holds when the
 * form is resized. Each Set method hooks the form's MouseDown to Form_MouseDown so the bare form
 * surface can be dragged to move the window. Fonts, link text and link URL come from the internal
 * getters at the bottom, and calling a Set method twice on one form stacks a second set of labels
 * and a second drag handler.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BRARITIA.MyForm;
using BRARITIA.Properties;

namespace BRARITIA.MyUI
{
    public class MySetFormClass
    {
        private const int CS_DropSHADOW = 131072;
        private const int GCL_STYLE = -26;
        /// <summary>
        /// HTCAPTION and SC_MOVE are added together in Form_MouseDown to form one WM_SYSCOMMAND
        /// argument.
        /// </summary>
        public const int HTCAPTION = 2;
        public const int SC_MOVE = 61456;

        private const int WM_SETREDRAW = 11;
        public const int WM_SYSCOMMAND = 274;

        [DllImport("user32.dll", CharSet=CharSet.Auto)]
        public static extern int GetClassLong(IntPtr hwnd, int nIndex);

        /// <summary>
        /// Used before the move command so the control holding mouse capture from the press lets go
        /// and the system move loop can take the mouse.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Public overload with an int last argument, used by Form_MouseDown with lParam 0.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int IParam);

        [DllImport("user32")]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet=CharSet.Auto)]
        public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Starts a system window drag from a press on the form itself; presses on the added labels
        /// raise their own MouseDown, not the form's, so they don't start a drag.
        /// </summary>
        private static void Form_MouseDown(object sender, MouseEventArgs e)
        {
            // A maximized or minimized window is left alone, so the drag only applies to a
            // normal-state window.
            if (((Form)sender).WindowState == FormWindowState.Normal)
            {
                ReleaseCapture();
                // SC_MOVE + HTCAPTION gives 61456 + 2 = 61458, which asks Windows to move the
                // window as if its caption were being dragged.
                SendMessage(((Form)sender).Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
            }
        }

        /// <summary>
        /// Title bar with logo, title, minimize and close, using the header font name from
        /// GetHeadFontName.
        /// </summary>
        public static void SetHead(Form f, string headtxt)
        {
            // The labels below are transparent, so this form colour shows through as the bar's
            // background.
            f.BackColor = Color.FromArgb(25, 126, 200);

            // Sized to the logo image so the whole image shows; the title label at x = 60 sits to
            // its right.
            var label1 = new Label()
            {
                Size = Resources.wechat_logo.Size,
                BackColor = Color.Transparent,
                Image = Resources.wechat_logo,
                Location = new Point(20, 10)
            };
            f.Controls.Add(label1);

            var label2 = new Label()
            {
                AutoSize = true,
                ForeColor = Color.White,
                Font = new Font(GetHeadFontName(), 14f, FontStyle.Regular),
                Text = headtxt,
                Location = new Point(60, 12)
            };
            f.Controls.Add(label2);

            // For a form 800 wide this lands at x = 690, covering 690 to 740, directly left of the
            // close label at 740 to 790.
            var l_min = new Label()
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                Size = new Size(50, 50),
                BackColor = Color.Transparent,
                Image = Resources.login_shrink,
                Location = new Point(f.Width - 110, 0)
            };
            // Minimizes rather than hides, so the form stays open and keeps its state.
            l_min.Click += (sender, e) => { f.WindowState = FormWindowState.Minimized; };
            // A semi-transparent white (alpha 86) over the blue background gives a light hover
            // highlight, cleared again on MouseLeave.
            l_min.MouseEnter += (sender, e) => { l_min.BackColor = Color.FromArgb(86, 255, 255, 255); };
            l_min.MouseLeave += (sender, e) => { l_min.BackColor = Color.Transparent; };
            f.Controls.Add(l_min);

            var l_close = new Label()
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                Size = new Size(50, 50),
                BackColor = Color.Transparent,
                Image = Resources.login_close,
                Location = new Point(f.Width - 60, 0)
            };
            // Closes the form passed in, which raises its normal closing events.
            l_close.Click += (sender, e) => { f.Close(); };
            l_close.MouseEnter += (sender, e) => { l_close.BackColor = Color.Red; };
            l_close.MouseLeave += (sender, e) => { l_close.BackColor = Color.Transparent; };
            f.Controls.Add(l_close);
            // Adds another handler on every call, since nothing removes an earlier one.
            f.MouseDown += new MouseEventHandler(Form_MouseDown);
        }

        /// <summary>
        /// Same bar as SetHead but with no minimize label, a hand cursor on close, and the font
        /// name from GetHeadWithOutMinFontName.
        /// </summary>
        public static void SetHeadWithOutMin(Form f, string headtxt)
        {
            f.BackColor = Color.FromArgb(25, 126, 200);

            var label1 = new Label()
            {
                Size = Resources.wechat_logo.Size,
                BackColor = Color.Transparent,
                Image = Resources.wechat_logo,
                Location = new Point(20, 10)
            };
            f.Controls.Add(label1);

            var label2 = new Label()
            {
                AutoSize = true,
                ForeColor = Color.White,
                Font = new Font(GetHeadWithOutMinFontName(), 14f, FontStyle.Regular),
                Text = headtxt,
                Location = new Point(60, 12)
            };
            f.Controls.Add(label2);

            // Stays at f.Width - 60, the same slot as in SetHead, so the space a minimize label
            // would take is left empty.
            var l_close = new Label()
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                Size = new Size(50, 50),
                BackColor = Color.Transparent,
                Image = Resources.login_close,
                Location = new Point(f.Width - 60, 0),
                Cursor = Cursors.Hand
            };
            l_close.Click += (sender, e) => { f.Close(); };
            l_close.MouseEnter += (sender, e) => { l_close.BackColor = Color.Red; };
            l_close.MouseLeave += (sender, e) => { l_close.BackColor = Color.Transparent; };
            f.Controls.Add(l_close);
            f.MouseDown += new MouseEventHandler(Form_MouseDown);
        }

        /// <summary>
        /// Bar for the main window: SetHead's layout plus an underlined link label left of the
        /// minimize label.
        /// </summary>
        public static void SetMainHead(Form f, string headtxt)
        {
            f.BackColor = Color.FromArgb(25, 126, 200);

            var label1 = new Label()
            {
                Size = Resources.wechat_logo.Size,
                BackColor = Color.Transparent,
                Image = Resources.wechat_logo,
                Location = new Point(20, 10)
            };
            f.Controls.Add(label1);

            var label2 = new Label()
            {
                AutoSize = true,
                ForeColor = Color.White,
                Font = new Font(GetMainHeadFontName(), 14f, FontStyle.Regular),
                Text = headtxt,
                Location = new Point(60, 12)
            };
            f.Controls.Add(label2);

            // AutoSize means the link's width follows GetLinkText; its left edge is at f.Width -
            // 160, 50 pixels left of the minimize label.
            var label3 = new Label()
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                ForeColor = Color.White,
                Font = new Font(GetLinkFontName(), 14f, FontStyle.Underline),
                AutoSize = true,
                Text = GetLinkText(),
                BackColor = Color.Transparent,
                Location = new Point(f.Width - 160, 12),
                Cursor = Cursors.Hand
            };
            // Opens whatever GetLinkUrl returns through Process.Start; any exception from the
            // launch is swallowed, so a failed launch does nothing visible.
            label3.Click += (sender, e) =>
            {
                try
                {
                    System.Diagnostics.Process.Start(GetLinkUrl());
                }
                catch
                {
                }
            };
            f.Controls.Add(label3);

            // Same minimize label, position and hover behaviour as in SetHead.
            var l_min = new Label()
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                Size = new Size(50, 50),
                BackColor = Color.Transparent,
                Image = Resources.login_shrink,
                Location = new Point(f.Width - 110, 0)
            };
            l_min.Click += (sender, e) => { f.WindowState = FormWindowState.Minimized; };
            l_min.MouseEnter += (sender, e) => { l_min.BackColor = Color.FromArgb(86, 255, 255, 255); };
            l_min.MouseLeave += (sender, e) => { l_min.BackColor = Color.Transparent; };
            f.Controls.Add(l_min);

            var l_close = new Label()
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                Size = new Size(50, 50),
                BackColor = Color.Transparent,
                Image = Resources.login_close,
                Location = new Point(f.Width - 60, 0)
            };
            l_close.Click += (sender, e) => { f.Close(); };
            l_close.MouseEnter += (sender, e) => { l_close.BackColor = Color.Red; };
            l_close.MouseLeave += (sender, e) => { l_close.BackColor = Color.Transparent; };
            f.Controls.Add(l_close);
            f.MouseDown += new MouseEventHandler(Form_MouseDown);
        }

        /// <summary>
        /// Font family for SetHead's title; it is recomputed through
        /// J_BackIntegralSettingForm.StringDecrypter on every call.
        /// </summary>
        internal static string GetHeadFontName()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        /// <summary>
        /// Font family for SetHeadWithOutMin's title, taken from the same call on each use.
        /// </summary>
        internal static string GetHeadWithOutMinFontName()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        /// <summary>
        /// Font family for SetMainHead's title.
        /// </summary>
        internal static string GetMainHeadFontName()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        /// <summary>
        /// Font family for the underlined link label in SetMainHead.
        /// </summary>
        internal static string GetLinkFontName()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        /// <summary>
        /// Text shown on the link label.
        /// </summary>
        internal static string GetLinkText()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }

        /// <summary>
        /// Target handed to Process.Start when the link label is clicked.
        /// </summary>
        internal static string GetLinkUrl()
        {
            return J_BackIntegralSettingForm.StringDecrypter("");
        }
    }
}
