/*
 * Answers lookups and checks over contact state held on MainForm: the user list, the group list
 * with its member lists, and the manager, whitelist, monitor and keyword lists. Lookups on
 * wx.UserList and wx.GroupList lock the list, scan a ToArray snapshot and return the first match,
 * or an empty string, 0, false or an empty list when nothing matches. Incoming text goes through
 * CheckReplyContent, which filters by whitelist and monitored group and then asks ContentContains
 * whether a reply rule's key fits the text. NicContains applies the same key grammar to nicknames.
 * Name resolvers such as User_NicNameToUin search a group's members first and fall back to the
 * global user list.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Data.SQLite;
using ThoughtWorks.QRCode.Codec.Data;
using ThoughtWorks.QRCode.Codec;
using BRARITIA.MyForm;
using BRARITIA.webtool;

namespace BRARITIA.bll
{
    public class MyFindClass
    {
        //关键词回复对比
        public static void CheckReplyContent(string contentr, string username, string nicname, int type, string msgusername)
        {
            // Whitelisted senders get no automatic reply while the WithoutReplyWhitList setting is
            // on. The username is converted to a Uin first because WhiteList entries are matched
            // on Uin, and an unknown sender gives an empty Uin, which is then looked up as is.
            if (BRARITIA.Properties.Settings.Default.WithoutReplyWhitList && IsWhiteListUser(User_UserNameToUin(username)))
            {
                return;
            }

            string keysstr = string.Empty;
            // type selects the rule set: 0 uses the group reply rules and only for monitored
            // groups, 1 uses the friend reply rules, and any other value sends nothing.
            if (type == 0)
            {
                if (IsMonitorGroup(msgusername))
                {
                    MyInfoClass.ReplyContentInfo RCI;
                    // Rules are tried in list order on a snapshot, and only the first rule whose
                    // key matches sends a reply. Every "$" in the reply text is replaced by the
                    // sender's nickname, and the message goes back to msgusername.
                    foreach (MyInfoClass.ReplyContentInfo item in MyForm.MainForm.ReplyContentGroupList.ToArray())
                    {
                        RCI = item;
                        if (ContentContains(RCI.Key, contentr, out keysstr))
                        {
                            MyActionClass.SendWxMsg(RCI.ReplyContent.Replace("$", nicname), msgusername);
                            break;
                        }
                    }
                }
            }
            else if (type == 1)
            {
                MyInfoClass.ReplyContentInfo RCI;
                // Same first-match-wins loop as the group case, but over the friend rules and with
                // no monitor check.
                foreach (MyInfoClass.ReplyContentInfo item in MyForm.MainForm.ReplyContentFriendsList.ToArray())
                {
                    RCI = item;
                    if (ContentContains(RCI.Key, contentr, out keysstr))
                    {
                        MyActionClass.SendWxMsg(RCI.ReplyContent.Replace("$", nicname), msgusername);
                        break;
                    }
                }
            }
        }
        //内容关键词对比
        public static bool ContentContains(string key, string Content, out string keystr)
        {
            // keystr receives the key only when one of the marker branches matches. Branches are
            // tested in the order prefix, contains, suffix, and a key that takes none of them is
            // compared with Content for exact equality.
            keystr = string.Empty;
            bool flag = false;
            string keyss = string.Empty;
            Match m;

            // The switch has only a default section, so every key runs through the if-chain below.
            switch (key)
            {
                default:
                    if (key.EndsWith(""))
                    {
                        // Prefix form: the regex pulls the marked part out of the key, and
                        // Substring(1, Length - 2) drops its first and last characters to leave
                        // the bare fragment. An empty match or an empty fragment ends the check
                        // with false.
                        m = Regex.Match(key, "");
                        if (m != null && m.Success)
                        {
                            keyss = m.Value;
                            if (!string.IsNullOrEmpty(keyss))
                            {
                                keyss = keyss.Substring(1, keyss.Length - 2);
                            }
                            else
                            {
                                return flag;
                            }
                            if (string.IsNullOrEmpty(keyss))
                            {
                                return flag;
                            }
                            // When the fragment carries the nested marker, a second regex extracts
                            // a pattern from it, and the test becomes a regex over Content instead
                            // of a plain StartsWith.
                            if (keyss.EndsWith("") && keyss.Contains(""))
                            {
                                m = Regex.Match(keyss, "");
                                if (m == null||!m.Success)
                                {
                                    return flag;
                                }
                                keyss = m.Value;
                                // Backslashes in the extracted pattern are doubled before it goes
                                // into a character class behind a start-anchored negative
                                // lookahead. flag is set only when that match succeeds with a
                                // non-empty value, and a failed match ends the whole check with
                                // false.
                                m = Regex.Match(Content, @"^(?![" + keyss.Replace(@"\", @"\\") + "])");
                                if (m == null || !m.Success)
                                {
                                    return flag;
                                }
                                else if(!string.IsNullOrEmpty(m.Value))
                                {
                                    flag = true;
                                }
                            }
                            else
                            {
                                // Plain prefix test; string.StartsWith(string) compares using the
                                // current culture.
                                flag = Content.StartsWith(keyss);
                            }
                            if (flag)
                            {
                                keystr = key;
                                return flag;
                            }
                        }
                    }
                    else if (key.EndsWith(""))
                    {
                        // Contains form: the marked part loses its first and last characters the
                        // same way, and an empty result ends the check with false.
                        m = Regex.Match(key, "");
                        if (m != null && m.Success)
                        {
                            keyss = m.Value;
                            keyss = keyss.Substring(1, keyss.Length - 2);
                            if (string.IsNullOrEmpty(keyss))
                            {
                                return flag;
                            }
                            if (keyss.EndsWith("") && keyss.Contains(""))
                            {
                                keyss =Regex.Match(keyss, "").Value;
                                // The extracted pattern, with backslashes doubled, is wrapped in
                                // lazy ".*?" on both sides, so an occurrence anywhere in Content
                                // gives a non-empty match and sets flag.
                                flag = !string.IsNullOrEmpty(Regex.Match(Content, @".*?" + keyss.Replace(@"\", @"\\") + ".*?").Value);
                            }
                            else
                            {
                                // Plain substring test, ordinal and case-sensitive.
                                flag = Content.Contains(keyss);
                            }
                            if (flag)
                            {
                                keystr = key;
                                return flag;
                            }
                        }
                    }
                    else if (key.EndsWith(""))
                    {
                        // Suffix form: unlike the other two, the marked part keeps its delimiters
                        // when the nested marker is present. It is trimmed by Substring only in
                        // the plain case.
                        m = Regex.Match(key, "");
                        if (m != null && m.Success)
                        {
                            keyss = m.Value;
                            if (keyss.Contains("") && keyss.Contains(""))
                            {
                                keyss =Regex.Match(keyss, "").Value;
                                // In the nested case the pattern, anchored with "$", is matched
                                // against Content, and keyss becomes the matched text of Content
                                // itself, so an empty match returns false below.
                                keyss = Regex.Match(Content, ".*?" + keyss.Replace(@"\", @"\\") + "$").Value;
                                flag = !string.IsNullOrEmpty(keyss);
                            }
                            else
                            {
                                keyss = keyss.Substring(1, keyss.Length - 2);
                            }
                            if (string.IsNullOrEmpty(keyss))
                            {
                                return flag;
                            }
                            // flag is recomputed here in both cases, replacing any value from the
                            // regex step. In the nested case keyss is text taken from Content.
                            flag = Content.EndsWith(keyss);
                            if (flag)
                            {
                                keystr = key;
                                return flag;
                            }
                        }
                    }
                    else
                    {
                        // No marker branch applied, so the key must equal the whole content
                        // exactly. keystr stays empty even when this returns true.
                        if (key == Content)
                        {
                            flag = true;
                        }
                    }
                    break;
            }

            return flag;
        }
        /// <summary>
        /// The body is empty, so calling it stores nothing.
        /// </summary>
        public static void DBAddKey(string nicname,string remark,string wxh,string groupid,string groupnic)
        {
        }
        //获取指定用户昵称
        public static string DBGetKey(string username, string nicname, string remark, string groupid, string groupnic, string wxh)
        {
            // The identifier prefers the text after the last marker in the remark, and only then
            // the text after the last marker in the nickname. The remark wins when both contain
            // the marker.
            string key = string.Empty;
            if (!string.IsNullOrEmpty(remark) && remark.Contains(""))
            {
                key = remark.Substring(remark.LastIndexOf("") + 1);
            }
            else if (!string.IsNullOrEmpty(nicname) && nicname.Contains(""))
            {
                key = nicname.Substring(nicname.LastIndexOf("") + 1);
            }

            if (string.IsNullOrEmpty(key))
            {
                // Without a marked remark or nickname, the contact's Wxh from the user list is
                // used, and an unknown username gives an empty string.
                key =User_UserNameToWxh( username);
            }

            if (key != string.Empty)
            {
                return key;
            }
            else if (key == string.Empty && wxh == string.Empty)
            {
                // Only when no key was found and no wxh was passed is an identifier derived from
                // the group. With a group id it combines the id with MyConvertClass.md5 of id plus
                // nickname. Otherwise it combines md5 of the group nickname with a second md5 over
                // that hash plus the nickname, each call with argument 16.
                if (nicname != string.Empty && groupid != string.Empty)
                {
                    return "" + groupid + "" + MyConvertClass.md5(groupid + nicname, 16);
                }
                else if (nicname != string.Empty && groupnic != string.Empty)
                {
                    return "" + MyConvertClass.md5(groupnic, 16) + "" + MyConvertClass.md5(MyConvertClass.md5(groupnic, 16)+ nicname, 16);
                }
            }
            else if (wxh != string.Empty)
            {
                // A passed wxh is returned only when no key was found from remark, nickname or
                // user list.
                return wxh;
            }
            // Reached when nothing applied, for example an empty nickname, or no group id and no
            // group nickname, in the derived case.
            return string.Empty;
        }
        //订单状态的文字
        public static string OrderStateText(int state)
        {
            // Only the states 12, 13, 14 and 3 have text. Any other state returns an empty string.
            string result = string.Empty;
            switch (state)
            {
                case 12:
                    return "";
                case 13:
                    return "";
                case 14:
                   return "";
                case 3:
                    return "";
            }
            return result;
        }
        //通过ID获取群昵称
        public static string Group_IDToNicName(string groupid)
        {
            // Matches on ChatRoomID, not UserName, and returns the first such group's NickName or
            // an empty string.
            string nicname = string.Empty;
            lock (MainForm.wx.GroupList)
            {
                foreach (MyInfoClass.wxGroupInfo item in MainForm.wx.GroupList.ToArray())
                {
                    if (item.ChatRoomID == groupid)
                    {
                        return item.NickName;
                    }
                }
            }
            return nicname;
        }
        //通过wxid获取群ID
        public static string Group_UserNameToChatroomID(string username)
        {
            // Matches on the group's UserName and returns its ChatRoomID, the reverse direction of
            // Group_IDToNicName.
            string ChatRoomID = string.Empty;
            lock (MainForm.wx.GroupList)
            {
                foreach (MyInfoClass.wxGroupInfo item in MainForm.wx.GroupList.ToArray())
                {
                    if (item.UserName == username)
                    {
                        return item.ChatRoomID;
                    }
                }
            }
            return ChatRoomID;
        }
        //通过wxid获取群人数
        public static int Group_UserNameToCount(string username)
        {
            // Returns the size of the matched group's MemberList, so a missing group and an empty
            // member list both give 0.
            lock (MainForm.wx.GroupList)
            {
                foreach (MyInfoClass.wxGroupInfo item in MainForm.wx.GroupList.ToArray())
                {
                    if (item.UserName == username)
                    {
                        return item.MemberList.Count;
                    }
                }
            }
            return 0;
        }
        //通过wxid获取群昵称
        public static string Group_UserNameToNicName(string username)
        {
            // Same UserName match as Group_UserNameToChatroomID, returning the group's NickName.
            string nicname = string.Empty;
            lock (MainForm.wx.GroupList)
            {
                foreach (MyInfoClass.wxGroupInfo item in MainForm.wx.GroupList.ToArray())
                {
                    if (item.UserName == username)
                    {
                        return item.NickName;
                    }
                }
            }
            return nicname;
        }
        //通过群wxid获取群成员Uin
        public static List<string> Group_UserNameToUins(string groupusername)
        {
            // Only Uins longer than two characters are collected, so empty or short ones are
            // skipped. The list keeps member order and is empty when the group is not found.
            List<string> namelist = new List<string>();
            lock (MainForm.wx.GroupList)
            {
                foreach (MyInfoClass.wxGroupInfo item in MainForm.wx.GroupList.ToArray())
                {
                    if (item.UserName == groupusername)
                    {
                        MyInfoClass.wxUserInfo wxu;
                        foreach (MyInfoClass.wxUserInfo w in item.MemberList.ToArray())
                        {
                            wxu = w;
                            if (!string.IsNullOrEmpty(wxu.Uin) && wxu.Uin.Length > 2)
                            {
                                namelist.Add(wxu.Uin);
                            }
                        }
                        return namelist;
                    }
                }
            }
            return namelist;
        }
        //判断是否存在此群聊
        public static bool GroupCheckHave(string UserName)
        {
            // True as soon as any group's UserName equals the argument. The lock is held until the
            // method returns.
            lock (MainForm.wx.GroupList)
            {
                foreach (MyInfoClass.wxGroupInfo item in MainForm.wx.GroupList.ToArray())
                {
                    if (item.UserName == UserName)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        //通过群号判断群Uin是否已加载完
        public static bool HaveUin(string groupusername)
        {
            // Returns the matched group's IsSync flag, so a missing group and an unsynced one both
            // give false.
            lock (MainForm.wx.GroupList)
            {
                foreach (MyInfoClass.wxGroupInfo item in MainForm.wx.GroupList.ToArray())
                {
                    if (item.UserName == groupusername)
                    {
                        return item.IsSync;
                    }
                }
            }
            return false;
        }
        //判断你是否为该群创建者
        public static bool IsCreatMan(string username, string groupusername)
        {
            MyInfoClass.wxGroupInfo groupinfo;
            // The logged-in account, wxAction.wxUserName, counts as creator of every group without
            // any group lookup.
            if (webtool.wxAction.wxUserName == username)
            {
                return true;
            }
            lock (MainForm.wx.GroupList)
            {
                // Unlike the scanning lookups, Find runs on the live list while the lock is held.
                groupinfo = MainForm.wx.GroupList.Find(g => g.UserName == groupusername);
                // A missing group gives false. Ownership is decided first by OwnerUin, when
                // non-zero, whose decimal text must equal the user's Uin from the user list, and
                // then by ChatRoomOwner compared with the username.
                if (groupinfo == null)
                {
                    return false;
                }
                else if (groupinfo.OwnerUin != 0 && groupinfo.OwnerUin.ToString() == User_UserNameToUin(username))
                {
                    return true;
                }
                else if (groupinfo.ChatRoomOwner == username)
                {
                    return true;
                }
            }
            return false;
        }
        //判断是否为好友
        public static bool IsFriend(string username)
        {
            lock (MainForm.wx.UserList)
            {
                // Requires a UserName match and the IsFriend flag on the same entry.
                return MainForm.wx.UserList.FindIndex(wxu => wxu.UserName == username && wxu.IsFriend) >= 0;
            }
        }
        //通过用户wxid判断是否为群主或管理员
        public static int IsManage(string username,string grouproomid="")
        {
            // Levels: 3 for the logged-in account, 2 for a Uin in the global ManageList, 1 for a
            // GroupManageList entry with the same Uin and RoomID, and 0 otherwise. Checks run from
            // 3 down, so the highest applicable level is returned.
            if (username == webtool.wxAction.wxUserName)
            {
                return 3;
            }
            if (MainForm.ManageList.Contains(User_UserNameToUin(username)))
            {
                return 2;
            }
            // With the default empty grouproomid, only entries whose RoomID is empty can match.
            // User_UserNameToUin is evaluated again for each entry examined.
            if (MainForm.GroupManageList.FindIndex(wm => wm.Uin == User_UserNameToUin(username)&&wm.RoomID == grouproomid) >= 0)
            {
                return 1;
            }
            return 0;
        }
        //通过uin判断是否为群主或管理员
        public static int IsManage(string username,string uin, string grouproomid = "")
        {

            // Same levels as the overload above, but the caller supplies the Uin. No user-list
            // lookup is made, and the username is only compared with the logged-in account.
            if (username == webtool.wxAction.wxUserName)
            {
                return 3;
            }
            if (MainForm.ManageList.Contains(uin))
            {
                return 2;
            }
            if (MainForm.GroupManageList.FindIndex(wm => wm.Uin == uin && wm.RoomID == grouproomid) >= 0)
            {
                return 1;
            }
            return 0;
        }
        //判断该群聊是否为监控群
        public static bool IsMonitorGroup(string groupusername)
        {
            // Membership is by group UserName, and MonitorList is read without a lock.
            return MainForm.MonitorList.Contains(groupusername);
        }
        //判断是否为白名单用户
        public static bool IsWhiteListUser(string uin)
        {
            // Whitelist entries are matched on Uin only.
            lock (MainForm.WhiteList)
            {
                return MainForm.WhiteList.FindIndex(bwu => bwu.Uin == uin) >= 0;
            }
        }
        //敏感词检查
        public static bool MsgContains(string msg, out string key)
        {
            key = string.Empty;
            // Keywords are tried in list order, so the first listed keyword found as a substring
            // is the one reported in key.
            foreach (string item in MainForm.KeyWordList.ToArray())
            {
                if (msg.Contains(item))
                {
                    key = item;
                    return true;
                }
            }
            return false;
        }
        //敏感词昵称检测
        public static bool NicContains(string NicName, out string keystr)
        {
            keystr = string.Empty;
            // The nickname is passed through MyConvertClass.GetEmoji before matching, so keys are
            // compared against that converted form.
            NicName = MyConvertClass.GetEmoji(NicName);
            bool flag = false;
            string keyss = string.Empty;
            Match m;
            // Each NicKeyList entry goes through the same prefix, contains and suffix branches as
            // ContentContains. A failed or empty step moves on to the next key with continue
            // instead of ending the check. There is no exact-equality fallback, so a key that
            // takes none of the branches matches nothing.
            foreach (string key in MainForm.NicKeyList.ToArray())
            {
                switch (key)
                {
                    default:
                        if (key.EndsWith(""))
                        {
                            m = Regex.Match(key, "");
                            if (m != null && m.Success)
                            {
                                keyss = m.Value;
                                if (!string.IsNullOrEmpty(keyss))
                                {
                                    keyss = keyss.Substring(1, keyss.Length - 2);
                                }
                                else
                                {
                                    continue;
                                }
                                if (string.IsNullOrEmpty(keyss))
                                {
                                    continue;
                                }
                                if (keyss.EndsWith("") && keyss.Contains(""))
                                {
                                    m = Regex.Match(keyss, "");
                                    if (m == null||!m.Success)
                                    {
                                        continue;
                                    }
                                    keyss = m.Value;
                                    m = Regex.Match(NicName, @"^(?![" + keyss.Replace(@"\", @"\\") + "])");
                                    if (m == null || !m.Success)
                                    {
                                        continue;
                                    }
                                    else if (!string.IsNullOrEmpty(m.Value))
                                    {
                                        flag = true;
                                    }
                                }
                                else
                                {
                                    flag = NicName.StartsWith(keyss);
                                }
                                if (flag)
                                {
                                    keystr = key;
                                    return flag;
                                }
                            }
                        }
                        else if (key.EndsWith(""))
                        {
                            m = Regex.Match(key, "");
                            if (m != null && m.Success)
                            {
                                keyss = m.Value;
                                keyss = keyss.Substring(1, keyss.Length - 2);
                                if (string.IsNullOrEmpty(keyss))
                                {
                                    continue;
                                }
                                if (keyss.EndsWith("") && keyss.Contains(""))
                                {
                                    keyss = Regex.Match(keyss, "").Value;
                                    flag = !string.IsNullOrEmpty(Regex.Match(NicName, @".*?" + keyss.Replace(@"\", @"\\") + ".*?").Value);
                                }
                                else
                                {
                                    flag = NicName.Contains(keyss);
                                }
                                if (flag)
                                {
                                    keystr = key;
                                    return flag;
                                }
                            }
                        }
                        else if (key.EndsWith(""))
                        {
                            m = Regex.Match(key, "");
                            if (m != null && m.Success)
                            {
                                keyss = m.Value;
                                if (keyss.Contains("") && keyss.Contains(""))
                                {
                                    keyss = Regex.Match(keyss, "").Value;
                                    keyss = Regex.Match(NicName, ".*?" + keyss.Replace(@"\", @"\\") + "$").Value;
                                    flag = !string.IsNullOrEmpty(keyss);
                                }
                                else
                                {
                                    keyss = keyss.Substring(1, keyss.Length - 2);
                                }
                                if (string.IsNullOrEmpty(keyss))
                                {
                                    continue;
                                }
                                flag = NicName.EndsWith(keyss);
                                if (flag)
                                {
                                    keystr = key;
                                    return flag;
                                }
                            }
                        }
                        // This break leaves the switch only, so the foreach goes on to the next
                        // key.
                        break;
                }
            }
            // Every match returns early, so reaching this line means no key matched.
            return flag;
        }
        //特殊文本有效性检查
        public static bool PdSpecialWords(string Sendcontent)
        {
            // A special word counts only when it occurs at least three times. The count is the
            // length lost by removing every occurrence divided by the word length. Example: "abab
            // ab" with word "ab" shrinks from 7 to 1 character, (7 - 1) / 2 = 3, so the method
            // returns true.
            int yxtcs = 0;
            String tc;
            foreach (string w in MainForm.SpecialWordsList.ToArray())
            {
                tc = Sendcontent;
                yxtcs = ((tc.Length) - tc.Replace(w, string.Empty).Length) / w.Length;
                if (yxtcs >= 3)
                {
                    return true;
                }
            }
            return false;
        }
        //QR解码
        public static string QRCodeDecode(System.Drawing.Image img)
        {
            // A null image gives an empty string without decoding.
            if (img == null)
            {
                return string.Empty;
            }
            // Decoding runs on a Bitmap copy. Any exception from the decoder is swallowed and
            // leaves the empty result.
            Bitmap image = new Bitmap(img);
            string text = string.Empty;
            try
            {
                text = new QRCodeDecoder().decode(new QRCodeBitmapImage(image));
            }
            catch 
            {
                
            }
            
            if (image != null)
            {
                image.Dispose();
            }
            // The caller's image is disposed here as well as the copy, so the caller must not use
            // img after this call.
            if (img != null)
            {
                img.Dispose();
            }
            return text;
        }
        //通过昵称获得Uin
        public static string User_NicNameToUin(string nicname, string groupusername = "")
        {
            // The name is trimmed of SpecialSpace characters and ordinary spaces at both ends in a
            // fixed order. A name that trims to nothing returns empty before any lookup.
            string nam = nicname;
            nicname = nam.TrimEnd(MyConfigClass.SpecialSpace);
            nicname = nicname.TrimEnd(' ');
            nicname = nicname.TrimEnd(MyConfigClass.SpecialSpace);
            nicname = nicname.TrimEnd(MyConfigClass.SpecialSpace);
            nicname = nicname.TrimStart(' ');
            nicname = nicname.TrimStart(MyConfigClass.SpecialSpace);
            if (string.IsNullOrEmpty(nicname))
            {
                return string.Empty;
            }
            string uin = string.Empty;
            MyInfoClass.wxGroupInfo wxg;
            MyInfoClass.wxUserInfo wxu;
            // Without a group, the global user list is searched. RemarkName, DisplayName and
            // NickName are each trimmed the same way and compared, and the first user matching any
            // of the three gives its Uin.
            if (string.IsNullOrEmpty(groupusername))
            {
                lock (MainForm.wx.UserList)
                {
                    foreach (MyInfoClass.wxUserInfo item in MainForm.wx.UserList.ToArray())
                    {
                        wxu = item;
                        if (wxu.RemarkName.TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(' ').TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(MyConfigClass.SpecialSpace).TrimStart(' ').TrimStart(MyConfigClass.SpecialSpace) == nicname
                            || wxu.DisplayName.TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(' ').TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(MyConfigClass.SpecialSpace).TrimStart(' ').TrimStart(MyConfigClass.SpecialSpace) == nicname
                            || wxu.NickName.TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(' ').TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(MyConfigClass.SpecialSpace).TrimStart(' ').TrimStart(MyConfigClass.SpecialSpace) == nicname)
                        {
                            return wxu.Uin;
                        }
                    }
                }
                return uin;
            }
            else
            {
                lock (MainForm.wx.GroupList)
                {
                    // With a group, that group's members are searched first. MemberList is
                    // enumerated directly, not as a copy, and both loops stop at the first hit.
                    foreach (MyInfoClass.wxGroupInfo item in MainForm.wx.GroupList.ToArray())
                    {
                        wxg = item;
                        if (wxg.UserName == groupusername)
                        {
                            foreach (MyInfoClass.wxUserInfo m in wxg.MemberList)
                            {
                                if (m.RemarkName.TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(' ').TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(MyConfigClass.SpecialSpace).TrimStart(' ').TrimStart(MyConfigClass.SpecialSpace) == nicname
                                    || m.DisplayName.TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(' ').TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(MyConfigClass.SpecialSpace).TrimStart(' ').TrimStart(MyConfigClass.SpecialSpace) == nicname
                                    || m.NickName.TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(' ').TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(MyConfigClass.SpecialSpace).TrimStart(' ').TrimStart(MyConfigClass.SpecialSpace) == nicname)
                                {
                                    uin = m.Uin;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
                // If the group is missing or no member matched, the global user list is searched
                // as a fallback, so a same-named user outside the group can be returned.
                if(uin == string.Empty)
                {
                    lock (MainForm.wx.UserList)
                    {
                        foreach (MyInfoClass.wxUserInfo item in MainForm.wx.UserList.ToArray())
                        {
                            wxu = item;
                            if (wxu.RemarkName.TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(' ').TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(MyConfigClass.SpecialSpace).TrimStart(' ').TrimStart(MyConfigClass.SpecialSpace) == nicname
                                || wxu.DisplayName.TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(' ').TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(MyConfigClass.SpecialSpace).TrimStart(' ').TrimStart(MyConfigClass.SpecialSpace) == nicname
                                || wxu.NickName.TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(' ').TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(MyConfigClass.SpecialSpace).TrimStart(' ').TrimStart(MyConfigClass.SpecialSpace) == nicname)
                            {
                                return wxu.Uin;
                            }
                        }
                    }
                }
                return uin;
            }
        }
        //通过昵称获得UserName
        public static string User_NicNameToUserName(string nicname, string groupusername = "")
        {
            // Same trimming and search order as User_NicNameToUin, but returns UserName. The local
            // named uin holds a UserName here.
            string nam = nicname;
            nicname = nam.TrimEnd(MyConfigClass.SpecialSpace);
            nicname = nicname.TrimEnd(' ');
            nicname = nicname.TrimEnd(MyConfigClass.SpecialSpace);
            nicname = nicname.TrimEnd(MyConfigClass.SpecialSpace);
            nicname = nicname.TrimStart(' ');
            nicname = nicname.TrimStart(MyConfigClass.SpecialSpace);
            if (string.IsNullOrEmpty(nicname))
            {
                return string.Empty;
            }
            string uin = string.Empty;
            MyInfoClass.wxGroupInfo wxg;
            MyInfoClass.wxUserInfo wxu;
            if (string.IsNullOrEmpty(groupusername))
            {
                lock (MainForm.wx.UserList)
                {
                    foreach (MyInfoClass.wxUserInfo item in MainForm.wx.UserList.ToArray())
                    {
                        wxu = item;
                        if (wxu.RemarkName.TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(' ').TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(MyConfigClass.SpecialSpace).TrimStart(' ').TrimStart(MyConfigClass.SpecialSpace) == nicname
                            || wxu.DisplayName.TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(' ').TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(MyConfigClass.SpecialSpace).TrimStart(' ').TrimStart(MyConfigClass.SpecialSpace) == nicname
                            || wxu.NickName.TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(' ').TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(MyConfigClass.SpecialSpace).TrimStart(' ').TrimStart(MyConfigClass.SpecialSpace) == nicname)
                        {
                            return wxu.UserName;
                        }
                    }
                }
                return uin;
            }
            else
            {
                lock (MainForm.wx.GroupList)
                {
                    foreach (MyInfoClass.wxGroupInfo item in MainForm.wx.GroupList.ToArray())
                    {
                        wxg = item;
                        if (wxg.UserName == groupusername)
                        {
                            foreach (MyInfoClass.wxUserInfo m in wxg.MemberList)
                            {
                                if (m.RemarkName.TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(' ').TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(MyConfigClass.SpecialSpace).TrimStart(' ').TrimStart(MyConfigClass.SpecialSpace) == nicname
                                    || m.DisplayName.TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(' ').TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(MyConfigClass.SpecialSpace).TrimStart(' ').TrimStart(MyConfigClass.SpecialSpace) == nicname
                                    || m.NickName.TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(' ').TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(MyConfigClass.SpecialSpace).TrimStart(' ').TrimStart(MyConfigClass.SpecialSpace) == nicname)
                                {
                                    uin = m.UserName;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
                // Same fallback to the global user list when the group gave no match.
                if (uin == string.Empty)
                {
                    lock (MainForm.wx.UserList)
                    {
                        foreach (MyInfoClass.wxUserInfo item in MainForm.wx.UserList.ToArray())
                        {
                            wxu = item;
                            if (wxu.RemarkName.TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(' ').TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(MyConfigClass.SpecialSpace).TrimStart(' ').TrimStart(MyConfigClass.SpecialSpace) == nicname
                                || wxu.DisplayName.TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(' ').TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(MyConfigClass.SpecialSpace).TrimStart(' ').TrimStart(MyConfigClass.SpecialSpace) == nicname
                                || wxu.NickName.TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(' ').TrimEnd(MyConfigClass.SpecialSpace).TrimEnd(MyConfigClass.SpecialSpace).TrimStart(' ').TrimStart(MyConfigClass.SpecialSpace) == nicname)
                            {
                                return wxu.UserName;
                            }
                        }
                    }
                }
                return uin;
            }
        }
        //通过获得昵称Uin获得昵称
        public static string User_UinToNicName(string uin, string groupusername = "")
        {
            // Uins shorter than two characters are rejected before any lookup.
            if (string.IsNullOrEmpty(uin) || uin.Length < 2)
            {
                return string.Empty;
            }
            string nicname = string.Empty;
            if (string.IsNullOrEmpty(groupusername))
            {
                lock (MainForm.wx.UserList)
                {
                    foreach (MyInfoClass.wxUserInfo item in MainForm.wx.UserList.ToArray())
                    {
                        if (item.Uin == uin)
                        {
                            return item.NickName;
                        }
                    }
                }
                return nicname;
            }
            else
            {
                lock (MainForm.wx.GroupList)
                {
                    foreach (MyInfoClass.wxGroupInfo item in MainForm.wx.GroupList.ToArray())
                    {
                        // When the group exists but the Uin is not among its members, the result
                        // is empty. Unlike the nickname resolvers, there is no fallback to the
                        // user list.
                        if (item.UserName == groupusername)
                        {
                            foreach (MyInfoClass.wxUserInfo wxu in item.MemberList)
                            {
                                if (wxu.Uin == uin)
                                {
                                    return wxu.NickName;
                                }
                            }
                            return nicname;
                        }
                    }
                }
                return nicname;
            }
        }
        //通过获得昵称Uin获得UserName
        public static string User_UinToUserName(string uin, string groupusername = "")
        {
            // Same rules as User_UinToNicName, returning UserName instead of NickName.
            if (string.IsNullOrEmpty(uin) || uin.Length < 2)
            {
               return string.Empty;
            }
            string UserName = string.Empty;
            if (string.IsNullOrEmpty(groupusername))
            {
                lock (MainForm.wx.UserList)
                {
                    foreach (MyInfoClass.wxUserInfo item in MainForm.wx.UserList.ToArray())
                    {
                        if (item.Uin == uin)
                        {
                            return item.UserName;
                        }
                    }
                }
                return UserName;
            }
            else
            {
                lock (MainForm.wx.GroupList)
                {
                    foreach (MyInfoClass.wxGroupInfo item in MainForm.wx.GroupList.ToArray())
                    {
                        if (item.UserName == groupusername)
                        {
                            foreach (MyInfoClass.wxUserInfo wxu in item.MemberList)
                            {
                                if (wxu.Uin == uin)
                                {
                                    return wxu.UserName;
                                }
                            }
                            return UserName;
                        }
                    }
                }
                return UserName;
            }
        }
        //从按wxid查状态
        public static string User_UserNameToAttrStatus(string username)
        {
            // Returns the matched user's AttrStatus, or an empty string for an unknown username.
            string AttrStatus = string.Empty;
            lock (MainForm.wx.UserList)
            {
                foreach (MyInfoClass.wxUserInfo item in MainForm.wx.UserList.ToArray())
                {
                    if (item.UserName == username)
                    {
                        return item.AttrStatus;
                    }
                }
            }
            return AttrStatus;
        }
        //从按wxid查昵称
        public static string User_UserNameToNicName(string username)
        {
            string nicname = string.Empty;
            lock (MainForm.wx.UserList)
            {
                foreach (MyInfoClass.wxUserInfo item in MainForm.wx.UserList.ToArray())
                {
                    if (item.UserName == username)
                    {
                        return item.NickName;
                    }
                }
            }
            return nicname;
        }
        //通过wxid获取群内昵称
        public static string User_UserNameToNicNameInGroup(string username, string groupusername)
        {
            string nicname = string.Empty;
            lock (MainForm.wx.GroupList)
            {
                foreach (MyInfoClass.wxGroupInfo item in MainForm.wx.GroupList.ToArray())
                {
                    if (item.UserName == groupusername)
                    {
                        // Returns the NickName stored in that group's member list. A missing group
                        // or member gives an empty string with no user-list fallback.
                        foreach (MyInfoClass.wxUserInfo wxu in item.MemberList.ToArray())
                        {
                            if (wxu.UserName == username)
                            {
                                return wxu.NickName;
                            }
                        }
                        return nicname;
                    }
                }
            }
            return nicname;
        }
        //通过wxid获取性别
        public static int User_UserNameToSex(string username)
        {
            // An unknown user gives 0, the same value as a stored Sex of 0.
            lock (MainForm.wx.UserList)
            {
                foreach (MyInfoClass.wxUserInfo item in MainForm.wx.UserList.ToArray())
                {
                    if (item.UserName == username)
                    {
                        return item.Sex;
                    }
                }
            }
            return 0;
        }
        //从按wxid查Uin
        public static string User_UserNameToUin(string username)
        {
            // IsManage, IsCreatMan and CheckReplyContent use this to turn a username into a Uin.
            // An unknown username gives an empty string.
            string uin = string.Empty;
            lock (MainForm.wx.UserList)
            {
                foreach (MyInfoClass.wxUserInfo item in MainForm.wx.UserList.ToArray())
                {
                    if (item.UserName == username)
                    {
                        return item.Uin;
                    }
                }
            }
            return uin;
        }
        //从按wxid查wxh
        public static string User_UserNameToWxh(string username)
        {
            // Returns the stored Wxh. DBGetKey uses this as its fallback identifier.
            string wxh = string.Empty;
            lock (MainForm.wx.UserList)
            {
                foreach (MyInfoClass.wxUserInfo item in MainForm.wx.UserList.ToArray())
                {
                    if (item.UserName == username)
                    {
                        return item.Wxh;
                    }
                }
            }
            return wxh;
        }
        //通过微信号查询群列表
        public static List<string> User_WxhToGroupNicList( string Wxh)
        {
            List<string> GroupNicNameList = new List<string>();
            // The argument is resolved with User_UinToUserName, so it is matched against Uin
            // values in the user list. Every group is then scanned for a member with the resulting
            // UserName.
            if (!string.IsNullOrEmpty( Wxh))
            {
                string username = User_UinToUserName(Wxh, "");
                lock (MainForm.wx.GroupList)
                {
                    foreach (MyInfoClass.wxGroupInfo item in MainForm.wx.GroupList.ToArray())
                    {
                        foreach (MyInfoClass.wxUserInfo wxu in item.MemberList)
                        {
                            if (wxu.UserName == username)
                            {
                                // A group's nickname is added once per matching member entry, so
                                // duplicate entries produce duplicate names.
                                GroupNicNameList.Add(item.NickName);
                            }
                        }
                    }
                }
            }
            return GroupNicNameList;
        }
        //判断是否存在此用户
        public static bool UserCheckHave(string UserName)
        {
            // True as soon as any user entry's UserName matches.
            lock (MainForm.wx.UserList)
            {
                foreach (MyInfoClass.wxUserInfo item in MainForm.wx.UserList.ToArray())
                {
                    if (item.UserName == UserName)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
