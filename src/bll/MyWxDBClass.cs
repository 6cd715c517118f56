using System.Collections.Generic;

namespace BRARITIA.bll
{
    public class MyWxDBClass
    {
        public class InviteInfo
        {
            public int TotalInviteNum;
            public int OutNum;
            public int ValidNum;
        }

        public class InviteRankingInfo
        {
            public string NicName;
            public InviteInfo Invite;
        }

        public class UserIntegralInfo
        {
            public int Integral;
            public int YsyIntagral;
            public int WqrIntegral;
            public int YqrOrderNum;
            public int WqrOrderNum;
            public int SxOrderNum;
        }

        public static void GetOrders(string sqlWhere, out List<MyInfoClass.OrderInfo> list) { list = new List<MyInfoClass.OrderInfo>(); }
        public static bool DelOrders(string ordernum, out string result) { result = string.Empty; return false; }
        public static bool DelOrders2(string ordernum, out string result) { result = string.Empty; return false; }
        public static bool DelAllOrders2(out string result) { result = string.Empty; return false; }
        public static bool EditOrders(string ordernum, string userid, out string result) { result = string.Empty; return false; }
        public static bool CheckUser(string uin, string nic, string wxh, out string userId, out string msg) { userId = "0"; msg = string.Empty; return false; }
        public static bool CheckGroup(string groupusername, out string groupId, out string msg) { groupId = "0"; msg = string.Empty; return false; }
        public static void UserBindOrders(string uin, int n1, int n2, int n3, int n4, int n5) { }
        public static void GetUserLastOrder4Nums(string uin, out List<string> list) { list = new List<string>(); }
        public static void EditUserLastOrder4Nums(string uin, List<string> list) { }
        public static void SaveOrderDT(bool flag) { }
        public static void UserTuiForUid(string uid, int integral) { }
        public static void UserSuccForUid(string uid, int integral) { }
        public static bool AddBWInfoForUserName(string username, bool isWhite) { return false; }
        public static void AddBWInfoForUin(string uin, string nicname, bool isWhite) { }
        public static void DelBWInfoForUin(string uin, bool isWhite) { }
        public static bool GetInvite(string uin, out InviteInfo info) { info = new InviteInfo(); return false; }
        public static bool GetInviteRanking(int top, int kind, out List<InviteRankingInfo> list, string groupusername) { list = new List<InviteRankingInfo>(); return false; }
        public static bool ClearInvite(string uin) { return false; }
        public static bool GetInvitee(string uin, out string inviter) { inviter = string.Empty; return false; }
        public static bool GetInviteeUin(string uin, out string inviterUin) { inviterUin = string.Empty; return false; }
        public static bool AddInviteByUserName(string inviterUserName, string inviteeUserName, string inviterWxh, string inviteeWxh, out string msg, string groupusername) { msg = string.Empty; return false; }
        public static bool GetUserOrderIntegral(string uin, out UserIntegralInfo info) { info = new UserIntegralInfo(); return false; }
        public static bool EditUserIntegral(string uin, int delta) { return false; }
        public static void GetIntegral(string uin, out int integral) { integral = 0; }
        public static void CheckIn(string uin, string nic, string wxh, out string msg) { msg = string.Empty; }
        public static bool ExchangeGift(string uin, string nic, string gid, int integral, string title, out string msg) { msg = string.Empty; return false; }
    }
}
