using System.Collections.Generic;
using BRARITIA.bll;
using BRARITIA.webtool;

namespace BRARITIA.manage
{
    public class HighCommission
    {
        public void getHighCommission(string goodsId, string pvId, double tkRate, string nick, MyCookieContainer cookie)
        {
        }

        public static List<MyInfoClass.AliGoodsInfo> SearchGoods(string key)
        {
            return new List<MyInfoClass.AliGoodsInfo>();
        }
    }
}
