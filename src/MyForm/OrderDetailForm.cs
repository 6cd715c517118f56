/*
 * Shows a filtered list of orders in a grid and lets the user search, copy, open and delete them.
 * The constructor stores a query filter, builds the controls and calls initialization, which loads
 * rows through DisData from MyWxDBClass.GetOrders and feeds the returned strings into the search
 * box's autocomplete. Right-clicking a row records its order number in ordernum, which the
 * context-menu handlers pass to the delete calls before reloading through DisData. Searching only
 * toggles row visibility without querying again, and the update-days box writes into application
 * settings, which are written to a file when the form closes.
 */
namespace BRARITIA.MyForm
{
    public class OrderDetailForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Win32 message id passed to SendMessage in label18_Click; wParam 0 stops the grid from
        /// repainting and 1 lets it repaint again.
        /// </summary>
        private const int WM_SETREDRAW = 11;

        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;

        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;

        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;

        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;

        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;

        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;

        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;

        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;

        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;

        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;

        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;

        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;

        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;

        private System.Windows.Forms.DataGridViewLinkColumn Column9;

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;

        private System.Windows.Forms.DataGridView dataGridView1;

        private System.Windows.Forms.DateTimePicker dateTimePicker1;

        private System.Windows.Forms.DateTimePicker dateTimePicker2;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Label label11;

        private System.Windows.Forms.Label label18;

        private System.Windows.Forms.Label label2;

        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.Panel panel1;

        private System.Windows.Forms.Panel panel2;

        private System.Windows.Forms.Panel panel3;

        private System.Windows.Forms.TextBox textBox1;

        private System.Windows.Forms.TextBox textBox6;

        private System.Windows.Forms.ToolStripMenuItem 删除绑定ToolStripMenuItem;

        private System.Windows.Forms.ToolStripMenuItem 删除此订单ToolStripMenuItem;

        private System.Windows.Forms.ToolStripMenuItem 删除全部订单ToolStripMenuItem;

        private System.Windows.Forms.ToolStripMenuItem 修改绑定ToolStripMenuItem;

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(System.IntPtr hwnd, int wMsg, int wParam, System.IntPtr lParam);

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Applied to the state cell (column index 4) of rows whose state text matches one of the
        /// styled cases in DisData.
        /// </summary>
        private System.Drawing.Font font = new System.Drawing.Font(J_BackIntegralSettingForm.StringDecrypter(""), 12F, System.Drawing.FontStyle.Regular);

        private int GroupCount = 0;

        private string GroupNicName = string.Empty;

        private string GroupRoomID = string.Empty;

        private string GroupUserName = string.Empty;

        private bool ismanage = false;

        /// <summary>
        /// Order number of the row last right-clicked, set in dataGridView1_CellMouseDown and read
        /// by every context-menu handler; an empty value makes the single-order handlers do
        /// nothing.
        /// </summary>
        private string ordernum = string.Empty;

        /// <summary>
        /// Filter handed unchanged to MyWxDBClass.GetOrders on every reload, so each reload shows
        /// the same subset of orders.
        /// </summary>
        private string SqlWhere = string.Empty;

        /// <summary>
        /// Stays true until initialization finishes, so the TextChanged events raised while
        /// textBox1 is first filled do not write back into the settings.
        /// </summary>
        private bool start = true;

        /// <summary>
        /// InitializeComponent must run first so the controls exist, and SqlWhere must be set
        /// before initialization because DisData reads it.
        /// </summary>
        public OrderDetailForm(string sqlwhere)
        {
            InitializeComponent();
            SqlWhere = sqlwhere;
            initialization();
        }

        private void dataGridView1_CellClick( object sender, System.Windows.Forms.DataGridViewCellEventArgs e )
        {
            // Cell index 3 is the link column (Column9), which holds the order title; header
            // clicks have RowIndex -1 and are skipped.
            if (e.RowIndex >= 0 && e.ColumnIndex == 3)
            {
                try
                {
                    // The launched target is a fixed prefix joined to the hidden goods id in cell
                    // 13; any exception from the launch is discarded, so a failed launch shows
                    // nothing.
                    System.Diagnostics.Process.Start(J_BackIntegralSettingForm.StringDecrypter("") + dataGridView1.Rows[e.RowIndex].Cells[13].Value);
                }
                catch (System.Exception)
                {
                }
            }
        }

