/*
 * Links shop orders held in the shared MainForm.OrderDT table to chat users, awards points for
 * them, and keeps that table in step with order pages fetched over HTTP with MainForm.AliCookie.
 * The bind methods find an order row, write the user's ids and computed points into it, and pass
 * per-status counters to MyWxDBClass.UserBindOrders. When integraltype is 1 they also remember the
 * order's last four characters, so BindSyncOrderNum can later bind every unbound recent row ending
 * in them. A single background worker refreshes orders through UpdateOrderTable, which feeds each
 * fetched payment to UpdateOrder. Every read or write of OrderDT here locks on the table itself,
 * and changes are persisted by a background SaveOrderDT call.
 */
using BRARITIA.MyForm;
using BRARITIA.Properties;
using BRARITIA.webtool;
using static BRARITIA.webtool.AccountEstimatesResponse;
using static BRARITIA.webtool.PaymentDetailsResponse;
using static BRARITIA.webtool.PromotionEffectResponse;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Threading;

namespace BRARITIA.bll
{
public class MyAliClass
{
/// <summary>
/// Returns true only when the order row was found, unbound and still within updatedays of its
/// creation time; in every other case msg carries the reason. The row match uses column 2 as the
/// order number and column 9 as the bound user id.
/// </summary>
public static bool BindOrderNum(string ordernum, string uin, string nic, string wxh, string groupusername, string groupnic, string roomid, out string msg)
{
string text = string.Empty;
string text2 = string.Empty;
string text3 = string.Empty;
string text4 = string.Empty;
msg = string.Empty;
int num = 0;
int num2 = 0;
// CheckUser supplies the user id in text, which later becomes column 9 of the row and is compared
// against other rows' column 9 when counting.
if (!MyWxDBClass.CheckUser(uin, nic, wxh, out text, out msg))
{
return false;
}
// A group is checked only when a group user name is given; otherwise text2 stays empty and column
// 10 is written as DBNull.
if (groupusername != string.Empty && !MyWxDBClass.CheckGroup(groupusername, out text2, out msg))
{
return false;
}
bool flag = false;
bool flag2 = false;
lock (MainForm.OrderDT)
{
for (int i = 0; i < MainForm.OrderDT.Rows.Count; i++)
{
// The loop stops at the first row with a matching order number, so any later duplicates of the
// same number are never examined.
if (MainForm.OrderDT.Rows[i][2].ToString() == ordernum)
{
flag = true;
object obj;
if (MainForm.OrderDT.Rows[i][9] is DBNull)
{
obj = DBNull.Value;
}
else
{
obj = Convert.ToInt32(MainForm.OrderDT.Rows[i][9]);
}
text4 = ((MainForm.OrderDT.Rows[i][15] is DBNull) ? string.Empty : MainForm.OrderDT.Rows[i][15].ToString());
text3 = ((MainForm.OrderDT.Rows[i][18] is DBNull) ? string.Empty : MainForm.OrderDT.Rows[i][18].ToString());
// A row that already has a user id is never rebound. The reply differs depending on whether column
// 18 holds this same uin or someone else, whose stored nickname from column 15 is quoted.
if (!(obj is DBNull))
{
if (text3 == uin)
{
msg = MyAliClass.zp();
msg = msg.Replace(MyAliClass.zq(), MyConvertClass.GetEmoji(nic));
}
else
{
msg = MyAliClass.zr() + MyConvertClass.GetEmoji(text4) + MyAliClass.zs();
msg = msg.Replace(MyAliClass.zt(), MyConvertClass.GetEmoji(nic));
}
}
else if (MyConvertClass.ConvertLongDateTime10(Convert.ToInt64(MainForm.OrderDT.Rows[i][1])).AddDays(Settings.Default.updatedays) < DateTime.Now)
{
msg = MyAliClass.zg() + Settings.Default.updatedays + MyAliClass.zh();
msg = msg.Replace(MyAliClass.zi(), MyConvertClass.GetEmoji(nic));
}
else
{
// Binding writes the user id (9), group id or DBNull (10), group nickname (14), nickname (15),
// room id (17) and uin (18). It also recomputes the points into column 8 from the prices in
// columns 5 and 7.
flag2 = true;
MainForm.OrderDT.Rows[i][9] = Convert.ToInt32(text);
MainForm.OrderDT.Rows[i][10] = ((text2 == string.Empty) ? DBNull.Value : (object)Convert.ToInt32(text2));
MainForm.OrderDT.Rows[i][14] = groupnic;
MainForm.OrderDT.Rows[i][15] = nic;
MainForm.OrderDT.Rows[i][17] = roomid;
MainForm.OrderDT.Rows[i][18] = uin;
// A null status becomes 0, which matches no case in the switch below, so UserBindOrders then
// receives all-zero counters.
if (MainForm.OrderDT.Rows[i][4] is DBNull)
{
num = 0;
}
else
{
num = Convert.ToInt32(MainForm.OrderDT.Rows[i][4]);
}
num2 = MyAliClass.GetIntegral(Convert.ToDouble(MainForm.OrderDT.Rows[i][5]), Convert.ToDouble(MainForm.OrderDT.Rows[i][7]));
MainForm.OrderDT.Rows[i][8] = num2;
msg = string.Concat(new object[]
{
MyAliClass.zj(),
ordernum,
MyAliClass.zk(),
MyFindClass.OrderStateText(num),
MyAliClass.zl(),
num2,
MyAliClass.zm()
});
msg = msg.Replace(MyAliClass.zn(), MyConvertClass.GetEmoji(nic));
msg = msg.Replace(MyAliClass.zo(), Settings.Default.msg28);
}
break;
}
}
}
// The not-found message is set only when no row matched; a found but refused row keeps the message
// chosen inside the loop.
if (!flag2)
{
if (!flag)
{
msg = MyAliClass.zu();
}
}
else
{
// The five counters map by position onto UserBindOrders: points for status 12, points for 3 or 14,
// the count of 3 or 14, the count of 12, and the count of 13.
int num3 = 0;
int num4 = 0;
int num5 = 0;
int num6 = 0;
int num7 = 0;
switch (num)
{
// Statuses 3 and 14 take the same path. Each rescans the whole table and adds one to the status-12
// count for every row already bound to this user id with status 12, including rows bound earlier.
case 3:
num4 += num2;
lock (MainForm.OrderDT)
{
for (int i = 0; i < MainForm.OrderDT.Rows.Count; i++)
{
if (!(MainForm.OrderDT.Rows[i][9] is DBNull) && Convert.ToInt32(MainForm.OrderDT.Rows[i][9]) == Convert.ToInt32(text) && Convert.ToInt32(MainForm.OrderDT.Rows[i][4]) == 12)
{
num6++;
}
}
}
num5++;
break;
case 12:
num3 += num2;
num6++;
break;
case 13:
num7++;
break;
case 14:
num4 += num2;
lock (MainForm.OrderDT)
{
for (int i = 0; i < MainForm.OrderDT.Rows.Count; i++)
{
if (!(MainForm.OrderDT.Rows[i][9] is DBNull) && Convert.ToInt32(MainForm.OrderDT.Rows[i][9]) == Convert.ToInt32(text) && Convert.ToInt32(MainForm.OrderDT.Rows[i][4]) == 12)
{
num6++;
}
}
}
num5++;
break;
}
MyWxDBClass.UserBindOrders(uin, num3, num4, num5, num6, num7);
// This condition holds only when integraltype is 1. Order numbers of four characters or fewer are
// not remembered.
if (Settings.Default.integraltype != 0 && Settings.Default.integraltype == 1 && ordernum.Length > 4)
{
string item = ordernum.Substring(ordernum.Length - 4, 4);
// The last four characters are appended only when they are absent, so rebinding the same suffix
// leaves the stored list unchanged in size.
MyWxDBClass.GetUserLastOrder4Nums(uin, out List<string> list);
if (!list.Contains(item))
{
list.Add(item);
}
MyWxDBClass.EditUserLastOrder4Nums(uin, list);
}
}
// In mode 1 no save is started here, because BindSyncOrderNum below starts its own background
// SaveOrderDT.
if (Settings.Default.integraltype != 1)
{
new Thread(delegate()
{
MyWxDBClass.SaveOrderDT(false);
})
{
IsBackground = true
}.Start();
}
if (Settings.Default.integraltype == 1)
{
// In mode 1 every bind ends with a sweep of all recent rows matching the user's remembered
// suffixes. The sweep's message is appended after the zv() separator.
MyAliClass.BindSyncOrderNum(uin, nic, wxh, groupusername, groupnic, roomid, out string text5);
msg = msg + MyAliClass.zv() + text5;
}
return flag2;
}

/// <summary>
/// This method does work only when integraltype is 1; in any other mode it returns false and leaves
/// msg empty. It returns true once at least one row was newly bound.
/// </summary>
public static bool BindSyncOrderNum(string uin, string nic, string wxh, string groupusername, string groupnic, string roomid, out string msg)
{
bool flag = false;
msg = string.Empty;
string text = string.Empty;
string text2 = string.Empty;
List<string> list = new List<string>();
List<string> list2 = new List<string>();
if (Settings.Default.integraltype == 1)
{
if (!MyWxDBClass.CheckUser(uin, nic, wxh, out text, out msg))
{
return flag;
}
if (groupusername != string.Empty && !MyWxDBClass.CheckGroup(groupusername, out text2, out msg))
{
return flag;
}
MyWxDBClass.GetUserLastOrder4Nums(uin, out List<string> list3);
// A user with no remembered suffixes gets the zw() message and nothing is scanned.
if (list3.Count < 1)
{
msg = MyAliClass.zw();
return flag;
}
int num = 0;
int num2 = 0;
int num3 = 0;
int num4 = 0;
int num5 = 0;
lock (MainForm.OrderDT)
{
string s = string.Empty;
object value = DBNull.Value;
int num6 = 0;
int num7 = 0;
// The counters are reset at the start of every row, so each newly bound row produces its own
// UserBindOrders call with just that row's contribution.
for (int i = 0; i < MainForm.OrderDT.Rows.Count; i++)
{
num = 0;
num2 = 0;
num3 = 0;
num4 = 0;
num5 = 0;
s = string.Empty;
value = DBNull.Value;
num6 = 0;
num7 = 0;
s = MainForm.OrderDT.Rows[i][2].ToString();
// Order numbers of five or more characters are compared by their last four characters, which
// matches the length test used when suffixes are stored.
if (s.Length >= 5)
{
s = s.Substring(s.Length - 4, 4);
if (list3.Contains(s) && MyConvertClass.ConvertLongDateTime10(Convert.ToInt64(MainForm.OrderDT.Rows[i][1])).AddDays(Settings.Default.updatedays) >= DateTime.Now)
{
if (MainForm.OrderDT.Rows[i][9] is DBNull)
{
value = DBNull.Value;
}
else
{
value = Convert.ToInt32(MainForm.OrderDT.Rows[i][9]);
}
// value holds either DBNull.Value or a boxed int, so this reference comparison is true exactly for
// rows whose column 9 is null.
if (value == DBNull.Value)
{
MainForm.OrderDT.Rows[i][9] = Convert.ToInt32(text);
MainForm.OrderDT.Rows[i][10] = ((text2 == string.Empty) ? DBNull.Value : (object)Convert.ToInt32(text2));
MainForm.OrderDT.Rows[i][14] = groupnic;
MainForm.OrderDT.Rows[i][15] = nic;
MainForm.OrderDT.Rows[i][17] = roomid;
MainForm.OrderDT.Rows[i][18] = uin;
num7 = MyAliClass.GetIntegral(Convert.ToDouble(MainForm.OrderDT.Rows[i][5]), Convert.ToDouble(MainForm.OrderDT.Rows[i][7]));
MainForm.OrderDT.Rows[i][8] = num7;
// list keeps one summary line per bound row; its count decides the return value and goes into the
// reply. list2 keeps the detailed lines that are joined with the aae() separator.
list.Add(MainForm.OrderDT.Rows[i][3].ToString() + MyAliClass.zx() + num7);
num6 = Convert.ToInt32(MainForm.OrderDT.Rows[i][4]);
list2.Add(MyAliClass.zy() + MainForm.OrderDT.Rows[i][2].ToString() + MyAliClass.zz() + MyFindClass.OrderStateText(Convert.ToInt32(MainForm.OrderDT.Rows[i][4].ToString())) + MyAliClass.aaa() + num7 + MyAliClass.aab());
switch (num6)
{
case 3:
num2 += num7;
// This inner scan runs inside the outer lock on OrderDT. It counts this user's status-12 rows,
// including any that this same sweep has already bound.
for (int j = 0; j < MainForm.OrderDT.Rows.Count; j++)
{
if (!(MainForm.OrderDT.Rows[j][9] is DBNull) && Convert.ToInt32(MainForm.OrderDT.Rows[j][9]) == Convert.ToInt32(text) && Convert.ToInt32(MainForm.OrderDT.Rows[j][4]) == 12)
{
num5++;
}
}
num4++;
break;
case 12:
num += num7;
num5++;
break;
case 13:
num3++;
break;
case 14:
num2 += num7;
for (int j = 0; j < MainForm.OrderDT.Rows.Count; j++)
{
if (!(MainForm.OrderDT.Rows[j][9] is DBNull) && Convert.ToInt32(MainForm.OrderDT.Rows[j][9]) == Convert.ToInt32(text) && Convert.ToInt32(MainForm.OrderDT.Rows[j][4]) == 12)
{
num5++;
}
}
num4++;
break;
}
MyWxDBClass.UserBindOrders(uin, num, num2, num4, num5, num3);
}
}
}
}
}
// With no rows bound the reply is aag() and false is returned, but the background save below still
// runs.
if (list.Count > 0)
{
flag = true;
msg = MyAliClass.aac() + list.Count.ToString() + MyAliClass.aad() + string.Join(MyAliClass.aae(), list2.ToArray());
msg = msg.Replace(MyAliClass.aaf(), Settings.Default.msg28);
}
else
{
msg = MyAliClass.aag();
}
new Thread(delegate()
{
MyWxDBClass.SaveOrderDT(false);
})
{
IsBackground = true
}.Start();
}
return flag;
}

/// <summary>
/// Follows the same steps as BindOrderNum, with its own reply texts. The status in column 4 is
/// converted directly, so a bound row reaching that step needs a non-null status.
/// </summary>
public static bool ChangeBindOrderNum(string ordernum, string uin, string nic, string wxh, string groupusername, string groupnic, string roomid, out string msg)
{
string text = string.Empty;
string text2 = string.Empty;
string text3 = string.Empty;
string text4 = string.Empty;
msg = string.Empty;
int num = 0;
int num2 = 0;
if (!MyWxDBClass.CheckUser(uin, nic, wxh, out text, out msg))
{
return false;
}
if (groupusername != string.Empty && !MyWxDBClass.CheckGroup(groupusername, out text2, out msg))
{
return false;
}
bool flag = false;
bool flag2 = false;
lock (MainForm.OrderDT)
{
for (int i = 0; i < MainForm.OrderDT.Rows.Count; i++)
{
if (MainForm.OrderDT.Rows[i][2].ToString() == ordernum)
{
flag = true;
object obj;
if (MainForm.OrderDT.Rows[i][9] is DBNull)
{
obj = DBNull.Value;
}
else
{
obj = Convert.ToInt32(MainForm.OrderDT.Rows[i][9]);
}
text4 = ((MainForm.OrderDT.Rows[i][15] is DBNull) ? string.Empty : MainForm.OrderDT.Rows[i][15].ToString());
text3 = ((MainForm.OrderDT.Rows[i][18] is DBNull) ? string.Empty : MainForm.OrderDT.Rows[i][18].ToString());
if (!(obj is DBNull))
{
if (text3 == uin)
{
msg = MyAliClass.aaq();
msg = msg.Replace(MyAliClass.aar(), MyConvertClass.GetEmoji(nic));
}
else
{
msg = MyAliClass.aas() + MyConvertClass.GetEmoji(text4) + MyAliClass.aat();
msg = msg.Replace(MyAliClass.aau(), MyConvertClass.GetEmoji(nic));
}
}
else if (MyConvertClass.ConvertLongDateTime10(Convert.ToInt64(MainForm.OrderDT.Rows[i][1])).AddDays(Settings.Default.updatedays) < DateTime.Now)
{
msg = MyAliClass.aah() + Settings.Default.updatedays + MyAliClass.aai();
msg = msg.Replace(MyAliClass.aaj(), MyConvertClass.GetEmoji(nic));
}
else
{
flag2 = true;
MainForm.OrderDT.Rows[i][9] = Convert.ToInt32(text);
MainForm.OrderDT.Rows[i][10] = ((text2 == string.Empty) ? DBNull.Value : (object)Convert.ToInt32(text2));
MainForm.OrderDT.Rows[i][14] = groupnic;
MainForm.OrderDT.Rows[i][15] = nic;
MainForm.OrderDT.Rows[i][17] = roomid;
MainForm.OrderDT.Rows[i][18] = uin;
// Unlike BindOrderNum, there is no DBNull guard on column 4 here.
num = Convert.ToInt32(MainForm.OrderDT.Rows[i][4]);
num2 = MyAliClass.GetIntegral(Convert.ToDouble(MainForm.OrderDT.Rows[i][5]), Convert.ToDouble(MainForm.OrderDT.Rows[i][7]));
MainForm.OrderDT.Rows[i][8] = num2;
msg = string.Concat(new object[]
{
MyAliClass.aak(),
ordernum,
MyAliClass.aal(),
MyFindClass.OrderStateText(Convert.ToInt32(MainForm.OrderDT.Rows[i][4].ToString())),
MyAliClass.aam(),
num2,
MyAliClass.aan()
});
msg = msg.Replace(MyAliClass.aao(), MyConvertClass.GetEmoji(nic));
msg = msg.Replace(MyAliClass.aap(), Settings.Default.msg28);
}
break;
}
}
}
if (!flag2)
{
if (!flag)
{
msg = MyAliClass.aav();
}
}
else
{
int num3 = 0;
int num4 = 0;
int num5 = 0;
int num6 = 0;
int num7 = 0;
switch (num)
{
case 3:
num4 += num2;
lock (MainForm.OrderDT)
{
for (int i = 0; i < MainForm.OrderDT.Rows.Count; i++)
{
if (!(MainForm.OrderDT.Rows[i][9] is DBNull) && Convert.ToInt32(MainForm.OrderDT.Rows[i][9]) == Convert.ToInt32(text) && Convert.ToInt32(MainForm.OrderDT.Rows[i][4]) == 12)
{
num6++;
}
}
}
num5++;
break;
case 12:
num3 += num2;
num6++;
break;
case 13:
num7++;
break;
case 14:
num4 += num2;
lock (MainForm.OrderDT)
{
for (int i = 0; i < MainForm.OrderDT.Rows.Count; i++)
{
if (!(MainForm.OrderDT.Rows[i][9] is DBNull) && Convert.ToInt32(MainForm.OrderDT.Rows[i][9]) == Convert.ToInt32(text) && Convert.ToInt32(MainForm.OrderDT.Rows[i][4]) == 12)
{
num6++;
}
}
}
num5++;
break;
}
MyWxDBClass.UserBindOrders(uin, num3, num4, num5, num6, num7);
if (Settings.Default.integraltype != 0 && Settings.Default.integraltype == 1 && ordernum.Length > 4)
{
string item = ordernum.Substring(ordernum.Length - 4, 4);
MyWxDBClass.GetUserLastOrder4Nums(uin, out List<string> list);
if (!list.Contains(item))
{
list.Add(item);
}
MyWxDBClass.EditUserLastOrder4Nums(uin, list);
}
}
if (Settings.Default.integraltype != 1)
{
new Thread(delegate()
{
MyWxDBClass.SaveOrderDT(false);
})
{
IsBackground = true
}.Start();
}
if (Settings.Default.integraltype == 1)
{
MyAliClass.BindSyncOrderNum(uin, nic, wxh, groupusername, groupnic, roomid, out string text5);
msg = msg + MyAliClass.aaw() + text5;
}
return flag2;
}

/// <summary>
/// Makes up to three requests that carry MainForm.AliCookie, with a 13-digit timestamp and a cookie
/// value placed into each URL. If the first response does not parse or has no Data, the other two
/// are skipped and the returned object keeps its default fields.
/// </summary>
public static MyInfoClass.AliEstimatesInfo GetEstimates()
{
MyInfoClass.AliEstimatesInfo aliEstimatesInfo = new MyInfoClass.AliEstimatesInfo();
MyHttpRequest myHttpRequest = new MyHttpRequest();
string text = string.Empty;
bool flag = false;
myHttpRequest.SetDefault();
text = myHttpRequest.HttpRequest(string.Concat(new object[]
{
MyAliClass.aax(),
MyConvertClass.UNIX_TIMESTAMP_13(DateTime.Now),
MyAliClass.aay(),
MainForm.AliCookie.GetCookieValue(MyAliClass.aaz()),
MyAliClass.aba()
}), MainForm.AliCookie);
// The yesterday, this-month and last-month totals come straight from the first response.
Estimates estimates = JsonFormat.Str_To_Class<Estimates>(text, out flag);
if (flag && estimates.Data != null)
{
aliEstimatesInfo.YesterdayEstimatesPrice = estimates.Data.YesterdayTotal;
aliEstimatesInfo.ThisMonthEstimatesPrice = estimates.Data.CurMonthTotal;
aliEstimatesInfo.LastMonthEstimatesPrice = estimates.Data.LastMonthTotal;
myHttpRequest.SetDefault();
// The second request is built with two formats of the current date. It sums FeeString over the
// returned payments into the today estimate.
text = myHttpRequest.HttpRequest(string.Concat(new object[]
{
MyAliClass.abb(),
DateTime.Now.ToString(MyAliClass.abc()),
MyAliClass.abd(),
DateTime.Now.ToString(MyAliClass.abe()),
MyAliClass.abf(),
MyConvertClass.UNIX_TIMESTAMP_13(DateTime.Now),
MyAliClass.abg(),
MainForm.AliCookie.GetCookieValue(MyAliClass.abh()),
MyAliClass.abi()
}), MainForm.AliCookie);
OrderList orderList = JsonFormat.Str_To_Class<OrderList>(text, out flag);
double num = 0.0;
if (flag && orderList.Data != null && orderList.Data.PaymentList != null)
{
PaymentList[] paymentList = orderList.Data.PaymentList;
for (int i = 0; i < paymentList.Length; i++)
{
PaymentList paymentList2 = paymentList[i];
if (!string.IsNullOrEmpty(paymentList2.FeeString))
{
try
{
// A fee that cannot be converted is skipped without stopping the sum. For example, "1.5", "x" and
// "2" give 3.5.
num += Convert.ToDouble(paymentList2.FeeString);
}
catch
{
}
}
}
}
aliEstimatesInfo.TodayEstimatesPrice = num;
myHttpRequest.SetDefault();
text = myHttpRequest.HttpRequest(string.Concat(new object[]
{
MyAliClass.abj(),
MyConvertClass.UNIX_TIMESTAMP_13(DateTime.Now),
MyAliClass.abk(),
MainForm.AliCookie.GetCookieValue(MyAliClass.abl()),
MyAliClass.abm()
}), MainForm.AliCookie);
int num2 = 0;
GetPromotionEffectByProduct getPromotionEffectByProduct = JsonFormat.Str_To_Class<GetPromotionEffectByProduct>(text, out flag);
if (flag && getPromotionEffectByProduct.Data != null && getPromotionEffectByProduct.Data.ResultList != null)
{
ResultList[] resultList = getPromotionEffectByProduct.Data.ResultList;
for (int i = 0; i < resultList.Length; i++)
{
ResultList resultList2 = resultList[i];
// Each MixClick value is cast to int before it is added, so any fractional part is dropped entry
// by entry.
num2 += (int)resultList2.MixClick;
}
}
aliEstimatesInfo.TodayClickNum = num2;
}
return aliEstimatesInfo;
}

/// <summary>
/// Points for one order, always at least 1. In mode 0, the result is the commission yj times sddyjl
/// percent times jfforyuan, rounded half away from zero. In mode 1, it is the GiveIntegral of the
/// first BackIntegralList range containing the price priceo, with both bounds included.
/// </summary>
public static int GetIntegral(double priceo, double yj)
{
int num = 0;
if (Settings.Default.addintegraltype == 0)
{
double d = yj;
num = (int)Math.Round((double)(MainForm.sddyjl / 100.0 * d * MainForm.jfforyuan), MidpointRounding.AwayFromZero);
}
else if (Settings.Default.addintegraltype == 1)
{
decimal num2 = Convert.ToDecimal(priceo);
// The list is copied to an array before the scan; when ranges overlap, the first match in list
// order wins.
MyInfoClass.IntegralSettingInfo[] array = MainForm.BackIntegralList.ToArray();
for (int i = 0; i < array.Length; i++)
{
MyInfoClass.IntegralSettingInfo integralSettingInfo = array[i];
if (num2 >= integralSettingInfo.MinPrice && num2 <= integralSettingInfo.MaxPrice)
{
num = integralSettingInfo.GiveIntegral;
break;
}
}
}
// A result of zero or less becomes 1. This covers a zero-commission order, a price outside every
// range, and an addintegraltype other than 0 or 1.
if (num <= 0)
{
num = 1;
}
return num;
}

/// <summary>
/// Counts the rows whose column 18 equals uin as a string and whose status is in stateList. Unbound
/// rows, which have null in column 18, never count.
/// </summary>
public static int GetOrderNum(List<int> stateList, string uin)
{
int num = 0;
lock (MainForm.OrderDT)
{
for (int i = 0; i < MainForm.OrderDT.Rows.Count; i++)
{
if (!(MainForm.OrderDT.Rows[i][18] is DBNull) && MainForm.OrderDT.Rows[i][18].ToString() == uin && stateList.Contains(Convert.ToInt32(MainForm.OrderDT.Rows[i][4])))
{
num++;
}
}
}
return num;
}

/// <summary>
/// The same count, but matched on column 9 compared as a string. This is the user id that the bind
/// methods write, rather than the uin.
/// </summary>
public static int GetOrderNumForUID(List<int> stateList, string uid)
{
int num = 0;
lock (MainForm.OrderDT)
{
for (int i = 0; i < MainForm.OrderDT.Rows.Count; i++)
{
if (!(MainForm.OrderDT.Rows[i][9] is DBNull) && MainForm.OrderDT.Rows[i][9].ToString() == uid && stateList.Contains(Convert.ToInt32(MainForm.OrderDT.Rows[i][4])))
{
num++;
}
}
}
return num;
}

/// <summary>
/// Starts the sync worker only when none exists or the previous one has ended, so repeated calls
/// keep a single worker.
/// </summary>
public static void StartUpdate()
{
if (MyAliClass.orderSyncThread == null || !MyAliClass.orderSyncThread.IsAlive)
{
MyAliClass.orderSyncThread = new Thread(new ThreadStart(MyAliClass.OrderSyncWorker));
MyAliClass.orderSyncThread.IsBackground = true;
MyAliClass.orderSyncThread.Start();
}
}

private static void OrderSyncWorker()
{
// 600000 ms is the ten-minute wait between two order refreshes.
int num = 600000;
while (!MainForm.Stop)
{
Thread.Sleep(100);
// A refresh runs only while friend or group points are enabled and MainForm.AliIsLogin is set;
// otherwise the loop just polls every 100 ms.
if ((Settings.Default.friendsintegral || Settings.Default.groupintegral) && MainForm.AliIsLogin)
{
MyAliClass.UpdateOrderTable(30, 100);
int num2 = num;
// The wait is spent in 100 ms steps so that MainForm.Stop ends the worker within about 100 ms
// instead of after the full ten minutes.
while (num2 > 0)
{
Thread.Sleep(100);
num2 -= 100;
if (MainForm.Stop)
{
break;
}
}
}
}
}

/// <summary>
/// Merges one fetched payment into OrderDT. A known order number gets its status updated, and an
/// unknown one is appended as a new unbound row. Payments missing the parent trade id, item id or
/// fee are ignored.
/// </summary>
private static void UpdateOrder(PaymentList payment)
{
if (payment.TaobaoTradeParentId == null || payment.AuctionId == null || payment.FeeString == null)
{
return;
}
bool flag = false;
int num = 0;
int num2 = 0;
int num3 = 0;
double num4 = 0.0;
object obj = DBNull.Value;
lock (MainForm.OrderDT)
{
for (int i = 0; i < MainForm.OrderDT.Rows.Count; i++)
{
if (!(MainForm.OrderDT.Rows[i][2] is DBNull) && MainForm.OrderDT.Rows[i][2].ToString() == payment.TaobaoTradeParentId.ToString())
{
flag = true;
num = Convert.ToInt32(MainForm.OrderDT.Rows[i][4]);
num2 = Convert.ToInt32(payment.PayStatus);
num3 = ((MainForm.OrderDT.Rows[i][8] is DBNull) ? 0 : Convert.ToInt32(MainForm.OrderDT.Rows[i][8]));
num4 = Convert.ToDouble(MainForm.OrderDT.Rows[i][7]);
if (MainForm.OrderDT.Rows[i][9] is DBNull)
{
obj = DBNull.Value;
}
else
{
obj = Convert.ToInt32(MainForm.OrderDT.Rows[i][9]);
}
MainForm.OrderDT.Rows[i][4] = Convert.ToInt32(payment.PayStatus);
break;
}
}
}
if (flag)
{
// Only changes away from status 12 on a bound row reach the user record. A move to 13 goes to
// UserTuiForUid, a move to 3 or 14 goes to UserSuccForUid, and each passes the points stored in
// column 8. Other changes only update the status.
if (num != num2 && num == 12 && num2 == 13 && !(obj is DBNull))
{
MyWxDBClass.UserTuiForUid(obj.ToString(), num3);
return;
}
if (num != num2 && num == 12 && num2 == 3 && !(obj is DBNull))
{
MyWxDBClass.UserSuccForUid(obj.ToString(), num3);
return;
}
if (num != num2 && num == 12 && num2 == 14 && !(obj is DBNull))
{
MyWxDBClass.UserSuccForUid(obj.ToString(), num3);
}
}
else
{
int num5 = 1;
// The points are computed from the total paid and the fee at insert time and stored in column 8.
// The transition calls above later pass that stored value.
int integral = MyAliClass.GetIntegral(Convert.ToDouble(payment.TotalAlipayFeeString), Convert.ToDouble(payment.FeeString));
// CreateTime is parsed with the abn() format, so a value in any other layout throws
// FormatException from ParseExact.
int num6 = (int)MyConvertClass.UNIX_TIMESTAMP_10(DateTime.ParseExact(payment.CreateTime, MyAliClass.abn(), CultureInfo.CurrentCulture));
lock (MainForm.OrderDT)
{
// The new id is one more than the largest id in column 0, with 1 as the floor. For example, ids 3
// and 7 give 8, and an empty table gives 2.
for (int i = 0; i < MainForm.OrderDT.Rows.Count; i++)
{
if (!(MainForm.OrderDT.Rows[i][0] is DBNull))
{
int num7 = Convert.ToInt32(MainForm.OrderDT.Rows[i][0]);
if (num7 > num5)
{
num5 = num7;
}
}
}
num5++;
// The values follow the column order that the rest of the class reads. Binding columns 9 through
// 15, 17 and 18 start as DBNull, so the row is unbound until a bind method fills them.
MainForm.OrderDT.Rows.Add(new object[]
{
num5,
num6,
payment.TaobaoTradeParentId.ToString(),
payment.AuctionTitle,
payment.PayStatus,
payment.TotalAlipayFeeString,
payment.FinalDiscountToString,
payment.FeeString,
integral,
DBNull.Value,
DBNull.Value,
DBNull.Value,
DBNull.Value,
DBNull.Value,
DBNull.Value,
DBNull.Value,
payment.AuctionId.ToString(),
DBNull.Value,
DBNull.Value
});
}
}
}

/// <summary>
/// Starts a background fetch of the last days days of orders, page by page with num orders per
/// page. Calls within 10 seconds of the previous accepted call are ignored. The method returns
/// false in every case, whether or not a fetch was started.
/// </summary>
public static bool UpdateOrderTable(int days, int num = 100)
{
if (MyAliClass.UpdateTime.AddSeconds(10.0) <= DateTime.Now)
{
MyAliClass.UpdateTime = DateTime.Now;
ShowLog.Show(MyAliClass.abo() + days + MyAliClass.abp(), Color.Green, string.Empty, string.Empty);
new Thread(delegate()
{
MyHttpRequest myHttpRequest = new MyHttpRequest();
bool flag = false;
int num2 = 1;
// Pages are requested from 1 upward until a response fails to parse, lacks Data or PaymentList, or
// holds no payments; each payment goes to UpdateOrder.
for (;;)
{
myHttpRequest.SetDefault();
string html = myHttpRequest.HttpRequest(string.Concat(new object[]
{
MyAliClass.jsg(),
DateTime.Now.AddDays(-days).ToString(MyAliClass.abs()),
MyAliClass.abt(),
DateTime.Now.ToString(MyAliClass.abu()),
MyAliClass.abv(),
num2,
MyAliClass.abw(),
num,
MyAliClass.abx(),
MyConvertClass.UNIX_TIMESTAMP_13(DateTime.Now),
MyAliClass.aby(),
MainForm.AliCookie.GetCookieValue(MyAliClass.abz()),
MyAliClass.aca()
}), MainForm.AliCookie);
OrderList orderList = JsonFormat.Str_To_Class<OrderList>(html, out flag);
if (!flag || orderList.Data == null || orderList.Data.PaymentList == null)
{
break;
}
PaymentList[] paymentList = orderList.Data.PaymentList;
for (int j = 0; j < paymentList.Length; j++)
{
PaymentList payment = paymentList[j];
MyAliClass.UpdateOrder(payment);
}
if (orderList.Data.PaymentList.Length < 1)
{
break;
}
ShowLog.Show(MyAliClass.acb() + orderList.Data.PaymentList.Length + MyAliClass.acc(), Color.Green, string.Empty, string.Empty);
num2++;
Thread.Sleep(100);
}
// The save runs on its own thread after paging ends, whichever way the loop stopped.
new Thread(delegate()
{
MyWxDBClass.SaveOrderDT(false);
})
{
IsBackground = true
}.Start();
})
{
IsBackground = true
}.Start();
}
return false;
}

/// <summary>
/// Does the same as the other overload, but with caller-given start and end strings placed in the
/// URL. It is throttled through UpdateTime2, so the two overloads do not block each other.
/// </summary>
public static bool UpdateOrderTable(string starttime, string endtime, int num = 100)
{
if (MyAliClass.UpdateTime2.AddSeconds(10.0) <= DateTime.Now)
{
ShowLog.Show(MyAliClass.abq() + starttime + MyAliClass.jsh() + endtime + MyAliClass.abr(), Color.Green, string.Empty, string.Empty);
MyAliClass.UpdateTime2 = DateTime.Now;
new Thread(delegate()
{
MyHttpRequest myHttpRequest = new MyHttpRequest();
bool flag = false;
int num2 = 1;
for (;;)
{
myHttpRequest.SetDefault();
string html = myHttpRequest.HttpRequest(string.Concat(new object[]
{
MyAliClass.acd(),
starttime,
MyAliClass.ace(),
endtime,
MyAliClass.acf(),
num2,
MyAliClass.acg(),
num,
MyAliClass.ach(),
MyConvertClass.UNIX_TIMESTAMP_13(DateTime.Now),
MyAliClass.aci(),
MainForm.AliCookie.GetCookieValue(MyAliClass.acj()),
MyAliClass.ack()
}), MainForm.AliCookie);
OrderList orderList = JsonFormat.Str_To_Class<OrderList>(html, out flag);
if (!flag || orderList.Data == null || orderList.Data.PaymentList == null)
{
break;
}
PaymentList[] paymentList = orderList.Data.PaymentList;
for (int j = 0; j < paymentList.Length; j++)
{
PaymentList payment = paymentList[j];
MyAliClass.UpdateOrder(payment);
}
if (orderList.Data.PaymentList.Length < 1)
{
break;
}
ShowLog.Show(MyAliClass.acl() + orderList.Data.PaymentList.Length + MyAliClass.acm(), Color.Green, string.Empty, string.Empty);
num2++;
Thread.Sleep(100);
}
new Thread(delegate()
{
MyWxDBClass.SaveOrderDT(false);
})
{
IsBackground = true
}.Start();
})
{
IsBackground = true
}.Start();
}
return false;
}

/// <summary>
/// Each of these internal helpers returns StringDecrypter applied to one fixed argument. The
/// methods above use the results as reply fragments, placeholder tokens for Replace, separators,
/// request URL parts, cookie names and date format strings.
/// </summary>
internal static string zg()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string zh()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string zi()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("W+aYteensF0=");
}

internal static string zj()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("QFvmmLXnp7BdIOiupOmihuaIkOWKnyENCuiuouWNleWPtzo=");
}

