/*
 * Edits a table of 156 timing entries kept in DeviceStore.TimingRecords and moves them to and from
 * the device in four blocks of 39 entries through ParamController. Each entry is 13 ushorts: a
 * period type, a weekday bit mask, a 16-bit channel mask, a start and end date, and four on/off
 * time pairs. The editor controls, the read-only grid and the records stay in step through
 * ShowEntry, btnUpdate_Click and SetRow, which all use the same field order from Fields and
 * SetFields. Read and Write send one request per block and set a bit per sent block in a static
 * flag. The timer then collects each reply with TakeBlock, clears its bit and reports once every
 * bit is clear.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using Gateway;
using homepage.Controller;
using homepage.POJO.RTU;

namespace homepage.View.RTU
{
    /// <summary>
    /// 时控功能
    /// </summary>

    public class RTU_Timing : Form
    {
        private IContainer components;

        private Timer tmrRecvTime;

        private Panel pnlMain;

        public Button btnRead;

        public Button btnWrite;

        public DataGridView dgvView;

        private GroupBox gbxTimeYK;

        private GroupBox gbxDateTime;

        private ComboBox cboPeriod;

        private Label lblId;

        public DateTimePicker dtpEndTime;

        private Label label8;

        public DateTimePicker dtpStartTime;

        private Label label3;

        public Button btnCopy;

        public Button btnUpdate;

        public Button btnCancel;

        private CheckBox chkDPulse8;

        private CheckBox chkDPulse7;

        private CheckBox chkDPulse6;

        private CheckBox chkDPulse5;

        private CheckBox chkDPulse4;

        private CheckBox chkDPulse3;

        private CheckBox chkDPulse2;

        private CheckBox chkDPulse1;

        private CheckBox chkYKBackHome;

        private CheckBox chkYKContinuc;

        private CheckBox chkYKDo;

        private CheckBox chkYKStop;

        private CheckBox chkYKDown;

        private CheckBox chkYKUp;

        private CheckBox chkYKH;

        private CheckBox chkYKG;

        private GroupBox gbxTime;

        private CheckBox chkPWM7;

        private CheckBox chkPWM6;

        private CheckBox chkPWM5;

        private CheckBox chkPWM4;

        private CheckBox chkPWM3;

        private CheckBox chkPWM2;

        private CheckBox chkPWM1;

        private GroupBox gbxYK;

        /// <summary>
        /// Bit i is set while the reply to the read request for block i is still pending. The field
        /// is static, so every instance of the form shares it.
        /// </summary>
        public static ushort rupdataflag = 0;

        public static ushort wupdataflag = 0;

        /// <summary>
        /// Total entry count, equal to the four block counts 4 × 39. It sizes the records list, the
        /// number choices and the grid rows.
        /// </summary>
        public static byte listnum = 156;

        

        /// <summary>
        /// Block 0 holds 1024 bytes. Its 39 entries use 39 × 26 = 1014 bytes, so the last 10 bytes
        /// are zero-filled when writing.
        /// </summary>
        public static uint regstart1 = 8192;//0x2000
        public static ushort regnum1 = 1024;
        public static byte listnum1 = 39;

        /// <summary>
        /// Block 1 holds entries 39–77, as computed by First(1).
        /// </summary>
        public static uint regstart2 = 9216;//0x2400 
        public static ushort regnum2 = 1024;
        public static byte listnum2 = 39;

        /// <summary>
        /// Block 2 holds entries 78–116.
        /// </summary>
        public static uint regstart3 = 10240;//0x2800
        public static ushort regnum3 = 1024;
        public static byte listnum3 = 39;

        /// <summary>
        /// Block 3 holds entries 117–155, the last one shown as number 156.
        /// </summary>
        public static uint regstart4 = 11264;//0x2C00
        public static ushort regnum4 = 1024;
        public static byte listnum4 = 39;


        public ComboBox cboId;

        public Label lblTotal;

        public DateTimePicker dtpDEndTime4;

        public DateTimePicker dtpDstartTime4;

        public DateTimePicker dtpDEndTime3;

        public DateTimePicker dtpDstartTime3;

        public DateTimePicker dtpDEndTime2;

        public DateTimePicker dtpDstartTime2;

        public DateTimePicker dtpDEndTime1;

        public DateTimePicker dtpDstartTime1;

        private Label label147;

        private Label label144;

        private Label label151;

        private Label label150;

        private Label label149;

        private Label label143;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

        private DataGridViewTextBoxColumn 时段索引;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;

        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;

        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;

        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn3;

        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn4;

        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn5;

        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn6;

        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn7;

        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn8;

        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn9;

        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn10;

        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn11;

        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn12;

        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn13;

        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn14;

        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn15;

        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn16;

        private ToolTip ttHintInfo;

        private GroupBox groupBox1;

        private GroupBox groupBox2;

        public RTU_Timing()
        {
            this.InitializeComponent();
        }

        private void RTU_Timing_Load(object sender, EventArgs e)
        {
            // Pads the shared list to 156 records before any row or entry is read from it.
            EnsureRecords();
            for (int i = 1; i <= listnum; i++)
            {
                this.cboId.Items.Add(i.ToString());
            }
            // 16 个勾选列与其所示的勾选框同名
            CheckBox[] boxes = Boxes();
            for (int b = 0; b < 16; b++)
            {
                // Column 4+b shows Ch bit b, so its header comes from the box mapped to that bit
                // (boxes[7+b]), for example "关" for bit 0.
                this.dgvView.Columns[4 + b].HeaderText = boxes[7 + b].Text;
                this.dgvView.Columns[4 + b].Width = 45;
            }
            // The rows must exist before SetRow indexes them by entry number.
            this.dgvView.Rows.Add(listnum);
            for (short i = 0; i < 4; i++)
            {
                SetDataGridView(i);
            }
            // Raises SelectedIndexChanged, which loads entry 1 into the editor and moves the
            // grid's current cell, so the rows above must already be filled.
            this.cboId.SelectedIndex = 0;
        }

        private bool SendReadOnly(short sendindex)
        {
            // Only sends the request; the reply is picked up later by tmrRecvTime_Tick.
            return ParamController.ReadBlock(RegStart(sendindex), RegNum(sendindex));
        }

        private bool SendWriteOnly(short sendindex)
        {
            return ParamController.WriteBlock(RegStart(sendindex), listtobyte(sendindex));
        }

        private void SetDataGridView(short sendindex)
        {
            for (int k = First(sendindex); k < First(sendindex) + ListNum(sendindex); k++)
            {
                SetRow(k);
            }
        }

        /// <summary>
        /// 每条 13 个 ushort（高字节在前）：时段类型、星期位、通道位、开始日期、结束日期、4 对开启/关闭时间；
        /// 编号由位置决定不存；余下字节为 0
        /// </summary>
        public byte[] listtobyte(short sendindex)
        {
            EnsureRecords();
            // The buffer is sized to the block's byte count, not the entry bytes, so the unused
            // tail stays zero.
            byte[] data = new byte[RegNum(sendindex)];
            for (int k = 0; k < ListNum(sendindex); k++)
            {
                ushort[] v = Fields(DeviceStore.TimingRecords[First(sendindex) + k]);
                for (int f = 0; f < EntryFields; f++)
                {
                    // Big-endian: a field value 0x1234 in entry 1, field 2 goes to offset 1×26+2×2
                    // = 30 as 0x12, then 0x34 at 31.
                    data[k * EntryFields * 2 + f * 2] = (byte)(v[f] >> 8);
                    data[k * EntryFields * 2 + f * 2 + 1] = (byte)v[f];
                }
            }
            return data;
        }

        public static bool bytetolist(short sendindex, byte[] src)
        {
            // Rejects a bad block index or a buffer of the wrong size without touching any record.
            if (sendindex < 0 || sendindex > 3 || src == null || src.Length != RegNum(sendindex))
            {
                return false;
            }
            EnsureRecords();
            for (int k = 0; k < ListNum(sendindex); k++)
            {
                ushort[] v = new ushort[EntryFields];
                for (int f = 0; f < EntryFields; f++)
                {
                    // Reassembles each field high byte first, the reverse of listtobyte.
                    v[f] = (ushort)(src[k * EntryFields * 2 + f * 2] << 8 | src[k * EntryFields * 2 + f * 2 + 1]);
                }
                SetFields(DeviceStore.TimingRecords[First(sendindex) + k], v);
            }
            return true;
        }

        private void frmYTDSetting_Load(object sender, EventArgs e)
        {
        }

        private void dgvView_CellMouseUp(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // Changing the number fires cboId_SelectedIndexChanged, which shows that entry.
                this.cboId.SelectedIndex = e.RowIndex;
            }
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            rupdataflag = 0;
            wupdataflag = 0;
            // The && stops at the first failed send, so later blocks are not requested. If block 2
            // fails, the flag is 0b0011 and blocks 2 and 3 stay untouched.
            for (short i = 0; i < 4 && SendReadOnly(i); i++)
            {
                rupdataflag |= (ushort)(1 << i);
            }
            // The timer runs only if at least one request went out.
            this.tmrRecvTime.Enabled = rupdataflag != 0;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (this.cboId.SelectedIndex >= 0)
            {
                // Reloads the editor from the stored record, dropping edits that were not applied
                // with Update.
                ShowEntry(DeviceStore.TimingRecords[this.cboId.SelectedIndex]);
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            int k = this.cboId.SelectedIndex;
            if (k < 0 || this.cboPeriod.SelectedIndex < 0)
            {
                MessageBox.Show("请选择编号和时段类型！", "提示");
                return;
            }
            ushort[] v = new ushort[EntryFields];
            v[0] = (ushort)this.cboPeriod.SelectedIndex;
            CheckBox[] boxes = Boxes();
            for (int b = 0; b < boxes.Length; b++)
            {
                if (boxes[b].Checked)
                {
                    // Boxes 0–6 set Week bits 0–6, and the rest set Ch bit b−7. For example,
                    // chkYKUp (b = 9) sets Ch bit 2.
                    v[b < 7 ? 1 : 2] |= (ushort)(1 << (b < 7 ? b : b - 7));
                }
            }
            // Encodes the date as month*100+day, so 15 March becomes 315.
            v[3] = (ushort)(this.dtpStartTime.Value.Month * 100 + this.dtpStartTime.Value.Day);
            v[4] = (ushort)(this.dtpEndTime.Value.Month * 100 + this.dtpEndTime.Value.Day);
            DateTimePicker[] times = TimePickers();
            for (int p = 0; p < times.Length; p++)
            {
                // Encodes the time as hour*100+minute, so 08:30 becomes 830.
                v[5 + p] = (ushort)(times[p].Value.Hour * 100 + times[p].Value.Minute);
            }
            // Changes only the local record and its row; nothing reaches the device until Write.
            SetFields(DeviceStore.TimingRecords[k], v);
            SetRow(k);
        }

        private void RTU_Timing_FormClosing(object sender, EventArgs e)
        {
            // Stopping the timer and clearing both flags makes any late replies go unread.
            this.tmrRecvTime.Enabled = false;
            rupdataflag = 0;
            wupdataflag = 0;
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            int k = this.cboId.SelectedIndex;
            // The last entry has no next entry to copy to.
            if (k < 0 || k + 1 >= listnum)
            {
                MessageBox.Show("没有可复制到的下一条！", "提示");
                return;
            }
            // All 13 fields are copied. The number is not a field because it comes from the
            // position.
            SetFields(DeviceStore.TimingRecords[k + 1], Fields(DeviceStore.TimingRecords[k]));
            SetRow(k + 1);
            // Selecting the target shows it in the editor, so pressing Copy again carries the same
            // values further down.
            this.cboId.SelectedIndex = k + 1;
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            rupdataflag = 0;
            wupdataflag = 0;
            // Works like btnRead_Click: blocks after the first failed send are skipped.
            for (short i = 0; i < 4 && SendWriteOnly(i); i++)
            {
                wupdataflag |= (ushort)(1 << i);
            }
            this.tmrRecvTime.Enabled = wupdataflag != 0;
        }

        /// <summary>
        /// 两个标志按位记录四块中尚未收齐应答的块（第 i 块为 1 &lt;&lt; i）
        /// </summary>
        private void tmrRecvTime_Tick(object sender, EventArgs e)
        {
            string done = null;
            byte[] data;
            for (short i = 0; i < 4; i++)
            {
                ushort bit = (ushort)(1 << i);
                // TakeBlock is called only for blocks still pending. A null result means no reply
                // yet, so the block is tried again on the next tick.
                if (((rupdataflag | wupdataflag) & bit) == 0 || (data = ParamController.TakeBlock(RegStart(i))) == null)
                {
                    continue;
                }
                // Both buttons clear both flags first, so only reads or only writes are pending at
                // one time.
                if ((rupdataflag & bit) != 0)
                {
                    rupdataflag &= (ushort)~bit;
                    bytetolist(i, data);
                    SetDataGridView(i);
                    if (rupdataflag == 0)
                    {
                        // After the last block arrives, the editor is reloaded from the freshly
                        // decoded record.
                        btnCancel_Click(sender, e);
                        done = "读取成功！";
                    }
                }
                else
                {
                    wupdataflag &= (ushort)~bit;
                    done = wupdataflag == 0 ? "写入成功！" : null;
                }
            }
            if (rupdataflag == 0 && wupdataflag == 0)
            {
                // The timer is turned off before the modal message box, so ticks do not run while
                // it is open.
                this.tmrRecvTime.Enabled = false;
            }
            if (done != null)
            {
                MessageBox.Show(done, "提示");
            }
        }

        /// <summary>
        /// Disposes the timer and the tooltip held in components.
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
        /// Builds the editor panel above the 20-column read-only grid and wires the events. The
        /// check-column headers are set later, at load time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrRecvTime = new System.Windows.Forms.Timer(this.components);
            this.ttHintInfo = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMain = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbxDateTime = new System.Windows.Forms.GroupBox();
            this.gbxTime = new System.Windows.Forms.GroupBox();
            this.gbxYK = new System.Windows.Forms.GroupBox();
            this.gbxTimeYK = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.dgvView = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.时段索引 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn4 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn5 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn6 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn7 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn8 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn9 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn10 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn11 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn12 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn13 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn14 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn15 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn16 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cboId = new System.Windows.Forms.ComboBox();
            this.cboPeriod = new System.Windows.Forms.ComboBox();
            this.lblId = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.label143 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label144 = new System.Windows.Forms.Label();
            this.label147 = new System.Windows.Forms.Label();
            this.label149 = new System.Windows.Forms.Label();
            this.label150 = new System.Windows.Forms.Label();
            this.label151 = new System.Windows.Forms.Label();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.dtpDstartTime1 = new System.Windows.Forms.DateTimePicker();
            this.dtpDEndTime1 = new System.Windows.Forms.DateTimePicker();
            this.dtpDstartTime2 = new System.Windows.Forms.DateTimePicker();
            this.dtpDEndTime2 = new System.Windows.Forms.DateTimePicker();
            this.dtpDstartTime3 = new System.Windows.Forms.DateTimePicker();
            this.dtpDEndTime3 = new System.Windows.Forms.DateTimePicker();
            this.dtpDstartTime4 = new System.Windows.Forms.DateTimePicker();
            this.dtpDEndTime4 = new System.Windows.Forms.DateTimePicker();
            this.chkPWM1 = new System.Windows.Forms.CheckBox();
            this.chkPWM2 = new System.Windows.Forms.CheckBox();
            this.chkPWM3 = new System.Windows.Forms.CheckBox();
            this.chkPWM4 = new System.Windows.Forms.CheckBox();
            this.chkPWM5 = new System.Windows.Forms.CheckBox();
            this.chkPWM6 = new System.Windows.Forms.CheckBox();
            this.chkPWM7 = new System.Windows.Forms.CheckBox();
            this.chkYKG = new System.Windows.Forms.CheckBox();
            this.chkYKH = new System.Windows.Forms.CheckBox();
            this.chkYKUp = new System.Windows.Forms.CheckBox();
            this.chkYKDown = new System.Windows.Forms.CheckBox();
            this.chkYKStop = new System.Windows.Forms.CheckBox();
            this.chkYKDo = new System.Windows.Forms.CheckBox();
            this.chkYKContinuc = new System.Windows.Forms.CheckBox();
            this.chkYKBackHome = new System.Windows.Forms.CheckBox();
            this.chkDPulse1 = new System.Windows.Forms.CheckBox();
            this.chkDPulse2 = new System.Windows.Forms.CheckBox();
            this.chkDPulse3 = new System.Windows.Forms.CheckBox();
            this.chkDPulse4 = new System.Windows.Forms.CheckBox();
            this.chkDPulse5 = new System.Windows.Forms.CheckBox();
            this.chkDPulse6 = new System.Windows.Forms.CheckBox();
            this.chkDPulse7 = new System.Windows.Forms.CheckBox();
            this.chkDPulse8 = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).BeginInit();
            this.SuspendLayout();
            // 
            // tmrRecvTime
            // 
            this.tmrRecvTime.Tick += new System.EventHandler(this.tmrRecvTime_Tick);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.groupBox1);
            this.pnlMain.Controls.Add(this.gbxTime);
            this.pnlMain.Controls.Add(this.gbxYK);
            this.pnlMain.Controls.Add(this.gbxTimeYK);
            this.pnlMain.Controls.Add(this.groupBox2);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Size = new System.Drawing.Size(1060, 222);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblId);
            this.groupBox1.Controls.Add(this.cboId);
            this.groupBox1.Controls.Add(this.lblTotal);
            this.groupBox1.Controls.Add(this.label143);
            this.groupBox1.Controls.Add(this.cboPeriod);
            this.groupBox1.Controls.Add(this.gbxDateTime);
            this.groupBox1.Controls.Add(this.label144);
            this.groupBox1.Controls.Add(this.dtpDstartTime1);
            this.groupBox1.Controls.Add(this.dtpDEndTime1);
            this.groupBox1.Controls.Add(this.label147);
            this.groupBox1.Controls.Add(this.dtpDstartTime2);
            this.groupBox1.Controls.Add(this.dtpDEndTime2);
            this.groupBox1.Controls.Add(this.label149);
            this.groupBox1.Controls.Add(this.dtpDstartTime3);
            this.groupBox1.Controls.Add(this.dtpDEndTime3);
            this.groupBox1.Controls.Add(this.label150);
            this.groupBox1.Controls.Add(this.dtpDstartTime4);
            this.groupBox1.Controls.Add(this.dtpDEndTime4);
            this.groupBox1.Controls.Add(this.label151);
            this.groupBox1.Location = new System.Drawing.Point(5, 2);
            this.groupBox1.Size = new System.Drawing.Size(470, 215);
            this.groupBox1.Text = "时段参数";
            // 
            // lblId
            // 
            this.lblId.AutoSize = true;
            this.lblId.Location = new System.Drawing.Point(10, 24);
            this.lblId.Text = "编号";
            // 
            // cboId
            // 
            this.cboId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboId.Location = new System.Drawing.Point(50, 20);
            this.cboId.Size = new System.Drawing.Size(60, 20);
            this.cboId.SelectedIndexChanged += new System.EventHandler(this.cboId_SelectedIndexChanged);
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(115, 24);
            this.lblTotal.Text = "共156条";
            // 
            // label143
            // 
            this.label143.AutoSize = true;
            this.label143.Location = new System.Drawing.Point(220, 24);
            this.label143.Text = "时段类型";
            // 
            // cboPeriod
            // 
            this.cboPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPeriod.Items.AddRange(new object[] { "不启用", "每天", "每周", "日期段" });
            this.cboPeriod.Location = new System.Drawing.Point(290, 20);
            this.cboPeriod.Size = new System.Drawing.Size(100, 20);
            // 
            // gbxDateTime
            // 
            this.gbxDateTime.Controls.Add(this.label3);
            this.gbxDateTime.Controls.Add(this.dtpStartTime);
            this.gbxDateTime.Controls.Add(this.label8);
            this.gbxDateTime.Controls.Add(this.dtpEndTime);
            this.gbxDateTime.Location = new System.Drawing.Point(10, 50);
            this.gbxDateTime.Size = new System.Drawing.Size(450, 50);
            this.gbxDateTime.Text = "日期范围";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 22);
            this.label3.Text = "开始日期";
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.CustomFormat = "MM-dd";
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(80, 18);
            this.dtpStartTime.ShowUpDown = true;
            this.dtpStartTime.Size = new System.Drawing.Size(90, 21);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(230, 22);
            this.label8.Text = "结束日期";
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.CustomFormat = "MM-dd";
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndTime.Location = new System.Drawing.Point(300, 18);
            this.dtpEndTime.ShowUpDown = true;
            this.dtpEndTime.Size = new System.Drawing.Size(90, 21);
            // 
            // label144
            // 
            this.label144.AutoSize = true;
            this.label144.Location = new System.Drawing.Point(10, 114);
            this.label144.Text = "时段1";
            // 
            // dtpDstartTime1
            // 
            this.dtpDstartTime1.CustomFormat = "HH:mm";
            this.dtpDstartTime1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDstartTime1.Location = new System.Drawing.Point(60, 110);
            this.dtpDstartTime1.ShowUpDown = true;
            this.dtpDstartTime1.Size = new System.Drawing.Size(75, 21);
            // 
            // dtpDEndTime1
            // 
            this.dtpDEndTime1.CustomFormat = "HH:mm";
            this.dtpDEndTime1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDEndTime1.Location = new System.Drawing.Point(140, 110);
            this.dtpDEndTime1.ShowUpDown = true;
            this.dtpDEndTime1.Size = new System.Drawing.Size(75, 21);
            // 
            // label147
            // 
            this.label147.AutoSize = true;
            this.label147.Location = new System.Drawing.Point(240, 114);
            this.label147.Text = "时段2";
            // 
            // dtpDstartTime2
            // 
            this.dtpDstartTime2.CustomFormat = "HH:mm";
            this.dtpDstartTime2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDstartTime2.Location = new System.Drawing.Point(290, 110);
            this.dtpDstartTime2.ShowUpDown = true;
            this.dtpDstartTime2.Size = new System.Drawing.Size(75, 21);
            // 
            // dtpDEndTime2
            // 
            this.dtpDEndTime2.CustomFormat = "HH:mm";
            this.dtpDEndTime2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDEndTime2.Location = new System.Drawing.Point(370, 110);
            this.dtpDEndTime2.ShowUpDown = true;
            this.dtpDEndTime2.Size = new System.Drawing.Size(75, 21);
            // 
            // label149
            // 
            this.label149.AutoSize = true;
            this.label149.Location = new System.Drawing.Point(10, 149);
            this.label149.Text = "时段3";
            // 
            // dtpDstartTime3
            // 
            this.dtpDstartTime3.CustomFormat = "HH:mm";
            this.dtpDstartTime3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDstartTime3.Location = new System.Drawing.Point(60, 145);
            this.dtpDstartTime3.ShowUpDown = true;
            this.dtpDstartTime3.Size = new System.Drawing.Size(75, 21);
            // 
            // dtpDEndTime3
            // 
            this.dtpDEndTime3.CustomFormat = "HH:mm";
            this.dtpDEndTime3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDEndTime3.Location = new System.Drawing.Point(140, 145);
            this.dtpDEndTime3.ShowUpDown = true;
            this.dtpDEndTime3.Size = new System.Drawing.Size(75, 21);
            // 
            // label150
            // 
            this.label150.AutoSize = true;
            this.label150.Location = new System.Drawing.Point(240, 149);
            this.label150.Text = "时段4";
            // 
            // dtpDstartTime4
            // 
            this.dtpDstartTime4.CustomFormat = "HH:mm";
            this.dtpDstartTime4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDstartTime4.Location = new System.Drawing.Point(290, 145);
            this.dtpDstartTime4.ShowUpDown = true;
            this.dtpDstartTime4.Size = new System.Drawing.Size(75, 21);
            // 
            // dtpDEndTime4
            // 
            this.dtpDEndTime4.CustomFormat = "HH:mm";
            this.dtpDEndTime4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDEndTime4.Location = new System.Drawing.Point(370, 145);
            this.dtpDEndTime4.ShowUpDown = true;
            this.dtpDEndTime4.Size = new System.Drawing.Size(75, 21);
            // 
            // label151
            // 
            this.label151.AutoSize = true;
            this.label151.Location = new System.Drawing.Point(10, 185);
            this.label151.Text = "每个时段：左为开启时间，右为关闭时间";
            // 
            // gbxTime
            // 
            this.gbxTime.Controls.Add(this.chkPWM1);
            this.gbxTime.Controls.Add(this.chkPWM2);
            this.gbxTime.Controls.Add(this.chkPWM3);
            this.gbxTime.Controls.Add(this.chkPWM4);
            this.gbxTime.Controls.Add(this.chkPWM5);
            this.gbxTime.Controls.Add(this.chkPWM6);
            this.gbxTime.Controls.Add(this.chkPWM7);
            this.gbxTime.Location = new System.Drawing.Point(480, 2);
            this.gbxTime.Size = new System.Drawing.Size(115, 215);
            this.gbxTime.Text = "星期";
            // 
            // chkPWM1
            // 
            this.chkPWM1.Location = new System.Drawing.Point(10, 18);
            this.chkPWM1.Text = "星期一";
            // 
            // chkPWM2
            // 
            this.chkPWM2.Location = new System.Drawing.Point(10, 42);
            this.chkPWM2.Text = "星期二";
            // 
            // chkPWM3
            // 
            this.chkPWM3.Location = new System.Drawing.Point(10, 66);
            this.chkPWM3.Text = "星期三";
            // 
            // chkPWM4
            // 
            this.chkPWM4.Location = new System.Drawing.Point(10, 90);
            this.chkPWM4.Text = "星期四";
            // 
            // chkPWM5
            // 
            this.chkPWM5.Location = new System.Drawing.Point(10, 114);
            this.chkPWM5.Text = "星期五";
            // 
            // chkPWM6
            // 
            this.chkPWM6.Location = new System.Drawing.Point(10, 138);
            this.chkPWM6.Text = "星期六";
            // 
            // chkPWM7
            // 
            this.chkPWM7.Location = new System.Drawing.Point(10, 162);
            this.chkPWM7.Text = "星期日";
            // 
            // gbxYK
            // 
            this.gbxYK.Controls.Add(this.chkYKG);
            this.gbxYK.Controls.Add(this.chkYKH);
            this.gbxYK.Controls.Add(this.chkYKUp);
            this.gbxYK.Controls.Add(this.chkYKDown);
            this.gbxYK.Controls.Add(this.chkYKStop);
            this.gbxYK.Controls.Add(this.chkYKDo);
            this.gbxYK.Controls.Add(this.chkYKContinuc);
            this.gbxYK.Controls.Add(this.chkYKBackHome);
            this.gbxYK.Location = new System.Drawing.Point(600, 2);
            this.gbxYK.Size = new System.Drawing.Size(115, 215);
            this.gbxYK.Text = "遥控";
            // 
            // chkYKG
            // 
            this.chkYKG.Location = new System.Drawing.Point(10, 18);
            this.chkYKG.Text = "关";
            // 
            // chkYKH
            // 
            this.chkYKH.Location = new System.Drawing.Point(10, 42);
            this.chkYKH.Text = "合";
            // 
            // chkYKUp
            // 
            this.chkYKUp.Location = new System.Drawing.Point(10, 66);
            this.chkYKUp.Text = "上升";
            // 
            // chkYKDown
            // 
            this.chkYKDown.Location = new System.Drawing.Point(10, 90);
            this.chkYKDown.Text = "下降";
            // 
            // chkYKStop
            // 
            this.chkYKStop.Location = new System.Drawing.Point(10, 114);
            this.chkYKStop.Text = "停止";
            // 
            // chkYKDo
            // 
            this.chkYKDo.Location = new System.Drawing.Point(10, 138);
            this.chkYKDo.Text = "执行";
            // 
            // chkYKContinuc
            // 
            this.chkYKContinuc.Location = new System.Drawing.Point(10, 162);
            this.chkYKContinuc.Text = "连续";
            // 
            // chkYKBackHome
            // 
            this.chkYKBackHome.Location = new System.Drawing.Point(10, 186);
            this.chkYKBackHome.Text = "回原位";
            // 
            // gbxTimeYK
            // 
            this.gbxTimeYK.Controls.Add(this.chkDPulse1);
            this.gbxTimeYK.Controls.Add(this.chkDPulse2);
            this.gbxTimeYK.Controls.Add(this.chkDPulse3);
            this.gbxTimeYK.Controls.Add(this.chkDPulse4);
            this.gbxTimeYK.Controls.Add(this.chkDPulse5);
            this.gbxTimeYK.Controls.Add(this.chkDPulse6);
            this.gbxTimeYK.Controls.Add(this.chkDPulse7);
            this.gbxTimeYK.Controls.Add(this.chkDPulse8);
            this.gbxTimeYK.Location = new System.Drawing.Point(720, 2);
            this.gbxTimeYK.Size = new System.Drawing.Size(115, 215);
            this.gbxTimeYK.Text = "脉冲输出";
            // 
            // chkDPulse1
            // 
            this.chkDPulse1.Location = new System.Drawing.Point(10, 18);
            this.chkDPulse1.Text = "脉冲1";
            // 
            // chkDPulse2
            // 
            this.chkDPulse2.Location = new System.Drawing.Point(10, 42);
            this.chkDPulse2.Text = "脉冲2";
            // 
            // chkDPulse3
            // 
            this.chkDPulse3.Location = new System.Drawing.Point(10, 66);
            this.chkDPulse3.Text = "脉冲3";
            // 
            // chkDPulse4
            // 
            this.chkDPulse4.Location = new System.Drawing.Point(10, 90);
            this.chkDPulse4.Text = "脉冲4";
            // 
            // chkDPulse5
            // 
            this.chkDPulse5.Location = new System.Drawing.Point(10, 114);
            this.chkDPulse5.Text = "脉冲5";
            // 
            // chkDPulse6
            // 
            this.chkDPulse6.Location = new System.Drawing.Point(10, 138);
            this.chkDPulse6.Text = "脉冲6";
            // 
            // chkDPulse7
            // 
            this.chkDPulse7.Location = new System.Drawing.Point(10, 162);
            this.chkDPulse7.Text = "脉冲7";
            // 
            // chkDPulse8
            // 
            this.chkDPulse8.Location = new System.Drawing.Point(10, 186);
            this.chkDPulse8.Text = "脉冲8";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnRead);
            this.groupBox2.Controls.Add(this.btnWrite);
            this.groupBox2.Controls.Add(this.btnUpdate);
            this.groupBox2.Controls.Add(this.btnCancel);
            this.groupBox2.Controls.Add(this.btnCopy);
            this.groupBox2.Location = new System.Drawing.Point(840, 2);
            this.groupBox2.Size = new System.Drawing.Size(215, 215);
            this.groupBox2.Text = "操作";
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(15, 25);
            this.btnRead.Size = new System.Drawing.Size(85, 30);
            this.btnRead.Text = "读取";
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(110, 25);
            this.btnWrite.Size = new System.Drawing.Size(85, 30);
            this.btnWrite.Text = "写入";
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(15, 70);
            this.btnUpdate.Size = new System.Drawing.Size(85, 30);
            this.btnUpdate.Text = "更新";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(110, 70);
            this.btnCancel.Size = new System.Drawing.Size(85, 30);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(15, 115);
            this.btnCopy.Size = new System.Drawing.Size(180, 30);
            this.btnCopy.Text = "复制到下一条";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            this.ttHintInfo.SetToolTip(this.btnCopy, "把所选条目（编号除外）复制到下一条");
            // 
            // dgvView
            // 
            this.dgvView.AllowUserToAddRows = false;
            this.dgvView.AllowUserToDeleteRows = false;
            this.dgvView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.dataGridViewTextBoxColumn1,
                this.时段索引,
                this.dataGridViewTextBoxColumn3,
                this.dataGridViewTextBoxColumn4,
                this.dataGridViewCheckBoxColumn1,
                this.dataGridViewCheckBoxColumn2,
                this.dataGridViewCheckBoxColumn3,
                this.dataGridViewCheckBoxColumn4,
                this.dataGridViewCheckBoxColumn5,
                this.dataGridViewCheckBoxColumn6,
                this.dataGridViewCheckBoxColumn7,
                this.dataGridViewCheckBoxColumn8,
                this.dataGridViewCheckBoxColumn9,
                this.dataGridViewCheckBoxColumn10,
                this.dataGridViewCheckBoxColumn11,
                this.dataGridViewCheckBoxColumn12,
                this.dataGridViewCheckBoxColumn13,
                this.dataGridViewCheckBoxColumn14,
                this.dataGridViewCheckBoxColumn15,
                this.dataGridViewCheckBoxColumn16});
            this.dgvView.Location = new System.Drawing.Point(5, 225);
            this.dgvView.ReadOnly = true;
            this.dgvView.RowHeadersVisible = false;
            this.dgvView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvView.Size = new System.Drawing.Size(1050, 278);
            this.dgvView.CellMouseUp += (s, a) => this.dgvView_CellMouseUp(s, new System.Windows.Forms.DataGridViewCellEventArgs(a.ColumnIndex, a.RowIndex));
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "编号";
            this.dataGridViewTextBoxColumn1.Width = 45;
            // 
            // 时段索引
            // 
            this.时段索引.HeaderText = "时段类型";
            this.时段索引.Width = 75;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "日期 星期";
            this.dataGridViewTextBoxColumn3.Width = 170;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "时段(开启-关闭)";
            this.dataGridViewTextBoxColumn4.Width = 330;
            // 
            // RTU_Timing
            // 
            this.ClientSize = new System.Drawing.Size(1060, 507);
            this.Controls.Add(this.dgvView);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Text = "时控功能";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RTU_Timing_FormClosing);
            this.Load += new System.EventHandler(this.RTU_Timing_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Keeps the grid's current row on the chosen entry whether the choice came from the list
        /// or from a grid click.
        /// </summary>
        private void cboId_SelectedIndexChanged(object sender, EventArgs e)
        {
            int k = this.cboId.SelectedIndex;
            if (k >= 0)
            {
                ShowEntry(DeviceStore.TimingRecords[k]);
                // Only the cell changes. Rows must already exist for index k, which is why Load
                // adds them before it sets the index.
                this.dgvView.CurrentCell = this.dgvView.Rows[k].Cells[0];
            }
        }

        /// <summary>
        /// Number of ushorts per entry; 13 × 2 = 26 bytes on the wire.
        /// </summary>
        private const int EntryFields = 13;

        private static uint RegStart(short i)
        {
            // The array is rebuilt from the static fields on each call, so changes to them take
            // effect. An index outside 0–3 throws.
            return new uint[] { regstart1, regstart2, regstart3, regstart4 }[i];
        }

        private static ushort RegNum(short i)
        {
            return new ushort[] { regnum1, regnum2, regnum3, regnum4 }[i];
        }

        private static byte ListNum(short i)
        {
            return new byte[] { listnum1, listnum2, listnum3, listnum4 }[i];
        }

        private static int First(short i)
        {
            // Sums the counts of the earlier blocks. For block 2, that is 39 + 39 = 78, the index
            // of its first entry.
            int n = 0;
            for (short k = 0; k < i; k++)
            {
                n += ListNum(k);
            }
            return n;
        }

        private static void EnsureRecords()
        {
            // Only adds records, never removes them. Each new record gets its list position as the
            // index argument.
            while (DeviceStore.TimingRecords.Count < listnum)
            {
                DeviceStore.TimingRecords.Add(DeviceStore.CreateTimingRecord((short)DeviceStore.TimingRecords.Count));
            }
        }

        private static ushort[] Fields(Timing t)
        {
            // The order here is the wire order and the index order used by btnUpdate_Click,
            // ShowEntry and SetRow.
            return new ushort[] { t.DateType, t.Week, t.Ch, t.OpenDays, t.CloseDays, t.OpenTime1, t.CloseTime1,
                t.OpenTime2, t.CloseTime2, t.OpenTime3, t.CloseTime3, t.OpenTime4, t.CloseTime4 };
        }

        private static void SetFields(Timing t, ushort[] v)
        {
            t.DateType = v[0];
            t.Week = v[1];
            t.Ch = v[2];
            t.OpenDays = v[3];
            t.CloseDays = v[4];
            t.OpenTime1 = v[5];
            t.CloseTime1 = v[6];
            t.OpenTime2 = v[7];
            t.CloseTime2 = v[8];
            t.OpenTime3 = v[9];
            t.CloseTime3 = v[10];
            t.OpenTime4 = v[11];
            t.CloseTime4 = v[12];
        }

        // 日期存为 月*100+日，时间存为 时*100+分；不合法的值显示为 01-01 / 00:00
        private static DateTime ToDate(ushort v)
        {
            int m = v / 100, d = v % 100;
            // Year 2000 is a leap year, so 229 gives 29 February. A month of 0 or 13, as in 1332,
            // falls back to 1 January.
            return m >= 1 && m <= 12 && d >= 1 && d <= DateTime.DaysInMonth(2000, m) ? new DateTime(2000, m, d) : new DateTime(2000, 1, 1);
        }

        private static DateTime ToTime(ushort v)
        {
            // 2359 gives 23:59. 2460 has hour 24, so it falls back to 00:00.
            return v / 100 < 24 && v % 100 < 60 ? new DateTime(2000, 1, 1, v / 100, v % 100, 0) : new DateTime(2000, 1, 1);
        }

        // 星期一至日对应 Week 的位 0-6，其后 16 个对应 Ch 的位 0-15
        private CheckBox[] Boxes()
        {
            // The order decides which bit each box sets and which grid header each check column
            // gets. Reordering it changes the stored masks.
            return new CheckBox[] { chkPWM1, chkPWM2, chkPWM3, chkPWM4, chkPWM5, chkPWM6, chkPWM7,
                chkYKG, chkYKH, chkYKUp, chkYKDown, chkYKStop, chkYKDo, chkYKContinuc, chkYKBackHome,
                chkDPulse1, chkDPulse2, chkDPulse3, chkDPulse4, chkDPulse5, chkDPulse6, chkDPulse7, chkDPulse8 };
        }

        private DateTimePicker[] TimePickers()
        {
            return new DateTimePicker[] { dtpDstartTime1, dtpDEndTime1, dtpDstartTime2, dtpDEndTime2,
                dtpDstartTime3, dtpDEndTime3, dtpDstartTime4, dtpDEndTime4 };
        }

        private void ShowEntry(Timing t)
        {
            ushort[] v = Fields(t);
            // A stored type with no matching choice leaves the list with nothing selected.
            this.cboPeriod.SelectedIndex = v[0] < this.cboPeriod.Items.Count ? v[0] : -1;
            CheckBox[] boxes = Boxes();
            for (int b = 0; b < boxes.Length; b++)
            {
                // For example, Week = 0x05 checks Monday and Wednesday.
                boxes[b].Checked = ((b < 7 ? v[1] >> b : v[2] >> (b - 7)) & 1) != 0;
            }
            this.dtpStartTime.Value = ToDate(v[3]);
            this.dtpEndTime.Value = ToDate(v[4]);
            DateTimePicker[] times = TimePickers();
            for (int p = 0; p < times.Length; p++)
            {
                times[p].Value = ToTime(v[5 + p]);
            }
        }

        private void SetRow(int k)
        {
            ushort[] v = Fields(DeviceStore.TimingRecords[k]);
            DataGridViewCellCollection cells = this.dgvView.Rows[k].Cells;
            // Invalid stored dates appear as 01-01 because they go through ToDate.
            string text = ToDate(v[3]).ToString("MM-dd") + "~" + ToDate(v[4]).ToString("MM-dd") + " ";
            for (int b = 0; b < 7; b++)
            {
                // The weekday bits become characters in order. Week 0x41 (bits 0 and 6) gives
                // "一日".
                text += (v[1] >> b & 1) != 0 ? "一二三四五六日".Substring(b, 1) : "";
            }
            cells[0].Value = k + 1;
            // An unknown type is shown as its raw number.
            cells[1].Value = v[0] < this.cboPeriod.Items.Count ? this.cboPeriod.Items[v[0]] : v[0];
            cells[2].Value = text;
            text = "";
            // Walks the four pairs at fields 5–12, showing each as "on-off".
            for (int p = 5; p < EntryFields; p += 2)
            {
                text += ToTime(v[p]).ToString("HH:mm") + "-" + ToTime(v[p + 1]).ToString("HH:mm") + " ";
            }
            cells[3].Value = text.Trim();
            for (int b = 0; b < 16; b++)
            {
                // Columns 4–19 show Ch bits 0–15 as checkmarks.
                cells[4 + b].Value = (v[2] >> b & 1) != 0;
            }
        }
    }
}
