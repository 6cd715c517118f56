/*
 * Fills the shared order table and lists from the database when the window starts. All orders go
 * into OrderDT, and the white and black list table is split by its wb_white flag into WhiteList
 * and BalckList. The gifts go into GiftList and the point price bands into BackIntegralList. A
 * failure at any step is caught and logged in red, and the steps after it are skipped, so the
 * earlier lists keep what they had already loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using BRARITIA.bll;

namespace BRARITIA.MyForm
{
    public partial class MainForm
    {
        /// <summary>
        /// Loads what the chat commands and the order code read from the database
        /// (MyWxDBClass.DbPath): the orders, the white and black lists, the gift catalogue and the
        /// price bands of the order points.
        /// </summary>
        partial void InitData()
        {
            try
            {
                DataTable orders = MyWxDBClass.ReadTable("SELECT * FROM wx_order_tb ORDER BY wo_id");
                // OrderDT is reset and refilled in place under its lock rather than replaced, so
                // code holding the same DataTable object sees the new rows.
                // MissingSchemaAction.Add takes the columns from the query result.
                lock (OrderDT)
                {
                    OrderDT.Reset();
                    OrderDT.Merge(orders, false, MissingSchemaAction.Add);
                }
                DataTable bw = MyWxDBClass.ReadTable("SELECT wb_uin, wb_nicname, wb_white FROM wx_bwlist_tb ORDER BY wb_id");
                // Rows with wb_white 1 go to the white list and rows with 0 go to the black list;
                // any other value lands in neither.
                Fill(WhiteList, bw.Select("wb_white = 1"), r => new MyInfoClass.BW_UserInfo { Uin = r[0].ToString(), NicName = r[1].ToString() });
                Fill(BalckList, bw.Select("wb_white = 0"), r => new MyInfoClass.BW_UserInfo { Uin = r[0].ToString(), NicName = r[1].ToString() });
                DataTable gifts = MyWxDBClass.ReadTable("SELECT gf_id, gf_title, gf_detail, gf_integral, gf_num FROM wx_gift_tb ORDER BY gf_id");
                Fill(GiftList, gifts.Select(), r => new MyInfoClass.GiftInfo
                {
                    Gid = r[0].ToString(),
                    Title = r[1].ToString(),
                    Detail = r[2].ToString(),
                    Integral = Convert.ToInt32(r[3]),
                    Num = Convert.ToInt32(r[4])
                });
                DataTable bands = MyWxDBClass.ReadTable("SELECT ws_minprice, ws_maxprice, ws_giveintegral FROM wx_backintegral_tb ORDER BY ws_minprice");
                // A NULL in any converted column makes Convert throw, which ends the whole load in
                // the catch below.
                Fill(BackIntegralList, bands.Select(), r => new MyInfoClass.IntegralSettingInfo
                {
                    MinPrice = Convert.ToDecimal(r[0]),
                    MaxPrice = Convert.ToDecimal(r[1]),
                    GiveIntegral = Convert.ToInt32(r[2])
                });
                ShowLog.Show("数据库已载入：" + OrderDT.Rows.Count + " 个订单，" + GiftList.Count + " 个礼品", Color.Green);
            }
            catch (Exception ex)
            {
                ShowLog.Show("数据库载入失败：" + ex.Message, Color.Red);
            }
        }

        private static void Fill<T>(List<T> list, DataRow[] rows, Func<DataRow, T> make)
        {
            // Each list is locked while it is cleared and refilled, so a reader that takes the
            // same lock sees either the old contents or the full new ones.
            lock (list)
            {
                list.Clear();
                foreach (DataRow r in rows)
                {
                    list.Add(make(r));
                }
            }
        }
    }
}