        private void dataGridView1_CellContentDoubleClick( object sender, System.Windows.Forms.DataGridViewCellEventArgs e )
        {
            if (e.RowIndex >= 0)
            {
                // Index 2 holds the order number and index 9 the Uin; both are copied to the
                // clipboard and echoed in a message box.
                if (e.ColumnIndex == 2)
                {
                    System.Windows.Forms.Clipboard.SetDataObject(dataGridView1.Rows[e.RowIndex].Cells[2].Value);
                    System.Windows.Forms.MessageBox.Show(J_BackIntegralSettingForm.StringDecrypter("") + dataGridView1.Rows[e.RowIndex].Cells[2].Value + J_BackIntegralSettingForm.StringDecrypter("XQ=="));
                }
                else if (e.ColumnIndex == 9)
                {
                    System.Windows.Forms.Clipboard.SetDataObject(dataGridView1.Rows[e.RowIndex].Cells[9].Value);
                    System.Windows.Forms.MessageBox.Show(J_BackIntegralSettingForm.StringDecrypter("") + dataGridView1.Rows[e.RowIndex].Cells[9].Value + J_BackIntegralSettingForm.StringDecrypter("XQ=="));
                }
            }
        }

        private void dataGridView1_CellMouseDown( object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e )
        {
            if (e.RowIndex >= 0 && e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Saved before the menu opens so the chosen menu item acts on this row even if the
                // selection later changes.
                ordernum = dataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString();
                // Converts the screen mouse position to grid coordinates by subtracting the form,
                // panel1 and grid locations; this works because the form is borderless and the
                // grid sits directly in panel1, which sits directly in the form.
                contextMenuStrip1.Show(dataGridView1, new System.Drawing.Point(System.Windows.Forms.Control.MousePosition.X - Location.X - panel1.Location.X - dataGridView1.Location.X, System.Windows.Forms.Control.MousePosition.Y - Location.Y - panel1.Location.Y - dataGridView1.Location.Y));
            }
        }

        /// <summary>
        /// Queries the orders again, rebuilds every grid row and returns seven strings per order
        /// for autocomplete, so three orders give a list of 21 entries.
        /// </summary>
        private void DisData( out System.Collections.Generic.List<string> templist )
        {
            templist = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<BRARITIA.bll.MyInfoClass.OrderInfo> l = new System.Collections.Generic.List<BRARITIA.bll.MyInfoClass.OrderInfo>() { };
            BRARITIA.bll.MyWxDBClass.GetOrders(SqlWhere, out l);
            // Rows are cleared after the query returns, so a reload replaces the whole grid,
            // including any visibility set by a search.
            dataGridView1.Rows.Clear();
            for (int i = 0; i < l.Count; ++i)
            {
                // Order number, goods id, title, Uin, nickname, group room id and group nickname:
                // the values the search box suggests.
                templist.Add(l[i].OrderNum);
                templist.Add(l[i].GoodsID);
                templist.Add(l[i].OrderTitle);
                templist.Add(l[i].Uin);
                templist.Add(BRARITIA.bll.MyConvertClass.GetEmoji(l[i].NicName));
                templist.Add(l[i].GroupRoomID);
                templist.Add(BRARITIA.bll.MyConvertClass.GetEmoji(l[i].GroupNic));
                // Cells follow the column order set in InitializeComponent: 0 row number (i + 1),
                // 1 create time, 2 order number, 3 title, 4 state text, 5 price, 6 Yjbl formatted
                // with a suffix, 7 Yj, 8 integral, 9 Uin, 10 nickname, 11 group room id (hidden
                // column), 12 group nickname, 13 goods id (hidden column). The integral shows 0
                // whenever the order has no Uin.
                dataGridView1.Rows.Add(new object[] { i + 1, l[i].CreateTime, l[i].OrderNum, l[i].OrderTitle, OrderStateText(l[i].State), l[i].Price, l[i].Yjbl.ToString(J_BackIntegralSettingForm.StringDecrypter("RjI=")) + J_BackIntegralSettingForm.StringDecrypter("JQ=="), l[i].Yj, l[i].Uin == string.Empty ? 0 : l[i].Integral, l[i].Uin, BRARITIA.bll.MyConvertClass.GetEmoji(l[i].NicName), l[i].GroupRoomID, BRARITIA.bll.MyConvertClass.GetEmoji(l[i].GroupNic), l[i].GoodsID });
                // Each branch styles only the state cell of the row just added, which is always
                // the last row because rows are appended in order.
                if (OrderStateText(l[i].State) == J_BackIntegralSettingForm.StringDecrypter(""))
                {
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[4].Style.Font = font;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[4].Style.ForeColor = System.Drawing.Color.Green;
                }
                else if (OrderStateText(l[i].State) == J_BackIntegralSettingForm.StringDecrypter(""))
                {
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[4].Style.Font = font;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[4].Style.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
                }
                else if (OrderStateText(l[i].State) == J_BackIntegralSettingForm.StringDecrypter(""))
                {
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[4].Style.Font = font;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[4].Style.ForeColor = System.Drawing.Color.FromArgb(108, 108, 108);
                }
                else if (OrderStateText(l[i].State) == J_BackIntegralSettingForm.StringDecrypter("5oiQ5Yqf"))
                {
                }
            }
        }

        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Maps the numeric states 12, 13, 14 and 3 to display text; any other state yields
        /// string.Empty, which DisData also puts into the state cell.
        /// </summary>
        private string OrderStateText( int state )
        {
            string str = string.Empty;
            switch (state)
            {

                case 12:
                    return J_BackIntegralSettingForm.StringDecrypter("");
                case 13:
                    return J_BackIntegralSettingForm.StringDecrypter("");
                case 14:
                    return J_BackIntegralSettingForm.StringDecrypter("5oiQ5Yqf");
                case 3:
                    return J_BackIntegralSettingForm.StringDecrypter("");
            }

            return str;
        }

