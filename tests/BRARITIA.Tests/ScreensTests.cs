/*
 * Runs the order window, the group promotion window and the order export against a database and
 * working directory made new for each test. The constructor points MyWxDBClass.DbPath and the
 * current directory at a fresh temp folder, registers and binds user u1001, fills MainForm.OrderDT
 * with three orders through AliStub and saves them, so every test starts from the same rows.
 * Windows are reached by reflection on their private fields and handlers. Each window built
 * through Open is kept so Dispose can free it before the static state, path and directory are put
 * back.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BRARITIA.bll;
using BRARITIA.MyForm;
using BRARITIA.webtool;
using Xunit;

namespace BRARITIA.Tests
{
    /// <summary>
    /// The order window, the group promotion window and the export of the order table, each on a
    /// temporary database and directory. The windows are disposed, not closed: closing the order
    /// window writes to StartupPath + a blank hidden file name and throws.
    /// </summary>
    public class ScreensTests : IDisposable
    {
        /// <summary>
        /// The GUID in the folder name gives each test instance its own folder, so files left by
        /// one test never meet another.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "brscr-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this keeps the path from before
        /// the constructor changes it; Dispose restores it.
        /// </summary>
        private readonly string oldDbPath = MyWxDBClass.DbPath;
        private readonly string oldCurrent = Environment.CurrentDirectory;
        private readonly List<Form> forms = new List<Form>();
        /// <summary>
        /// Filled by CheckUser and parsed to a long so that order 1 can be bound to this user.
        /// </summary>
        private string uid;

        public ScreensTests()
        {
            Directory.CreateDirectory(dir);
            // Any file the code under test writes by a relative path now lands in the temp folder
            // and is removed with it.
            Environment.CurrentDirectory = dir;
            MyWxDBClass.DbPath = Path.Combine(dir, "test.db");
            // MainForm's members are static and outlive a test, so each one read here is reset
            // before new data goes in.
            MainForm.AliIsLogin = false;
            MainForm.wx = new wxAction();
            MainForm.DGGroupList.Clear();
            string msg;
            MyWxDBClass.CheckUser("u1001", "爱丽丝", "alice_wx", out uid, out msg);
            // The binding test later reads u1001's integral after the binding is removed, so the
            // user needs this record.
            MyWxDBClass.UserBindOrders("u1001", 120, 0, 0, 1, 0);
            AliStub.NewOrderTable();
            // Only order 1 carries u1001's id; orders 2 and 3 pass null and stay unbound, which
            // the bound-orders window and the export both rely on.
            AliStub.AddOrder(1, "300000000000000001", 12, 120, long.Parse(uid), "纯棉短袖T恤", "u1001");
            AliStub.AddOrder(2, "300000000000000002", 12, 80, null, "不锈钢保温杯");
            AliStub.AddOrder(3, "300000000000000003", 3, 50, null, "无线蓝牙耳机");
            // Writes the three rows to test.db so the windows and the reload paths see them.
            MyWxDBClass.SaveOrderDT(false);
        }

        public void Dispose()
        {
            foreach (Form f in forms)
            {
                f.Dispose();
            }
            // DataTable.Reset drops rows and columns alike, so the next constructor builds the
            // table from nothing.
            MainForm.OrderDT.Reset();
            MainForm.DGGroupList.Clear();
            MainForm.wx = new wxAction();
            MyWxDBClass.DbPath = oldDbPath;
            Environment.CurrentDirectory = oldCurrent;
            // Pooled SQLite connections can keep test.db open, and Directory.Delete would then
            // fail on it.
            SQLiteConnection.ClearAllPools();
            Directory.Delete(dir, true);
        }

        private T Open<T>(T form) where T : Form
        {
            forms.Add(form);
            return form;
        }

        /// <summary>
        /// GetField returns null for a wrong name, so a typo ends in a NullReferenceException
        /// rather than a clear message.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Call(object form, string name, params object[] args)
        {
            // Reflection wraps anything the handler throws in a TargetInvocationException.
            form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>
        /// Runs a handler that reports through MessageBox.Show, closing each box as it opens.
        /// </summary>
        private static void Answering(Action handler)
        {
            // A Windows Forms timer ticks through the message loop, which MessageBox.Show keeps
            // pumping while it waits. That lets the tick close the box and return control to the
            // handler.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        // Only forms whose type name contains MessageBox are closed; the window
                        // under test stays open.
                        if (f.GetType().Name.Contains("MessageBox"))
                        {
                            f.Close();
                        }
                    }
                };
                timer.Start();
                handler();
            }
        }

        private static List<string> VisibleOrders(DataGridView grid)
        {
            // Cell 2 holds the order number. Only visible rows count, because a search hides rows
            // rather than removing them.
            return grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => r.Cells[2].Value.ToString()).ToList();
        }

        [Fact]
        public void OrderWindow_ListsTheOrdersOfItsFilterAndSearchesThem()
        {
            OrderDetailForm bound = Open(new OrderDetailForm(MainForm.BoundOrdersWhere));
            OrderDetailForm all = Open(new OrderDetailForm(MainForm.AllOrdersWhere));
            DataGridView grid = Field<DataGridView>(all, "dataGridView1");

            Assert.Equal(new[] { "300000000000000001" }, VisibleOrders(Field<DataGridView>(bound, "dataGridView1")));
            // The grid lists orders newest first, so order 1 is row 2 here while it is row 0 of
            // OrderDT.
            Assert.Equal(new[] { "300000000000000003", "300000000000000002", "300000000000000001" }, VisibleOrders(grid));
            // Cell 9 holds the bound user; order 1 is the only bound one.
            Assert.Equal("u1001", grid.Rows[2].Cells[9].Value);
            Assert.Equal(0, grid.Rows[0].Cells[8].Value);

            Field<TextBox>(all, "textBox6").Text = "保温杯";
            // The search is run by calling the label's click handler directly. A title fragment
            // matches order 2 only.
            Call(all, "label18_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "300000000000000002" }, VisibleOrders(grid));

            Field<TextBox>(all, "textBox6").Text = "u1001";
            // The search also matches the user column, so u1001 finds the one bound order.
            Call(all, "label18_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "300000000000000001" }, VisibleOrders(grid));

            Field<TextBox>(all, "textBox6").Text = " ";
            // Text that is only whitespace counts as no filter and shows all three rows again.
            Call(all, "label18_Click", null, EventArgs.Empty);
            Assert.Equal(3, VisibleOrders(grid).Count);
        }

        [Fact]
        public void OrderWindow_MenuRemovesBindingAndDeletesOrders()
        {
            OrderDetailForm form = Open(new OrderDetailForm(MainForm.AllOrdersWhere));
            DataGridView grid = Field<DataGridView>(form, "dataGridView1");
            // The menu handlers act on the order named in this private field, so each step sets it
            // first.
            FieldInfo ordernum = typeof(OrderDetailForm).GetField("ordernum", BindingFlags.NonPublic | BindingFlags.Instance);

            // 修改绑定 is hidden and its user id is never filled: it changes nothing.
            ordernum.SetValue(form, "300000000000000001");
            Call(form, "修改绑定ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("u1001", grid.Rows[2].Cells[9].Value);

            // Removing the binding clears the grid cell to an empty string, sets OrderDT column 18
            // to DBNull and brings u1001's WqrIntegral to 0.
            Answering(() => Call(form, "删除绑定ToolStripMenuItem_Click", null, EventArgs.Empty));
            Assert.Equal(string.Empty, grid.Rows[2].Cells[9].Value);
            Assert.True(MainForm.OrderDT.Rows[0][18] is DBNull);
            MyWxDBClass.UserIntegralInfo info;
            MyWxDBClass.GetUserOrderIntegral("u1001", out info);
            Assert.Equal(0, info.WqrIntegral);

            ordernum.SetValue(form, "300000000000000002");
            Answering(() => Call(form, "删除此订单ToolStripMenuItem_Click", null, EventArgs.Empty));
            // Deleting one order removes only order 2; the other two keep their order.
            Assert.Equal(new[] { "300000000000000003", "300000000000000001" }, VisibleOrders(grid));

            Answering(() => Call(form, "删除全部订单ToolStripMenuItem_Click", null, EventArgs.Empty));
            Assert.Empty(VisibleOrders(grid));
            // Deleting all empties both the grid and MainForm.OrderDT.
            Assert.Equal(0, MainForm.OrderDT.Rows.Count);
        }

        [Fact]
        public void GroupPromotionWindow_KeepsThePidsItSavesOnClose()
        {
            // Two groups are known to the client, and only room1 already has a PID in DGGroupList.
            MainForm.wx.GroupList.Add(new MyInfoClass.wxGroupInfo { UserName = "@@g1", ChatRoomID = "room1", NickName = "一群" });
            MainForm.wx.GroupList.Add(new MyInfoClass.wxGroupInfo { UserName = "@@g2", ChatRoomID = "room2", NickName = "二群" });
            MainForm.DGGroupList.Add(new MyInfoClass.MyDGGroupInfo { Groupid = "room1", Groupnicname = "一群", Pid = "mm_10001_2001_3001" });
            SetGroupTGForm form = Open(new SetGroupTGForm());
            DataGridView grid = Field<DataGridView>(form, "dataGridView1");

            // Only the group without a PID is offered; the grid shows the assigned one.
            ComboBox groups = Field<ComboBox>(form, "comboBox1");
            // Each combo entry is the nickname, the separator and the chat room id, so room1 is
            // left out and only 二群 remains.
            Assert.Equal(new object[] { "二群" + SetGroupTGForm.GroupSeparator() + "room2" }, groups.Items.Cast<object>().ToArray());
            Assert.Equal("mm_10001_2001_3001", grid.Rows[0].Cells[4].Value);

            // A new assignment needs a PID that starts with the hidden prefix AddPidPrefix, which
            // an Alimama PID does not.
            ComboBox pids = Field<ComboBox>(form, "comboBox3");
            pids.Items.Add("群2推广位" + SetGroupTGForm.AdzoneSeparator() + "mm_10001_2001_3002");
            groups.SelectedIndex = 0;
            pids.SelectedIndex = 0;
            Call(form, "label5_Click", null, EventArgs.Empty);
            // The click is refused, so the list still holds only the room1 assignment.
            Assert.Single(MainForm.DGGroupList);

            // The closing handler is called directly and saves DGGroupList. Clearing and reloading
            // the list shows the saved entry came back from storage.
            Call(form, "SetGroupTGForm_FormClosing", form, new FormClosingEventArgs(CloseReason.UserClosing, false));
            MainForm.DGGroupList.Clear();
            MainForm.LoadDGGroupList();
            MyInfoClass.MyDGGroupInfo saved = Assert.Single(MainForm.DGGroupList);
            Assert.Equal("room1", saved.Groupid);
            Assert.Equal("mm_10001_2001_3001", saved.Pid);

            // A click on column 5 of row 0 removes that assignment from both the list and the
            // grid.
            Call(form, "dataGridView1_CellContentClick", grid, new DataGridViewCellEventArgs(5, 0));
            Assert.Empty(MainForm.DGGroupList);
            Assert.Equal(0, grid.Rows.Count);
        }

        [Fact]
        public void Export_WritesTheOrderTableAsTabSeparatedText()
        {
            MainForm.OrderDT.Rows[1][3] = "不锈钢\t保温杯\r\n500ml";
            string path = Path.Combine(dir, "订单.xls");

            Assert.True(ToExcel.WriteExcelByStream(MainForm.OrderDT, path, "gb2312"));

            string[] lines = File.ReadAllLines(path, Encoding.GetEncoding("gb2312"));
            // One header line plus one line per order.
            Assert.Equal(4, lines.Length);
            // The header is the column names, each followed by a tab, the last one included.
            Assert.Equal(string.Join("\t", MainForm.OrderDT.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName)) + "\t", lines[0]);
            string[] cells = lines[2].Split('\t');
            Assert.Equal(20, cells.Length);
            Assert.Equal("300000000000000002", cells[2]);
            Assert.Equal("不锈钢保温杯500ml", cells[3]);
            // The unbound order 2 exports its user cell as empty text.
            Assert.Equal(string.Empty, cells[9]);

            MainForm.OrderDT.Rows.Clear();
            // An empty table makes the export return false and write no file at all.
            Assert.False(ToExcel.WriteExcelByStream(MainForm.OrderDT, Path.Combine(dir, "空.xls"), "gb2312"));
            Assert.False(File.Exists(Path.Combine(dir, "空.xls")));
        }
    }
}
