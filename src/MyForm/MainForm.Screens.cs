using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BRARITIA.bll;

namespace BRARITIA.MyForm
{
    /// <summary>
    /// Screens part of the main window: the order window, the group promotion (PID) window and
    /// the export of the order table; the groups' PIDs are read back at start.
    /// </summary>
    public partial class MainForm
    {
        partial void InitScreens()
        {
            LoadDGGroupList();
            ToolStripMenuItem screensMenu = new ToolStripMenuItem("订单与推广");
            screensMenu.DropDownItems.Add("全部订单", null, delegate { new OrderDetailForm(AllOrdersWhere).Show(this); });
            screensMenu.DropDownItems.Add("已绑定订单", null, delegate { new OrderDetailForm(BoundOrdersWhere).Show(this); });
            screensMenu.DropDownItems.Add("群推广位设置", null, delegate { new SetGroupTGForm().Show(this); });
            screensMenu.DropDownItems.Add(new ToolStripSeparator());
            screensMenu.DropDownItems.Add("导出订单…", null, delegate { ExportOrders(); });
            mainMenu.Items.Add(screensMenu);
        }

        /// <summary>
        /// The filters of the order window (the end of its query on wx_order_tb): all orders, and
        /// the orders bound to a user; the newest first.
        /// </summary>
        internal const string AllOrdersWhere = "ORDER BY wo_createtime DESC";

        internal const string BoundOrdersWhere = "WHERE wo_uid IS NOT NULL ORDER BY wo_createtime DESC";

        /// <summary>
        /// Reads the groups' PIDs that the group promotion window saved when it closed.
        /// </summary>
        internal static void LoadDGGroupList()
        {
            List<MyInfoClass.MyDGGroupInfo> list = MyConfigClass.load<List<MyInfoClass.MyDGGroupInfo>>(SetGroupTGForm.DGGroupConfigPath());
            DGGroupList.Clear();
            DGGroupList.AddRange(list);
        }

        private void ExportOrders()
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel 文件 (*.xls)|*.xls|所有文件 (*.*)|*.*", FileName = "订单.xls" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                bool saved;
                DataTable orderDT;
                lock (orderDT = OrderDT)
                {
                    saved = ToExcel.WriteExcelByStream(orderDT, dialog.FileName, "gb2312");
                }
                MessageBox.Show(this, saved ? "已导出 " + orderDT.Rows.Count + " 个订单到 " + dialog.FileName : "没有导出：订单表为空或文件无法写入");
            }
        }
    }
}