        private void initialization()
        {
            Icon = BRARITIA.Properties.Resources.logo;
            Text = J_BackIntegralSettingForm.StringDecrypter("");
            BRARITIA.MyUI.MySetFormClass.SetHead(this, Text);
            label18.MouseEnter += (sender, e) => label18.Image = BRARITIA.Properties.Resources.wechat_whitesearchps;
            label18.MouseLeave += (sender, e) => label18.Image = BRARITIA.Properties.Resources.wechat_whitesearch;
            label18.Cursor = System.Windows.Forms.Cursors.Hand;
            label1.MouseEnter += (sender, e) => label1.Image = BRARITIA.Properties.Resources.wechat_whitedelps;
            label1.MouseLeave += (sender, e) => label1.Image = BRARITIA.Properties.Resources.wechat_whitedel;
            label1.Cursor = System.Windows.Forms.Cursors.Hand;
            // The start picker gets midnight of today moved back one month, and the end picker
            // gets the current moment, so the default range covers about the last month.
            System.DateTime now = System.DateTime.Now;
            System.DateTime dt = new System.DateTime(now.Year, now.Month, now.Day);
            dt = dt.AddMonths(-1);
            dateTimePicker1.Value = dt;
            dateTimePicker2.Value = System.DateTime.Now;
            System.Collections.Generic.List<string> templist = new System.Collections.Generic.List<string>() { };
            DisData(out templist);
            // Autocomplete entries come from the rows just loaded, so they match the grid as it
            // was at form creation.
            textBox6.AutoCompleteCustomSource.AddRange(templist.ToArray());
            textBox6.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            textBox6.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            // Shows the stored update-days value, replacing the default text set in
            // InitializeComponent; start is still true here, so textBox1_TextChanged ignores this
            // change.
            textBox1.Text = BRARITIA.Properties.Settings.Default.updatedays.ToString();
            start = false;
        }