internal static string zk()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("DQrorqLljZXnirbmgIE6");
}

internal static string zl()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string zm()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string zn()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("W+aYteensF0=");
}

internal static string zo()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string zp()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string zq()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("W+aYteensF0=");
}

internal static string zr()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string zs()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("IOe7keWumui/h+S6hiE=");
}

internal static string zt()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("W+aYteensF0=");
}

internal static string zu()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

/// <summary>
/// Placed between the bind reply and the appended sweep reply in BindOrderNum.
/// </summary>
internal static string zv()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("DQotLS0tLS0tLS0tLS0tLS0tDQo=");
}

internal static string zw()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string zx()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("DQrpooTorqHnp6/liIbph486");
}

internal static string zy()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string zz()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("DQrorqLljZXnirbmgIE6");
}

internal static string aaa()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string aab()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string aac()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string aad()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

/// <summary>
/// Joins the detail lines of each row bound in BindSyncOrderNum.
/// </summary>
internal static string aae()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("DQotLS0NCg==");
}

internal static string aaf()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string aag()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string aah()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string aai()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string aaj()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("W+aYteensF0=");
}

internal static string aak()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("QFvmmLXnp7BdIOiupOmihuaIkOWKnyENCuiuouWNleWPtzo=");
}

internal static string aal()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("DQrorqLljZXnirbmgIE6");
}

