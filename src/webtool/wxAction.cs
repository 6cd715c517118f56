using System.Collections.Generic;
using System.Drawing;
using BRARITIA.bll;

namespace BRARITIA.webtool
{
    /// <summary>
    /// The web-WeChat client of the signed-in account.
    /// </summary>
    public class wxAction
    {
        public static string wxUserName = string.Empty;

        public static string wxNicName = string.Empty;

        public List<MyInfoClass.wxGroupInfo> GroupList = new List<MyInfoClass.wxGroupInfo>();

        public List<MyInfoClass.wxUserInfo> UserList = new List<MyInfoClass.wxUserInfo>();

        public List<MyInfoClass.wxActionInfo> ActionList = new List<MyInfoClass.wxActionInfo>();

        public Image GetImage(string msgid)
        {
            return null;
        }
    }
}
