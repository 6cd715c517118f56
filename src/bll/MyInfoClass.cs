/*
 * Defines a set of data-holder classes nested inside MyInfoClass, plus the SendType enum, that
 * carry goods, order, integral, gift, group and user records and queued chat actions between other
 * parts of the program. Most members are a private field behind a public get/set property with a
 * non-null default, so a new instance returns no null string or list unless a caller assigns one.
 * A few getters do more than return a field. MyDBUserInfo and UserInGroupInfo fill Groupid lazily
 * through MyFindClass, MyDBUserInfo.GetKey builds a key from other properties, and wxUserInfo may
 * trim NickName and fill Wxh on read, so reading those properties can change the object's state.
 * The [Serializable] types nest inside each other through lists, so the attribute has to stay on
 * each element type of a serializable container.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRARITIA.bll
{
    /// <summary>
    /// MyInfoClass has no members of its own and only encloses the types below, so code elsewhere
    /// refers to each of them as MyInfoClass.TypeName.
    /// </summary>
    public class MyInfoClass
    {
        /// <summary>
        /// Holds five independent figures, four money amounts as double and one click count as int,
        /// all starting at zero. Nothing here keeps them consistent with each other; for example,
        /// today's amount is not checked against this month's.
        /// </summary>
        public class AliEstimatesInfo
        {
            private double lastMonthEstimatesPrice = 0;

            public double LastMonthEstimatesPrice
            {
                get { return lastMonthEstimatesPrice; }
                set { lastMonthEstimatesPrice = value; }
            }

            private double thisMonthEstimatesPrice = 0;

            public double ThisMonthEstimatesPrice
            {
                get { return thisMonthEstimatesPrice; }
                set { thisMonthEstimatesPrice = value; }
            }

            private int todayClickNum = 0;

            public int TodayClickNum
            {
                get { return todayClickNum; }
                set { todayClickNum = value; }
            }

            private double todayEstimatesPrice = 0;

            public double TodayEstimatesPrice
            {
                get { return todayEstimatesPrice; }
                set { todayEstimatesPrice = value; }
            }

            private double yesterdayEstimatesPrice = 0;

            public double YesterdayEstimatesPrice
            {
                get { return yesterdayEstimatesPrice; }
                set { yesterdayEstimatesPrice = value; }
            }

        }
        /// <summary>
        /// Describes one goods item. Strings default to string.Empty, numbers to 0, and the four
        /// flags Dtk, Qq, State and Ty to false, so a partly filled record can be read without null
        /// checks.
        /// </summary>
        public class AliGoodsInfo
        {
            private string couponLink = string.Empty;

            public string CouponLink
            {
                get { return couponLink; }
                set { couponLink = value; }
            }

            private bool dtk = false;

            public bool Dtk
            {
                get { return dtk; }
                set { dtk = value; }
            }

            private string goodsID = string.Empty;

            public string GoodsID
            {
                get { return goodsID; }
                set { goodsID = value; }
            }

            private string goodsImgUrl = string.Empty;

            public string GoodsImgUrl
            {
                get { return goodsImgUrl; }
                set { goodsImgUrl = value; }
            }

            /// <summary>
            /// Money values in this class are double, so sums and equality tests are subject to
            /// binary rounding, unlike the decimal prices in OrderInfo and IntegralSettingInfo.
            /// </summary>
            private double goodsPrice = 0;

            public double GoodsPrice
            {
                get { return goodsPrice; }
                set { goodsPrice = value; }
            }

            private string goodsTitle = string.Empty;

            public string GoodsTitle
            {
                get { return goodsTitle; }
                set { goodsTitle = value; }
            }

            private double lastPrice = 0;

            public double LastPrice
            {
                get { return lastPrice; }
                set { lastPrice = value; }
            }

            private string nick = string.Empty;

            public string Nick
            {
                get { return nick; }
                set { nick = value; }
            }

            private string pvId = string.Empty;

            public string PvId
            {
                get { return pvId; }
                set { pvId = value; }
            }

            private bool qq = false;

            public bool Qq
            {
                get { return qq; }
                set { qq = value; }
            }

            private double quanPrice = 0;

            public double QuanPrice
            {
                get { return quanPrice; }
                set { quanPrice = value; }
            }

            /// <summary>
            /// Stored as a string rather than a number, so callers must parse it before sorting or
            /// comparing by quantity; the text is kept exactly as supplied.
            /// </summary>
            private string sellnum30 = string.Empty;

            public string Sellnum30
            {
                get { return sellnum30; }
                set { sellnum30 = value; }
            }

            private string shortLink = string.Empty;

            public string ShortLink
            {
                get { return shortLink; }
                set { shortLink = value; }
            }

            private bool state = false;

            public bool State
            {
                get { return state; }
                set { state = value; }
            }

            private string tkl = string.Empty;

            public string Tkl
            {
                get { return tkl; }
                set { tkl = value; }
            }

            /// <summary>
            /// A plain double with no range check, so the setter accepts negative values or values
            /// above any percentage limit.
            /// </summary>
            private double tkRate = 0;

            public double TkRate
            {
                get { return tkRate; }
                set { tkRate = value; }
            }

            private bool ty = false;

            public bool Ty
            {
                get { return ty; }
                set { ty = value; }
            }

        }
        /// <summary>
        /// Pairs a display name with a Uin string. Both default to string.Empty, and nothing checks
        /// that they belong to the same user.
        /// </summary>
        public class BW_UserInfo
        {
            private string nicName = string.Empty;

            public string NicName
            {
                get { return nicName; }
                set { nicName = value; }
            }

            private string uin = string.Empty;

            public string Uin
            {
                get { return uin; }
                set { uin = value; }
            }
        }
        /// <summary>
        /// Holds an identifier and four price-like doubles, all zero by default. No member derives
        /// one figure from another, so the caller has to keep them in step when one changes.
        /// </summary>
        public class CJ_DTK_Info
        {
            private string dtkID = string.Empty;
            public string DtkID
            {
                get
                {
                    return dtkID;
                }
                set
                {
                    dtkID = value;
                }
            }

            private double price = 0;
            public double Price
            {
                get
                {
                    return price;
                }
                set
                {
                    price = value;
                }
            }

            private double yhq_price = 0;

            public double Yhq_price
            {
                get { return yhq_price; }
                set { yhq_price = value; }
            }

            private double yjl = 0;

            public double Yjl
            {
                get { return yjl; }
                set { yjl = value; }
            }

            private double yuan_price = 0;

            public double Yuan_price
            {
                get { return yuan_price; }
                set { yuan_price = value; }
            }

        }
        /// <summary>
        /// Groups an exchange time, two identifiers, a title, an integral amount, a user's NicName
        /// and Uin, and an int State into one record. There is no validation between the fields.
        /// </summary>
        public class GiftExchangeInfo
        {
            /// <summary>
            /// Defaults to 1970-01-01 rather than DateTime.MinValue, so code that treats an unset
            /// time specially must compare against this same date.
            /// </summary>
            private DateTime exchangeTime = new DateTime(1970, 1, 1);

            public DateTime ExchangeTime
            {
                get { return exchangeTime; }
                set { exchangeTime = value; }
            }

            private string geid = string.Empty;

            public string Geid
            {
                get { return geid; }
                set { geid = value; }
            }

            private string giftTitle = string.Empty;

            public string GiftTitle
            {
                get { return giftTitle; }
                set { giftTitle = value; }
            }

            private int integral = 0;

            public int Integral
            {
                get { return integral; }
                set { integral = value; }
            }

            private string nicName = string.Empty;

            public string NicName
            {
                get { return nicName; }
                set { nicName = value; }
            }

            /// <summary>
            /// A plain int with no set of named values here; the setter stores any code a caller
            /// passes.
            /// </summary>
            private int state = 0;

            public int State
            {
                get { return state; }
                set { state = value; }
            }

            private string uin = string.Empty;

            public string Uin
            {
                get { return uin; }
                set { uin = value; }
            }

        }
        /// <summary>
        /// Integral and Num are plain ints with no lower bound, so a negative value is stored
        /// unchecked.
        /// </summary>
        public class GiftInfo
        {
            private string detail = string.Empty;

            public string Detail
            {
                get { return detail; }
                set { detail = value; }
            }

            private string gid = string.Empty;

            public string Gid
            {
                get { return gid; }
                set { gid = value; }
            }

            private int integral = 0;

            public int Integral
            {
                get { return integral; }
                set { integral = value; }
            }

            private int num = 0;

            public int Num
            {
                get { return num; }
                set { num = value; }
            }

            private string title = string.Empty;

            public string Title
            {
                get { return title; }
                set { title = value; }
            }

        }
        /// <summary>
        /// Keeps current-month and last-month income and order counts side by side for one group.
        /// The class never moves current values into the last-month fields, so a month change has
        /// to be handled by the caller.
        /// </summary>
        public class GroupIncomeInfo
        {
            private double curMonthIncome = 0;

            public double CurMonthIncome
            {
                get { return curMonthIncome; }
                set { curMonthIncome = value; }
            }

            private int curMonthOrderNum = 0;

            public int CurMonthOrderNum
            {
                get { return curMonthOrderNum; }
                set { curMonthOrderNum = value; }
            }

            private string groupID = string.Empty;

            public string GroupID
            {
                get { return groupID; }
                set { groupID = value; }
            }

            private string groupNic = string.Empty;

            public string GroupNic
            {
                get { return groupNic; }
                set { groupNic = value; }
            }

            private double lastMonthIncome = 0;

            public double LastMonthIncome
            {
                get { return lastMonthIncome; }
                set { lastMonthIncome = value; }
            }

            private int lastMonthOrderNum = 0;

            public int LastMonthOrderNum
            {
                get { return lastMonthOrderNum; }
                set { lastMonthOrderNum = value; }
            }
        }
        /// <summary>
        /// Bundles a list of AliGoodsInfo with an Index, a Key, two user names, a nickname and an
        /// int State.
        /// </summary>
        public class GuideInfo
        {
            /// <summary>
            /// The list starts empty rather than null, but the setter accepts null, so code that
            /// replaces it cannot assume it stays non-null.
            /// </summary>
            private List<AliGoodsInfo> goodsList = new List<AliGoodsInfo>();

            public List<AliGoodsInfo> GoodsList
            {
                get { return goodsList; }
                set { goodsList = value; }
            }

            /// <summary>
            /// Index is not checked against GoodsList.Count. A caller using it to pick an item must
            /// bound it first; with 3 goods, only 0 to 2 are valid.
            /// </summary>
            private int index = 0;

            public int Index
            {
                get { return index; }
                set { index = value; }
            }

            private string key = string.Empty;

            public string Key
            {
                get { return key; }
                set { key = value; }
            }

            private string msgUserName = string.Empty;

            public string MsgUserName
            {
                get { return msgUserName; }
                set { msgUserName = value; }
            }

            private string nicName = string.Empty;

            public string NicName
            {
                get { return nicName; }
                set { nicName = value; }
            }

            private int state = 0;

            public int State
            {
                get { return state; }
                set { state = value; }
            }

            private string userName = string.Empty;

            public string UserName
            {
                get { return userName; }
                set { userName = value; }
            }






        }
        /// <summary>
        /// Holds a price range as two decimals together with an integral amount. The class does not
        /// check that MinPrice is at most MaxPrice or that GiveIntegral is non-negative.
        /// </summary>
        public class IntegralSettingInfo
        {
            private int giveIntegral = 0;

            public int GiveIntegral
            {
                get { return giveIntegral; }
                set { giveIntegral = value; }
            }

            private decimal maxPrice = 0;

            public decimal MaxPrice
            {
                get { return maxPrice; }
                set { maxPrice = value; }
            }

            private decimal minPrice = 0;

            public decimal MinPrice
            {
                get { return minPrice; }
                set { minPrice = value; }
            }

        }
        /// <summary>
        /// Marked serializable because it is the element type of MyDBUserKeys.KeyCorrespondList.
        /// Binary serialization needs the attribute on every type in the object graph, so removing
        /// it here would make serializing a MyDBUserKeys throw.
        /// </summary>
        [Serializable]
        public class MyDBKeyCorrespondInfo
        {
            /// <summary>
            /// Starts at -1 rather than 0, so a fresh record can be told apart from one that was
            /// assigned index 0.
            /// </summary>
            private int index = -1;

            public int Index
            {
                get { return index; }
                set { index = value; }
            }

            private string key = string.Empty;

            public string Key
            {
                get { return key; }
                set { key = value; }
            }

            private string wxh = string.Empty;

            public string Wxh
            {
                get { return wxh; }
                set { wxh = value; }
            }
        }
        /// <summary>
        /// Serializable for the same reason as MyDBKeyCorrespondInfo, as the element type of
        /// MyDBUserKeys.Database. A field-based serializer such as BinaryFormatter copies the
        /// fields directly, so the lazy getters below do not run while the object is saved or
        /// loaded.
        /// </summary>
        [Serializable]
        public class MyDBUserInfo
        {
            private string groupid = string.Empty;

            public string Groupid
            {
                get
                {
                    // A null, empty or one-character value counts as missing. The getter then
                    // looks the id up from Groupusername and stores the result in the field, so
                    // later reads skip the lookup. If the lookup also yields fewer than two
                    // characters, every read repeats it.
                    if (String.IsNullOrEmpty(groupid) || groupid.Length < 2)
                    {
                        groupid = MyFindClass.Group_UserNameToChatroomID(Groupusername);
                    }
                    return groupid;
                }
                // Assigning a value of two or more characters bypasses the lookup entirely.
                // Assigning a shorter value only defers the lookup to the next read.
                set { groupid = value; }
            }

            private string groupnicname = string.Empty;

            public string Groupnicname
            {
                get { return groupnicname; }
                set { groupnicname = value; }
            }

            private string groupusername = string.Empty;

            public string Groupusername
            {
                get { return groupusername; }
                set { groupusername = value; }
            }

            private string headimgmd5 = string.Empty;

            public string Headimgmd5
            {
                get { return headimgmd5; }
                set { headimgmd5 = value; }
            }

            /// <summary>
            /// Shared by GetKey and Mykey. GetKey writes this field when it builds a hashed key,
            /// and Mykey returns whatever was written last, so Mykey stays empty until GetKey takes
            /// a hashing branch or a caller sets it.
            /// </summary>
            private string mykey = string.Empty;

            public string GetKey
            {
                get
                {
                    // The branch order sets the priority. A non-empty Wxh is returned as it is,
                    // and it is not copied into mykey.
                    if (this.Wxh != string.Empty)
                    {
                        return this.Wxh;
                    }
                    else if (this.Nicname != string.Empty && this.Groupid != string.Empty)
                    {
                        // Reading Groupid here may trigger its lookup. The key is a
                        // StringDecrypter prefix followed by MyConvertClass.md5, called with 32,
                        // of Groupid then Nicname. For Groupid 123 and Nicname Bob the hashed text
                        // is 123Bob, so the same pair always yields the same key.
                        mykey = BRARITIA.MyForm.J_BackIntegralSettingForm.StringDecrypter("ZXQyXw==") + MyConvertClass.md5(this.Groupid + this.Nicname, 32);
                        return mykey;
                    }
                    else if (this.Nicname != string.Empty && this.Groupnicname != string.Empty)
                    {
                        // Reached only when Nicname is set and Groupid comes back empty. It hashes
                        // Groupnicname then Nicname behind its own StringDecrypter prefix, so
                        // renaming the group changes the key produced here.
                        mykey = BRARITIA.MyForm.J_BackIntegralSettingForm.StringDecrypter("") + MyConvertClass.md5(this.Groupnicname + this.Nicname, 32);
                        return mykey;
                    }
                    else
                    {
                        // With no usable data it returns empty and leaves mykey as it was, so
                        // Mykey may still hold an older key.
                        return string.Empty;
                    }
                }
                // The setter writes mykey, but the getter never reads mykey, so a value set here
                // shows up only through Mykey.
                set { mykey = value; }
            }

            public string Mykey
            {
                get { return mykey; }
                set { mykey = value; }
            }


            private string nicname = string.Empty;

            public string Nicname
            {
                get { return nicname; }
                set { nicname = value; }
            }

            private string username = string.Empty;

            public string Username
            {
                get { return username; }
                set { username = value; }
            }

            private string wxh = string.Empty;

            public string Wxh
            {
                get { return wxh; }
                set { wxh = value; }
            }

        }
        /// <summary>
        /// Holds two lists that are persisted together. Both start empty, and because both element
        /// types are [Serializable], the whole object can be serialized as one graph. Nothing here
        /// links a MyDBKeyCorrespondInfo entry to a MyDBUserInfo entry; callers match them by Key
        /// or Wxh themselves.
        /// </summary>
        [Serializable]
        public class MyDBUserKeys
        {
            private List<MyDBUserInfo> database = new List<MyDBUserInfo>();

            public List<MyDBUserInfo> Database
            {
                get { return database; }
                set { database = value; }
            }

            private List<MyDBKeyCorrespondInfo> keyCorrespondList = new List<MyDBKeyCorrespondInfo>();

            public List<MyDBKeyCorrespondInfo> KeyCorrespondList
            {
                get { return keyCorrespondList; }
                set { keyCorrespondList = value; }
            }

        }
        /// <summary>
        /// Serializable record of a group id, group nickname and Pid, all strings that default to
        /// empty. Unlike MyDBUserInfo, its Groupid getter does no lookup and returns exactly what
        /// was set.
        /// </summary>
        [Serializable]
        public class MyDGGroupInfo
        {
            private string groupid = string.Empty;

            public string Groupid
            {
                get { return groupid; }
                set { groupid = value; }
            }

            private string groupnicname = string.Empty;

            public string Groupnicname
            {
                get { return groupnicname; }
                set { groupnicname = value; }
            }

            private string pid = string.Empty;

            public string Pid
            {
                get { return pid; }
                set { pid = value; }
            }

        }
        /// <summary>
        /// Price and Yj are decimal while Yjbl is double, so C# needs an explicit conversion to
        /// combine them in one expression.
        /// </summary>
        public class OrderInfo
        {
            /// <summary>
            /// Uses the same 1970-01-01 default as GiftExchangeInfo.ExchangeTime, so both can be
            /// tested for an unset value in the same way.
            /// </summary>
            private DateTime createTime = new DateTime(1970, 1, 1);

            public DateTime CreateTime
            {
                get { return createTime; }
                set { createTime = value; }
            }

            private string goodsID = string.Empty;

            public string GoodsID
            {
                get { return goodsID; }
                set { goodsID = value; }
            }

            private string groupNic = string.Empty;

            public string GroupNic
            {
                get { return groupNic; }
                set { groupNic = value; }
            }

            private string groupRoomID = string.Empty;

            public string GroupRoomID
            {
                get { return groupRoomID; }
                set { groupRoomID = value; }
            }


            private int integral = 0;

            public int Integral
            {
                get { return integral; }
                set { integral = value; }
            }

            private string nicName = string.Empty;

            public string NicName
            {
                get { return nicName; }
                set { nicName = value; }
            }

            private string orderNum = string.Empty;

            public string OrderNum
            {
                get { return orderNum; }
                set { orderNum = value; }
            }

            private string orderTitle = string.Empty;

            public string OrderTitle
            {
                get { return orderTitle; }
                set { orderTitle = value; }
            }

            private decimal price = 0;

            public decimal Price
            {
                get { return price; }
                set { price = value; }
            }

            /// <summary>
            /// An int status with no named values here; the setter stores anything it is given.
            /// </summary>
            private int state = 0;

            public int State
            {
                get
                {
                    return state;
                }
                set { state = value; }
            }

            private string uin = string.Empty;

            public string Uin
            {
                get { return uin; }
                set { uin = value; }
            }

            private decimal yj = 0;

            public decimal Yj
            {
                get { return yj; }
                set { yj = value; }
            }

            private double yjbl = 0;

            public double Yjbl
            {
                get { return yjbl; }
                set { yjbl = value; }
            }

        }
        /// <summary>
        /// Collects per-user counters. AllIntegral, Integral, WqrIntegral and YsyIntegral are
        /// separate fields, and the class keeps no sum among them, so a caller that changes one
        /// must update the related ones itself.
        /// </summary>
        public class OrderUserInfo
        {
            private int allIntegral = 0;

            public int AllIntegral
            {
                get { return allIntegral; }
                set { allIntegral = value; }
            }

            private int integral = 0;

            public int Integral
            {
                get { return integral; }
                set { integral = value; }
            }

            private string nicName = string.Empty;

            public string NicName
            {
                get { return nicName; }
                set { nicName = value; }
            }

            /// <summary>
            /// Starts as an empty list; the setter accepts any list, including null.
            /// </summary>
            private List<string> orderNum4List = new List<string>();

            public List<string> OrderNum4List
            {
                get { return orderNum4List; }
                set { orderNum4List = value; }
            }

            private string uid = string.Empty;

            public string Uid
            {
                get { return uid; }
                set { uid = value; }
            }

            private string uin = string.Empty;

            public string Uin
            {
                get { return uin; }
                set { uin = value; }
            }

            private int wqrIntegral = 0;

            public int WqrIntegral
            {
                get { return wqrIntegral; }
                set { wqrIntegral = value; }
            }

            private int wqrOrderNum = 0;

            public int WqrOrderNum
            {
                get { return wqrOrderNum; }
                set { wqrOrderNum = value; }
            }

            private string wxh = string.Empty;

            public string Wxh
            {
                get { return wxh; }
                set { wxh = value; }
            }

            private int yqrOrderNum = 0;

            public int YqrOrderNum
            {
                get { return yqrOrderNum; }
                set { yqrOrderNum = value; }
            }

            private int ysyIntegral = 0;

            public int YsyIntegral
            {
                get { return ysyIntegral; }
                set { ysyIntegral = value; }
            }
        }
        /// <summary>
        /// Serializable key and reply pair. The class does not enforce unique keys, so a collection
        /// of these can hold duplicates.
        /// </summary>
        [Serializable]
        public class ReplyContentInfo
        {
            private string key = string.Empty;

            public string Key
            {
                get { return key; }
                set { key = value; }
            }

            private string replyContent = string.Empty;

            public string ReplyContent
            {
                get { return replyContent; }
                set { replyContent = value; }
            }


        }
        /// <summary>
        /// Per-room reply settings with non-trivial defaults: Open starts true, InNum starts at 5
        /// and Content comes from a setting, so a new instance is already configured before any
        /// caller sets it.
        /// </summary>
        public class replyGroupInfo
        {
            /// <summary>
            /// Read from the application setting msg12 when each object is created, so later
            /// changes to that setting do not reach instances that already exist.
            /// </summary>
            private string content = BRARITIA.Properties.Settings.Default.msg12;

            public string Content
            {
                get { return content; }
                set { content = value; }
            }

            private bool dsrAuto = false;

            public bool DsrAuto
            {
                get { return dsrAuto; }
                set { dsrAuto = value; }
            }

            private int inNum = 5;

            public int InNum
            {
                get { return inNum; }
                set { inNum = value; }
            }

            private bool open = true;

            public bool Open
            {
                get { return open; }
                set { open = value; }
            }

            private string roomID = string.Empty;

            public string RoomID
            {
                get { return roomID; }
                set { roomID = value; }
            }

        }
        /// <summary>
        /// Pairs a group user name with a message text; nothing here sends or validates the
        /// message.
        /// </summary>
        public class SendMsgInfo
        {
            private string groupusername = string.Empty;

            public string Groupusername
            {
                get { return groupusername; }
                set { groupusername = value; }
            }

            private string msg = string.Empty;

            public string Msg
            {
                get { return msg; }
                set { msg = value; }
            }
        }
        /// <summary>
        /// Serializable because wxUserInfo.InGroupList holds it. Its Groupid getter has the same
        /// lazy lookup as MyDBUserInfo.Groupid.
        /// </summary>
        [Serializable]
        public class UserInGroupInfo
        {
            private string groupid = string.Empty;

            public string Groupid
            {
                get
                {
                    // A null, empty or one-character groupid is replaced by the lookup result and
                    // cached, so Groupusername has to be set before Groupid is first read, or the
                    // lookup runs with an empty name.
                    if (String.IsNullOrEmpty(groupid) || groupid.Length < 2)
                    {
                        groupid = MyFindClass.Group_UserNameToChatroomID(Groupusername);
                    }
                    return groupid;
                }
                set { groupid = value; }
            }

            private string groupnic = string.Empty;

            public string Groupnic
            {
                get { return groupnic; }
                set { groupnic = value; }
            }

            private string groupusername = string.Empty;

            public string Groupusername
            {
                get { return groupusername; }
                set { groupusername = value; }
            }
        }
        /// <summary>
        /// Describes one queued chat action: its kind as ActionType and SendType, an untyped
        /// payload, two counters, two timestamps, and callbacks for success and failure.
        /// </summary>
        public class wxActionInfo
        {
            /// <summary>
            /// Typed as object, so the consumer must cast it back to the type the producer stored.
            /// Nothing here checks the payload against SendType.
            /// </summary>
            private object actionData = null;

            public object ActionData
            {
                get { return actionData; }
                set { actionData = value; }
            }

            /// <summary>
            /// An int kept alongside the SendType enum; nothing here keeps the two in agreement.
            /// </summary>
            private int actionType = 0;

            public int ActionType
            {
                get { return actionType; }
                set { actionType = value; }
            }

            /// <summary>
            /// Both timestamps take DateTime.Now in field order when the object is built, so
            /// ProcesssingTime holds the construction time until a caller updates it.
            /// </summary>
            private DateTime addTime = DateTime.Now;

            public DateTime AddTime
            {
                get { return addTime; }
                set { addTime = value; }
            }

            private int num = 0;

            public int Num
            {
                get { return num; }
                set { num = value; }
            }

            private DateTime processsingTime = DateTime.Now;

            public DateTime ProcesssingTime
            {
                get { return processsingTime; }
                set { processsingTime = value; }
            }



            /// <summary>
            /// Result and Num are plain ints that start at 0. The class gives their values no
            /// meaning and no bounds.
            /// </summary>
            private int result = 0;

            public int Result
            {
                get { return result; }
                set { result = value; }
            }

            /// <summary>
            /// Initialized explicitly because default(SendType) would be 0, and no SendType member
            /// has the value 0, since the enum starts at 1.
            /// </summary>
            private SendType sendType = SendType.未定义;

            public SendType SendType
            {
                get { return sendType; }
                set { sendType = value; }
            }

            /// <summary>
            /// Public delegate fields that stay null until assigned, so invoking either one without
            /// a null check throws NullReferenceException.
            /// </summary>
            public MyDelegateClass.DelegateActionSuccess<object> ActionSuccess;
            public MyDelegateClass.DelegateActionFail<object> ActionFail;

        }
        /// <summary>
        /// Pairs a UserName with a NickName, both empty by default.
        /// </summary>
        public class wxActionInfo_editgroupname
        {
            private string nickName = string.Empty;

            public string NickName
            {
                get { return nickName; }
                set { nickName = value; }
            }

            private string userName = string.Empty;

            public string UserName
            {
                get { return userName; }
                set { userName = value; }
            }
        }
        public class wxActionInfo_editremark
        {
            private string remarkName = string.Empty;

            public string RemarkName
            {
                get { return remarkName; }
                set { remarkName = value; }
            }

            private string userName = string.Empty;

            public string UserName
            {
                get { return userName; }
                set { userName = value; }
            }
        }
        /// <summary>
        /// Pairs a group user name with a list of user names and an int Type. The values Type may
        /// take are not defined here.
        /// </summary>
        public class wxActionInfo_edituser
        {
            private string groupUserName = string.Empty;

            public string GroupUserName
            {
                get { return groupUserName; }
                set { groupUserName = value; }
            }

            private int type = 0;

            public int Type
            {
                get { return type; }
                set { type = value; }
            }

            /// <summary>
            /// Starts empty, and the class allows it to stay empty.
            /// </summary>
            private List<string> userNameList = new List<string>();

            public List<string> UserNameList
            {
                get { return userNameList; }
                set { userNameList = value; }
            }


        }
        /// <summary>
        /// Holds UserNameList of plain names and UserInfoList of name and room pairs, plus
        /// LastUserName and Type. Nothing keeps the two lists the same length or in the same order.
        /// </summary>
        public class wxActionInfo_getinfo
        {
            private string groupUserName = string.Empty;

            public string GroupUserName
            {
                get { return groupUserName; }
                set { groupUserName = value; }
            }

            private string lastUserName = string.Empty;

            public string LastUserName
            {
                get { return lastUserName; }
                set { lastUserName = value; }
            }

            private int type = 0;

            public int Type
            {
                get { return type; }
                set { type = value; }
            }

            /// <summary>
            /// Its elements are wxActionInfo_getinfo_userinfo records, which are serializable even
            /// though this class is not.
            /// </summary>
            private List<wxActionInfo_getinfo_userinfo> userInfoList = new List<wxActionInfo_getinfo_userinfo>();

            public List<wxActionInfo_getinfo_userinfo> UserInfoList
            {
                get { return userInfoList; }
                set { userInfoList = value; }
            }

            private List<string> userNameList = new List<string>();

            public List<string> UserNameList
            {
                get { return userNameList; }
                set { userNameList = value; }
            }


        }
        /// <summary>
        /// Serializable, unlike its container wxActionInfo_getinfo. The explicit parameterless
        /// constructor does nothing beyond the field initializers.
        /// </summary>
        [Serializable]
        public class wxActionInfo_getinfo_userinfo
        {
            public wxActionInfo_getinfo_userinfo()
            {

            }

            private string encryChatRoomId = string.Empty;

            public string EncryChatRoomId
            {
                get { return encryChatRoomId; }
                set { encryChatRoomId = value; }
            }

            private string userName = string.Empty;

            public string UserName
            {
                get { return userName; }
                set { userName = value; }
            }
        }
        /// <summary>
        /// Keeps Content and ImagePath side by side with an int Type and two user names. The class
        /// requires neither Content nor ImagePath to be filled.
        /// </summary>
        public class wxActionInfo_send
        {
            private string content = string.Empty;

            public string Content
            {
                get { return content; }
                set { content = value; }
            }

            private string fromUserName = string.Empty;

            public string FromUserName
            {
                get { return fromUserName; }
                set { fromUserName = value; }
            }

            private string imagePath = string.Empty;

            public string ImagePath
            {
                get { return imagePath; }
                set { imagePath = value; }
            }

            private string toUserName = string.Empty;

            public string ToUserName
            {
                get { return toUserName; }
                set { toUserName = value; }
            }

            private int type = 0;

            public int Type
            {
                get { return type; }
                set { type = value; }
            }


        }
        /// <summary>
        /// Carries a single UserName, empty by default.
        /// </summary>
        public class wxActionInfo_statusnotify
        {
            private string userName = string.Empty;

            public string UserName
            {
                get { return userName; }
                set { userName = value; }
            }
        }
        /// <summary>
        /// Pairs a UserName with a Ticket string, both empty by default.
        /// </summary>
        public class wxActionInfo_verifymsg
        {
            private string ticket = string.Empty;

            public string Ticket
            {
                get { return ticket; }
                set { ticket = value; }
            }

            private string userName = string.Empty;

            public string UserName
            {
                get { return userName; }
                set { userName = value; }
            }
        }
        /// <summary>
        /// Pairs a UserName with an OP string; OP is not restricted to any set of values here.
        /// </summary>
        public class wxActionInfo_zd
        {
            private string oP = string.Empty;

            public string OP
            {
                get { return oP; }
                set { oP = value; }
            }

            private string userName = string.Empty;

            public string UserName
            {
                get { return userName; }
                set { userName = value; }
            }


        }
        /// <summary>
        /// A record about one user in a group, with a message text. DateTime defaults to the
        /// construction time rather than a fixed date.
        /// </summary>
        public class wxDelUserInfo
        {
            private DateTime dateTime = DateTime.Now;

            public DateTime DateTime
            {
                get { return dateTime; }
                set { dateTime = value; }
            }

            private string groupNicName = string.Empty;

            public string GroupNicName
            {
                get { return groupNicName; }
                set { groupNicName = value; }
            }

            private string groupusername = string.Empty;

            public string Groupusername
            {
                get { return groupusername; }
                set { groupusername = value; }
            }

            private string msg = string.Empty;

            public string Msg
            {
                get { return msg; }
                set { msg = value; }
            }

            private string nickName = string.Empty;

            public string NickName
            {
                get { return nickName; }
                set { nickName = value; }
            }

            /// <summary>
            /// Unlike the other string fields, this default is not string.Empty but the string that
            /// StringDecrypter returns for its literal, computed once for each new instance.
            /// </summary>
            private string uin = BRARITIA.MyForm.J_BackIntegralSettingForm.StringDecrypter("MA==");

            public string Uin
            {
                get { return uin; }
                set { uin = value; }
            }

            private string userName = string.Empty;

            public string UserName
            {
                get { return userName; }
                set { userName = value; }
            }

            private string wxh = string.Empty;

            public string Wxh
            {
                get { return wxh; }
                set { wxh = value; }
            }

        }
        /// <summary>
        /// Serializable group record. MemberList holds wxUserInfo, so that type must also stay
        /// [Serializable].
        /// </summary>
        [Serializable]
        public class wxGroupInfo
        {
            private string chatRoomID = string.Empty;

            public string ChatRoomID
            {
                get { return chatRoomID; }
                set { chatRoomID = value; }
            }

            private string chatRoomOwner = string.Empty;

            public string ChatRoomOwner
            {
                get { return chatRoomOwner; }
                set { chatRoomOwner = value; }
            }

            private string headImgUrl = string.Empty;

            public string HeadImgUrl
            {
                get { return headImgUrl; }
                set { headImgUrl = value; }
            }

            private bool isManager = false;

            public bool IsManager
            {
                get { return true; }
                private set
                {
                }
            }

            private bool isMonitor = false;

            public bool IsMonitor
            {
                get { return isMonitor; }
                set { isMonitor = value; }
            }

            private bool isSync = false;

            public bool IsSync
            {
                get { return isSync; }
                set { isSync = value; }
            }

            private List<wxUserInfo> memberList = new List<wxUserInfo>();

            public List<wxUserInfo> MemberList
            {
                get { return memberList; }
                set
                {
                    // Assignments of null or an empty list are ignored and the current list is
                    // kept, so assignment can neither null nor clear the property; call Clear on
                    // the list instead. After MemberList = new List<wxUserInfo>(), the old members
                    // are still there.
                    if (value != null && value.Count > 0)
                    {
                        memberList = value;
                    }
                }
            }

            private string nickName = string.Empty;

            public string NickName
            {
                get { return nickName; }
                set { nickName = value; }
            }

            /// <summary>
            /// OwnerUin is a long, while the other Uin values in this file are strings, so
            /// comparing them needs a conversion.
            /// </summary>
            private long ownerUin = 0;

            public long OwnerUin
            {
                get { return ownerUin; }
                set { ownerUin = value; }
            }

            private string userName = string.Empty;

            public string UserName
            {
                get { return userName; }
                set { userName = value; }
            }



        }
        /// <summary>
        /// Pairs a room id with a Uin string, both empty by default.
        /// </summary>
        public class wxGroupManageInfo
        {
            private string roomID = string.Empty;

            public string RoomID
            {
                get { return roomID; }
                set { roomID = value; }
            }

            private string uin = string.Empty;

            public string Uin
            {
                get { return uin; }
                set { uin = value; }
            }

        }
        /// <summary>
        /// Serializable member record. The NickName, Wxh and Uin getters may rewrite their fields
        /// when read, and Wxh and Uin share the wxh field.
        /// </summary>
        [Serializable]
        public class wxUserInfo
        {
            private string attrStatus = string.Empty;

            public string AttrStatus
            {
                get { return attrStatus; }
                set { attrStatus = value; }
            }

            private string displayName = string.Empty;

            public string DisplayName
            {
                get { return displayName; }
                set { displayName = value; }
            }

            public string GetKey
            {
                get
                {
                    return string.Empty;
                }
                set
                {
                    wxh = value;
                }
            }

            /// <summary>
            /// A plain flag; the Wxh getter does not consult it.
            /// </summary>
            private bool getWxh = false;

            public bool GetWxh
            {
                get { return getWxh; }
                set { getWxh = value; }
            }

            private string headImgUrl = string.Empty;

            public string HeadImgUrl
            {
                get { return headImgUrl; }
                set { headImgUrl = value; }
            }

            /// <summary>
            /// Its element type UserInGroupInfo is [Serializable], which serializing this class
            /// requires.
            /// </summary>
            private List<UserInGroupInfo> inGroupList = new List<UserInGroupInfo>();

            public List<UserInGroupInfo> InGroupList
            {
                get { return inGroupList; }
                set { inGroupList = value; }
            }

            private bool isFriend = false;

            public bool IsFriend
            {
                get { return isFriend; }
                set { isFriend = value; }
            }

            private bool isuserlist = false;

            public bool Isuserlist
            {//只用于判断自己是否是是自己有管理权限的群的群成员   如果是就不去获取微信号 避免卡顿
                get { return isuserlist; }
                set { isuserlist = value; }
            }


            private string nickName = string.Empty;

            public string NickName
            {
                get
                {
                    // If the nickname contains the StringDecrypter marker, it is cut at the first
                    // occurrence and the shorter text is written back, so the trim happens once
                    // and the removed suffix is gone for later reads. For Ann followed by the
                    // marker and more text, the result is Ann.
                    if (nickName.Contains(BRARITIA.MyForm.J_BackIntegralSettingForm.StringDecrypter("")))
                    {
                        nickName = nickName.Substring(0, nickName.IndexOf(BRARITIA.MyForm.J_BackIntegralSettingForm.StringDecrypter("")));

                    }
                    return nickName;

                }
                // The setter stores the text untrimmed; trimming happens on the next read.
                set { nickName = value; }
            }

            private string remarkName = string.Empty;

            public string RemarkName
            {
                get { return remarkName; }
                set { remarkName = value; }
            }

            private int sex = 0;

            public int Sex
            {
                get { return sex; }
                set { sex = value; }
            }

            public string Uin
            {
                get
                {
                    // Same logic as the Wxh getter, and it writes the same wxh field, so reading
                    // either Uin or Wxh fills both.
                    if (string.IsNullOrEmpty(wxh) && remarkName.Contains(BRARITIA.MyForm.J_BackIntegralSettingForm.StringDecrypter("")))
                    {
                        string uin = remarkName.Substring(remarkName.LastIndexOf(BRARITIA.MyForm.J_BackIntegralSettingForm.StringDecrypter("")) + 1);
                        wxh = uin;
                        return wxh;
                    }
                    else if (wxh == string.Empty && !isuserlist)
                    {
                        //如果拿不到微信号就尝试用普通转化方式一下
                        wxh = MyFindClass.User_UserNameToWxh(userName);
                        return wxh;
                    }
                    else
                        return wxh;
                }
                private set
                {
                }
            }

            private string userName = string.Empty;

            public string UserName
            {
                get { return userName; }
                set { userName = value; }
            }

            private string wxh = string.Empty;

            public string Wxh
            {
                get
                {
                    // First source: when wxh is unset and RemarkName contains the marker, the text
                    // from one character past the marker's last occurrence to the end is taken and
                    // cached. With a one-character marker and a remark ending in the marker then
                    // abc, wxh becomes abc.
                    if (string.IsNullOrEmpty(wxh) && remarkName.Contains(BRARITIA.MyForm.J_BackIntegralSettingForm.StringDecrypter("")))
                    {
                        string uin = remarkName.Substring(remarkName.LastIndexOf(BRARITIA.MyForm.J_BackIntegralSettingForm.StringDecrypter("")) + 1);
                        wxh = uin;
                        return wxh;
                    }
                    else if (wxh == string.Empty && !isuserlist)
                    {
                        //如果拿不到微信号就尝试用普通转化方式一下
                        wxh = MyFindClass.User_UserNameToWxh(userName);
                        // This branch is reached only when the remark gave nothing and Isuserlist
                        // is false, and the lookup result is cached in wxh. With Isuserlist true,
                        // the getter skips the lookup and returns wxh unchanged, which may be
                        // empty.
                        return wxh;
                    }
                    else
                        return wxh;
                }
                // Setting a non-empty value stops both fallback sources from running on later
                // reads of Wxh or Uin.
                set { wxh = value; }
            }

        }
        /// <summary>
        /// Values run from 1: 未定义 = 1, 置顶操作 = 2, and so on up to 修改备注 = 9. Casting 0 to this type
        /// gives a value that no member names.
        /// </summary>
        public enum SendType
        {
            未定义 = 1,
            置顶操作,
            发送内容,
            获取详细信息,
            修改群名,
            增删成员,
            发送状态通知,
            通过好友验证,
            修改备注
        }
    }
}