internal static string aam()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string aan()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string aao()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("W+aYteensF0=");
}

internal static string aap()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string aaq()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string aar()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("W+aYteensF0=");
}

internal static string aas()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string aat()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("IOe7keWumui/h+S6hiE=");
}

internal static string aau()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("W+aYteensF0=");
}

internal static string aav()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string aaw()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("DQotLS0tLS0tLS0tLS0tLS0tDQo=");
}

internal static string aax()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string aay()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string aaz()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string aba()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abb()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abc()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abd()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("JmVuZFRpbWU9");
}

internal static string abe()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abf()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abg()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abh()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abi()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abj()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abk()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abl()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abm()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

/// <summary>
/// The format that ParseExact uses for a payment's CreateTime in UpdateOrder.
/// </summary>
internal static string abn()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abo()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abp()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abq()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string jsh()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("5Yiw");
}

internal static string abr()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string jsg()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abs()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abt()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("JmVuZFRpbWU9");
}

internal static string abu()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abv()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abw()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abx()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string aby()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string abz()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string aca()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string acb()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string acc()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string acd()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string ace()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("JmVuZFRpbWU9");
}

internal static string acf()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string acg()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string ach()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string aci()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string acj()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string ack()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string acl()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

internal static string acm()
{
return MyForm.J_BackIntegralSettingForm.StringDecrypter("");
}

/// <summary>
/// The single order-sync worker; StartUpdate replaces it only after it has stopped running.
/// </summary>
private static Thread orderSyncThread = null;
/// <summary>
/// The 1970 start value lets the first UpdateOrderTable call pass the 10-second throttle.
/// </summary>
private static DateTime UpdateTime = new DateTime(1970, 1, 1);
/// <summary>
/// Throttle time for the start/end overload of UpdateOrderTable, kept separate from UpdateTime.
/// </summary>
private static DateTime UpdateTime2 = new DateTime(1970, 1, 1);
}
}
