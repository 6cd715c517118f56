/*
 * Holds the captured state and callbacks used by MyAnalysisMsgClass's message handling. Each
 * nested class keeps a few values and exposes either predicates for list searches or
 * object-parameter callbacks that send WeChat messages, write logs, queue group actions or remove
 * users. The predicates compare one captured key (Uin, UserName, group name or code name) with a
 * list item. Several callbacks read shared static state on MainForm and MyAnalysisMsgClass, such
 * as wx.GroupList, wx.ActionList and InviteList, and report through MyActionClass.SendWxMsg,
 * ShowLog and MyAnalysisMsgClass.DelUser.
 */
using BRARITIA.manage;
using BRARITIA.MyForm;
using BRARITIA.MyForm.manage;
using BRARITIA.webtool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

namespace BRARITIA.bll
{
	public partial class MyAnalysisMsgClass
	{
		/// <summary>
		/// Captures the user a command acts on: Uin identifies them in the black and white lists,
		/// UserName resolves their nickname, and msgusername is the chat that receives replies.
		/// </summary>
		private sealed class CommandTarget
		{
			public string Uin;

			public string UserName;

			public string msgusername;

			/// <summary>
			/// Sends two notices: msg8 with the fsa() placeholder replaced by the user's
			/// emoji-rendered nickname goes to msgusername, then fsb() + nickname + fsc() goes to
			/// the file helper chat. The object parameter is not read.
			/// </summary>
			public void SendRemovedNotice(object param0)
			{
				MyActionClass.SendWxMsg(Properties.Settings.Default.msg8.Replace(MyAnalysisMsgClass.fsa(), MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName))), msgusername);
				MyActionClass.SendWxMsg(MyAnalysisMsgClass.fsb() + MyConvertClass.GetEmoji(MyFindClass.User_UserNameToNicName(UserName)) + MyAnalysisMsgClass.fsc(), Properties.Settings.Default.filehelper);
			}

			/// <summary>
			/// Logs msg9 in red against this user and chat; the object parameter is not read.
			/// </summary>
			public void ShowRemoveFailed(object param0)
			{
				ShowLog.Show(0, Uin, MyFindClass.User_UserNameToNicName(UserName), Properties.Settings.Default.msg9, Color.Red, msgusername, UserName);
			}

			/// <summary>
			/// This and the three matchers below compare Uin only, so an entry with a different
			/// UserName but the same Uin still matches.
			/// </summary>
			public bool BlacklistCommandWhiteListMatch(MyInfoClass.BW_UserInfo bwuser)
			{
				return bwuser.Uin == Uin;
			}

			public bool BlacklistCommandBlackListMatch(MyInfoClass.BW_UserInfo bwuser)
			{
				return bwuser.Uin == Uin;
			}

			public bool WhitelistCommandBlackListMatch(MyInfoClass.BW_UserInfo bwuser)
			{
				return bwuser.Uin == Uin;
			}

