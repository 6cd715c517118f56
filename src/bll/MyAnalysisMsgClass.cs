/*
 * Goes through each message in a sync batch and hands it, by its numeric MsgType, to handlers
 * defined elsewhere in this partial class. Text, image and type-49 messages also go to
 * CheckMsgLegal with a kind code. Several other types are only logged under a matching
 * DbClass.TxtType.
 */
using BRARITIA.webtool;
using static BRARITIA.bll.MyInfoClass;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BRARITIA.bll
{
	/// <summary>
	/// 消息解析类
	/// </summary>
	public partial class MyAnalysisMsgClass
	{
		private System.Threading.Thread GuideThread;
		/// <summary>
		/// 消息类
		/// </summary>
		/// <param name="webwxsyncdata"></param>
		public void AnalysisMsg(webwxsyncData webwxsyncdata, ref List<wxActionInfo> ActionList)
		{
			// A null sync object, a null list or an empty list returns at once; the null checks
			// run in order, so the list is never read on a null object.
			if (webwxsyncdata != null && webwxsyncdata.AddMsgList != null && webwxsyncdata.AddMsgList.Length >= 1)
			{
				AddMsgList[] array = webwxsyncdata.AddMsgList;
				foreach (AddMsgList msg in array)
				{
					// This is a separate if, outside the chain below, so a type 1 message gets the
					// command and legality checks and then matches no branch of the chain.
					if (msg.MsgType == 1L)
					{
						CheckCommand(msg.FromUserName, msg.ToUserName, msg.Content);
						// The third argument tells CheckMsgLegal the kind of message: 0 here, 1
						// for type 3 and 2 for type 49.
						CheckMsgLegal(msg.Content, msg.FromUserName, 0, msg.MsgId);
					}
					if (msg.MsgType == 10000L)
					{
						CheckContent(msg.FromUserName, msg.ToUserName, msg.Content);
					}
					else if (msg.MsgType == 3L)
					{
						DisTxtLog(msg.FromUserName, msg.ToUserName, msg.Content, msg.MsgId, DbClass.TxtType.text);
						CheckMsgLegal(msg.Content, msg.FromUserName, 1, msg.MsgId);
					}
					else if (msg.MsgType == 47L)
					{
						DisTxtLog(msg.FromUserName, msg.ToUserName, msg.Content, msg.MsgId, DbClass.TxtType.biaoqing);
					}
					else if (msg.MsgType == 49L)
					{
						DisTxtLog(msg.FromUserName, msg.ToUserName, msg.Content, msg.MsgId, DbClass.TxtType.geshitxt);
						CheckMsgLegal(msg.Content, msg.FromUserName, 2, msg.MsgId);
					}
					else if (msg.MsgType == 34L)
					{
						DisTxtLog(msg.FromUserName, msg.ToUserName, msg.Content, msg.MsgId, DbClass.TxtType.audio);
					}
					else if (msg.MsgType == 43L)
					{
						DisTxtLog(msg.FromUserName, msg.ToUserName, msg.Content, msg.MsgId, DbClass.TxtType.Video);
					}
					else if (msg.MsgType == 62L)
					{
						DisTxtLog(msg.FromUserName, msg.ToUserName, msg.Content, msg.MsgId, DbClass.TxtType.vmsg);
					}
					else if (msg.MsgType == 53L)
					{
						DisTxtLog(msg.FromUserName, msg.ToUserName, msg.Content, msg.MsgId, DbClass.TxtType.voip);
					}
					else if (msg.MsgType == 48L)
					{
						DisTxtLog(msg.FromUserName, msg.ToUserName, msg.Content, msg.MsgId, DbClass.TxtType.map);
					}
					else if (msg.MsgType == 37L)
					{
						// RecommendInfo must be non-null for a type 37 message, since its three
						// fields are read directly.
						CheckVerifyMsg(msg.FromUserName, msg.ToUserName, msg.Content, msg.RecommendInfo.UserName, msg.RecommendInfo.NickName, msg.RecommendInfo.Content, msg.Ticket);
					}
				}
			}
		}
	}
}
