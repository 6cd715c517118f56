/*
 * Lets the user edit the shared MainForm.DGGroupList, which pairs a chat group id with a pid and a
 * nickname. Editing happens through a grid, an add-or-update button and per-row delete links. On
 * construction, initialization fills comboBox1 with groups from MainForm.wx.GroupList that are not
 * yet in the list. It then fetches a guide list and up to 100 pages of adzone entries over HTTP
 * into comboBox2 and TGWList, and draws the grid. Choosing a guide filters TGWList into comboBox3,
 * and label5 adds or updates the chosen group with the chosen pid. Each edit of DGGroupList is
 * followed by DisDGG, which redraws the grid and the group combo; closing the form saves the list.
 */
using BRARITIA.Properties;
using BRARITIA.bll;
using BRARITIA.MyUI;
using BRARITIA.webtool;
using static BRARITIA.webtool.AdzoneListResponse;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MyDGGroupInfo = BRARITIA.bll.MyInfoClass.MyDGGroupInfo;
using wxGroupInfo = BRARITIA.bll.MyInfoClass.wxGroupInfo;

namespace BRARITIA.MyForm
{
    /// <summary>
    /// Borderless form whose state lives mostly in static members of MainForm, so changes made here
    /// are seen by the rest of the program at once and persisted only on close.
    /// </summary>
    public class SetGroupTGForm : Form
    {
        private CheckBox checkBox1;

        private DataGridViewTextBoxColumn Column1;

        private DataGridViewTextBoxColumn Column2;

        private DataGridViewCheckBoxColumn Column5;

        private DataGridViewTextBoxColumn Column7;

        private DataGridViewLinkColumn Column8;

        private DataGridViewTextBoxColumn Column9;

        private ComboBox comboBox1;

        private ComboBox comboBox2;

        private ComboBox comboBox3;

        private DataGridView dataGridView1;

        private Label label1;

        private Label label10;

        private Label label2;

        private Label label3;

        private Label label4;

        private Label label5;

        private Panel panel1;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds every Pagelist entry gathered from all adzone pages by GetGuideList; nothing here
        /// clears it, and DisTGW only filters it, so its contents come from the single fetch done
        /// at construction.
        /// </summary>
        private List<Pagelist> TGWList = new List<Pagelist>();

        /// <summary>
        /// InitializeComponent must run before initialization, which attaches handlers to label1,
        /// label2 and label5 and fills combo boxes that only exist after it.
        /// </summary>
        public SetGroupTGForm()
        {
            InitializeComponent();
            initialization();
        }

        /// <summary>
        /// Writes the new state into column 0, the check-box column, of every current row and swaps
        /// the caption between the two texts; rows added later by DisDGG start unchecked regardless
        /// of this box.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            int num;
            if (checkBox1.Checked)
            {
                checkBox1.Text = SelectNoneText();
                for (num = 0; num < dataGridView1.Rows.Count; num++)
                {
                    dataGridView1.Rows[num].Cells[0].Value = true;
                }
            }
            else
            {
                checkBox1.Text = SelectAllText();
                for (num = 0; num < dataGridView1.Rows.Count; num++)
                {
                    dataGridView1.Rows[num].Cells[0].Value = false;
                }
            }
        }

