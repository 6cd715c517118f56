using System;
using BRARITIA.MyForm;
using BRARITIA.webtool;

namespace BRARITIA.bll
{
    public class MyActionClass
    {
        /// <summary>
        /// Queues a text message to a user or group on the WeChat client's action list.
        /// </summary>
        public static void SendWxMsg(string msg, string tousername)
        {
            MyInfoClass.wxActionInfo action = new MyInfoClass.wxActionInfo
            {
                ActionType = 1,
                AddTime = DateTime.Now,
                SendType = MyInfoClass.SendType.发送内容,
                ActionData = new MyInfoClass.wxActionInfo_send
                {
                    Type = 2,
                    Content = msg,
                    FromUserName = wxAction.wxUserName,
                    ToUserName = tousername
                }
            };
            // The client's action thread removes from the list under this lock.
            lock (MainForm.wx.ActionList)
            {
                MainForm.wx.ActionList.Add(action);
            }
        }
    }
}