        /// <summary>
        /// Columns are added to the grid in the order Column1, Column2, Column3, Column9, Column6,
        /// Column4, Column5, Column7, Column8, Column10, Column11, Column13, Column12, Column14, so
        /// the cell indices used elsewhere follow that order and not the column names.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            panel1 = new System.Windows.Forms.Panel();
            panel3 = new System.Windows.Forms.Panel();
            dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            panel2 = new System.Windows.Forms.Panel();
            textBox6 = new System.Windows.Forms.TextBox();
            dataGridView1 = new System.Windows.Forms.DataGridView();
            Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column9 = new System.Windows.Forms.DataGridViewLinkColumn();
            Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            修改绑定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            删除绑定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            删除此订单ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            删除全部订单ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            label11 = new System.Windows.Forms.Label();
            textBox1 = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            panel1.SuspendLayout();
            panel3.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridView1)).BeginInit();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            panel1.Controls.Add(label3);
            panel1.Controls.Add(label11);
            panel1.Controls.Add(textBox1);
            panel1.Controls.Add(panel3);
            panel1.Controls.Add(label18);
            panel1.Controls.Add(panel2);
            panel1.Controls.Add(dataGridView1);
            panel1.Location = new System.Drawing.Point(0, 50);
            panel1.Name = J_BackIntegralSettingForm.StringDecrypter("");
            panel1.Size = new System.Drawing.Size(1220, 630);
            panel1.TabIndex = 10;
            // 
            // panel3
            // 
            panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel3.Controls.Add(dateTimePicker1);
            panel3.Controls.Add(dateTimePicker2);
            panel3.Controls.Add(label1);
            panel3.Controls.Add(label2);
            panel3.Location = new System.Drawing.Point(524, 17);
            panel3.Name = J_BackIntegralSettingForm.StringDecrypter("");
            panel3.Size = new System.Drawing.Size(418, 37);
            panel3.TabIndex = 45;
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.CustomFormat = J_BackIntegralSettingForm.StringDecrypter("");
            dateTimePicker1.Font = new System.Drawing.Font(J_BackIntegralSettingForm.StringDecrypter(""), 12F);
            dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dateTimePicker1.Location = new System.Drawing.Point(3, 3);
            dateTimePicker1.Name = J_BackIntegralSettingForm.StringDecrypter("ZGF0ZVRpbWVQaWNrZXIx");
            dateTimePicker1.Size = new System.Drawing.Size(130, 29);
            dateTimePicker1.TabIndex = 35;
            // 
            // dateTimePicker2
            // 
            dateTimePicker2.CustomFormat = J_BackIntegralSettingForm.StringDecrypter("");
            dateTimePicker2.Font = new System.Drawing.Font(J_BackIntegralSettingForm.StringDecrypter(""), 12F);
            dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dateTimePicker2.Location = new System.Drawing.Point(154, 3);
            dateTimePicker2.Name = J_BackIntegralSettingForm.StringDecrypter("ZGF0ZVRpbWVQaWNrZXIy");
            dateTimePicker2.Size = new System.Drawing.Size(130, 29);
            dateTimePicker2.TabIndex = 36;
            // 
            // label1
            // 
            label1.Font = new System.Drawing.Font(J_BackIntegralSettingForm.StringDecrypter(""), 12F);
            label1.ForeColor = System.Drawing.Color.White;
            label1.Image = BRARITIA.Properties.Resources.wechat_whitedel;
            label1.Location = new System.Drawing.Point(294, 2);
            label1.Name = J_BackIntegralSettingForm.StringDecrypter("");
            label1.Size = new System.Drawing.Size(118, 30);
            label1.TabIndex = 37;
            label1.Text = J_BackIntegralSettingForm.StringDecrypter("");
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label1.Click += label1_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font(J_BackIntegralSettingForm.StringDecrypter(""), 12F);
            label2.Location = new System.Drawing.Point(137, 7);
            label2.Name = J_BackIntegralSettingForm.StringDecrypter("bGFiZWwy");
            label2.Size = new System.Drawing.Size(17, 21);
            label2.TabIndex = 38;
            label2.Text = J_BackIntegralSettingForm.StringDecrypter("LQ==");
            // 
            // label18
            // 
            label18.Font = new System.Drawing.Font(J_BackIntegralSettingForm.StringDecrypter(""), 12F);
            label18.ForeColor = System.Drawing.Color.White;
            label18.Image = BRARITIA.Properties.Resources.wechat_whitesearch;
            label18.Location = new System.Drawing.Point(443, 20);
            label18.Name = J_BackIntegralSettingForm.StringDecrypter("");
            label18.Size = new System.Drawing.Size(75, 30);
            label18.TabIndex = 31;
            label18.Text = J_BackIntegralSettingForm.StringDecrypter("5pCc57Si");
            label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label18.Click += label18_Click;
            // 
            // panel2
            // 
            panel2.BackgroundImage = BRARITIA.Properties.Resources.wechat_frame;
            panel2.Controls.Add(textBox6);
            panel2.Location = new System.Drawing.Point(22, 21);
            panel2.Name = J_BackIntegralSettingForm.StringDecrypter("cGFuZWwy");
            panel2.Size = new System.Drawing.Size(400, 30);
            panel2.TabIndex = 4;
            // 
            // textBox6
            // 
            textBox6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            textBox6.Font = new System.Drawing.Font(J_BackIntegralSettingForm.StringDecrypter(""), 11F);
            textBox6.ForeColor = System.Drawing.Color.FromArgb(108, 108, 108);
            textBox6.Location = new System.Drawing.Point(11, 5);
            textBox6.Name = J_BackIntegralSettingForm.StringDecrypter("dGV4dEJveDY=");
            textBox6.Size = new System.Drawing.Size(380, 20);
            textBox6.TabIndex = 29;
            textBox6.KeyDown += textBox6_KeyDown;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridView1.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridView1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new System.Drawing.Font(J_BackIntegralSettingForm.StringDecrypter(""), 13F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView1.ColumnHeadersHeight = 40;
            dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Column1, Column2, Column3, Column9, Column6, Column4, Column5, Column7, Column8, Column10, Column11, Column13, Column12, Column14 });
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new System.Drawing.Font(J_BackIntegralSettingForm.StringDecrypter(""), 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(49, 49, 49);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(196, 227, 250);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.EnableHeadersVisualStyles = false;
            dataGridView1.Location = new System.Drawing.Point(22, 57);
            dataGridView1.Name = J_BackIntegralSettingForm.StringDecrypter("ZGF0YUdyaWRWaWV3MQ==");
            dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle3.Font = new System.Drawing.Font(J_BackIntegralSettingForm.StringDecrypter(""), 12F);
            dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle3;
            dataGridView1.RowTemplate.Height = 40;
            dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.Size = new System.Drawing.Size(1186, 561);
            dataGridView1.TabIndex = 3;
            dataGridView1.CellClick += dataGridView1_CellClick;
            dataGridView1.CellContentDoubleClick += dataGridView1_CellContentDoubleClick;
            dataGridView1.CellMouseDown += dataGridView1_CellMouseDown;
            // 
            // Column1
            // 
            Column1.HeaderText = J_BackIntegralSettingForm.StringDecrypter("");
            Column1.Name = J_BackIntegralSettingForm.StringDecrypter("Q29sdW1uMQ==");
            Column1.ReadOnly = true;
            Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            Column1.Width = 65;
            // 
            // Column2
            // 
            Column2.HeaderText = J_BackIntegralSettingForm.StringDecrypter("");
            Column2.Name = J_BackIntegralSettingForm.StringDecrypter("");
            Column2.ReadOnly = true;
            Column2.Width = 110;
            // 
            // Column3
            // 
            Column3.HeaderText = J_BackIntegralSettingForm.StringDecrypter("");
            Column3.Name = J_BackIntegralSettingForm.StringDecrypter("");
            // 
            // Column9
            // 
            Column9.HeaderText = J_BackIntegralSettingForm.StringDecrypter("");
            Column9.LinkColor = System.Drawing.Color.FromArgb(25, 126, 200);
            Column9.Name = J_BackIntegralSettingForm.StringDecrypter("Q29sdW1uOQ==");
            Column9.ReadOnly = true;
            Column9.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            Column9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            Column9.Width = 200;
            // 
            // Column6
            // 
            Column6.HeaderText = J_BackIntegralSettingForm.StringDecrypter("");
            Column6.Name = J_BackIntegralSettingForm.StringDecrypter("");
            Column6.ReadOnly = true;
            // 
            // Column4
            // 
            Column4.HeaderText = J_BackIntegralSettingForm.StringDecrypter("6YeR6aKd");
            Column4.Name = J_BackIntegralSettingForm.StringDecrypter("Q29sdW1uNA==");
            Column4.Width = 80;
            // 
            // Column5
            // 
            Column5.HeaderText = J_BackIntegralSettingForm.StringDecrypter("");
            Column5.Name = J_BackIntegralSettingForm.StringDecrypter("Q29sdW1uNQ==");
            // 
            // Column7
            // 
            Column7.HeaderText = J_BackIntegralSettingForm.StringDecrypter("");
            Column7.Name = J_BackIntegralSettingForm.StringDecrypter("");
            Column7.Width = 70;
            // 
            // Column8
            // 
            Column8.HeaderText = J_BackIntegralSettingForm.StringDecrypter("56ev5YiG");
            Column8.Name = J_BackIntegralSettingForm.StringDecrypter("Q29sdW1uOA==");
            Column8.Width = 70;
            // 
            // Column10
            // 
            Column10.HeaderText = J_BackIntegralSettingForm.StringDecrypter("");
            Column10.Name = J_BackIntegralSettingForm.StringDecrypter("Q29sdW1uMTA=");
            Column10.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            Column10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            Column10.Width = 70;
            // 
            // Column11
            // 
            Column11.HeaderText = J_BackIntegralSettingForm.StringDecrypter("5pi156ew");
            Column11.Name = J_BackIntegralSettingForm.StringDecrypter("Q29sdW1uMTE=");
            // 
            // Column13
            // 
            Column13.HeaderText = J_BackIntegralSettingForm.StringDecrypter("");
            Column13.Name = J_BackIntegralSettingForm.StringDecrypter("Q29sdW1uMTM=");
            Column13.Visible = false;
            // 
            // Column12
            // 
            Column12.HeaderText = J_BackIntegralSettingForm.StringDecrypter("");
            Column12.Name = J_BackIntegralSettingForm.StringDecrypter("Q29sdW1uMTI=");
            // 
            // Column14
            // 
            Column14.HeaderText = J_BackIntegralSettingForm.StringDecrypter("5ZWG5ZOBaWQ=");
            Column14.Name = J_BackIntegralSettingForm.StringDecrypter("Q29sdW1uMTQ=");
            Column14.Visible = false;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Font = new System.Drawing.Font(J_BackIntegralSettingForm.StringDecrypter(""), 12F);
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { 修改绑定ToolStripMenuItem, 删除绑定ToolStripMenuItem, 删除此订单ToolStripMenuItem, 删除全部订单ToolStripMenuItem });
            contextMenuStrip1.Name = J_BackIntegralSettingForm.StringDecrypter("");
            contextMenuStrip1.Size = new System.Drawing.Size(177, 108);
            // 
            // 修改绑定ToolStripMenuItem
            // 
            修改绑定ToolStripMenuItem.Name = J_BackIntegralSettingForm.StringDecrypter("");
            修改绑定ToolStripMenuItem.Size = new System.Drawing.Size(176, 26);
            修改绑定ToolStripMenuItem.Text = J_BackIntegralSettingForm.StringDecrypter("");
            修改绑定ToolStripMenuItem.Visible = false;
            修改绑定ToolStripMenuItem.Click += 修改绑定ToolStripMenuItem_Click;
            // 
            // 删除绑定ToolStripMenuItem
            // 
            删除绑定ToolStripMenuItem.Name = J_BackIntegralSettingForm.StringDecrypter("");
            删除绑定ToolStripMenuItem.Size = new System.Drawing.Size(176, 26);
            删除绑定ToolStripMenuItem.Text = J_BackIntegralSettingForm.StringDecrypter("");
            删除绑定ToolStripMenuItem.Click += 删除绑定ToolStripMenuItem_Click;
            // 
            // 删除此订单ToolStripMenuItem
            // 
            删除此订单ToolStripMenuItem.Name = J_BackIntegralSettingForm.StringDecrypter("");
            删除此订单ToolStripMenuItem.Size = new System.Drawing.Size(176, 26);
            删除此订单ToolStripMenuItem.Text = J_BackIntegralSettingForm.StringDecrypter("");
            删除此订单ToolStripMenuItem.Click += 删除此订单ToolStripMenuItem_Click;
            // 
            // 删除全部订单ToolStripMenuItem
            // 
            删除全部订单ToolStripMenuItem.Name = J_BackIntegralSettingForm.StringDecrypter("");
            删除全部订单ToolStripMenuItem.Size = new System.Drawing.Size(176, 26);
            删除全部订单ToolStripMenuItem.Text = J_BackIntegralSettingForm.StringDecrypter("");
            删除全部订单ToolStripMenuItem.Click += 删除全部订单ToolStripMenuItem_Click;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font(J_BackIntegralSettingForm.StringDecrypter(""), 13F);
            label11.Location = new System.Drawing.Point(943, 24);
            label11.Name = J_BackIntegralSettingForm.StringDecrypter("");
            label11.Size = new System.Drawing.Size(64, 24);
            label11.TabIndex = 47;
            label11.Text = J_BackIntegralSettingForm.StringDecrypter("");
            // 
            // textBox1
            // 
            textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            textBox1.Font = new System.Drawing.Font(J_BackIntegralSettingForm.StringDecrypter(""), 12F);
            textBox1.ForeColor = System.Drawing.Color.FromArgb(108, 108, 108);
            textBox1.Location = new System.Drawing.Point(1011, 23);
            textBox1.Name = J_BackIntegralSettingForm.StringDecrypter("dGV4dEJveDE=");
            textBox1.Size = new System.Drawing.Size(45, 29);
            textBox1.TabIndex = 46;
            textBox1.Text = J_BackIntegralSettingForm.StringDecrypter("MzA=");
            textBox1.TextChanged += textBox1_TextChanged;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font(J_BackIntegralSettingForm.StringDecrypter(""), 13F);
            label3.Location = new System.Drawing.Point(1062, 24);
            label3.Name = J_BackIntegralSettingForm.StringDecrypter("");
            label3.Size = new System.Drawing.Size(100, 24);
            label3.TabIndex = 48;
            label3.Text = J_BackIntegralSettingForm.StringDecrypter("");
            // 
            // OrderDetailForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            ClientSize = new System.Drawing.Size(1220, 680);
            Controls.Add(panel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = J_BackIntegralSettingForm.StringDecrypter("");
            Text = J_BackIntegralSettingForm.StringDecrypter("");
            FormClosing += OrderDetailForm_FormClosing;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridView1)).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);

        }
        private void label1_Click( object sender, System.EventArgs e )
        {
            // A start date more than 90 days before now only shows a message, and no update is
            // started.
            if (dateTimePicker1.Value.AddDays(90) < System.DateTime.Now)
            {
                System.Windows.Forms.MessageBox.Show(J_BackIntegralSettingForm.StringDecrypter(""));
            }
            else
            {
                // Passes both picker values formatted as strings and the number 100 to
                // MyAliClass.UpdateOrderTable; the grid is not reloaded here, and the message that
                // follows tells the user to reopen the form.
                BRARITIA.bll.MyAliClass.UpdateOrderTable(dateTimePicker1.Value.ToString(J_BackIntegralSettingForm.StringDecrypter("")), dateTimePicker2.Value.ToString(J_BackIntegralSettingForm.StringDecrypter("")), 100);
                System.Windows.Forms.MessageBox.Show(J_BackIntegralSettingForm.StringDecrypter("5bey5ZCv5Yqo5ZCM5q2l6K6i5Y2VLOivt+eojeWQjumHjeaWsOaJk+W8gOacrOeql+S9k+WIt+aWsOaVsOaNriE="));
            }
        }

        /// <summary>
        /// Filters rows in place by visibility without querying again, so DisData or reopening the
        /// form brings back all rows.
        /// </summary>
        private void label18_Click( object sender, System.EventArgs e )
        {
            // Trimming is used only for this emptiness test, while the matches below use the raw
            // text, so leading or trailing spaces must match too.
            if (textBox6.Text.Trim() == string.Empty)
            {
                // Repainting is suspended during the loop so the grid is not redrawn once per row,
                // then restored and followed by Refresh to repaint once.
                SendMessage(dataGridView1.Handle, WM_SETREDRAW, 0, System.IntPtr.Zero);
                for (int i = 0; i < dataGridView1.Rows.Count; ++i)
                {
                    dataGridView1.Rows[i].Visible = true;
                }

                SendMessage(dataGridView1.Handle, WM_SETREDRAW, 1, System.IntPtr.Zero);
                dataGridView1.Refresh();
            }
            else
            {
                SendMessage(dataGridView1.Handle, WM_SETREDRAW, 0, System.IntPtr.Zero);
                for (int i = 0; i < dataGridView1.Rows.Count; ++i)
                {
                    // Because && binds tighter than ||, each null check guards only its own
                    // Contains; a row stays visible if cell 2, 3, 9, 10 or 11 contains the text
                    // with case-sensitive ordinal matching, and cell 11 is searched even though
                    // its column is hidden.
                    if (dataGridView1.Rows[i].Cells[2].Value != null && dataGridView1.Rows[i].Cells[2].Value.ToString().Contains(textBox6.Text) || dataGridView1.Rows[i].Cells[3].Value != null && dataGridView1.Rows[i].Cells[3].Value.ToString().Contains(textBox6.Text) || dataGridView1.Rows[i].Cells[9].Value != null && dataGridView1.Rows[i].Cells[9].Value.ToString().Contains(textBox6.Text) || dataGridView1.Rows[i].Cells[10].Value != null && dataGridView1.Rows[i].Cells[10].Value.ToString().Contains(textBox6.Text) || dataGridView1.Rows[i].Cells[11].Value != null && dataGridView1.Rows[i].Cells[11].Value.ToString().Contains(textBox6.Text))
                    {
                        dataGridView1.Rows[i].Visible = true;
                    }
                    else
                    {
                        dataGridView1.Rows[i].Visible = false;
                    }
                }

                SendMessage(dataGridView1.Handle, WM_SETREDRAW, 1, System.IntPtr.Zero);
                dataGridView1.Refresh();
            }
        }

        private void OrderDetailForm_FormClosing( object sender, System.Windows.Forms.FormClosingEventArgs e )
        {
            // Overwrites the file (append is false) with the current updatedays value in UTF-8
            // each time the form closes.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(System.Windows.Forms.Application.StartupPath + J_BackIntegralSettingForm.StringDecrypter(""), false, System.Text.Encoding.UTF8);
            sw.Write(BRARITIA.Properties.Settings.Default.updatedays);
            sw.Close();
        }

        private void textBox1_TextChanged( object sender, System.EventArgs e )
        {
            if (!start)
            {
                try
                {
                    // Text that does not parse as an integer throws and is ignored, so the setting
                    // keeps its last value; for example "30" stores 30, while "3a" leaves it
                    // unchanged.
                    BRARITIA.Properties.Settings.Default.updatedays = System.Convert.ToInt32(textBox1.Text.Trim());
                }
                catch (System.Exception)
                {
                }
            }
        }

        private void textBox6_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // label18_Click does not use its arguments, so passing null is enough to run the
                // same search as clicking the button.
                label18_Click(null, null);
            }
        }

        private void 删除绑定ToolStripMenuItem_Click( object sender, System.EventArgs e )
        {
            // Ends any cell edit before the data is reloaded.
            dataGridView1.EndEdit();
            if (ordernum != string.Empty)
            {
                bool issuccess = BRARITIA.bll.MyWxDBClass.DelOrders(ordernum, out string result);
                // Any non-empty result text from the delete call is shown to the user whatever the
                // call returned.
                if (result != string.Empty)
                {
                    System.Windows.Forms.MessageBox.Show(result);
                }

                System.Collections.Generic.List<string> templist = new System.Collections.Generic.List<string>() { };
                DisData(out templist);
                // The autocomplete list is cleared before refilling so entries for deleted orders
                // do not remain.
                textBox6.AutoCompleteCustomSource.Clear();
                textBox6.AutoCompleteCustomSource.AddRange(templist.ToArray());
                textBox6.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
                textBox6.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            }
        }

        private void 删除此订单ToolStripMenuItem_Click( object sender, System.EventArgs e )
        {
            dataGridView1.EndEdit();
            if (ordernum != string.Empty)
            {
                bool issuccess = BRARITIA.bll.MyWxDBClass.DelOrders2(ordernum, out string result);
                if (result != string.Empty)
                {
                    System.Windows.Forms.MessageBox.Show(result);
                }

                System.Collections.Generic.List<string> templist = new System.Collections.Generic.List<string>() { };
                DisData(out templist);
                textBox6.AutoCompleteCustomSource.Clear();
                textBox6.AutoCompleteCustomSource.AddRange(templist.ToArray());
                textBox6.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
                textBox6.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            }
        }

        private void 删除全部订单ToolStripMenuItem_Click( object sender, System.EventArgs e )
        {
            dataGridView1.EndEdit();
            // Unlike the single-order handlers, this one does not depend on ordernum and runs
            // whichever row was right-clicked.
            bool issuccess = BRARITIA.bll.MyWxDBClass.DelAllOrders2(out string result);
            if (result != string.Empty)
            {
                System.Windows.Forms.MessageBox.Show(result);
            }

            System.Collections.Generic.List<string> templist = new System.Collections.Generic.List<string>() { };
            DisData(out templist);
            textBox6.AutoCompleteCustomSource.Clear();
            textBox6.AutoCompleteCustomSource.AddRange(templist.ToArray());
            textBox6.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            textBox6.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
        }

        /// <summary>
        /// This menu item is hidden in InitializeComponent, so users cannot reach this handler from
        /// the menu.
        /// </summary>
        private void 修改绑定ToolStripMenuItem_Click( object sender, System.EventArgs e )
        {
            dataGridView1.EndEdit();
            if (ordernum != string.Empty)
            {
                string useid = string.Empty;
                if (!string.IsNullOrEmpty(useid))
                {
                    bool issaccess = BRARITIA.bll.MyWxDBClass.EditOrders(ordernum, useid, out string result);
                    if (result != string.Empty)
                    {
                        System.Windows.Forms.MessageBox.Show(result);
                    }

                    System.Collections.Generic.List<string> templist = new System.Collections.Generic.List<string>() { };
                    DisData(out templist);
                    textBox6.AutoCompleteCustomSource.Clear();
                    textBox6.AutoCompleteCustomSource.AddRange(templist.ToArray());
                    textBox6.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
                    textBox6.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
                }
            }
        }

    }
}
