using System;
using System.Collections.Generic;
using System.Threading;
using BRARITIA.manage;
using BRARITIA.MyForm.manage;
using BRARITIA.MyForm;

namespace BRARITIA.bll
{
    /// <summary>
    /// The workers and callbacks that the chat code starts: the invite worker, the goods-guide
    /// worker and the callbacks of the remove-member command.
    /// </summary>
    public partial class MyAnalysisMsgClass
    {
        public static List<MyInviteInfoClass> InviteList = new List<MyInviteInfoClass>();

        private static List<MyInfoClass.wxDelUserInfo> MyDelList = new List<MyInfoClass.wxDelUserInfo>();

        private Thread inviteThread;

        /// <summary>
        /// Invite worker: for each queued invite not yet handled, fetches the details of the
        /// inviter and the invitee through a queued action; InviteDetailsClosure records the invite when
        /// they arrive and clears Completed when it has to be tried again. The worker ends when
        /// nothing is left to try.
        /// </summary>
        private void InviteWorker()
        {
            while (true)
            {
                MyInviteInfoClass[] pending;
                lock (InviteList)
                {
                    pending = InviteList.FindAll(m => !m.Completed).ToArray();
                }
                if (pending.Length == 0)
                {
                    return;
                }
                foreach (MyInviteInfoClass invite in pending)
                {
                    invite.Completed = true;
                    InviteDetailsClosure callback = new InviteDetailsClosure
                    {
                        inviteHolder = new InviteClosure { mi = invite },
                        contactData = new ContactDataClosure { mycd = new MyConvertDataClass() },
                        mit = invite
                    };
                    MyInfoClass.wxActionInfo_getinfo data = new MyInfoClass.wxActionInfo_getinfo { GroupUserName = invite.GroupUserName };
                    data.UserNameList.Add(invite.UserName);
                    data.UserNameList.Add(invite.UserNameB);
                    MyInfoClass.wxActionInfo action = new MyInfoClass.wxActionInfo
                    {
                        ActionType = 1,
                        AddTime = DateTime.Now,
                        SendType = MyInfoClass.SendType.获取详细信息,
                        ActionData = data
                    };
                    action.ActionSuccess += callback.OnDetailsReceived;
                    action.ActionFail += callback.OnDetailsFailed;
                    MainForm.wx.ActionList.Add(action);
                }
                Thread.Sleep(3000);
            }
        }

        /// <summary>
        /// Goods-guide worker: a new subscription (State 1) gets the goods for its keyword from
        /// Alimama's product search and is sent item by item with SendGoods; the worker ends when
        /// no subscription is left (its caller starts it before it adds the subscription). The list is
        /// read and changed under its own lock, as the message thread adds to it meanwhile.
        /// </summary>
        private void GuideWorker()
        {
            do
            {
                MyInfoClass.GuideInfo[] guides;
                lock (MainForm.GuideList)
                {
                    guides = MainForm.GuideList.ToArray();
                }
                foreach (MyInfoClass.GuideInfo gi in guides)
                {
                    if (gi.State == 1)
                    {
                        gi.State = 999;
                        gi.GoodsList.Clear();
                        gi.GoodsList.AddRange(HighCommission.SearchGoods(gi.Key));
                        SendGoods(gi, 0);
                    }
                    else if (gi.State == 3)
                    {
                        lock (MainForm.GuideList)
                        {
                            MainForm.GuideList.Remove(gi);
                        }
                    }
                }
                Thread.Sleep(1000);
            }
            while (MainForm.GuideList.Count > 0);
        }

        /// <summary>
        /// Sends item index of a subscription, while a background thread applies for that item's
        /// higher-commission campaign (HighCommissionClosure); after the last one the subscription is done.
        /// </summary>
        private void SendGoods(MyInfoClass.GuideInfo gi, int index)
        {
            if (gi.State == 3)
            {
                return;
            }
            gi.Index = index;
            new Thread(new HighCommissionClosure { gi = gi }.ApplyHighCommission) { IsBackground = true }.Start(index);
            SendGoods(gi);
            if (index >= gi.GoodsList.Count)
            {
                gi.State = 3;
            }
        }

        /// <summary>
        /// Callbacks of the remove-member command. A removal's reply carries nothing, so the action
        /// hands on its own data (wxActionInfo_edituser), from which a CommandTarget is filled.
        /// </summary>
        private void DelUserSuccess(object obj)
        {
            DelUserCallback(obj).SendRemovedNotice(obj);
        }

        private void DelUserFail(object obj)
        {
            DelUserCallback(obj).ShowRemoveFailed(obj);
        }

        private static CommandTarget DelUserCallback(object obj)
        {
            MyInfoClass.wxActionInfo_edituser data = (MyInfoClass.wxActionInfo_edituser)obj;
            string username = data.UserNameList.Count > 0 ? data.UserNameList[0] : string.Empty;
            return new CommandTarget { UserName = username, Uin = MyFindClass.User_UserNameToUin(username), msgusername = data.GroupUserName };
        }
    }
}