			public bool WhitelistCommandWhiteListMatch(MyInfoClass.BW_UserInfo bwuser)
			{
				return bwuser.Uin == Uin;
			}
		}

		/// <summary>
		/// Matches GuideInfo entries whose UserName equals tempusername exactly; target carries the
		/// user the command came from.
		/// </summary>
		private sealed class UnsubscribeClosure
		{
			public CommandTarget target;

			public string tempusername;

			public bool IsUsersSubscription(MyInfoClass.GuideInfo gi)
			{
				return gi.UserName == tempusername;
			}
		}

		/// <summary>
		/// Same exact UserName match as UnsubscribeClosure, offered as two predicates with
		/// identical bodies.
		/// </summary>
		private sealed class SubscribeClosure
		{
			public CommandTarget target;

			public string tempusername;

			public bool IsUsersSubscription(MyInfoClass.GuideInfo gi)
			{
				return gi.UserName == tempusername;
			}

			public bool IsUsersSubscriptionToRenew(MyInfoClass.GuideInfo gi)
			{
				return gi.UserName == tempusername;
			}
		}

		private sealed class QrCodeCheckClosure
		{
			public string username;

			public MyInfoClass.wxDelUserInfo tempu;

			public string groupusername;

			public string msgid;

			/// <summary>
			/// Acts only when the image of msgid decodes to non-empty QR text. UserName and Uin are
			/// written into tempu before the whitelist check, so a whitelisted sender still leaves
			/// those two fields changed on the captured object.
			/// </summary>
			public void RemoveIfImageHasQrCode(object o)
			{
				string text = string.Empty;
				if (!string.IsNullOrEmpty(text = MyFindClass.QRCodeDecode(MainForm.wx.GetImage(msgid))))
				{
					tempu.UserName = username;
					tempu.Uin = MyFindClass.User_UserNameToUin(username);
					if (!MyFindClass.IsWhiteListUser(tempu.Uin))
					{
						tempu.NickName = MyFindClass.User_UserNameToNicName(username);
						tempu.Wxh = MyFindClass.User_UserNameToWxh(username);
						// The removal reason is built from jwz(), the nickname, fsd(), the decoded
						// QR text and fse(), in that order.
						tempu.Msg = MyAnalysisMsgClass.jwz() + MyConvertClass.GetEmoji(tempu.NickName) + MyAnalysisMsgClass.fsd() + text + MyAnalysisMsgClass.fse();
						tempu.Groupusername = groupusername;
						// DelUser receives a one-item list holding this user.
						MyAnalysisMsgClass.DelUser(new List<MyInfoClass.wxDelUserInfo>
						{
							tempu
						});
					}
				}
			}
		}

		/// <summary>
		/// Matches list entries by exact Uin equality.
		/// </summary>
		private sealed class UinClosure
		{
			public string uin;

			public bool HasUin(MyInfoClass.BW_UserInfo bwu)
			{
				return bwu.Uin == uin;
			}
		}

		private sealed class NewFriendClosure
		{
			public string yzusername;

			public string yznicname;

			/// <summary>
			/// Sends the msg13 welcome to the new contact, then, if auto-invite is on and groups
			/// are configured, queues an add-member action for the first eligible group.
			/// </summary>
			public void WelcomeAndInvite(object param0)
			{
				string text = string.Empty;
				text = Properties.Settings.Default.msg13;
				// An empty msg13 skips only the welcome; the group step still runs.
				if (text != string.Empty)
				{
					MyActionClass.SendWxMsg(text.Replace(MyAnalysisMsgClass.fsf(), MyConvertClass.GetEmoji(yznicname)), yzusername);
				}
				if (Properties.Settings.Default.autoyqjq && MainForm.AutoYqGroupList.Count > 0)
				{
					List<MyInfoClass.wxGroupInfo> list = new List<MyInfoClass.wxGroupInfo>();
					object syncRoot;
					// The lock is taken on the GroupList object itself and held only while
					// cloning, so the loop below walks a private copy.
					Monitor.Enter(syncRoot = MainForm.wx.GroupList);
					try
					{
						list = MyConvertClass.Clone(MainForm.wx.GroupList);
					}
					finally
					{
						Monitor.Exit(syncRoot);
					}
					string text2 = string.Empty;
					MyInfoClass.wxGroupInfo[] array = list.ToArray();
					foreach (MyInfoClass.wxGroupInfo wxGroupInfo in array)
					{
						// The first qualifying group wins. Example: A is listed with 500 members
						// and B is listed with 120; A fails because 500 is not below 500, so B is
						// chosen.
						if (!string.IsNullOrEmpty(wxGroupInfo.ChatRoomID) && MainForm.AutoYqGroupList.Contains(wxGroupInfo.ChatRoomID) && wxGroupInfo.MemberList.Count < 500)
						{
							text2 = wxGroupInfo.UserName;
							break;
						}
					}
					// With no qualifying group nothing is queued.
					if (text2 != string.Empty)
					{
						// The action is only appended to wx.ActionList here; Type 1 with the new
						// contact in UserNameList describes the member edit.
						MyInfoClass.wxActionInfo wxActionInfo = new MyInfoClass.wxActionInfo();
						wxActionInfo.ActionType = 1;
						wxActionInfo.AddTime = DateTime.Now;
						wxActionInfo.SendType = MyInfoClass.SendType.增删成员;
						MyInfoClass.wxActionInfo_edituser wxActionInfo_edituser = new MyInfoClass.wxActionInfo_edituser();
						wxActionInfo_edituser.GroupUserName = text2;
						wxActionInfo_edituser.Type = 1;
						wxActionInfo_edituser.UserNameList.Add(yzusername);
						wxActionInfo.ActionData = wxActionInfo_edituser;
						MainForm.wx.ActionList.Add(wxActionInfo);
					}
				}
			}
		}

		/// <summary>
		/// Scopes a removal batch to one group g; msg is the text reported on success or appended
		/// to the failure log.
		/// </summary>
		private sealed class DelUserGroupClosure
		{
			public string g;

			public string msg;

			public bool IsInGroup(MyInfoClass.wxDelUserInfo wxdui)
			{
				return wxdui.Groupusername == g;
			}

			public void ReportRemoved(object sender)
			{
				MyActionClass.SendWxMsg(msg, Properties.Settings.Default.filehelper);
			}

			public void ShowRemoveFailed(object sender)
			{
				ShowLog.Show(0, MyAnalysisMsgClass.fsg(), MyAnalysisMsgClass.fsh(), Properties.Settings.Default.msg9 + MyAnalysisMsgClass.fsi() + msg, Color.Red, g, string.Empty);
			}
		}

		private sealed class DelUserEntryClosure
		{
			public DelUserGroupClosure group;

			public MyInfoClass.wxDelUserInfo wxdui;

			/// <summary>
			/// True for a record of the same group and user whose time is at most 3 seconds old.
			/// Example: a record stamped 12:00:00 matches until 12:00:03, then stops.
			/// </summary>
			public bool IsRecentDuplicate(MyInfoClass.wxDelUserInfo du)
			{
				return du.Groupusername == group.g && du.UserName == wxdui.UserName && du.DateTime.AddSeconds(3.0) >= DateTime.Now;
			}
		}

		private sealed class CodeListClosure
		{
			public List<string> CodeList;

			/// <summary>
			/// Matches codes whose Name appears in CodeList, compared with List.Contains.
			/// </summary>
			public bool IsListedCode(MyCodeClass mc)
			{
				return CodeList.Contains(mc.Name);
			}
		}

		private sealed class HighCommissionClosure
		{
			public MyInfoClass.GuideInfo gi;

			/// <summary>
			/// The object parameter must be a boxed int index into gi.GoodsList; an index past the
			/// end does nothing.
			/// </summary>
			public void ApplyHighCommission(object sender)
			{
				int num = (int)sender;
				if (num < gi.GoodsList.Count)
				{
					// Goods with Dtk set are applied only when both Ty and Qq are false; goods
					// without Dtk are always applied.
					if (gi.GoodsList[num].Dtk)
					{
						if (!gi.GoodsList[num].Ty && !gi.GoodsList[num].Qq)
						{
							new HighCommission().ApplyHighCommission(gi.GoodsList[num].GoodsID, gi.GoodsList[num].PvId, gi.GoodsList[num].TkRate, gi.GoodsList[num].Nick, MainForm.AliCookie);
						}
					}
					else
					{
						new HighCommission().ApplyHighCommission(gi.GoodsList[num].GoodsID, gi.GoodsList[num].PvId, gi.GoodsList[num].TkRate, gi.GoodsList[num].Nick, MainForm.AliCookie);
					}
				}
			}
		}

		private sealed class ContactDataClosure
		{
			public MyConvertDataClass mycd;
		}

		private sealed class InviteClosure
		{
			public MyInviteInfoClass mi;
		}

		/// <summary>
		/// Links one invite record (inviteHolder.mi) to the contact store (contactData.mycd); mit
		/// is the InviteList entry to reset when recording fails.
		/// </summary>
		private sealed class InviteDetailsClosure
		{
			public InviteClosure inviteHolder;

			public ContactDataClosure contactData;

			public MyInviteInfoClass mit;

			/// <summary>
			/// A null payload does nothing. Otherwise the contacts are merged first, so the
			/// following wxh and nickname lookups can resolve the two users.
			/// </summary>
			public void OnDetailsReceived(object sender)
			{
				webwxbatchgetcontactData webwxbatchgetcontactData = (webwxbatchgetcontactData)sender;
				if (webwxbatchgetcontactData != null)
				{
					ShowLog.SystemShow(MyAnalysisMsgClass.jyh() + webwxbatchgetcontactData.ContactList.Length + MyAnalysisMsgClass.fsj(), MyAnalysisMsgClass.fsk(), MyAnalysisMsgClass.jyg());
					contactData.mycd.UpdateContacts(webwxbatchgetcontactData);
					if (string.IsNullOrEmpty(inviteHolder.mi.YqrWxh))
					{
						inviteHolder.mi.YqrWxh = MyFindClass.User_UserNameToWxh(inviteHolder.mi.UserName);
					}
					inviteHolder.mi.ByqrWxh = MyFindClass.User_UserNameToWxh(inviteHolder.mi.UserNameB);
					string text = string.Empty;
					string groupUserName = inviteHolder.mi.GroupUserName;
					string text2 = MyFindClass.User_UserNameToNicName(inviteHolder.mi.UserName);
					string text3 = MyFindClass.User_UserNameToNicName(inviteHolder.mi.UserNameB);
					// text receives an output value from the database call that is not used
					// afterwards.
					if (MyWxDBClass.AddInviteByUserName(inviteHolder.mi.UserName, inviteHolder.mi.UserNameB, inviteHolder.mi.YqrWxh, inviteHolder.mi.ByqrWxh, out text, groupUserName))
					{
						ShowLog.Show(MyAnalysisMsgClass.fsl() + MyConvertClass.GetEmoji(text2) + MyAnalysisMsgClass.fsm() + MyConvertClass.GetEmoji(text3) + MyAnalysisMsgClass.fsn(), Color.Green, groupUserName, inviteHolder.mi.UserName);
					}
					else if (inviteHolder.mi.ByqrWxh != string.Empty || inviteHolder.mi.YqrWxh == string.Empty)
					{
						for (int i = 0; i < MyAnalysisMsgClass.InviteList.Count; i++)
						{
							// Only this exact mit instance is matched, not an equal one.
							if (MyAnalysisMsgClass.InviteList[i] == mit)
							{
								MyAnalysisMsgClass.InviteList[i].Completed = false;
								break;
							}
						}
					}
				}
			}

			/// <summary>
			/// A failed detail fetch always marks mit not completed.
			/// </summary>
			public void OnDetailsFailed(object sender)
			{
				for (int i = 0; i < MyAnalysisMsgClass.InviteList.Count; i++)
				{
					if (MyAnalysisMsgClass.InviteList[i] == mit)
					{
						MyAnalysisMsgClass.InviteList[i].Completed = false;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Four predicates with identical bodies, each matching SendMsgInfo entries whose
		/// Groupusername equals s.
		/// </summary>
		private sealed class GroupSendClosure
		{
			public ContactDataClosure contactData;

			public string s;

			public bool IsForGroup(MyInfoClass.SendMsgInfo sm)
			{
				return sm.Groupusername == s;
			}

			public bool IsForGroup2(MyInfoClass.SendMsgInfo sm)
			{
				return sm.Groupusername == s;
			}

			public bool IsForGroup3(MyInfoClass.SendMsgInfo sm)
			{
				return sm.Groupusername == s;
			}

			public bool IsForGroup4(MyInfoClass.SendMsgInfo sm)
			{
				return sm.Groupusername == s;
			}
		}
	}
}
