/*
 * Keeps one web-WeChat session alive and mirrors it into memory. The sync thread signs in by
 * long-polling the scan-code login, reads the session keys from the redirect page, and loads the
 * account and contacts. It then loops on synccheck and pulls each pending batch with webwxsync.
 * Contact changes from each batch go into UserList and GroupList, and messages go to the analysis
 * class. The sync thread owns uin, sid, skey, passTicket and syncKey; every list write locks that
 * list, and Stop aborts requests in flight so a blocked long poll ends at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using BRARITIA.bll;
using BRARITIA.MyForm;
using BRARITIA.Properties;
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    /// <summary>
    /// The web-WeChat client of the signed-in account. Start() signs in at Settings.WxServerPath,
    /// loads the account, the contacts and the groups with their members into UserList and
    /// GroupList, then hands every webwxsync reply to MyAnalysisMsgClass.AnalysisMsg; a second
    /// thread carries out the actions queued on ActionList (wxAction.Actions.cs). Without Start()
    /// the object is only its lists.
    /// </summary>
    public partial class wxAction
    {
        /// <summary>
        /// Static, so it is shared by every instance; LoadAccount sets it and wxNicName from
        /// webwxinit's User on each sign-in.
        /// </summary>
        public static string wxUserName = string.Empty;

        public static string wxNicName = string.Empty;

        /// <summary>
        /// ApplyContact, AddUser and Sync change this list and UserList only while holding a lock
        /// on the list itself, so readers on other threads must lock the same object.
        /// </summary>
        public List<MyInfoClass.wxGroupInfo> GroupList = new List<MyInfoClass.wxGroupInfo>();

        public List<MyInfoClass.wxUserInfo> UserList = new List<MyInfoClass.wxUserInfo>();

        /// <summary>
        /// Sync locks MainForm.wx's list while the message handlers run, so queued actions end up
        /// in the list of that instance.
        /// </summary>
        public List<MyInfoClass.wxActionInfo> ActionList = new List<MyInfoClass.wxActionInfo>();

        /// <summary>
        /// What the client is doing, for the main window's status line.
        /// </summary>
        public string State = "未登录";

        /// <summary>
        /// The relative prefix of the session calls; Request puts baseUrl in front of any path that
        /// does not start with "http".
        /// </summary>
        private const string Cgi = "cgi-bin/mmwebwx-bin/";

        /// <summary>
        /// One jar for every request, including GetImage, so the session cookies set by the login
        /// redirect go with each later call.
        /// </summary>
        private readonly MyCookieContainer cookies = new MyCookieContainer();

        /// <summary>
        /// An "e" followed by a 9-digit and a 6-digit random number, giving 16 characters; it stays
        /// fixed for the life of the object and goes into BaseRequest and synccheck.
        /// </summary>
        private readonly string deviceId = "e" + new Random().Next(100000000, 999999999) + new Random().Next(100000, 999999);

        private readonly MyAnalysisMsgClass analysis = new MyAnalysisMsgClass();

        private string baseUrl = string.Empty;

        /// <summary>
        /// uin, sid, skey and passTicket come from the login page in SignIn; webwxinit and
        /// webwxsync may replace skey later.
        /// </summary>
        private string uin = string.Empty;

        private string sid = string.Empty;

        private string skey = string.Empty;

        private string passTicket = string.Empty;

        /// <summary>
        /// Sent to synccheck and webwxsync; webwxinit replaces it, and so does each webwxsync reply
        /// whose key list is not empty.
        /// </summary>
        private SyncKey syncKey = new SyncKey();

        private Thread syncThread;

        private Thread actionThread;

        /// <summary>
        /// Volatile, so both worker threads see Stop's write without a lock.
        /// </summary>
        private volatile bool stopping;

        /// <summary>
        /// The message last logged; Run logs a failure only when its message differs from this one.
        /// </summary>
        private string lastError = string.Empty;

        /// <summary>
        /// Requests in flight; Request adds and removes them, and Stop aborts them.
        /// </summary>
        private readonly List<HttpWebRequest> pending = new List<HttpWebRequest>();

        public void Start()
        {
            // Only the sync thread is checked: a second Start while it runs does nothing.
            if (syncThread != null && syncThread.IsAlive)
            {
                return;
            }
            baseUrl = Settings.Default.WxServerPath.TrimEnd('/') + "/";
            stopping = false;
            syncThread = new Thread(Run) { IsBackground = true, Name = "wx-sync" };
            actionThread = new Thread(ProcessActions) { IsBackground = true, Name = "wx-actions" };
            syncThread.Start();
            actionThread.Start();
        }

        public void Stop()
        {
            // Set before the aborts, so the aborted calls' exceptions reach Run's catch with
            // stopping already true and it returns instead of retrying.
            stopping = true;
            lock (pending)
            {
                pending.ForEach(r => r.Abort());
            }
            // Each join waits at most 2 s, so Stop can return while a thread is still finishing.
            syncThread?.Join(2000);
            actionThread?.Join(2000);
        }

        /// <summary>
        /// The picture of a received image message (webwxgetmsgimg); null when it can't be had.
        /// </summary>
        public Image GetImage(string msgid)
        {
            // Built from the current baseUrl and skey, so it only works once Start has set baseUrl
            // and a session is signed in.
            return new MyHttpRequest().HttpRequestImg(baseUrl + Cgi + "webwxgetmsgimg?MsgID=" + msgid + "&skey=" + Uri.EscapeDataString(skey), cookies);
        }

        private void Run()
        {
            while (!stopping)
            {
                try
                {
                    // SignIn returns false only when Stop came during the scan wait; any failure
                    // throws instead.
                    if (SignIn())
                    {
                        LoadAccount();
                        State = "已登录";
                        lastError = string.Empty;
                        ShowLog.Show("微信已登录: " + wxNicName + "，好友 " + UserList.Count(u => u.IsFriend) + " 个，群 " + GroupList.Count + " 个: " + string.Join("、", GroupList.Select(g => g.NickName + "(" + g.MemberList.Count + "人)")), Color.Green);
                        // Returns when synccheck reports a logout; the outer loop then waits and
                        // signs in again.
                        SyncLoop();
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions caused by Stop's aborts end the thread without a log line.
                    if (stopping)
                    {
                        return;
                    }
                    // A service that stays away is logged once, not at every retry.
                    State = "连接失败: " + ex.Message;
                    if (lastError != ex.Message)
                    {
                        lastError = ex.Message;
                        ShowLog.Show("微信" + State + "，5 秒后重试", Color.Red);
                    }
                }
                // The wait is 50 × 100 ms = 5 s, checked every 100 ms, so Stop is not held up by a
                // full pause.
                sid = string.Empty;
                for (int i = 0; i < 50 && !stopping; i++)
                {
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// jslogin gives the uuid of the sign-in code; the login poll waits until the phone
        /// confirms and then gives the address that opens the session.
        /// </summary>
        private bool SignIn()
        {
            State = "正在获取登录二维码";
            // jslogin has no Cgi prefix, so it is asked of baseUrl directly.
            string text = Request("jslogin?fun=new&lang=zh_CN&_=" + Now(), null, null);
            Match match = Regex.Match(text, "window.QRLogin.code = (\\d+); window.QRLogin.uuid = \"(.*?)\"");
            if (!match.Success || match.Groups[1].Value != "200")
            {
                throw new InvalidOperationException("jslogin: " + text);
            }
            string uuid = match.Groups[2].Value;
            State = "请扫码登录 (uuid " + uuid + ")";
            ShowLog.Show("微信登录二维码: uuid " + uuid + "，等待手机确认", Color.Blue);
            string redirect = string.Empty;
            // Code 408 is the long poll timing out, so it polls again. Code 201 means scanned but
            // not yet confirmed, and 200 carries the redirect; anything else, including a reply
            // with no code (empty string), throws.
            while (!stopping && redirect == string.Empty)
            {
                // A 30 s timeout, longer than the default 15 s, so the long poll can be held open
                // by the server.
                text = Request(Cgi + "login?loginicon=true&uuid=" + uuid + "&tip=0&r=" + Now(), null, null, 30000);
                string code = Regex.Match(text, "window.code=(\\d+)").Groups[1].Value;
                if (code == "201")
                {
                    State = "已扫码，请在手机上确认";
                }
                else if (code == "200")
                {
                    redirect = Regex.Match(text, "window.redirect_uri=\"(.*?)\"").Groups[1].Value;
                }
                else if (code != "408")
                {
                    throw new InvalidOperationException("login: " + text);
                }
            }
            if (stopping)
            {
                return false;
            }
            // The redirect is absolute, so Request uses it as it is; the session cookies of this
            // reply land in the shared jar.
            text = Request(redirect + "&fun=new&version=v2", null, null);
            // Tag gives an empty string for a missing tag, so a page without ret fails here as
            // well.
            if (Tag(text, "ret") != "0")
            {
                throw new InvalidOperationException("webwxnewloginpage: " + text);
            }
            skey = Tag(text, "skey");
            sid = Tag(text, "wxsid");
            uin = Tag(text, "wxuin");
            passTicket = Tag(text, "pass_ticket");
            return true;
        }

        /// <summary>
        /// webwxinit for the account and the sync key, webwxgetcontact for the friends and the
        /// saved groups, webwxbatchgetcontact for the groups' owners and members.
        /// </summary>
        private void LoadAccount()
        {
            State = "正在加载联系人";
            // Post throws unless the reply parses and BaseResponse.Ret is 0, so a failed init goes
            // back to Run's retry.
            webwxinitData init = Post<webwxinitData>(Cgi + "webwxinit?r=" + Now() + "&pass_ticket=" + passTicket, new { BaseRequest = BaseRequest() });
            wxUserName = init.User.UserName;
            wxNicName = init.User.NickName;
            // A reply without SyncKey or SKey keeps the values already held.
            syncKey = init.SyncKey ?? syncKey;
            skey = string.IsNullOrEmpty(init.SKey) ? skey : init.SKey;
            // Each list is cleared under its own lock, so readers can see them empty until the
            // loading below refills them.
            lock (GroupList)
            {
                GroupList.Clear();
            }
            lock (UserList)
            {
                UserList.Clear();
            }
            // The chats of webwxinit are contacts; the friends are those of webwxgetcontact.
            foreach (ContactInfo contact in init.ContactList)
            {
                if (!contact.UserName.StartsWith("@@"))
                {
                    ApplyContact(contact, false);
                }
            }
            // Starts with webwxinit's contacts so the group names of both sources are gathered;
            // the Skip below leaves them out of the friend pass.
            List<MemberInfo> contacts = new List<MemberInfo>(init.ContactList);
            long seq = 0;
            // Paged by Seq: each reply gives the next seq, and 0 marks the last page, for example
            // 0 → 123 → 0 is two requests.
            do
            {
                webwxgetcontactData data = Get<webwxgetcontactData>(Cgi + "webwxgetcontact?r=" + Now() + "&seq=" + seq + "&skey=" + Uri.EscapeDataString(skey) + "&pass_ticket=" + passTicket);
                contacts.AddRange(data.MemberList);
                seq = data.Seq;
            }
            while (seq != 0 && !stopping);
            // Added as friends; AddUser lets this upgrade a record already stored as a non-friend.
            foreach (MemberInfo contact in contacts.Skip(init.ContactList.Length))
            {
                if (!contact.UserName.StartsWith("@@"))
                {
                    ApplyContact(contact, true);
                }
            }
            // Distinct, because a group can be both a webwxinit chat and a saved group.
            List<string> groups = contacts.Select(c => c.UserName).Where(u => u.StartsWith("@@")).Distinct().ToList();
            // Groups are asked for 50 at a time, so 120 groups make three calls of 50, 50 and 20.
            for (int i = 0; i < groups.Count; i += 50)
            {
                List<List_webwxbatchgetcontact> list = groups.Skip(i).Take(50).Select(u => new List_webwxbatchgetcontact { UserName = u }).ToList();
                foreach (ContactInfo group in BatchGetContact(list).ContactList)
                {
                    ApplyContact(group, false);
                }
            }
        }

        private void SyncLoop()
        {
            while (!stopping)
            {
                State = "已登录";
                // The sync key is sent as key_val pairs joined by "|", for example keys 1:100 and
                // 2:200 give "1_100|2_200".
                string text = Request(Cgi + "synccheck?r=" + Now() + "&skey=" + Uri.EscapeDataString(skey) + "&sid=" + sid + "&uin=" + uin + "&deviceid=" + deviceId + "&synckey=" + string.Join("|", syncKey.List.Select(k => k.Key + "_" + k.Val)) + "&_=" + Now(), null, null, 30000);
                // A reply without both numbers throws, and Run retries after its pause.
                Match match = Regex.Match(text, "retcode:\"(\\d+)\",selector:\"(\\d+)\"");
                if (!match.Success)
                {
                    throw new InvalidOperationException("synccheck: " + text);
                }
                // Any nonzero retcode ends the session; Run clears sid and signs in again.
                if (match.Groups[1].Value != "0")
                {
                    State = "已退出登录";
                    ShowLog.Show("微信已退出登录 (retcode " + match.Groups[1].Value + ")", Color.Red);
                    return;
                }
                // Selector 0 means nothing is waiting; any other value pulls the batch.
                if (match.Groups[2].Value != "0")
                {
                    Sync();
                }
            }
        }

        private void Sync()
        {
            // rr is the bitwise complement of the timestamp, so a negative number.
            webwxsyncData data = Post<webwxsyncData>(Cgi + "webwxsync?sid=" + sid + "&skey=" + Uri.EscapeDataString(skey) + "&pass_ticket=" + passTicket, new { BaseRequest = BaseRequest(), SyncKey = syncKey, rr = ~Now() });
            // A null key, or a key with an empty list, keeps the old one so the next synccheck
            // still has keys to send.
            if (data.SyncKey != null && data.SyncKey.List.Length > 0)
            {
                syncKey = data.SyncKey;
            }
            skey = string.IsNullOrEmpty(data.SKey) ? skey : data.SKey;
            foreach (ModContactList mod in data.ModContactList ?? new ModContactList[0])
            {
                // Changed contacts are stored as friends; they are copied into a ContactInfo
                // because only that type carries ChatRoomOwner to ApplyContact.
                ApplyContact(new ContactInfo { UserName = mod.UserName, NickName = mod.NickName, Alias = mod.Alias, RemarkName = mod.RemarkName, DisplayName = mod.DisplayName, Sex = mod.Sex, AttrStatus = mod.AttrStatus, HeadImgUrl = mod.HeadImgUrl, ChatRoomOwner = mod.ChatRoomOwner, MemberList = mod.MemberList }, true);
            }
            // A deleted name is removed from both lists, whether it was a group or a person.
            foreach (DelContactInfo del in data.DelContactList ?? new DelContactInfo[0])
            {
                lock (GroupList)
                {
                    GroupList.RemoveAll(g => g.UserName == del.UserName);
                }
                lock (UserList)
                {
                    UserList.RemoveAll(u => u.UserName == del.UserName);
                }
            }
            // The handlers add to ActionList without a lock; holding it here keeps the action
            // thread from removing while they add.
            lock (MainForm.wx.ActionList)
            {
                try
                {
                    // A handler's exception is logged and not rethrown, so one bad message does
                    // not end the session; the sync key has already moved on, so that batch is not
                    // fetched again.
                    analysis.AnalysisMsg(data, ref MainForm.wx.ActionList);
                }
                catch (Exception ex)
                {
                    ShowLog.Show("处理微信消息出错: " + ex.Message, Color.Red);
                }
            }
        }

        /// <summary>
        /// Puts one contact of a reply into the lists: a group ("@@") with its owner and members
        /// (who also go into UserList), or a person. ChatRoomID, the stable key of a group, is the
        /// group's ChatRoomId when the reply gives one, else its name.
        /// </summary>
        internal void ApplyContact(MemberInfo contact, bool friend)
        {
            if (!contact.UserName.StartsWith("@@"))
            {
                AddUser(contact, friend);
                return;
            }
            // Members are converted as non-friends before the lock is taken.
            List<MyInfoClass.wxUserInfo> members = contact.MemberList.Select(m => ToUser(m, false)).ToList();
            lock (GroupList)
            {
                MyInfoClass.wxGroupInfo group = GroupList.Find(g => g.UserName == contact.UserName);
                if (group == null)
                {
                    group = new MyInfoClass.wxGroupInfo { UserName = contact.UserName };
                    GroupList.Add(group);
                }
                // An empty nickname keeps the stored one, because batch and change replies may
                // omit it.
                group.NickName = string.IsNullOrEmpty(contact.NickName) ? group.NickName : contact.NickName;
                group.HeadImgUrl = contact.HeadImgUrl;
                // Only a ContactInfo carries an owner; for a plain MemberInfo, or a null owner,
                // the stored owner stays.
                group.ChatRoomOwner = (contact as ContactInfo)?.ChatRoomOwner ?? group.ChatRoomOwner;
                group.OwnerUin = contact.OwnerUin != 0 ? contact.OwnerUin : group.OwnerUin;
                // A nonzero ChatRoomId always wins; the nickname is used only while no ID has been
                // set. A nickname set this way stays even if the group is renamed later.
                if (contact.ChatRoomId != 0)
                {
                    group.ChatRoomID = contact.ChatRoomId.ToString();
                }
                else if (string.IsNullOrEmpty(group.ChatRoomID))
                {
                    group.ChatRoomID = group.NickName;
                }
                // The member list is replaced whole, so a reply with no members empties it, while
                // IsSync stays true once it has been set.
                group.MemberList = members;
                group.IsSync = group.IsSync || members.Count > 0;
            }
            // Members are added after the GroupList lock is released, so this method never holds
            // both list locks at once.
            foreach (MemberInfo member in contact.MemberList)
            {
                AddUser(member, false);
            }
        }

        private void AddUser(MemberInfo contact, bool friend)
        {
            MyInfoClass.wxUserInfo user = ToUser(contact, friend);
            lock (UserList)
            {
                int index = UserList.FindIndex(u => u.UserName == contact.UserName);
                // A new name is added. A stored friend is replaced only by friend data, and a
                // stored non-friend by anything. For example, a friend who is seen again as a
                // group member keeps their friend record unchanged.
                if (index < 0)
                {
                    UserList.Add(user);
                }
                else if (friend || !UserList[index].IsFriend)
                {
                    user.IsFriend = friend || UserList[index].IsFriend;
                    UserList[index] = user;
                }
            }
        }

        /// <summary>
        /// Wxh, the stable key of a person, is the Alias (WeChat ID), else the Uin, else the
        /// session's UserName.
        /// </summary>
        private static MyInfoClass.wxUserInfo ToUser(MemberInfo m, bool friend)
        {
            // For example, an empty Alias and a Uin of 12345 give "12345"; with neither, the
            // session-scoped UserName is used.
            string wxh = !string.IsNullOrEmpty(m.Alias) ? m.Alias : m.Uin != 0 ? m.Uin.ToString() : m.UserName;
            return new MyInfoClass.wxUserInfo
            {
                UserName = m.UserName,
                NickName = m.NickName ?? string.Empty,
                RemarkName = m.RemarkName ?? string.Empty,
                DisplayName = m.DisplayName ?? string.Empty,
                Sex = (int)m.Sex,
                AttrStatus = m.AttrStatus.ToString(),
                HeadImgUrl = m.HeadImgUrl ?? string.Empty,
                IsFriend = friend,
                Wxh = wxh
            };
        }

        private webwxbatchgetcontactData BatchGetContact(List<List_webwxbatchgetcontact> list)
        {
            return Post<webwxbatchgetcontactData>(Cgi + "webwxbatchgetcontact?type=ex&r=" + Now() + "&pass_ticket=" + passTicket, new { BaseRequest = BaseRequest(), Count = list.Count, List = list });
        }

        private object BaseRequest()
        {
            // A uin that does not parse is sent as 0.
            long.TryParse(uin, out long number);
            return new { Uin = number, Sid = sid, Skey = skey, DeviceID = deviceId };
        }

        private T Get<T>(string url) where T : class
        {
            return Parse<T>(Request(url, null, null));
        }

        private T Post<T>(string url, object body) where T : class
        {
            return Parse<T>(PostJson(url, body));
        }

        private string PostJson(string url, object body)
        {
            return Request(url, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body)), "application/json;charset=UTF-8");
        }

        private static T Parse<T>(string text) where T : class
        {
            T result = JsonFormat.Str_To_Class<T>(text, out bool success);
            // Read by reflection, so any T without a BaseResponse property always fails here, as
            // does a reply whose Ret is not 0.
            BaseResponse response = (BaseResponse)typeof(T).GetProperty("BaseResponse")?.GetValue(result);
            if (!success || response == null || response.Ret != 0)
            {
                // Only the first 200 characters of the reply go into the message.
                throw new InvalidOperationException(typeof(T).Name + ": " + (text.Length > 200 ? text.Substring(0, 200) : text));
            }
            return result;
        }

        private string Request(string url, byte[] body, string contentType, int timeout = 15000)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url.StartsWith("http") ? url : baseUrl + url);
            request.CookieContainer = cookies;
            request.Timeout = timeout;
            request.ReadWriteTimeout = timeout;
            // Registered before anything is sent so Stop can abort it at any step; the finally
            // removes it whether the call succeeds or not.
            lock (pending)
            {
                pending.Add(request);
            }
            try
            {
                // A null body makes a GET; otherwise the bytes are sent as a POST with the given
                // content type.
                if (body != null)
                {
                    request.Method = "POST";
                    request.ContentType = contentType;
                    request.ContentLength = body.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(body, 0, body.Length);
                    }
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    // Read as UTF-8 whatever charset the response declares.
                    return reader.ReadToEnd();
                }
            }
            finally
            {
                lock (pending)
                {
                    pending.Remove(request);
                }
            }
        }

        private static string Tag(string xml, string name)
        {
            // Non-greedy, so it returns the first tag's text, or an empty string when the tag is
            // absent.
            return Regex.Match(xml, "<" + name + ">(.*?)</" + name + ">").Groups[1].Value;
        }

        private static long Now()
        {
            // Used as the cache-busting r and _ values and, complemented, as rr.
            return MyConvertClass.UNIX_TIMESTAMP_13(DateTime.Now);
        }
    }
}
