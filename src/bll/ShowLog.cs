/*
 * Forwards log lines to the MainForm.sendlog delegate whenever it is set, with each overload
 * filling in defaults. System messages use type 0 with "-" for Uin and nickname, the default
 * colour is 49,49,49, and nicknames pass through MyConvertClass.GetEmoji.
 */
using BRARITIA.MyForm;
using BRARITIA.Properties;
using System.Drawing;

namespace BRARITIA.bll
{
    public class ShowLog
    {
        public static class LogType
        {
            public const int 系统日志 = 0;
            public const int 群聊消息 = 1;
            public const int 好友消息 = 2;
            public const int 其他日志 = 3;
        }

        /// <summary>
        /// Logs as a system message with no group or user name attached.
        /// </summary>
        public static void Show(string msg, Color c)
        {
            Show(msg, c, string.Empty, string.Empty);
        }

        public static void Show(string msg, Color c, string groupusername, string username)
        {
            // A null delegate means the message is silently dropped rather than queued.
            if (MainForm.sendlog != null)
            {
                MainForm.sendlog(LogType.系统日志, "-", "-", msg, c, groupusername, username);
            }
        }
        /// <summary>
        /// Uses the default dark grey colour for message text.
        /// </summary>
        public static void Show(int type, string Uin, string nic, string msg, string groupusername, string username)
        {
            if (MainForm.sendlog != null)
            {
                MainForm.sendlog(type, Uin, MyConvertClass.GetEmoji(nic), msg, Color.FromArgb(49, 49, 49), groupusername, username);
            }
        }
        public static void Show(int type, string Uin, string nic, string msg, Color c, string groupusername, string username)
        {
            if (MainForm.sendlog != null)
            {
                MainForm.sendlog(type, Uin, MyConvertClass.GetEmoji(nic), msg, c, groupusername, username);

            }
        }
        public static void SystemShow(string msg, string groupusername = "", string username = "")
        {
            // Unlike the other overloads, output is also suppressed when the ShowLog setting is
            // off.
            if (MainForm.sendlog != null && Settings.Default.ShowLog)
            {
                MainForm.sendlog(LogType.系统日志, "-", "-", msg, Color.FromArgb(49, 49, 49), groupusername, username);
            }
        }

    }
}
