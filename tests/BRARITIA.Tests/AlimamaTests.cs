/*
 * Exercises the order sync, the point rules and the goods search. The constructor saves the point
 * settings and rebuilds OrderDT before each test, and Dispose puts them back, so tests that change
 * the settings don't leak into one another. UpdateOrder is private and is reached by reflection.
 * The database test points MyWxDBClass at a throwaway file, and the search test runs the local
 * alimama server through AliStub.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using BRARITIA.bll;
using BRARITIA.manage;
using BRARITIA.MyForm;
using BRARITIA.Properties;
using BRARITIA.webtool;
using Xunit;
using static BRARITIA.webtool.PaymentDetailsResponse;

namespace BRARITIA.Tests
{
    /// <summary>
    /// Alimama side: the order sync's state changes (MyAliClass.UpdateOrder), the points of an
    /// order (GetIntegral), the estimates, and the goods-guide requests against the stand-in.
    /// </summary>
    public class AlimamaTests : IDisposable
    {
        private readonly int addintegraltype;
        private readonly List<MyInfoClass.IntegralSettingInfo> backIntegral;

        public AlimamaTests()
        {
            addintegraltype = Settings.Default.addintegraltype;
            // A copy, so tests that Clear MainForm.BackIntegralList don't also empty the saved
            // values.
            backIntegral = new List<MyInfoClass.IntegralSettingInfo>(MainForm.BackIntegralList);
            AliStub.NewOrderTable();
        }

        public void Dispose()
        {
            Settings.Default.addintegraltype = addintegraltype;
            MainForm.BackIntegralList.Clear();
            MainForm.BackIntegralList.AddRange(backIntegral);
            // Reset drops the columns as well as the rows; the next test's constructor builds them
            // again.
            MainForm.OrderDT.Reset();
        }

        private static void UpdateOrder(PaymentList payment)
        {
            try
            {
                // Reflection wraps what the method throws, so the inner exception is rethrown so
                // that Assert.Throws sees its real type.
                typeof(MyAliClass).GetMethod("UpdateOrder", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { payment });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        private static PaymentList Payment(string id, long state)
        {
            // Only the order number and state vary between calls; item ID 560001 matches the rows
            // that AliStub.AddOrder writes.
            return new PaymentList { TaobaoTradeParentId = id, AuctionId = "560001", AuctionTitle = "T恤", PayStatus = state, TotalAlipayFeeString = "59.90", FinalDiscountToString = "20.00", FeeString = "11.98", CreateTime = "2024-05-01 10:00:00" };
        }

        [Fact]
        public void UpdateOrder_KnownOrder_TakesTheNewStateAndMovesThePoints()
        {
            // A new folder per run, so the database starts empty and can be deleted afterwards.
            string dir = Path.Combine(Path.GetTempPath(), "brali-" + Guid.NewGuid().ToString("N"));
            string oldPath = MyWxDBClass.DbPath;
            MyWxDBClass.DbPath = Path.Combine(dir, "test.db");
            try
            {
                string uid;
                string msg;
                Assert.True(MyWxDBClass.CheckUser("u1001", "爱丽丝", "alice_wx", out uid, out msg));
                // Three paid orders bound to the user: 250 unconfirmed points, 3 unconfirmed orders.
                MyWxDBClass.UserBindOrders("u1001", 250, 0, 0, 3, 0);
                // Orders 1 to 3 are bound to the user and order 4 is not; all start in state 12,
                // with 120, 80, 50 and 30 points.
                AliStub.AddOrder(1, "300000000000000001", 12, 120, long.Parse(uid));
                AliStub.AddOrder(2, "300000000000000002", 12, 80, long.Parse(uid));
                AliStub.AddOrder(3, "300000000000000003", 12, 50, long.Parse(uid));
                AliStub.AddOrder(4, "300000000000000004", 12, 30, null);

                UpdateOrder(Payment("300000000000000001", 3));
                UpdateOrder(Payment("300000000000000002", 13));
                UpdateOrder(Payment("300000000000000003", 14));
                UpdateOrder(Payment("300000000000000004", 3));

                // Column 4 is the state; each row takes the state it was sent, bound or not.
                Assert.Equal(new[] { 3, 13, 14, 3 }, new[] { 0, 1, 2, 3 }.Select(i => Convert.ToInt32(MainForm.OrderDT.Rows[i][4])).ToArray());
                MyWxDBClass.UserIntegralInfo info;
                Assert.True(MyWxDBClass.GetUserOrderIntegral("u1001", out info));
                // 170 = 120 + 50: orders 1 and 3 (states 3 and 14) settle, and order 2's 80 points
                // (state 13) are dropped. So 250 unconfirmed points become 0, there are 2
                // confirmed orders and 1 invalid, and the unbound order 4 changes nothing.
                Assert.Equal(170, info.Integral);
                Assert.Equal(0, info.WqrIntegral);
                Assert.Equal(2, info.YqrOrderNum);
                Assert.Equal(0, info.WqrOrderNum);
                Assert.Equal(1, info.SxOrderNum);

                // A state that changes again, from settled, moves nothing.
                UpdateOrder(Payment("300000000000000001", 13));
                Assert.True(MyWxDBClass.GetUserOrderIntegral("u1001", out info));
                Assert.Equal(170, info.Integral);
                Assert.Equal(1, info.SxOrderNum);
            }
            finally
            {
                MyWxDBClass.DbPath = oldPath;
                // Pooled connections keep the file open; clearing them lets the folder be deleted.
                SQLiteConnection.ClearAllPools();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void UpdateOrder_NewOrder_StopsAtTheBlankDateFormat()
        {
            // The create-time format (MyAliClass.abn) is a blank hidden text: ParseExact throws
            // before the row is added, so no new order reaches OrderDT.
            Assert.Throws<FormatException>(() => UpdateOrder(Payment("300000000000000009", 12)));
            Assert.Equal(0, MainForm.OrderDT.Rows.Count);
        }

        [Fact]
        public void OrderTableSave_ThroughTheSqliteHelper_ReportsItsFailedInserts()
        {
            // The helper's database path and insert text are hidden texts, so no statement runs.
            AliStub.AddOrder(1, "300000000000000001", 12, 120, null);
            // UpdateTable reports failure by returning false rather than throwing.
            Assert.False(new Sqlite_helper().UpdateTable(MainForm.OrderDT, "orders"));
        }

        [Fact]
        public void UpdateOrder_ItemWithoutIds_IsSkipped()
        {
            AliStub.AddOrder(1, "300000000000000001", 12, 120, 5);
            PaymentList payment = Payment("300000000000000001", 3);
            // With no item ID the payment is ignored, so the row keeps state 12.
            payment.AuctionId = null;

            UpdateOrder(payment);

            Assert.Equal(12, Convert.ToInt32(MainForm.OrderDT.Rows[0][4]));
        }

        [Fact]
        public void GetIntegral_ByCommission_SharesTheCommissionAsPoints()
        {
            Settings.Default.addintegraltype = 0;
            int sddyjl = MainForm.sddyjl;
            int jfforyuan = MainForm.jfforyuan;
            try
            {
                // A 50 share and 100 points per yuan; under these settings a commission of 1.23
                // gives 62 points, and 0.001 still gives 1.
                MainForm.sddyjl = 50;
                MainForm.jfforyuan = 100;
                Assert.Equal(62, MyAliClass.GetIntegral(59.9, 1.23));
                Assert.Equal(1, MyAliClass.GetIntegral(59.9, 0.001));
            }
            finally
            {
                MainForm.sddyjl = sddyjl;
                MainForm.jfforyuan = jfforyuan;
            }
        }

        [Fact]
        public void GetIntegral_ByPrice_GivesThePointsOfThePriceTier()
        {
            Settings.Default.addintegraltype = 1;
            MainForm.BackIntegralList.Clear();
            MainForm.BackIntegralList.Add(new MyInfoClass.IntegralSettingInfo { MinPrice = 0, MaxPrice = 50, GiveIntegral = 10 });
            MainForm.BackIntegralList.Add(new MyInfoClass.IntegralSettingInfo { MinPrice = 50.01m, MaxPrice = 200, GiveIntegral = 40 });

            // The commission does not change the result in this mode: a price of 50 is in the
            // first tier (10), 59.9 is in the second (40), and 500 is in no tier and gives 1.
            Assert.Equal(10, MyAliClass.GetIntegral(50, 99));
            Assert.Equal(40, MyAliClass.GetIntegral(59.9, 0));
            Assert.Equal(1, MyAliClass.GetIntegral(500, 99));
        }

        [Fact]
        public void GetEstimates_BlankAddresses_GiveZeroEstimates()
        {
            // Every piece of the three estimate URLs is a blank hidden text, so no request goes
            // out and nothing is read.
            MyCookieContainer cookie = MainForm.AliCookie;
            // An empty jar for the call; the saved one is restored in the finally.
            MainForm.AliCookie = new MyCookieContainer();
            try
            {
                MyInfoClass.AliEstimatesInfo estimates = MyAliClass.GetEstimates();
                Assert.Equal(0, estimates.ThisMonthEstimatesPrice);
                Assert.Equal(0, estimates.TodayClickNum);
            }
            finally
            {
                MainForm.AliCookie = cookie;
            }
        }

        [Fact]
        public void SearchGoods_FillsTheGoodsForTheGuide()
        {
            // Disposing stops the server and restores AliServerPath even when an assertion fails.
            using (AliStub stub = new AliStub())
            {
                List<MyInfoClass.AliGoodsInfo> goods = HighCommission.SearchGoods("T恤");
                List<MyInfoClass.AliGoodsInfo> qq = HighCommission.SearchGoods("绘本");
                List<MyInfoClass.AliGoodsInfo> none = HighCommission.SearchGoods("没有这个");

                MyInfoClass.AliGoodsInfo item = Assert.Single(goods);
                Assert.Equal("560001", item.GoodsID);
                Assert.Equal(59.9, item.GoodsPrice);
                Assert.Equal(49.9, item.QuanPrice);
                Assert.Equal(49.9, item.LastPrice);
                Assert.Equal("3210", item.Sellnum30);
                Assert.Equal("￥T560001￥", item.Tkl);
                Assert.Equal("http://coupon.example.invalid/560001", item.CouponLink);
                Assert.NotEqual(string.Empty, item.PvId);
                Assert.False(item.Qq);
                MyInfoClass.AliGoodsInfo qqItem = Assert.Single(qq);
                // An item without a coupon: QuanPrice is 0 and LastPrice is 45.
                Assert.True(qqItem.Qq);
                Assert.Equal(0, qqItem.QuanPrice);
                Assert.Equal(45.0, qqItem.LastPrice);
                Assert.Empty(none);
            }
        }
    }

    /// <summary>
    /// Starts stubs/alimama/server.py on a free port, points Settings.AliServerPath at it and
    /// stops it again; also builds the order table in the column order of the program.
    /// </summary>
    internal sealed class AliStub : IDisposable
    {
        private readonly Process process;
        private readonly string oldPath;
        private readonly string url;

        public static void NewOrderTable()
        {
            DataTable dt = MainForm.OrderDT;
            dt.Reset();
            // 19 columns; the first 11 take the types below in order, and the last 8 are strings.
            // The state is column 4, which the tests read.
            string[] names = { "id", "createtime", "ordernum", "title", "state", "price", "yjbl", "yj", "integral", "uid", "gid", "c11", "c12", "c13", "groupnic", "nicname", "goodsid", "roomid", "uin" };
            Type[] types = { typeof(long), typeof(long), typeof(string), typeof(string), typeof(long), typeof(double), typeof(double), typeof(double), typeof(long), typeof(long), typeof(long) };
            for (int i = 0; i < names.Length; i++)
            {
                dt.Columns.Add(names[i], i < types.Length ? types[i] : typeof(string));
            }
        }

        public static void AddOrder(long id, string ordernum, long state, long integral, long? uid, string title = "T恤", string uin = null)
        {
            // An unbound order stores DBNull in uid.
            object bound = uid.HasValue ? (object)uid.Value : DBNull.Value;
            // createtime steps 3600 per ID, so orders are an hour apart; the group, nickname and
            // room columns are filled only when a uin is given.
            MainForm.OrderDT.Rows.Add(id, 1714528800L + id * 3600, ordernum, title, state, 59.9, 20.0, 11.98, integral, bound, DBNull.Value,
                DBNull.Value, DBNull.Value, DBNull.Value, uin == null ? DBNull.Value : (object)"一群", uin == null ? DBNull.Value : (object)"爱丽丝", "560001", uin == null ? DBNull.Value : (object)"room1", (object)uin ?? DBNull.Value);
        }

        public AliStub()
        {
            // Starts the server process on a free port and gets its base URL; AliServerPath is
            // saved and then pointed at it so the code under test calls the local server.
            process = StandIn.Start("alimama", out url);
            oldPath = Settings.Default.AliServerPath;
            Settings.Default.AliServerPath = url;
        }

        public MyCookieContainer SignIn()
        {
            MyCookieContainer cookie = new MyCookieContainer();
            // An empty POST to login; the cookies it sets stay in the returned jar for later Get
            // calls.
            MyHttpRequest request = new MyHttpRequest { Method = "POST", PostData = new byte[0] };
            request.HttpRequest(url + "login", cookie);
            return cookie;
        }

        public string Get(string path, MyCookieContainer cookie)
        {
            return new MyHttpRequest().HttpRequest(url + path, cookie);
        }

        public void Dispose()
        {
            // The path is restored before the process is stopped.
            Settings.Default.AliServerPath = oldPath;
            StandIn.Stop(process);
        }
    }
}
