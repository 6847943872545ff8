/*
 * Edits 12 short text messages and moves them to and from one parameter block through
 * ParamController, encoding each message in GB2312 into a fixed slot of Share bytes. The text
 * lives in the static messages array, which the edit box, the grid and the byte block are all
 * synced against. listtobyte packs the array for a write, and bytetolist unpacks a read result.
 * Read and write are asynchronous: a click starts the transfer, sets a flag and enables the timer.
 * Each tick then polls ParamController.TakeBlock until it returns a block, and then reports the
 * result and clears the flag.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using homepage.Controller;

namespace homepage.View.RTU
{
    public class RTU_MessageSet : Form
    {
        /// <summary>
        /// Set to 1 by OnReadClick and cleared by OnTimerTick once the read block arrives;
        /// wupdataflag does the same for writes. The timer stops only when both are 0.
        /// </summary>
        public static ushort rupdataflag = 0;
        public static ushort wupdataflag = 0;
        public static uint regstart = 2048u;
        /// <summary>
        /// Used as the byte length of the packed block and as the count passed to ReadBlock; a read
        /// block is accepted only if its length equals this value.
        /// </summary>
        public static ushort regnum = 1024;
        public static byte listnum = 12;
        private IContainer components;
        private Timer timer;
        private GroupBox groupBoxInfo;
        public Label label1;
        public TextBox txtInfo;
        public Button btnCopy;
        public ComboBox cboId;
        public Button btnUpdate;
        public Label lblSerialNum;
        public Button btnCancel;
        public Label lblRemainWords;
        public Label lblRemainWordsNum;
        private GroupBox groupBoxRegisters;
        public DataGridView dgvView;
        private DataGridViewTextBoxColumn colAddress;
        private DataGridViewTextBoxColumn colValue;
        private Panel panelButtons;
        public Button btnRead;
        public Button btnWrite;
        private ToolTip toolTip;
        /// <summary>
        /// 12 条短信的文本，GB2312 编码，每条占参数区中固定的 Share 字节，不足补 0
        /// </summary>
        public static string[] messages = Enumerable.Repeat("", listnum).ToArray();
        private static readonly Encoding gb2312 = Encoding.GetEncoding("gb2312");

        /// <summary>
        /// Integer division: 1024 / 12 = 85 bytes per message, so the slots cover bytes 0–1019 and
        /// the last 4 bytes of the block stay zero on write.
        /// </summary>
        private static int Share
        {
            get { return regnum / listnum; }
        }

        public RTU_MessageSet()
        {
            InitializeComponent();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            byte[] bytes;
            // Assignment inside the condition means TakeBlock is called only while a read is
            // pending.
            if (rupdataflag == 1 && (bytes = ParamController.TakeBlock(regstart)) != null)
            {
                rupdataflag = 0;
                if (bytetolist(bytes))
                {
                    ShowMessages();
                    MessageBox.Show("读取成功！", "提示");
                }
                else
                {
                    MessageBox.Show("读取的数据长度不对！", "提示");
                }
            }
            if (wupdataflag == 1 && ParamController.TakeBlock(regstart) != null)
            {
                wupdataflag = 0;
                MessageBox.Show("写入成功！", "提示");
            }
            if (rupdataflag == 0 && wupdataflag == 0)
            {
                timer.Enabled = false;
            }
        }

        /// <summary>
        /// Returns false when the edit box differs from the stored text of the selected message,
        /// because a read would replace that text. A negative id skips the check.
        /// </summary>
        private bool CanRead(short id)
        {
            // id: 当前选中的短信序号；编辑框中未更新的修改会被读取覆盖
            if (id >= 0 && txtInfo.Text != messages[id])
            {
                MessageBox.Show(string.Format("第{0}条短信已修改但未更新，请先点击“更新”或“取消”！", id + 1), "提示");
                return false;
            }
            return true;
        }

        private bool CanWrite(short id)
        {
            // All 12 slots are checked here, so the listtobyte call in OnWriteClick gets no
            // oversize text and does not return null.
            if (!CanRead(id))
            {
                return false;
            }
            for (int i = 0; i < listnum; i++)
            {
                if (!Fits(messages[i]))
                {
                    MessageBox.Show(string.Format("第{0}条短信超过{1}字节或含有无法保存的字符，未写入！", i + 1, Share), "提示");
                    return false;
                }
            }
            return true;
        }

        private void UpdateRemainWords(short byteCount)
        {
            // byteCount: 编辑框中文本的 GB2312 字节数
            int remain = Share - byteCount;
            lblRemainWordsNum.Text = remain.ToString();
            lblRemainWordsNum.ForeColor = remain < 0 ? System.Drawing.Color.Red : System.Drawing.SystemColors.ControlText;
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            toolTip.SetToolTip(txtInfo, string.Format("每条短信最多{0}字节，一个汉字占2字节", Share));
            for (int i = 0; i < listnum; i++)
            {
                cboId.Items.Add((i + 1).ToString());
                // The address column is the slot's start offset from regstart; row 1 shows 2048 +
                // 85 = 2133.
                dgvView.Rows.Add((regstart + i * Share).ToString(), messages[i]);
            }
            // Setting the index raises SelectedIndexChanged, which loads message 1 into the edit
            // box.
            cboId.SelectedIndex = 0;
        }

        public static byte[] listtobyte()
        {
            byte[] dst = new byte[regnum];
            for (int i = 0; i < listnum; i++)
            {
                byte[] bytes = gb2312.GetBytes(messages[i]);
                if (bytes.Length > Share)
                {
                    return null;
                }
                // Bytes past the text in each slot keep the array's initial zeros, which act as
                // the terminator that bytetolist looks for.
                bytes.CopyTo(dst, i * Share);
            }
            return dst;
        }

        public static bool bytetolist(byte[] src)
        {
            if (src == null || src.Length != regnum)
            {
                return false;
            }
            for (int i = 0; i < listnum; i++)
            {
                // Searches only within this slot. Example: slot 1 starts at 85, and a zero at 90
                // gives a 5-byte string; with no zero, the text fills all 85 bytes.
                int end = Array.IndexOf(src, (byte)0, i * Share, Share);
                messages[i] = gb2312.GetString(src, i * Share, (end < 0 ? (i + 1) * Share : end) - i * Share);
            }
            return true;
        }

        private void OnCopyClick(object sender, EventArgs e)
        {
            // 把选中短信复制到下一条，并选中下一条
            int id = cboId.SelectedIndex;
            if (id + 1 >= listnum)
            {
                MessageBox.Show("已是最后一条短信，没有下一条可复制！", "提示");
                return;
            }
            messages[id + 1] = messages[id];
            dgvView.Rows[id + 1].Cells[1].Value = messages[id + 1];
            // Changing the selection reloads the edit box through OnIdChanged, so unsaved edits in
            // the box are discarded.
            cboId.SelectedIndex = id + 1;
        }

        private void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 1)
            {
                return;
            }
            DataGridViewCell cell = dgvView.Rows[e.RowIndex].Cells[1];
            string text = cell.Value == null ? "" : cell.Value.ToString();
            if (!Fits(text))
            {
                MessageBox.Show(string.Format("短信超过{0}字节或含有无法保存的字符！", Share), "提示");
                // Puts back the last accepted text so the grid and messages stay in sync.
                cell.Value = messages[e.RowIndex];
                return;
            }
            messages[e.RowIndex] = text;
            if (e.RowIndex == cboId.SelectedIndex)
            {
                txtInfo.Text = text;
            }
        }

        private void OnUpdateClick(object sender, EventArgs e)
        {
            int id = cboId.SelectedIndex;
            if (!Fits(txtInfo.Text))
            {
                MessageBox.Show(string.Format("短信超过{0}字节或含有无法保存的字符！", Share), "提示");
                return;
            }
            messages[id] = txtInfo.Text;
            dgvView.Rows[id].Cells[1].Value = messages[id];
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            txtInfo.Text = messages[cboId.SelectedIndex];
        }

        private void OnReadClick(object sender, EventArgs e)
        {
            // Short-circuit order matters: ReadBlock is called only after the unsaved-edit check
            // passes.
            if (CanRead((short)cboId.SelectedIndex) && ParamController.ReadBlock(regstart, regnum))
            {
                rupdataflag = 1;
                timer.Enabled = true;
            }
        }

        private void OnWriteClick(object sender, EventArgs e)
        {
            if (CanWrite((short)cboId.SelectedIndex) && ParamController.WriteBlock(regstart, listtobyte()))
            {
                wupdataflag = 1;
                timer.Enabled = true;
            }
        }

        private void OnIdChanged(object sender, EventArgs e)
        {
            txtInfo.Text = messages[cboId.SelectedIndex];
            // Called directly so the remaining-byte count is refreshed on every selection change,
            // whether or not TextChanged fires.
            OnInfoTextChanged(sender, e);
        }

        private void OnFormClosed(object sender, EventArgs e)
        {
            timer.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.groupBoxInfo = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.btnCopy = new System.Windows.Forms.Button();
            this.cboId = new System.Windows.Forms.ComboBox();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.lblSerialNum = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblRemainWords = new System.Windows.Forms.Label();
            this.lblRemainWordsNum = new System.Windows.Forms.Label();
            this.groupBoxRegisters = new System.Windows.Forms.GroupBox();
            this.dgvView = new System.Windows.Forms.DataGridView();
            this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxInfo.SuspendLayout();
            this.groupBoxRegisters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 100;
            this.timer.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // groupBoxInfo
            // 
            this.groupBoxInfo.Controls.Add(this.lblSerialNum);
            this.groupBoxInfo.Controls.Add(this.cboId);
            this.groupBoxInfo.Controls.Add(this.label1);
            this.groupBoxInfo.Controls.Add(this.txtInfo);
            this.groupBoxInfo.Controls.Add(this.lblRemainWords);
            this.groupBoxInfo.Controls.Add(this.lblRemainWordsNum);
            this.groupBoxInfo.Controls.Add(this.btnCopy);
            this.groupBoxInfo.Controls.Add(this.btnUpdate);
            this.groupBoxInfo.Controls.Add(this.btnCancel);
            this.groupBoxInfo.Location = new System.Drawing.Point(10, 8);
            this.groupBoxInfo.Size = new System.Drawing.Size(440, 265);
            this.groupBoxInfo.Text = "短信编辑";
            // 
            // lblSerialNum
            // 
            this.lblSerialNum.Location = new System.Drawing.Point(15, 28);
            this.lblSerialNum.Size = new System.Drawing.Size(80, 20);
            this.lblSerialNum.Text = "短信序号：";
            // 
            // cboId
            // 
            this.cboId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboId.Location = new System.Drawing.Point(100, 25);
            this.cboId.MaxDropDownItems = 12;
            this.cboId.Size = new System.Drawing.Size(100, 20);
            this.cboId.SelectedIndexChanged += new System.EventHandler(this.OnIdChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 60);
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.Text = "短信内容：";
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new System.Drawing.Point(15, 82);
            this.txtInfo.Multiline = true;
            this.txtInfo.Size = new System.Drawing.Size(410, 100);
            this.txtInfo.TextChanged += new System.EventHandler(this.OnInfoTextChanged);
            // 
            // lblRemainWords
            // 
            this.lblRemainWords.Location = new System.Drawing.Point(15, 192);
            this.lblRemainWords.Size = new System.Drawing.Size(110, 20);
            this.lblRemainWords.Text = "剩余字节数：";
            // 
            // lblRemainWordsNum
            // 
            this.lblRemainWordsNum.Location = new System.Drawing.Point(130, 192);
            this.lblRemainWordsNum.Size = new System.Drawing.Size(60, 20);
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(15, 222);
            this.btnCopy.Size = new System.Drawing.Size(130, 28);
            this.btnCopy.Text = "复制到下一条";
            this.btnCopy.Click += new System.EventHandler(this.OnCopyClick);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(245, 222);
            this.btnUpdate.Size = new System.Drawing.Size(85, 28);
            this.btnUpdate.Text = "更新";
            this.btnUpdate.Click += new System.EventHandler(this.OnUpdateClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(340, 222);
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // groupBoxRegisters
            // 
            this.groupBoxRegisters.Controls.Add(this.dgvView);
            this.groupBoxRegisters.Location = new System.Drawing.Point(460, 8);
            this.groupBoxRegisters.Size = new System.Drawing.Size(590, 490);
            this.groupBoxRegisters.Text = "短信列表";
            // 
            // dgvView
            // 
            this.dgvView.AllowUserToAddRows = false;
            this.dgvView.AllowUserToDeleteRows = false;
            this.dgvView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAddress,
            this.colValue});
            this.dgvView.Location = new System.Drawing.Point(10, 22);
            this.dgvView.RowHeadersVisible = false;
            this.dgvView.Size = new System.Drawing.Size(570, 455);
            this.dgvView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellEndEdit);
            // 
            // colAddress
            // 
            this.colAddress.HeaderText = "地址";
            this.colAddress.ReadOnly = true;
            this.colAddress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAddress.Width = 70;
            // 
            // colValue
            // 
            this.colValue.HeaderText = "短信内容";
            this.colValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colValue.Width = 480;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnRead);
            this.panelButtons.Controls.Add(this.btnWrite);
            this.panelButtons.Location = new System.Drawing.Point(10, 285);
            this.panelButtons.Size = new System.Drawing.Size(440, 40);
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(0, 5);
            this.btnRead.Size = new System.Drawing.Size(100, 30);
            this.btnRead.Text = "读取";
            this.btnRead.Click += new System.EventHandler(this.OnReadClick);
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(110, 5);
            this.btnWrite.Size = new System.Drawing.Size(100, 30);
            this.btnWrite.Text = "写入";
            this.btnWrite.Click += new System.EventHandler(this.OnWriteClick);
            // 
            // RTU_MessageSet
            // 
            this.ClientSize = new System.Drawing.Size(1060, 507);
            this.Controls.Add(this.groupBoxInfo);
            this.Controls.Add(this.groupBoxRegisters);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Text = "短信设置";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.groupBoxInfo.ResumeLayout(false);
            this.groupBoxInfo.PerformLayout();
            this.groupBoxRegisters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void OnInfoTextChanged(object sender, EventArgs e)
        {
            UpdateRemainWords((short)gb2312.GetByteCount(txtInfo.Text));
        }

        private void ShowMessages()
        {
            for (int i = 0; i < listnum; i++)
            {
                dgvView.Rows[i].Cells[1].Value = messages[i];
            }
            // Reloads the edit box as well, so the selected message matches the freshly read array
            // and CanRead will not flag it as modified.
            txtInfo.Text = messages[cboId.SelectedIndex];
        }

        /// <summary>
        /// 文本能否完整存进一条短信：GB2312 能表示、不含 0 字节、不超过 Share 字节
        /// </summary>
        private static bool Fits(string text)
        {
            byte[] bytes = gb2312.GetBytes(text);
            // Round-tripping the bytes catches characters that GB2312 cannot encode. A zero byte
            // is rejected because bytetolist treats it as the end of the text.
            return bytes.Length <= Share && Array.IndexOf(bytes, (byte)0) < 0 && gb2312.GetString(bytes) == text;
        }
    }
}