        /// <summary>
        /// SelectedIndex is -1 when nothing is chosen or the items were cleared, so the guard
        /// avoids reading a null SelectedItem; the part cut from the item text (built in
        /// GetGuideList as Name, GuideItemSeparator, GuideID) is what DisTGW compares against each
        /// Siteid.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox2.SelectedIndex < 0)
            {
                return;
            }
            DisTGW(MyConvertClass.SubString_Last(comboBox2.SelectedItem.ToString(), GuideSeparator(), string.Empty));
        }

        /// <summary>
        /// Header clicks report RowIndex -1 and are skipped; column 5 is Column8, the link column,
        /// and cell 2 is Column2, which DisDGG fills with Groupid, so a click removes every list
        /// entry whose Groupid matches that row before redrawing.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex == 5)
                {
                    string text = string.Empty;
                    if (dataGridView1.Rows[e.RowIndex].Cells[2].Value != null)
                    {
                        text = dataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString();
                    }
                    MainForm.DGGroupList.RemoveAll((MyDGGroupInfo ddg) => ddg.Groupid == text);
                    DisDGG();
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid from an array snapshot of DGGroupList; each row's values follow the
        /// column order of Column5, Column1, Column2, Column9, Column7, Column8. The sequence
        /// number is Rows.Count + 1 taken before the add, so the first row gets 1, the second 2.
        /// DisGroup runs last because the set of listed groups may have changed.
        /// </summary>
        private void DisDGG()
        {
            dataGridView1.Rows.Clear();
            MyDGGroupInfo[] array = MainForm.DGGroupList.ToArray();
            foreach (MyDGGroupInfo myDGGroupInfo in array)
            {
                dataGridView1.Rows.Add(new object[]
                {
                    false,
                    dataGridView1.Rows.Count + 1,
                    myDGGroupInfo.Groupid,
                    MyConvertClass.GetEmoji(myDGGroupInfo.Groupnicname),
                    myDGGroupInfo.Pid,
                    DeleteLinkText()
                });
            }
            DisGroup();
        }

        /// <summary>
        /// Copies wx.GroupList under its lock and then works on the copy without holding the lock,
        /// so the combo can be filled while other code that locks the same list keeps running. Only
        /// groups whose ChatRoomID is absent from DGGroupList are offered: with groups A, B, C and
        /// B already listed, the combo shows A and C.
        /// </summary>
        private void DisGroup()
        {
            List<wxGroupInfo> list = new List<wxGroupInfo>();
            lock (MainForm.wx.GroupList)
            {
                list = MyConvertClass.Clone<List<wxGroupInfo>>(MainForm.wx.GroupList);
            }
            comboBox1.Items.Clear();
            wxGroupInfo[] wxg = list.ToArray();
            for(int j=0; j < wxg.Length; j++)
            {
                wxGroupInfo wxGroupInfo = wxg[j];
                if (MainForm.DGGroupList.FindIndex((MyDGGroupInfo dgg) => (dgg.Groupid == wxGroupInfo.ChatRoomID)) < 0)
                {
                    // The text is the nickname, GroupSeparator and ChatRoomID; label5_Click reads
                    // the id back by cutting with GroupItemSeparator, which is called with the
                    // same argument, so both must stay in step.
                    comboBox1.Items.Add(MyConvertClass.GetEmoji(wxGroupInfo.NickName) + GroupSeparator() + wxGroupInfo.ChatRoomID);
                }
            }
        }

        /// <summary>
        /// Disposes designer components, then lets the base Form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Clears comboBox3 first, so an empty dgwid or an empty TGWList leaves it empty rather
        /// than showing the previous guide's entries. Matching compares Siteid as a string against
        /// dgwid, and each added item carries Name, AdzoneSeparator and AdzonePid, which
        /// label5_Click later cuts apart.
        /// </summary>
        private void DisTGW(string dgwid)
        {
            comboBox3.Items.Clear();
            if (TGWList.Count >= 1 && !(dgwid == string.Empty))
            {
                 Pagelist[] array = TGWList.ToArray();
                for(int i = 0; i < array.Length; i++)
                {
                   Pagelist pagelist = array[i];
                    if (pagelist.Siteid.ToString() == dgwid)
                    {
                        comboBox3.Items.Add(pagelist.Name + AdzoneSeparator() + pagelist.AdzonePid);
                    }
                }
            }
        }

        /// <summary>
        /// Runs synchronously on the UI thread during construction and does nothing unless
        /// MainForm.AliIsLogin is set. A guide list that fails to parse, or lacks Data or
        /// GuideList, is logged and clears AliIsLogin, so later opens skip the fetch. Only guides
        /// whose Category3 equals GuideCategory() reach comboBox2.
        /// </summary>
        private void GetGuideList()
        {
            if (MainForm.AliIsLogin)
            {
                MyHttpRequest myHttpRequest = new MyHttpRequest();
                myHttpRequest.SetDefault();
                string text = myHttpRequest.HttpRequest(GuideListUrl(), MainForm.AliCookie);
                guideListData guideListData = JsonFormat.Str_To_Class<guideListData>(text, out bool flag);
                if (!flag || guideListData.Data == null || guideListData.Data.GuideList == null)
                {
                    ShowLog.Show(GuideListFailedMessage(), Color.Red, string.Empty, string.Empty);
                    MainForm.AliIsLogin = false;
                    return;
                }
                string text2 = string.Empty;
                bool flag2 = false;
                GuideList[] guideList = guideListData.Data.GuideList;
                for(int i = 0; i < guideList.Length; i++)
                {
                    GuideList guideList2 = guideList[i];
                    if (guideList2.Category3 == GuideCategory())
                    {
                        comboBox2.Items.Add(guideList2.Name + GuideItemSeparator() + guideList2.GuideID);
                        text2 = string.Concat(new object[]
                        {
                            text2,
                            guideList2.Name,
                            GuideTextSeparator(),
                            guideList2.GuideID,
                            GuideTextLineEnd()
                        });
                    }
                }
                // Fetches pages 1 to 100 and stops once Data or Paginator is missing or j reaches
                // LastPage: with LastPage 3, pages 1, 2 and 3 are read and the loop breaks after
                // page 3. A failed page shows a message, clears AliIsLogin and returns, keeping
                // pages already added to TGWList but skipping the guide selection below.
                for (int j = 1; j <= 100; j++)
                {
                    myHttpRequest.SetDefault();
                    text = myHttpRequest.HttpRequest(AdzoneListUrlPrefix() + j + AdzoneListUrlSuffix(), MainForm.AliCookie);
                    AdzoneManage adzoneManage = JsonFormat.Str_To_Class<AdzoneManage>(text, out flag);
                    if (adzoneManage == null || !adzoneManage.Ok)
                    {
                        MessageBox.Show(AdzoneListFailedMessage());
                        MainForm.AliIsLogin = false;
                        return;
                    }
                    if (adzoneManage != null)
                    {
                        ShowLog.Show(AdzonePageLogPrefix() + ((adzoneManage.Data != null && adzoneManage.Data.Pagelist != null) ? adzoneManage.Data.Pagelist.Length : 0) + AdzonePageLogSuffix(), Color.Red, string.Empty, string.Empty);
                        if (adzoneManage.Data != null && adzoneManage.Data.Pagelist != null)
                        {
                            Pagelist[] pagelist = adzoneManage.Data.Pagelist;
                            for(int k = 0; k < pagelist.Length; k++)
                            {
                                Pagelist item = pagelist[k];
                                TGWList.Add(item);
                            }
                        }
                    }
                    if (adzoneManage.Data == null || adzoneManage.Data.Paginator == null || j >= adzoneManage.Data.Paginator.LastPage)
                    {
                        break;
                    }
                    ShowLog.Show(AdzoneNextPageLog(), Color.Red, string.Empty, string.Empty);
                    // The half-second pause between pages is followed by DoEvents, which processes
                    // pending window messages so the form keeps repainting during the loop.
                    Thread.Sleep(500);
                    Application.DoEvents();
                }
                // Setting SelectedIndex raises comboBox2_SelectedIndexChanged, which fills
                // comboBox3 for the first guide; it has to come after the page loop so that
                // TGWList is already filled.
                if (!flag2 && comboBox2.Items.Count > 0) comboBox2.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The three clickable labels swap between two images on hover to act as buttons. DisGroup
        /// fills the group combo before the network fetch, and DisDGG then draws the grid and
        /// refills that combo.
        /// </summary>
        private void initialization()
        {
            Icon = Resources.logo;
            Text = FormTitle();
            MySetFormClass.SetHead(this, Text);
            label1.MouseEnter += delegate (object param0, EventArgs param1)
            {
                label1.Image = Resources.wechat_setoutps;
            };
            label1.MouseLeave += delegate (object param0, EventArgs param1)
            {
                label1.Image = Resources.wechat_setout;
            };
            label1.Cursor = Cursors.Hand;
            label2.MouseEnter += delegate (object param0, EventArgs param1)
            {
                label2.Image = Resources.wechat_setoutps;
            };
            label2.MouseLeave += delegate (object param0, EventArgs param1)
            {
                label2.Image = Resources.wechat_setout;
            };
            label2.Cursor = Cursors.Hand;
            label5.MouseEnter += delegate (object param0, EventArgs param1)
            {
                label5.Image = Resources.wechat_setoutps;
            };
            label5.MouseLeave += delegate (object param0, EventArgs param1)
            {
                label5.Image = Resources.wechat_setout;
            };
            label5.Cursor = Cursors.Hand;
            DisGroup();
            GetGuideList();
            DisDGG();
        }

        /// <summary>
        /// Grid cell indices used elsewhere follow the AddRange order: 0 Column5 check box, 1
        /// Column1 number, 2 Column2 group id, 3 Column9 nickname, 4 Column7 pid, 5 Column8 link.
        /// The event wiring for the labels, comboBox2, checkBox1, the grid and FormClosing is all
        /// done here.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new System.Windows.Forms.Panel();
            label5 = new System.Windows.Forms.Label();
            comboBox3 = new System.Windows.Forms.ComboBox();
            label4 = new System.Windows.Forms.Label();
            comboBox2 = new System.Windows.Forms.ComboBox();
            label3 = new System.Windows.Forms.Label();
            comboBox1 = new System.Windows.Forms.ComboBox();
            label10 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            checkBox1 = new System.Windows.Forms.CheckBox();
            dataGridView1 = new System.Windows.Forms.DataGridView();
            Column5 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column8 = new System.Windows.Forms.DataGridViewLinkColumn();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.BackColor = Color.WhiteSmoke;
            panel1.Controls.Add(label5);
            panel1.Controls.Add(comboBox3);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(comboBox2);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(comboBox1);
            panel1.Controls.Add(label10);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(checkBox1);
            panel1.Controls.Add(dataGridView1);
            panel1.Location = new System.Drawing.Point(0, 50);
            panel1.Name = Panel1Name();
            panel1.Size = new System.Drawing.Size(971, 630);
            panel1.TabIndex = 10;
            label5.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            label5.Font = new System.Drawing.Font(Label5FontName(), 12f);
            label5.ForeColor = Color.White;
            label5.Image = Resources.wechat_setout;
            label5.Location = new System.Drawing.Point(832, 536);
            label5.Name = Label5Name();
            label5.Size = new System.Drawing.Size(118, 30);
            label5.TabIndex = 49;
            label5.Text = Label5Text();
            label5.TextAlign = ContentAlignment.MiddleCenter;
            label5.Click += label5_Click;
            comboBox3.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox3.Font = new System.Drawing.Font(ComboBox3FontName(), 12f);
            comboBox3.FormattingEnabled = true;
            comboBox3.Location = new System.Drawing.Point(376, 572);
            comboBox3.Name = ComboBox3Name();
            comboBox3.Size = new System.Drawing.Size(450, 29);
            comboBox3.TabIndex = 48;
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font(Label4FontName(), 13f);
            label4.Location = new System.Drawing.Point(288, 574);
            label4.Name = Label4Name();
            label4.Size = new System.Drawing.Size(82, 24);
            label4.TabIndex = 47;
            label4.Text = Label4Text();
            comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox2.Font = new System.Drawing.Font(ComboBox2FontName(), 12f);
            comboBox2.FormattingEnabled = true;
            comboBox2.Location = new System.Drawing.Point(106, 572);
            comboBox2.Name = ComboBox2Name();
            comboBox2.Size = new System.Drawing.Size(156, 29);
            comboBox2.TabIndex = 46;
            comboBox2.SelectedIndexChanged += comboBox2_SelectedIndexChanged;
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font(Label3FontName(), 13f);
            label3.Location = new System.Drawing.Point(18, 574);
            label3.Name = Label3Name();
            label3.Size = new System.Drawing.Size(82, 24);
            label3.TabIndex = 45;
            label3.Text = Label3Text();
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Font = new System.Drawing.Font(ComboBox1FontName(), 12f);
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new System.Drawing.Point(106, 537);
            comboBox1.Name = ComboBox1Name();
            comboBox1.Size = new System.Drawing.Size(720, 29);
            comboBox1.TabIndex = 44;
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font(Label10FontName(), 13f);
            label10.Location = new System.Drawing.Point(18, 539);
            label10.Name = Label10Name();
            label10.Size = new System.Drawing.Size(82, 24);
            label10.TabIndex = 43;
            label10.Text = Label10Text();
            label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            label2.Font = new System.Drawing.Font(Label2FontName(), 12f);
            label2.ForeColor = Color.White;
            label2.Image = Resources.wechat_setout;
            label2.Location = new System.Drawing.Point(142, 477);
            label2.Name = Label2Name();
            label2.Size = new System.Drawing.Size(118, 30);
            label2.TabIndex = 42;
            label2.Text = Label2Text();
            label2.TextAlign = ContentAlignment.MiddleCenter;
            label2.Click += label2_Click;
            label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            label1.Font = new System.Drawing.Font(Label1FontName(), 12f);
            label1.ForeColor = Color.White;
            label1.Image = Resources.wechat_setout;
            label1.Location = new System.Drawing.Point(18, 477);
            label1.Name = Label1Name();
            label1.Size = new System.Drawing.Size(118, 30);
            label1.TabIndex = 41;
            label1.Text = Label1Text();
            label1.TextAlign = ContentAlignment.MiddleCenter;
            label1.Click += label1_Click;
            checkBox1.AutoSize = true;
            checkBox1.FlatStyle = FlatStyle.Flat;
            checkBox1.Font = new System.Drawing.Font(CheckBox1FontName(), 13f);
            checkBox1.Location = new System.Drawing.Point(22, 24);
            checkBox1.Name = CheckBox1Name();
            checkBox1.Size = new System.Drawing.Size(62, 28);
            checkBox1.TabIndex = 35;
            checkBox1.Text = CheckBox1Text();
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.CheckedChanged += checkBox1_CheckedChanged;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView1.BackgroundColor = Color.WhiteSmoke;
            dataGridView1.BorderStyle = BorderStyle.None;
            dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = Color.WhiteSmoke;
            dataGridViewCellStyle.Font = new System.Drawing.Font(HeaderFontName(), 13f);
            dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
            dataGridView1.ColumnHeadersHeight = 40;
            dataGridView1.Columns.AddRange(Column5, Column1, Column2, Column9, Column7, Column8);
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new System.Drawing.Font(CellFontName(), 12f);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(49, 49, 49);
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(196, 227, 250);
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.EnableHeadersVisualStyles = false;
            dataGridView1.Location = new System.Drawing.Point(22, 18);
            dataGridView1.Name = DataGridView1Name();
            dataGridView1.RowHeadersVisible = false;
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            dataGridViewCellStyle3.Font = new System.Drawing.Font(RowFontName(), 12f);
            dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle3;
            dataGridView1.RowTemplate.Height = 40;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.Size = new System.Drawing.Size(937, 451);
            dataGridView1.TabIndex = 3;
            dataGridView1.CellContentClick += dataGridView1_CellContentClick;
            // Mono's check-box cells refuse Popup and the form would not open there.
            if (Type.GetType("Mono.Runtime") == null)
            {
                Column5.FlatStyle = FlatStyle.Popup;
            }
            Column5.HeaderText = Column5Header();
            Column5.Name = Column5Name();
            Column5.Resizable = DataGridViewTriState.False;
            Column5.Width = 60;
            Column1.HeaderText = Column1Header();
            Column1.Name = Column1Name();
            Column1.ReadOnly = true;
            Column1.Resizable = DataGridViewTriState.True;
            Column1.Width = 65;
            Column2.HeaderText = Column2Header();
            Column2.Name = Column2Name();
            Column2.ReadOnly = true;
            Column2.Width = 110;
            Column9.HeaderText = Column9Header();
            Column9.Name = Column9Name();
            Column9.ReadOnly = true;
            Column9.Width = 300;
            Column7.HeaderText = Column7Header();
            Column7.Name = Column7Name();
            Column7.Width = 300;
            Column8.HeaderText = Column8Header();
            Column8.Name = Column8Name();
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            ClientSize = new System.Drawing.Size(971, 680);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.None;
            Name = FormName();
            Text = FormText();
            FormClosing += SetGroupTGForm_FormClosing;
            panel1.ResumeLayout(performLayout: false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(performLayout: false);
        }

        /// <summary>
        /// EndEdit commits a check-box edit still in progress, so a box the user has just clicked
        /// is counted. The cast to bool relies on DisDGG writing false into every row's first cell.
        /// For example, checking the rows for groups G1 and G3 removes exactly those two entries
        /// from DGGroupList and then redraws.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            List<string> tempgroupidlist = new List<string>();
            dataGridView1.EndEdit();
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if ((bool)dataGridView1.Rows[i].Cells[0].Value && dataGridView1.Rows[i].Cells[2].Value != null)
                {
                    tempgroupidlist.Add(dataGridView1.Rows[i].Cells[2].Value.ToString());
                }
            }
            MainForm.DGGroupList.RemoveAll((MyDGGroupInfo ddg) => tempgroupidlist.Contains(ddg.Groupid));
            DisDGG();
            return;
        }

        /// <summary>
        /// Empties the whole shared list; nothing is saved until the form closes.
        /// </summary>
        private void label2_Click(object sender, EventArgs e)
        {
            MainForm.DGGroupList.Clear();
            DisDGG();
        }

        /// <summary>
        /// Needs a group chosen in comboBox1. When its id is not in DGGroupList, a new entry is
        /// added only if the piece cut from comboBox3's item starts with AddPidPrefix. When the id
        /// is present, the existing entry gets the new pid and a freshly looked-up nickname if the
        /// piece starts with UpdatePidPrefix. With no adzone chosen, or a piece without the prefix,
        /// the click is silently ignored.
        /// </summary>
        private void label5_Click(object sender, EventArgs e)
        {
            if (comboBox1.SelectedIndex < 0)
            {
                return;
            }
            string groupid = MyConvertClass.SubString_Last(comboBox1.SelectedItem.ToString(), GroupItemSeparator(), string.Empty);
            int num = MainForm.DGGroupList.FindIndex((MyDGGroupInfo dgg) => dgg.Groupid == groupid);
            if (num < 0)
            {
                if (comboBox3.SelectedIndex < 0 || !MyConvertClass.SubString_Last(comboBox3.SelectedItem.ToString(), AddPidCheckSeparator(), string.Empty).StartsWith(AddPidPrefix()))
                {
                    return;
                }
                MyDGGroupInfo item = new MyDGGroupInfo
                {
                    Groupid = groupid,
                    Pid = MyConvertClass.SubString_Last(comboBox3.SelectedItem.ToString(), AddPidSeparator(), string.Empty),
                    Groupnicname = MyFindClass.Group_IDToNicName(groupid)
                };
                MainForm.DGGroupList.Add(item);
            }
            else
            {
                if (comboBox3.SelectedIndex < 0 || !MyConvertClass.SubString_Last(comboBox3.SelectedItem.ToString(), UpdatePidCheckSeparator(), string.Empty).StartsWith(UpdatePidPrefix()))
                {
                    return;
                }
                MainForm.DGGroupList[num].Pid = MyConvertClass.SubString_Last(comboBox3.SelectedItem.ToString(), UpdatePidSeparator(), string.Empty);
                MainForm.DGGroupList[num].Groupnicname = MyFindClass.Group_IDToNicName(groupid);
            }
            DisDGG();
        }

        /// <summary>
        /// Writes DGGroupList to DGGroupConfigPath on every close, so changes made here persist
        /// only through this handler.
        /// </summary>
        private void SetGroupTGForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            MyConfigClass.save(DGGroupConfigPath(), MainForm.DGGroupList);
        }

        /// <summary>
        /// Each helper returns J_BackIntegralSettingForm.StringDecrypter applied to a fixed
        /// argument. Helpers that build a text and helpers that later cut it pass identical
        /// arguments, so changing one argument means changing its partner too.
        /// </summary>
        internal static string SelectNoneText() { return J_BackIntegralSettingForm.StringDecrypter("5Y+W5raI"); }
        internal static string SelectAllText() { return J_BackIntegralSettingForm.StringDecrypter("5YWo6YCJ"); }
        /// <summary>
        /// GuideSeparator, GroupSeparator, AdzoneSeparator and the group and pid separators further
        /// down all pass the same argument.
        /// </summary>
        internal static string GuideSeparator() { return J_BackIntegralSettingForm.StringDecrypter("fA=="); }
        internal static string DeleteLinkText() { return J_BackIntegralSettingForm.StringDecrypter("5Yig6Zmk"); }
        internal static string GroupSeparator() { return J_BackIntegralSettingForm.StringDecrypter("fA=="); }
        internal static string AdzoneSeparator() { return J_BackIntegralSettingForm.StringDecrypter("fA=="); }
        internal static string GuideListUrl() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string GuideListFailedMessage() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string GuideCategory() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        /// <summary>
        /// GuideItemSeparator and GuideTextSeparator pass the same argument, so the combo item and
        /// the accumulated text use the same joiner.
        /// </summary>
        internal static string GuideItemSeparator() { return J_BackIntegralSettingForm.StringDecrypter("ICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICB8"); }
        internal static string GuideTextSeparator() { return J_BackIntegralSettingForm.StringDecrypter("ICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICB8"); }
        internal static string GuideTextLineEnd() { return J_BackIntegralSettingForm.StringDecrypter("DQo="); }
        internal static string AdzoneListUrlPrefix() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string AdzoneListUrlSuffix() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string AdzoneListFailedMessage() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string AdzonePageLogPrefix() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string AdzonePageLogSuffix() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string AdzoneNextPageLog() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string FormTitle() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Panel1Name() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Label5FontName() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Label5Name() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Label5Text() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string ComboBox3FontName() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string ComboBox3Name() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Label4FontName() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Label4Name() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Label4Text() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string ComboBox2FontName() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string ComboBox2Name() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Label3FontName() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Label3Name() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Label3Text() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string ComboBox1FontName() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string ComboBox1Name() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Label10FontName() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Label10Name() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Label10Text() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Label2FontName() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Label2Name() { return J_BackIntegralSettingForm.StringDecrypter("bGFiZWwy"); }
        internal static string Label2Text() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Label1FontName() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Label1Name() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Label1Text() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string CheckBox1FontName() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string CheckBox1Name() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        /// <summary>
        /// Passes the same argument as SelectAllText, so the first caption matches the one set when
        /// the box is unchecked.
        /// </summary>
        internal static string CheckBox1Text() { return J_BackIntegralSettingForm.StringDecrypter("5YWo6YCJ"); }
        internal static string HeaderFontName() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string CellFontName() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string DataGridView1Name() { return J_BackIntegralSettingForm.StringDecrypter("ZGF0YUdyaWRWaWV3MQ=="); }
        internal static string RowFontName() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Column5Header() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Column5Name() { return J_BackIntegralSettingForm.StringDecrypter("Q29sdW1uNQ=="); }
        internal static string Column1Header() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Column1Name() { return J_BackIntegralSettingForm.StringDecrypter("Q29sdW1uMQ=="); }
        internal static string Column2Header() { return J_BackIntegralSettingForm.StringDecrypter("576kSUQ="); }
        internal static string Column2Name() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Column9Header() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Column9Name() { return J_BackIntegralSettingForm.StringDecrypter("Q29sdW1uOQ=="); }
        internal static string Column7Header() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string Column7Name() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        /// <summary>
        /// Passes the same argument as DeleteLinkText, which DisDGG writes into every row of this
        /// column.
        /// </summary>
        internal static string Column8Header() { return J_BackIntegralSettingForm.StringDecrypter("5Yig6Zmk"); }
        internal static string Column8Name() { return J_BackIntegralSettingForm.StringDecrypter("Q29sdW1uOA=="); }
        internal static string FormName() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string FormText() { return J_BackIntegralSettingForm.StringDecrypter(""); }
        internal static string GroupItemSeparator() { return J_BackIntegralSettingForm.StringDecrypter("fA=="); }
        internal static string AddPidCheckSeparator() { return J_BackIntegralSettingForm.StringDecrypter("fA=="); }
        /// <summary>
        /// AddPidPrefix and UpdatePidPrefix pass the same argument, so adding and updating accept
        /// the same adzone entries.
        /// </summary>
        internal static string AddPidPrefix() { return J_BackIntegralSettingForm.StringDecrypter("bW1f"); }
        internal static string AddPidSeparator() { return J_BackIntegralSettingForm.StringDecrypter("fA=="); }
        internal static string UpdatePidCheckSeparator() { return J_BackIntegralSettingForm.StringDecrypter("fA=="); }
        internal static string UpdatePidPrefix() { return J_BackIntegralSettingForm.StringDecrypter("bW1f"); }
        internal static string UpdatePidSeparator() { return J_BackIntegralSettingForm.StringDecrypter("fA=="); }
        /// <summary>
        /// Path used only by SetGroupTGForm_FormClosing to save the group list.
        /// </summary>
        internal static string DGGroupConfigPath() { return J_BackIntegralSettingForm.StringDecrypter("RGF0YVxEREcuZGF0"); }
    }
}
