/*
 * Runs the queued WeChat web calls on one thread. ProcessActions takes the oldest action, and
 * Carry turns it into the matching JSON post through Call (for a picture, an upload and then a
 * post); the callbacks then get the reply. Session values such as sid, passTicket, skey,
 * wxUserName and cookies come from the rest of the partial class and are only read here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using BRARITIA.bll;

namespace BRARITIA.webtool
{
    /// <summary>
    /// The action thread of the client: it carries out the queued actions one by one, oldest
    /// first, calls ActionSuccess (BaseResponse.Ret == 0) or ActionFail and takes the action off
    /// ActionList.
    /// </summary>
    public partial class wxAction
    {
        private void ProcessActions()
        {
            while (!stopping)
            {
                MyInfoClass.wxActionInfo action = null;
                // While sid is empty nothing is taken, and the loop polls every 200 ms.
                if (sid != string.Empty)
                {
                    lock (ActionList)
                    {
                        // The action is only looked at here; it stays first in ActionList while it
                        // runs and is taken off afterwards.
                        action = ActionList.FirstOrDefault();
                    }
                }
                if (action == null)
                {
                    Thread.Sleep(200);
                    continue;
                }
                object reply;
                bool success;
                try
                {
                    // An exception from Carry, such as a cast of ActionData that does not fit
                    // SendType, counts as a failure with its message as ErrMsg.
                    success = Carry(action, out reply);
                }
                catch (Exception ex)
                {
                    reply = new BaseResponse { Ret = -1, ErrMsg = ex.Message };
                    success = false;
                }
                // Num and Result record the attempt; the action is removed either way, so nothing
                // is retried here.
                action.Num++;
                action.ProcesssingTime = DateTime.Now;
                action.Result = success ? 0 : 1;
                if (!success)
                {
                    // ErrMsg shows only when reply is a BaseResponse; a parsed reply with a
                    // non-zero Ret, or a failed upload reply, logs an empty message.
                    ShowLog.Show("微信操作失败: " + action.SendType + " " + ((reply as BaseResponse)?.ErrMsg ?? string.Empty), Color.Red);
                }
                // A member change's reply carries nothing: its callbacks get the action's own data.
                object argument = action.SendType == MyInfoClass.SendType.增删成员 ? action.ActionData : reply;
                // The callbacks may queue more actions; the lock keeps the list whole meanwhile.
                lock (ActionList)
                {
                    ActionList.Remove(action);
                    try
                    {
                        if (success)
                        {
                            action.ActionSuccess?.Invoke(argument);
                        }
                        else
                        {
                            action.ActionFail?.Invoke(argument);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A throwing callback is logged and the loop goes on. The lock is
                        // reentrant, so a callback on this thread can add actions, while other
                        // threads wait until it returns.
                        ShowLog.Show("微信操作回调出错: " + ex.Message, Color.Red);
                    }
                }
            }
        }

        /// <summary>
        /// Carries out one action; reply is the parsed reply (a BaseResponse when the call failed
        /// before one came).
        /// </summary>
        private bool Carry(MyInfoClass.wxActionInfo action, out object reply)
        {
            switch (action.SendType)
            {
                case MyInfoClass.SendType.发送内容:
                    MyInfoClass.wxActionInfo_send send = (MyInfoClass.wxActionInfo_send)action.ActionData;
                    // Now() followed by "0" and three random digits from 100 to 998; the same
                    // value is sent as both LocalID and ClientMsgId.
                    string localId = Now() + "0" + new Random().Next(100, 999);
                    if (send.Type == 1)
                    {
                        webwxuploadmediaData media = Upload(send.ImagePath);
                        reply = media;
                        // A failed upload stops before the send call, with the upload reply as
                        // reply.
                        if (media.BaseResponse == null || media.BaseResponse.Ret != 0)
                        {
                            return false;
                        }
                        return Call<webwxsendmsgData>(Cgi + "webwxsendmsgimg?fun=async&f=json&pass_ticket=" + passTicket, new { BaseRequest = BaseRequest(), Msg = new { Type = 3, MediaId = media.MediaId, Content = string.Empty, FromUserName = wxUserName, ToUserName = send.ToUserName, LocalID = localId, ClientMsgId = localId }, Scene = 0 }, out reply);
                    }
                    return Call<webwxsendmsgData>(Cgi + "webwxsendmsg?pass_ticket=" + passTicket, new { BaseRequest = BaseRequest(), Msg = new { Type = 1, Content = send.Content, FromUserName = wxUserName, ToUserName = send.ToUserName, LocalID = localId, ClientMsgId = localId }, Scene = 0 }, out reply);
                case MyInfoClass.SendType.增删成员:
                    MyInfoClass.wxActionInfo_edituser edit = (MyInfoClass.wxActionInfo_edituser)action.ActionData;
                    // The user names go out as one comma-separated string.
                    string names = string.Join(",", edit.UserNameList);
                    // Type 0 removes the members; any other value adds them.
                    if (edit.Type == 0)
                    {
                        return Call<webwxoplogData>(Cgi + "webwxupdatechatroom?fun=delmember&pass_ticket=" + passTicket, new { BaseRequest = BaseRequest(), ChatRoomName = edit.GroupUserName, DelMemberList = names }, out reply);
                    }
                    return Call<webwxoplogData>(Cgi + "webwxupdatechatroom?fun=addmember&pass_ticket=" + passTicket, new { BaseRequest = BaseRequest(), ChatRoomName = edit.GroupUserName, AddMemberList = names }, out reply);
                case MyInfoClass.SendType.通过好友验证:
                    MyInfoClass.wxActionInfo_verifymsg verify = (MyInfoClass.wxActionInfo_verifymsg)action.ActionData;
                    return Call<webwxoplogData>(Cgi + "webwxverifyuser?r=" + Now() + "&pass_ticket=" + passTicket, new { BaseRequest = BaseRequest(), Opcode = 3, VerifyUserListSize = 1, VerifyUserList = new[] { new { Value = verify.UserName, VerifyUserTicket = verify.Ticket } }, VerifyContent = string.Empty, SceneListCount = 1, SceneList = new[] { 33 }, skey = skey }, out reply);
                case MyInfoClass.SendType.获取详细信息:
                    MyInfoClass.wxActionInfo_getinfo info = (MyInfoClass.wxActionInfo_getinfo)action.ActionData;
                    // Non-empty names from UserNameList are paired with GroupUserName, then each
                    // UserInfoList entry with its own EncryChatRoomId. Count is the list's length:
                    // names "a" and "" plus one info entry give Count 2.
                    List<List_webwxbatchgetcontact> list = info.UserNameList.Where(u => !string.IsNullOrEmpty(u)).Select(u => new List_webwxbatchgetcontact { UserName = u, ChatRoomId = info.GroupUserName }).ToList();
                    list.AddRange(info.UserInfoList.Select(u => new List_webwxbatchgetcontact { UserName = u.UserName, ChatRoomId = u.EncryChatRoomId }));
                    return Call<webwxbatchgetcontactData>(Cgi + "webwxbatchgetcontact?type=ex&r=" + Now() + "&pass_ticket=" + passTicket, new { BaseRequest = BaseRequest(), Count = list.Count, List = list }, out reply);
                default:
                    // An unknown SendType fails without any request.
                    reply = new BaseResponse { Ret = -1, ErrMsg = "不支持的操作: " + action.SendType };
                    return false;
            }
        }

        /// <summary>
        /// Uploads a picture as the multipart form MyConvertClass.getMultipartContent builds.
        /// </summary>
        private webwxuploadmediaData Upload(string path)
        {
            // A fixed prefix plus 16 hex digits of a new GUID, shared by the body and the
            // Content-Type header.
            string boundary = "----WebKitFormBoundary" + Guid.NewGuid().ToString("N").Substring(0, 16);
            // Read from the cookies held for baseUrl; empty when there is none.
            string ticket = cookies.GetCookies(new Uri(baseUrl))["webwx_data_ticket"]?.Value ?? string.Empty;
            byte[] body = MyConvertClass.getMultipartContent(path, Path.GetFileName(path), uin, sid, skey, deviceId, Now().ToString(), boundary, ticket);
            // A null body is reported as a missing picture, with its path.
            if (body == null)
            {
                return new webwxuploadmediaData { BaseResponse = new BaseResponse { Ret = -1, ErrMsg = "图片不存在: " + path } };
            }
            webwxuploadmediaData media = JsonFormat.Str_To_Class<webwxuploadmediaData>(Request(Cgi + "webwxuploadmedia?f=json", body, "multipart/form-data; boundary=" + boundary), out bool success);
            // An unreadable reply becomes Ret -1, so Carry's check fails.
            return success ? media : new webwxuploadmediaData { BaseResponse = new BaseResponse { Ret = -1, ErrMsg = "webwxuploadmedia" } };
        }

        private bool Call<T>(string url, object body, out object reply) where T : class
        {
            T result = JsonFormat.Str_To_Class<T>(PostJson(url, body), out bool success);
            // Each T must have a public BaseResponse property; reading it by reflection lets one
            // Call serve every reply type.
            BaseResponse response = success ? (BaseResponse)typeof(T).GetProperty("BaseResponse").GetValue(result) : null;
            // When the reply has a BaseResponse, reply is the whole typed result even if Ret is
            // not 0; otherwise it is a Ret -1 BaseResponse named after T.
            reply = response == null ? (object)new BaseResponse { Ret = -1, ErrMsg = typeof(T).Name } : result;
            return response != null && response.Ret == 0;
        }
    }
}
