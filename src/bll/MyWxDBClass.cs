/*
 * Stores members, groups, orders, invites, black and white lists, sign-ins and gift exchanges in
 * one SQLite file. Every access goes through Db, which holds one process-wide lock, opens a new
 * connection, creates the schema the first time a path is used, runs the caller's work and closes
 * the connection. Steps that must change together, such as binding or unbinding orders, moving an
 * order's points, signing in and exchanging gifts, run in one transaction. After a database
 * change, order edits are copied into MainForm.OrderDT under a lock on that table, and list edits
 * into MainForm.WhiteList or BalckList. The public methods catch errors from their database work
 * and either log them through ShowLog or return them as an out message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using BRARITIA.MyForm;
using BRARITIA.Properties;

namespace BRARITIA.bll
{
    /// <summary>
    /// The program's database: members, their points and sign-ins, gift exchanges, invites,
    /// black and white lists, groups and Taobao orders, in one SQLite file.
    /// </summary>
    public class MyWxDBClass
    {
        /// <summary>
        /// Invite counts built by CountInvites, where ValidNum is always TotalInviteNum minus
        /// OutNum.
        /// </summary>
        public class InviteInfo
        {
            public int TotalInviteNum;
            public int OutNum;
            public int ValidNum;
        }

        /// <summary>
        /// One entry of GetInviteRanking's result: an inviter's display name and their invite
        /// counts.
        /// </summary>
        public class InviteRankingInfo
        {
            public string NicName;
            public InviteInfo Invite;
        }

        /// <summary>
        /// A user's point and order totals, read column by column from wx_user_tb by
        /// GetUserOrderIntegral.
        /// </summary>
        public class UserIntegralInfo
        {
            public int Integral;
            public int YsyIntagral;
            public int WqrIntegral;
            public int YqrOrderNum;
            public int WqrOrderNum;
            public int SxOrderNum;
        }

        /// <summary>
        /// The database file; created with the schema below when it does not exist yet.
        /// </summary>
        public static string DbPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "wxdata.db");

        /// <summary>
        /// Held for the whole of every Db call, so this class has only one connection open at a
        /// time and no two methods' statements interleave.
        /// </summary>
        private static readonly object lockvalue = new object();

        /// <summary>
        /// The DbPath the schema was last run for; Db runs the CREATE script again whenever DbPath
        /// differs from it, so a changed DbPath gets its tables too.
        /// </summary>
        private static string schemaPath = string.Empty;

        /// <summary>
        /// One statement per table. wx_order_tb keeps the column order MainForm.OrderDT is indexed by.
        /// </summary>
        private const string Schema = @"
CREATE TABLE IF NOT EXISTS wx_user_tb (
    wu_id INTEGER PRIMARY KEY AUTOINCREMENT,
    wu_uin varchar(500) NOT NULL UNIQUE,
    wu_nicname varchar(500),
    wu_wxh varchar(500),
    wu_integral INTEGER NOT NULL DEFAULT 0,
    wu_ysyintegral INTEGER NOT NULL DEFAULT 0,
    wu_wqrintegral INTEGER NOT NULL DEFAULT 0,
    wu_yqrordernum INTEGER NOT NULL DEFAULT 0,
    wu_wqrordernum INTEGER NOT NULL DEFAULT 0,
    wu_sxordernum INTEGER NOT NULL DEFAULT 0,
    wu_orderendnum4 varchar(1000)
);
CREATE TABLE IF NOT EXISTS wx_group_tb (
    wg_id INTEGER PRIMARY KEY AUTOINCREMENT,
    wg_roomid varchar(500) NOT NULL UNIQUE,
    wg_nicname varchar(500)
);
CREATE TABLE IF NOT EXISTS wx_order_tb (
    wo_id INTEGER PRIMARY KEY AUTOINCREMENT,
    wo_createtime INTEGER,
    wo_ordernum varchar(100),
    wo_title varchar(500),
    wo_state INTEGER,
    wo_price REAL,
    wo_yjbl REAL,
    wo_yj REAL,
    wo_integral INTEGER,
    wo_uid INTEGER,
    wo_gid INTEGER,
    wo_ext1 varchar(500),
    wo_ext2 varchar(500),
    wo_ext3 varchar(500),
    wo_groupnic varchar(500),
    wo_nicname varchar(500),
    wo_goodsid varchar(100),
    wo_roomid varchar(500),
    wo_uin varchar(500)
);
CREATE TABLE IF NOT EXISTS wx_bwlist_tb (
    wb_id INTEGER PRIMARY KEY AUTOINCREMENT,
    wb_uin varchar(500) NOT NULL,
    wb_nicname varchar(500),
    wb_white INTEGER NOT NULL,
    UNIQUE (wb_uin, wb_white)
);
CREATE TABLE IF NOT EXISTS wx_invite_tb (
    wi_id INTEGER PRIMARY KEY AUTOINCREMENT,
    wi_inviter varchar(500) NOT NULL,
    wi_inviternic varchar(500),
    wi_invitee varchar(500) NOT NULL,
    wi_inviteenic varchar(500),
    wi_roomid varchar(500) NOT NULL,
    wi_time INTEGER
);
CREATE TABLE IF NOT EXISTS wx_checkin_tb (
    wc_id INTEGER PRIMARY KEY AUTOINCREMENT,
    wc_uid INTEGER NOT NULL,
    wc_date varchar(10) NOT NULL,
    wc_integral INTEGER NOT NULL,
    wc_time INTEGER,
    UNIQUE (wc_uid, wc_date)
);
CREATE TABLE IF NOT EXISTS wx_gift_tb (
    gf_id INTEGER PRIMARY KEY AUTOINCREMENT,
    gf_title varchar(500),
    gf_detail varchar(1000),
    gf_integral INTEGER NOT NULL DEFAULT 0,
    gf_num INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS wx_giftexchange_tb (
    ge_id INTEGER PRIMARY KEY AUTOINCREMENT,
    ge_uin varchar(500) NOT NULL,
    ge_nicname varchar(500),
    ge_gid varchar(100),
    ge_title varchar(500),
    ge_integral INTEGER NOT NULL,
    ge_state INTEGER NOT NULL DEFAULT 0,
    ge_time INTEGER
);
CREATE TABLE IF NOT EXISTS wx_backintegral_tb (
    ws_id INTEGER PRIMARY KEY AUTOINCREMENT,
    ws_minprice REAL NOT NULL,
    ws_maxprice REAL NOT NULL,
    ws_giveintegral INTEGER NOT NULL
);";

        /// <summary>
        /// Reads wx_order_tb by column position, so the mapping follows the schema's column order:
        /// r[1] is wo_createtime in 10-digit Unix seconds, r[14] to r[18] are the binding's names
        /// and ids. Columns 0 and 9 to 13 are not copied. Null cells become empty text or zero.
        /// </summary>
        public static void GetOrders(string sqlWhere, out List<MyInfoClass.OrderInfo> list)
        {
            list = new List<MyInfoClass.OrderInfo>();
            try
            {
                // sqlWhere is the order window's own filter (WHERE/ORDER BY fragment), added as given.
                DataTable dt = ReadTable("SELECT * FROM wx_order_tb " + sqlWhere);
                foreach (DataRow r in dt.Rows)
                {
                    list.Add(new MyInfoClass.OrderInfo
                    {
                        CreateTime = MyConvertClass.ConvertLongDateTime10(ToLong(r[1])),
                        OrderNum = ToText(r[2]),
                        OrderTitle = ToText(r[3]),
                        State = (int)ToLong(r[4]),
                        Price = Convert.ToDecimal(ToDouble(r[5])),
                        Yjbl = ToDouble(r[6]),
                        Yj = Convert.ToDecimal(ToDouble(r[7])),
                        Integral = (int)ToLong(r[8]),
                        GroupNic = ToText(r[14]),
                        NicName = ToText(r[15]),
                        GoodsID = ToText(r[16]),
                        GroupRoomID = ToText(r[17]),
                        Uin = ToText(r[18])
                    });
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the caller gets the rows added before the failure, or an
                // empty list.
                LogError(ex);
            }
        }

        /// <summary>
        /// 删除绑定: the order keeps its row but no longer belongs to anybody; the points and counts
        /// its binding gave are taken back from the user.
        /// </summary>
        public static bool DelOrders(string ordernum, out string result)
        {
            result = string.Empty;
            try
            {
                // The lookup and the unbinding run in one Db call, so no other database call can
                // run between the check and the update.
                bool done = Db(conn =>
                {
                    DataTable dt = Table(conn, "SELECT wo_uid, wo_state, wo_integral FROM wx_order_tb WHERE wo_ordernum = @p0", ordernum);
                    // An unknown order number, or an order with no owner (wo_uid NULL), gives
                    // false, which is reported below as missing or unbound.
                    if (dt.Rows.Count < 1 || dt.Rows[0][0] is DBNull)
                    {
                        return false;
                    }
                    // The user's totals and the cleared binding commit together; if either
                    // statement throws, neither change is kept.
                    using (SQLiteTransaction tran = conn.BeginTransaction())
                    {
                        // Takes back what the order's state gave. For example, state 12 with 50
                        // points lowers wu_wqrintegral by 50 and wu_wqrordernum by 1, each floored
                        // at 0.
                        ApplyOrder(conn, dt.Rows[0][0], (int)ToLong(dt.Rows[0][1]), (int)ToLong(dt.Rows[0][2]), -1);
                        // Only the owner and group columns are cleared; the title, price, state
                        // and points stay on the row.
                        Exec(conn, "UPDATE wx_order_tb SET wo_uid = NULL, wo_gid = NULL, wo_groupnic = NULL, wo_nicname = NULL, wo_roomid = NULL, wo_uin = NULL WHERE wo_ordernum = @p0", ordernum);
                        tran.Commit();
                    }
                    return true;
                });
                if (!done)
                {
                    result = "订单 " + ordernum + " 不存在或未绑定";
                    return false;
                }
                // Copies the unbinding into the in-memory table. Columns 9, 10, 14, 15, 17 and 18
                // are wo_uid, wo_gid, wo_groupnic, wo_nicname, wo_roomid and wo_uin.
                EditOrderRows(ordernum, row =>
                {
                    foreach (int i in new[] { 9, 10, 14, 15, 17, 18 })
                    {
                        row[i] = DBNull.Value;
                    }
                });
                result = "订单 " + ordernum + " 已解除绑定";
                return true;
            }
            catch (Exception ex)
            {
                result = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 删除此订单: removes the order record; what its binding already gave the user stays.
        /// </summary>
        public static bool DelOrders2(string ordernum, out string result)
        {
            result = string.Empty;
            try
            {
                // n counts the deleted rows. wo_ordernum is not UNIQUE in the schema, so more than
                // one row can be removed.
                int n = Db(conn => Exec(conn, "DELETE FROM wx_order_tb WHERE wo_ordernum = @p0", ordernum));
                // Rows can be removed here because EditOrderRows loops over the array from
                // Select(), not over the Rows collection.
                EditOrderRows(ordernum, row => MainForm.OrderDT.Rows.Remove(row));
                result = n > 0 ? "订单 " + ordernum + " 已删除" : "订单 " + ordernum + " 不存在";
                return n > 0;
            }
            catch (Exception ex)
            {
                result = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Empties wx_order_tb and MainForm.OrderDT without changing any user totals. Returns true
        /// even when there were no orders, and the message then reports 0.
        /// </summary>
        public static bool DelAllOrders2(out string result)
        {
            result = string.Empty;
            try
            {
                int n = Db(conn => Exec(conn, "DELETE FROM wx_order_tb"));
                // Cleared under the same lock on OrderDT that SaveOrderDT and EditOrderRows take.
                lock (MainForm.OrderDT)
                {
                    MainForm.OrderDT.Rows.Clear();
                }
                result = "已删除 " + n + " 个订单";
                return true;
            }
            catch (Exception ex)
            {
                result = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 修改绑定: moves the order to the user with row id userid, with the points and counts.
        /// </summary>
        public static bool EditOrders(string ordernum, string userid, out string result)
        {
            result = string.Empty;
            try
            {
                // Filled inside the Db callback and used afterwards for OrderDT and the result
                // message.
                string uin = string.Empty;
                string nic = string.Empty;
                string err = Db(conn =>
                {
                    // userid is text. ToLong turns an empty value into 0; non-numeric text throws,
                    // and the catch below returns that exception's message.
                    DataTable user = Table(conn, "SELECT wu_id, wu_uin, wu_nicname FROM wx_user_tb WHERE wu_id = @p0", ToLong(userid));
                    if (user.Rows.Count < 1)
                    {
                        return "用户 " + userid + " 不存在";
                    }
                    DataTable dt = Table(conn, "SELECT wo_uid, wo_state, wo_integral FROM wx_order_tb WHERE wo_ordernum = @p0", ordernum);
                    // Unlike DelOrders, an order with no owner is accepted here and is simply
                    // bound.
                    if (dt.Rows.Count < 1)
                    {
                        return "订单 " + ordernum + " 不存在";
                    }
                    uin = ToText(user.Rows[0][1]);
                    nic = ToText(user.Rows[0][2]);
                    // state and integral decide through ApplyOrder which totals move. For a
                    // settled order (3) worth 80, the old owner's wu_integral drops by 80 and
                    // wu_yqrordernum by 1, and the new owner's rise by the same amounts.
                    int state = (int)ToLong(dt.Rows[0][1]);
                    int integral = (int)ToLong(dt.Rows[0][2]);
                    using (SQLiteTransaction tran = conn.BeginTransaction())
                    {
                        // The old owner is debited only when there is one. Rebinding to the
                        // current owner takes off and adds back the same amounts.
                        if (!(dt.Rows[0][0] is DBNull))
                        {
                            ApplyOrder(conn, dt.Rows[0][0], state, integral, -1);
                        }
                        ApplyOrder(conn, user.Rows[0][0], state, integral, 1);
                        // Only the owner columns change; wo_gid, wo_groupnic and wo_roomid keep
                        // their current values.
                        Exec(conn, "UPDATE wx_order_tb SET wo_uid = @p1, wo_nicname = @p2, wo_uin = @p3 WHERE wo_ordernum = @p0", ordernum, user.Rows[0][0], nic, uin);
                        tran.Commit();
                    }
                    return string.Empty;
                });
                // Any non-empty text from the callback is an error message meant for the caller.
                if (err != string.Empty)
                {
                    result = err;
                    return false;
                }
                // Columns 9, 15 and 18 are wo_uid, wo_nicname and wo_uin, matching the UPDATE
                // above.
                EditOrderRows(ordernum, row =>
                {
                    row[9] = ToLong(userid);
                    row[15] = nic;
                    row[18] = uin;
                });
                result = "订单 " + ordernum + " 已绑定到 " + nic;
                return true;
            }
            catch (Exception ex)
            {
                result = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Finds the user by uin or adds it; nickname and WeChat id are refreshed when given.
        /// userId is the row id (OrderDT column 9).
        /// </summary>
        public static bool CheckUser(string uin, string nic, string wxh, out string userId, out string msg)
        {
            userId = string.Empty;
            msg = string.Empty;
            // No row is created for an empty uin, because wx_user_tb keys each user by wu_uin.
            if (string.IsNullOrEmpty(uin))
            {
                msg = "[nn] 未获取到微信号，无法记录";
                return false;
            }
            try
            {
                // userId becomes the wu_id of the found or new row as text, for example "7". nic
                // and wxh replace the stored values only when they are not empty (see UserId).
                userId = Db(conn => UserId(conn, uin, nic, wxh)).ToString();
                return true;
            }
            catch (Exception ex)
            {
                LogError(ex);
                msg = "[nn] 用户记录失败";
                return false;
            }
        }

        /// <summary>
        /// Finds the group by its chatroom id (from the session's @@ UserName) or adds it.
        /// </summary>
        public static bool CheckGroup(string groupusername, out string groupId, out string msg)
        {
            groupId = string.Empty;
            msg = string.Empty;
            // The chatroom id is the lookup key; the nickname is written again on every call.
            string roomid = MyFindClass.Group_UserNameToChatroomID(groupusername);
            string nic = MyFindClass.Group_UserNameToNicName(groupusername);
            if (string.IsNullOrEmpty(roomid))
            {
                msg = "[nn] 未获取到群信息，请稍后再试";
                return false;
            }
            try
            {
                groupId = Db(conn =>
                {
                    object id = Value(conn, "SELECT wg_id FROM wx_group_tb WHERE wg_roomid = @p0", roomid);
                    if (id == null)
                    {
                        Exec(conn, "INSERT INTO wx_group_tb (wg_roomid, wg_nicname) VALUES (@p0, @p1)", roomid, nic);
                        // LastInsertRowId is the wg_id this INSERT just created, and the lock in
                        // Db keeps any other insert from coming in between.
                        return conn.LastInsertRowId;
                    }
                    // The stored nickname is overwritten even when nic is empty or null, unlike
                    // UserId, which keeps the stored name.
                    Exec(conn, "UPDATE wx_group_tb SET wg_nicname = @p1 WHERE wg_id = @p0", id, nic);
                    return ToLong(id);
                }).ToString();
                return true;
            }
            catch (Exception ex)
            {
                LogError(ex);
                msg = "[nn] 群记录失败";
                return false;
            }
        }

        /// <summary>
        /// Adds what binding one order gives: n1 unconfirmed points, n2 points, n3 confirmed orders,
        /// n5 invalid orders. n4 is the unconfirmed-order count: MyAliClass passes 1 for a paid order
        /// (an increment) but, for a settled one (n3 &gt; 0), the user's recounted number of paid
        /// orders, which then replaces the stored count.
        /// </summary>
        public static void UserBindOrders(string uin, int n1, int n2, int n3, int n4, int n5)
        {
            // For example, a settled order with n3 = 1 and n4 = 2 sets wu_wqrordernum to 2, while
            // a paid one with n3 = 0 and n4 = 1 adds 1. A uin with no row matches nothing, and
            // failures are only logged.
            Try(() => Db(conn => Exec(conn,
                "UPDATE wx_user_tb SET wu_wqrintegral = wu_wqrintegral + @p1, wu_integral = wu_integral + @p2, wu_yqrordernum = wu_yqrordernum + @p3, " +
                "wu_wqrordernum = CASE WHEN @p3 > 0 THEN @p4 ELSE wu_wqrordernum + @p4 END, wu_sxordernum = wu_sxordernum + @p5 WHERE wu_uin = @p0",
                uin, n1, n2, n3, n4, n5)));
        }

        /// <summary>
        /// Splits the comma-separated wu_orderendnum4 into list and drops empty items, so
        /// "1234,,5678" gives two entries. An unknown user, a NULL column or an error gives an
        /// empty list.
        /// </summary>
        public static void GetUserLastOrder4Nums(string uin, out List<string> list)
        {
            list = new List<string>();
            try
            {
                object value = Db(conn => Value(conn, "SELECT wu_orderendnum4 FROM wx_user_tb WHERE wu_uin = @p0", uin));
                list.AddRange(ToText(value).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
        }

        /// <summary>
        /// Joins list with commas, the form GetUserLastOrder4Nums splits. An empty list stores an
        /// empty string.
        /// </summary>
        public static void EditUserLastOrder4Nums(string uin, List<string> list)
        {
            Try(() => Db(conn => Exec(conn, "UPDATE wx_user_tb SET wu_orderendnum4 = @p1 WHERE wu_uin = @p0", uin, string.Join(",", list.ToArray()))));
        }

        /// <summary>
        /// Writes MainForm.OrderDT over wx_order_tb in one transaction. A table that has not been
        /// loaded (not 19 columns) is not written, so the stored orders are never wiped by it.
        /// </summary>
        public static void SaveOrderDT(bool flag)
        {
            Try(() => Db(conn =>
            {
                // Copied under the database lock, so the last writer always has the latest rows.
                DataTable copy;
                lock (MainForm.OrderDT)
                {
                    copy = MainForm.OrderDT.Copy();
                }
                // An OrderDT that was never loaded has no columns, so it stops here before the
                // DELETE.
                if (copy.Columns.Count != 19)
                {
                    return 0;
                }
                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    // The DELETE and all the INSERTs share one transaction, so a failure part way
                    // through keeps the rows that were there before.
                    Exec(conn, "DELETE FROM wx_order_tb");
                    // Builds "INSERT INTO wx_order_tb VALUES (@p0, ..., @p18)", one parameter per
                    // column in schema order. Command binds each row's ItemArray to those names in
                    // the same order.
                    string sql = "INSERT INTO wx_order_tb VALUES (" + string.Join(", ", Enumerable.Range(0, 19).Select(i => "@p" + i).ToArray()) + ")";
                    foreach (DataRow row in copy.Rows)
                    {
                        // Null cells are written as NULL. A row whose wo_id is null gets a new id
                        // from the INTEGER PRIMARY KEY column.
                        Exec(conn, sql, row.ItemArray);
                    }
                    tran.Commit();
                }
                // The count only satisfies Try's Func<int>; SaveOrderDT itself returns nothing.
                return copy.Rows.Count;
            }));
        }

        /// <summary>
        /// A bound paid order became invalid (12 -> 13): its unconfirmed points go, the order counts
        /// as invalid.
        /// </summary>
        public static void UserTuiForUid(string uid, int integral)
        {
            // uid is the wu_id as text. With 30 points, wu_wqrintegral drops by 30, wu_wqrordernum
            // by 1, and wu_sxordernum rises by 1.
            MoveOrder(uid, integral, 13);
        }

        /// <summary>
        /// A bound paid order was settled (12 -> 3 or 14): its points become valid.
        /// </summary>
        public static void UserSuccForUid(string uid, int integral)
        {
            // With 40 points, wu_wqrintegral drops by 40 and wu_wqrordernum by 1, then wu_integral
            // rises by 40 and wu_yqrordernum by 1. State 3 covers both settled states, because
            // ApplyOrder treats 3 and 14 alike.
            MoveOrder(uid, integral, 3);
        }

        /// <summary>
        /// Adds the WeChat user to the list; false when the user's Uin is not known.
        /// </summary>
        public static bool AddBWInfoForUserName(string username, bool isWhite)
        {
            // No fallback WeChat id is passed, so only a resolved Uin of at least two characters
            // is accepted.
            string uin = ResolveUin(username, null);
            if (uin == string.Empty)
            {
                return false;
            }
            AddBWInfoForUin(uin, MyFindClass.User_UserNameToNicName(username), isWhite);
            return true;
        }

        /// <summary>
        /// wx_bwlist_tb is unique on the (uin, white) pair, so one uin can have a row on each list.
        /// </summary>
        public static void AddBWInfoForUin(string uin, string nicname, bool isWhite)
        {
            Try(() => Db(conn =>
            {
                // INSERT OR IGNORE followed by UPDATE acts as an upsert, so adding the same user
                // again only refreshes the nickname.
                Exec(conn, "INSERT OR IGNORE INTO wx_bwlist_tb (wb_uin, wb_nicname, wb_white) VALUES (@p0, @p1, @p2)", uin, nicname, isWhite ? 1 : 0);
                return Exec(conn, "UPDATE wx_bwlist_tb SET wb_nicname = @p1 WHERE wb_uin = @p0 AND wb_white = @p2", uin, nicname, isWhite ? 1 : 0);
            }));
            // The in-memory list is updated after the database step whether or not that step
            // succeeded, because Try only logs.
            List<MyInfoClass.BW_UserInfo> list = isWhite ? MainForm.WhiteList : MainForm.BalckList;
            lock (list)
            {
                MyInfoClass.BW_UserInfo bw = list.Find(b => b.Uin == uin);
                if (bw == null)
                {
                    list.Add(new MyInfoClass.BW_UserInfo { Uin = uin, NicName = nicname });
                }
                else
                {
                    bw.NicName = nicname;
                }
            }
        }

        public static void DelBWInfoForUin(string uin, bool isWhite)
        {
            // Removes the entry from the given list only; the same uin on the other list stays.
            Try(() => Db(conn => Exec(conn, "DELETE FROM wx_bwlist_tb WHERE wb_uin = @p0 AND wb_white = @p1", uin, isWhite ? 1 : 0)));
            List<MyInfoClass.BW_UserInfo> list = isWhite ? MainForm.WhiteList : MainForm.BalckList;
            lock (list)
            {
                list.RemoveAll(b => b.Uin == uin);
            }
        }

        /// <summary>
        /// Invites of the user: all, those who have left their group since, those still in it.
        /// False when the user has invited nobody (or the database fails).
        /// </summary>
        public static bool GetInvite(string uin, out InviteInfo info)
        {
            info = new InviteInfo();
            try
            {
                // ReadTable releases the database lock before the group member lists are checked
                // in CountInvites.
                DataTable dt = ReadTable("SELECT wi_invitee, wi_roomid FROM wx_invite_tb WHERE wi_inviter = @p0", uin);
                // A new dictionary caches each room's member Uins for this call only, so each
                // group is looked up once.
                info = CountInvites(dt.Rows.Cast<DataRow>(), new Dictionary<string, List<string>>());
                return info.TotalInviteNum > 0;
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// The top inviters of the group, ordered by kind: 0 all invites, 1 those who left, 2 those
        /// still in the group (what the chat command shows).
        /// </summary>
        public static bool GetInviteRanking(int top, int kind, out List<InviteRankingInfo> list, string groupusername)
        {
            list = new List<InviteRankingInfo>();
            string roomid = MyFindClass.Group_UserNameToChatroomID(groupusername);
            if (string.IsNullOrEmpty(roomid))
            {
                return false;
            }
            try
            {
                // Sorted by wi_id, so g.Last() below is the inviter's most recent row in this
                // room.
                DataTable dt = ReadTable("SELECT wi_invitee, wi_roomid, wi_inviter, wi_inviternic FROM wx_invite_tb WHERE wi_roomid = @p0 ORDER BY wi_id", roomid);
                // Shared by all inviters, so the room's member list is fetched only once for the
                // whole ranking.
                Dictionary<string, List<string>> members = new Dictionary<string, List<string>>();
                // One entry per inviter Uin. GroupBy keeps the order in which inviters first
                // appear.
                foreach (IGrouping<string, DataRow> g in dt.Rows.Cast<DataRow>().GroupBy(r => ToText(r[2])))
                {
                    // The inviter's current name in the group is used first; when it is empty, the
                    // nickname stored with their latest invite is used.
                    string nic = MyFindClass.User_UinToNicName(g.Key, groupusername);
                    list.Add(new InviteRankingInfo
                    {
                        NicName = string.IsNullOrEmpty(nic) ? ToText(g.Last()[3]) : nic,
                        Invite = CountInvites(g, members)
                    });
                }
                // kind 0 sorts by TotalInviteNum, 1 by OutNum, and any other value by ValidNum.
                // The sort is stable, so ties keep first-invite order. For example, with top 3 and
                // kind 2, A (5 total, 1 gone) and B (4, 0) both have 4 and come out in the order
                // they first invited.
                list = list.OrderByDescending(r => kind == 0 ? r.Invite.TotalInviteNum : kind == 1 ? r.Invite.OutNum : r.Invite.ValidNum)
                    .Take(top).ToList();
                // False when the group has no invites, and also when top is 0 or less.
                return list.Count > 0;
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Deletes only the rows where uin is the inviter. Rows where this user was the invitee
        /// stay, so GetInviter still finds who invited them.
        /// </summary>
        public static bool ClearInvite(string uin)
        {
            try
            {
                Db(conn => Exec(conn, "DELETE FROM wx_invite_tb WHERE wi_inviter = @p0", uin));
                return true;
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Who invited the user last, by name; empty when nobody did.
        /// </summary>
        public static bool GetInviter(string uin, out string inviter)
        {
            inviter = string.Empty;
            try
            {
                // ORDER BY wi_id DESC LIMIT 1 picks the user's most recently recorded invite
                // across all groups.
                DataTable dt = ReadTable("SELECT wi_inviter, wi_inviternic FROM wx_invite_tb WHERE wi_invitee = @p0 ORDER BY wi_id DESC LIMIT 1", uin);
                if (dt.Rows.Count > 0)
                {
                    // The inviter's name now, else as recorded, else the Uin: empty means "nobody".
                    string nic = MyFindClass.User_UinToNicName(ToText(dt.Rows[0][0]));
                    inviter = new[] { nic, ToText(dt.Rows[0][1]), ToText(dt.Rows[0][0]) }.First(n => !string.IsNullOrEmpty(n));
                }
                // Returns true with an empty inviter when nobody invited the user; false means an
                // error.
                return true;
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// The Uin of whoever invited the user last; false when nobody did.
        /// </summary>
        public static bool GetInviterUin(string uin, out string inviterUin)
        {
            inviterUin = string.Empty;
            try
            {
                // Value turns a missing row into null and ToText turns that into empty text, so a
                // user nobody invited gives false.
                object value = Db(conn => Value(conn, "SELECT wi_inviter FROM wx_invite_tb WHERE wi_invitee = @p0 ORDER BY wi_id DESC LIMIT 1", uin));
                inviterUin = ToText(value);
                return inviterUin != string.Empty;
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Records that the inviter brought the invitee into the group. Both are keyed by Uin
        /// (the WeChat ids given are the fallback); an invitee already recorded in that group is
        /// given to the new inviter.
        /// </summary>
        public static bool AddInviteByUserName(string inviterUserName, string inviteeUserName, string inviterWxh, string inviteeWxh, out string msg, string groupusername)
        {
            msg = string.Empty;
            // ResolveUin falls back to the given WeChat id when the Uin is shorter than two
            // characters. If both are empty, the invite is rejected.
            string inviter = ResolveUin(inviterUserName, inviterWxh);
            string invitee = ResolveUin(inviteeUserName, inviteeWxh);
            string roomid = MyFindClass.Group_UserNameToChatroomID(groupusername);
            if (inviter == string.Empty || invitee == string.Empty)
            {
                msg = "邀请人或被邀请人的微信号未知";
                return false;
            }
            if (string.IsNullOrEmpty(roomid))
            {
                msg = "群信息未加载";
                return false;
            }
            string inviterNic = MyFindClass.User_UserNameToNicName(inviterUserName);
            string inviteeNic = MyFindClass.User_UserNameToNicName(inviteeUserName);
            try
            {
                // Stored as 10-digit Unix seconds, the same form CheckIn and ExchangeGift write to
                // their time columns.
                long now = MyConvertClass.UNIX_TIMESTAMP_10(DateTime.Now);
                Db(conn =>
                {
                    // The UPDATE runs first, so an invitee already recorded in this room moves to
                    // the new inviter and keeps its row. Parameters bind by position: @p2 is the
                    // invitee and @p4 the room.
                    int n = Exec(conn, "UPDATE wx_invite_tb SET wi_inviter = @p0, wi_inviternic = @p1, wi_inviteenic = @p3, wi_time = @p5 WHERE wi_invitee = @p2 AND wi_roomid = @p4",
                        inviter, inviterNic, invitee, inviteeNic, roomid, now);
                    // Only an (invitee, room) pair not seen before gets a new row, so this method
                    // keeps at most one row per invitee per room.
                    if (n < 1)
                    {
                        n = Exec(conn, "INSERT INTO wx_invite_tb (wi_inviter, wi_inviternic, wi_invitee, wi_inviteenic, wi_roomid, wi_time) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                            inviter, inviterNic, invitee, inviteeNic, roomid, now);
                    }
                    return n;
                });
                return true;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns false for a Uin with no row, and info then stays all zeros.
        /// </summary>
        public static bool GetUserOrderIntegral(string uin, out UserIntegralInfo info)
        {
            info = new UserIntegralInfo();
            try
            {
                DataTable dt = ReadTable("SELECT wu_integral, wu_ysyintegral, wu_wqrintegral, wu_yqrordernum, wu_wqrordernum, wu_sxordernum FROM wx_user_tb WHERE wu_uin = @p0", uin);
                if (dt.Rows.Count < 1)
                {
                    return false;
                }
                DataRow r = dt.Rows[0];
                info.Integral = (int)ToLong(r[0]);
                info.YsyIntagral = (int)ToLong(r[1]);
                info.WqrIntegral = (int)ToLong(r[2]);
                info.YqrOrderNum = (int)ToLong(r[3]);
                info.WqrOrderNum = (int)ToLong(r[4]);
                info.SxOrderNum = (int)ToLong(r[5]);
                return true;
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds delta (may be negative) to the user's valid points; refused when they would drop
        /// below zero. A user not yet recorded is added.
        /// </summary>
        public static bool EditUserIntegral(string uin, int delta)
        {
            if (string.IsNullOrEmpty(uin))
            {
                return false;
            }
            try
            {
                return Db(conn =>
                {
                    // Creates the row first, keeping any stored names (see UserId), so points can
                    // be given to a user with no record yet.
                    UserId(conn, uin, MyFindClass.User_UinToNicName(uin), string.Empty);
                    // The check and the change are one statement because the guard is in the WHERE
                    // clause. With 30 points, delta -50 matches no row and returns false; delta
                    // -30 leaves 0 and returns true.
                    return Exec(conn, "UPDATE wx_user_tb SET wu_integral = wu_integral + @p1 WHERE wu_uin = @p0 AND wu_integral + @p1 >= 0", uin, delta) > 0;
                });
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// The user's valid points (0 for an unknown user).
        /// </summary>
        public static void GetIntegral(string uin, out int integral)
        {
            integral = 0;
            try
            {
                // Value gives null when there is no row, and ToLong turns that null into 0.
                integral = (int)ToLong(Db(conn => Value(conn, "SELECT wu_integral FROM wx_user_tb WHERE wu_uin = @p0", uin)));
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
        }

        /// <summary>
        /// Daily sign-in: Settings.qdintegral points, once per calendar day.
        /// </summary>
        public static void CheckIn(string uin, string nic, string wxh, out string msg)
        {
            // The award and the unit are read once before the database call, so the same award is
            // stored, added and reported.
            int award = Settings.Default.qdintegral;
            string unit = Settings.Default.msg28;
            try
            {
                msg = Db(conn =>
                {
                    // The user row, the sign-in row, the added points and the read-back commit
                    // together. A failure before Commit rolls all of them back when the
                    // transaction is disposed.
                    using (SQLiteTransaction tran = conn.BeginTransaction())
                    {
                        long uid = UserId(conn, uin, nic, wxh);
                        // UNIQUE (wc_uid, wc_date) makes a second sign-in on the same local date
                        // insert nothing, so n is 1 the first time in a day and 0 after that.
                        int n = Exec(conn, "INSERT OR IGNORE INTO wx_checkin_tb (wc_uid, wc_date, wc_integral, wc_time) VALUES (@p0, @p1, @p2, @p3)",
                            uid, DateTime.Now.ToString("yyyy-MM-dd"), award, MyConvertClass.UNIX_TIMESTAMP_10(DateTime.Now));
                        if (n > 0)
                        {
                            // Points are added only when the sign-in row is new.
                            Exec(conn, "UPDATE wx_user_tb SET wu_integral = wu_integral + @p1 WHERE wu_id = @p0", uid, award);
                        }
                        // Read inside the transaction, so the total in the message already
                        // includes today's award.
                        long total = ToLong(Value(conn, "SELECT wu_integral FROM wx_user_tb WHERE wu_id = @p0", uid));
                        tran.Commit();
                        return n > 0
                            ? "[nn] 签到成功，获得 " + award + " " + unit + "，现有 " + total + " " + unit
                            : "[nn] 今天已签到，明天再来吧。现有 " + total + " " + unit;
                    }
                });
            }
            catch (Exception ex)
            {
                LogError(ex);
                msg = "[nn] 签到失败";
            }
        }

        /// <summary>
        /// Takes the gift's points from the user and records the exchange; refused when the valid
        /// points are short. The gift's stock in wx_gift_tb goes down by one (the caller does the
        /// same in MainForm.GiftList).
        /// </summary>
        public static bool ExchangeGift(string uin, string nic, string gid, int integral, string title, out string msg)
        {
            string unit = Settings.Default.msg28;
            try
            {
                string err = Db(conn =>
                {
                    using (SQLiteTransaction tran = conn.BeginTransaction())
                    {
                        // null means the user has no row at all. A user who has a row but too few
                        // points is told their balance instead.
                        object have = Value(conn, "SELECT wu_integral FROM wx_user_tb WHERE wu_uin = @p0", uin);
                        if (have == null)
                        {
                            return "[nn] 没有" + unit + "记录，无法兑换";
                        }
                        // Deducts only when wu_integral >= integral, in one statement, and moves
                        // the points to wu_ysyintegral. With 100 points, a gift of 80 leaves 20
                        // and adds 80 to wu_ysyintegral; a gift of 120 matches no row.
                        if (Exec(conn, "UPDATE wx_user_tb SET wu_integral = wu_integral - @p1, wu_ysyintegral = wu_ysyintegral + @p1 WHERE wu_uin = @p0 AND wu_integral >= @p1", uin, integral) < 1)
                        {
                            return "[nn] " + unit + "不足，兑换 " + title + " 需要 " + integral + " " + unit + "，现有 " + ToLong(have) + " " + unit;
                        }
                        // Every new exchange starts with ge_state 0.
                        Exec(conn, "INSERT INTO wx_giftexchange_tb (ge_uin, ge_nicname, ge_gid, ge_title, ge_integral, ge_state, ge_time) VALUES (@p0, @p1, @p2, @p3, @p4, 0, @p5)",
                            uin, nic, gid, title, integral, MyConvertClass.UNIX_TIMESTAMP_10(DateTime.Now));
                        // gid is compared as text with gf_id cast to text, so "3" matches gf_id 3.
                        // Stock already at 0 stays at 0, and the exchange still commits.
                        Exec(conn, "UPDATE wx_gift_tb SET gf_num = gf_num - 1 WHERE CAST(gf_id AS TEXT) = @p0 AND gf_num > 0", gid);
                        tran.Commit();
                        return string.Empty;
                    }
                });
                msg = err;
                // Empty text means the exchange was committed.
                return err == string.Empty;
            }
            catch (Exception ex)
            {
                LogError(ex);
                msg = "[nn] 兑换失败";
                return false;
            }
        }

        /// <summary>
        /// The rows of a query on the database (MainForm's start loads its tables with it).
        /// </summary>
        internal static DataTable ReadTable(string sql, params object[] args)
        {
            // args bind to @p0, @p1, ... in order, and the rows stay readable after Db closes the
            // connection.
            return Db(conn => Table(conn, sql, args));
        }

        /// <summary>
        /// Shows the message in red through ShowLog; the exception is not passed on.
        /// </summary>
        private static void LogError(Exception ex)
        {
            ShowLog.Show("数据库错误：" + ex.Message, Color.Red);
        }

        /// <summary>
        /// Runs work, logs any exception instead of rethrowing it and drops the int result. Callers
        /// of the write methods built on it get no sign of a failure.
        /// </summary>
        private static void Try(Func<int> work)
        {
            try
            {
                work();
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
        }

        private static T Db<T>(Func<SQLiteConnection, T> work)
        {
            lock (lockvalue)
            {
                // DbPath is read once per call, so the folder, the connection and the schema check
                // all use the same path.
                string path = DbPath;
                string dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                using (SQLiteConnection conn = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = path }.ToString()))
                {
                    conn.Open();
                    // The script runs once per path per process. CREATE TABLE IF NOT EXISTS leaves
                    // existing tables and their data as they are.
                    if (schemaPath != path)
                    {
                        // With no args, the whole multi-statement script runs as one command.
                        Exec(conn, Schema);
                        schemaPath = path;
                    }
                    return work(conn);
                }
            }
        }

        private static SQLiteCommand Command(SQLiteConnection conn, string sql, object[] args)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            for (int i = 0; i < args.Length; i++)
            {
                cmd.Parameters.Add(new SQLiteParameter("@p" + i, args[i] ?? DBNull.Value));
            }
            return cmd;
        }

        /// <summary>
        /// Returns the number of rows changed, which callers test as a success check: 0 means no
        /// row matched.
        /// </summary>
        private static int Exec(SQLiteConnection conn, string sql, params object[] args)
        {
            using (SQLiteCommand cmd = Command(conn, sql, args))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of the first row. No row (null from ExecuteScalar) and a NULL
        /// value both come back as null.
        /// </summary>
        private static object Value(SQLiteConnection conn, string sql, params object[] args)
        {
            using (SQLiteCommand cmd = Command(conn, sql, args))
            {
                object value = cmd.ExecuteScalar();
                return value is DBNull ? null : value;
            }
        }

        /// <summary>
        /// Fills a new DataTable while the connection is open, so its rows stay usable after Db
        /// closes the connection.
        /// </summary>
        private static DataTable Table(SQLiteConnection conn, string sql, params object[] args)
        {
            DataTable dt = new DataTable();
            using (SQLiteCommand cmd = Command(conn, sql, args))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
            {
                adapter.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Finds or adds a user by wu_uin on the caller's connection and returns wu_id. For an
        /// existing row, nullif/coalesce keep the stored nickname and WeChat id when the new ones
        /// are empty or null: nic "" leaves wu_nicname unchanged.
        /// </summary>
        private static long UserId(SQLiteConnection conn, string uin, string nic, string wxh)
        {
            object id = Value(conn, "SELECT wu_id FROM wx_user_tb WHERE wu_uin = @p0", uin);
            if (id == null)
            {
                Exec(conn, "INSERT INTO wx_user_tb (wu_uin, wu_nicname, wu_wxh) VALUES (@p0, @p1, @p2)", uin, nic, wxh);
                // The new row starts with every total at 0 from the schema defaults.
                return conn.LastInsertRowId;
            }
            Exec(conn, "UPDATE wx_user_tb SET wu_nicname = coalesce(nullif(@p1, ''), wu_nicname), wu_wxh = coalesce(nullif(@p2, ''), wu_wxh) WHERE wu_id = @p0", id, nic, wxh);
            return ToLong(id);
        }

        /// <summary>
        /// Adds (sign 1) or takes back (sign -1) what a bound order in this state gives its user.
        /// </summary>
        private static void ApplyOrder(SQLiteConnection conn, object uid, int state, int integral, int sign)
        {
            string set;
            // 12 moves the unconfirmed points and count, 3 and 14 move the valid points and
            // confirmed count, and 13 moves only the invalid count. Any other state changes
            // nothing.
            switch (state)
            {
                case 12:
                    // max(..., 0) keeps a take-back from pushing a total below zero:
                    // wu_wqrintegral 20 minus 50 gives 0, not -30.
                    set = "wu_wqrintegral = max(wu_wqrintegral + @p1, 0), wu_wqrordernum = max(wu_wqrordernum + @p2, 0)";
                    break;
                case 3:
                case 14:
                    set = "wu_integral = max(wu_integral + @p1, 0), wu_yqrordernum = max(wu_yqrordernum + @p2, 0)";
                    break;
                case 13:
                    set = "wu_sxordernum = max(wu_sxordernum + @p2, 0)";
                    break;
                default:
                    return;
            }
            // @p1 is the signed points and @p2 the signed count of one order; sign -1 with 50
            // points gives -50 and -1.
            Exec(conn, "UPDATE wx_user_tb SET " + set + " WHERE wu_id = @p0", ToLong(uid), sign * integral, sign);
        }

        /// <summary>
        /// A bound paid order (12) took a new state: what the paid state gave is taken back and
        /// what the new state gives is added.
        /// </summary>
        private static void MoveOrder(string uid, int integral, int state)
        {
            // Both steps share one transaction, so the paid share is never removed without the new
            // share being added. ApplyOrder turns the text uid into a number through ToLong.
            Try(() => Db(conn =>
            {
                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    ApplyOrder(conn, uid, 12, integral, -1);
                    ApplyOrder(conn, uid, state, integral, 1);
                    tran.Commit();
                }
                return 0;
            }));
        }

        /// <summary>
        /// Runs edit on each OrderDT row whose column 2 (wo_ordernum) equals ordernum, while
        /// holding the lock on the table.
        /// </summary>
        private static void EditOrderRows(string ordernum, Action<DataRow> edit)
        {
            lock (MainForm.OrderDT)
            {
                // A table not yet loaded with the order columns is left unchanged.
                if (MainForm.OrderDT.Columns.Count < 19)
                {
                    return;
                }
                // Select() returns an array of the rows, so edit can remove the row it is given
                // without breaking the loop.
                foreach (DataRow row in MainForm.OrderDT.Select())
                {
                    if (row[2].ToString() == ordernum)
                    {
                        edit(row);
                    }
                }
            }
        }

        /// <summary>
        /// Counts invites from rows (invitee uin, room id): an invitee counts as gone when the
        /// group's member list is loaded and no longer holds them.
        /// </summary>
        private static InviteInfo CountInvites(IEnumerable<DataRow> rows, Dictionary<string, List<string>> members)
        {
            InviteInfo info = new InviteInfo();
            foreach (DataRow r in rows)
            {
                string roomid = ToText(r[1]);
                // Each room's member Uins are fetched once and cached in members, including a null
                // for a room not found in GroupList.
                if (!members.ContainsKey(roomid))
                {
                    MyInfoClass.wxGroupInfo group;
                    // GroupList is locked only for the search; the member lookup runs after the
                    // lock is released.
                    lock (MainForm.wx.GroupList)
                    {
                        group = MainForm.wx.GroupList.Find(g => g.ChatRoomID == roomid);
                    }
                    members[roomid] = group == null ? null : MyFindClass.Group_UserNameToUins(group.UserName);
                }
                info.TotalInviteNum++;
                // With no member list (room not loaded), an invitee counts as still present. For 3
                // invites in a loaded room where one invitee has left: Total 3, Out 1, Valid 2.
                if (members[roomid] != null && !members[roomid].Contains(ToText(r[0])))
                {
                    info.OutNum++;
                }
            }
            info.ValidNum = info.TotalInviteNum - info.OutNum;
            return info;
        }

        private static string ResolveUin(string username, string wxh)
        {
            string uin = string.Empty;
            try
            {
                // Any exception from the lookup is swallowed, and the fallback below is used
                // instead.
                uin = MyFindClass.User_UserNameToUin(username);
            }
            catch (Exception)
            {
            }
            // A Uin shorter than two characters counts as unknown, so "0" gives way to the WeChat
            // id.
            if (string.IsNullOrEmpty(uin) || uin.Length < 2)
            {
                uin = wxh ?? string.Empty;
            }
            // The fallback must also be at least two characters long, or the result is empty,
            // which callers test for.
            return uin.Length < 2 ? string.Empty : uin;
        }

        /// <summary>
        /// Null and DBNull become empty text; any other value is converted with ToString.
        /// </summary>
        private static string ToText(object value)
        {
            return value == null || value is DBNull ? string.Empty : value.ToString();
        }

        private static long ToLong(object value)
        {
            // Null, DBNull and empty text give 0; other values go through Convert.ToInt64, which
            // throws on text that is not a number.
            return value == null || value is DBNull || value.ToString() == string.Empty ? 0 : Convert.ToInt64(value);
        }

        private static double ToDouble(object value)
        {
            return value == null || value is DBNull || value.ToString() == string.Empty ? 0 : Convert.ToDouble(value);
        }
    }
}
