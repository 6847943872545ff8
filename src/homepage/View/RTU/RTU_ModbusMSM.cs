/*
 * Lets the user edit a table of 150 Modbus master entries kept in DeviceStore.Tags and read or
 * write them through ParamController as two packed byte blocks: entries 0–64 form block 1 and
 * entries 65–149 form block 2. The form's Load event fills the grid. Picking an entry in cboId or
 * clicking a grid row loads that entry into the editors through ShowEntry. The Update, Copy and
 * Write buttons first commit the editors through TakeEditors. Read and Write send both block
 * requests, set one bit per block in static flags and start timerPoll, which polls TakeBlock until
 * every flagged block has answered. All sizes and flags are static, so every instance of the form
 * shares them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using homepage.View.RTU;
using homepage.Controller;
using Gateway;
using Tags;

namespace homepage.View.RTU
{
    public class RTU_ModbusMSM : Form
    {
        /// <summary>
        /// Read and write flags are separate, so a pending read and a pending write are tracked
        /// independently; the timer stops only when both are zero.
        /// </summary>
        public static ushort rupdataflag;
        public static ushort wupdataflag;
        /// <summary>
        /// The loops assume listnum1 + listnum2 == listnum and regnumN == listnumN * EntrySize;
        /// block 2 starts at entry index listnum1.
        /// </summary>
        public static byte listnum;
        public static uint regstart1;
        public static ushort regnum1;
        public static byte listnum1;
        public static uint regstart2;
        public static ushort regnum2;
        public static byte listnum2;

        private IContainer components;
        private GroupBox groupBoxSettings;
        public Button btnCopy;
        public Label lblHRID;
        public Label lblModbusMSMPort;
        public ComboBox cboModbusMSMPort;
        public Button btnUpdate;
        public Label lblProtStan;
        public Button btnCancel;
        public ComboBox cboProtStan;
        public TextBox txtRegisterNum;
        public Label lblFunctionCode;
        public Label lblRegisterNum;
        public ComboBox cboFunctionCode;
        public TextBox txtSlaveAddre;
        public Label lblSFMRD;
        public Label lblSlaveAddre;
        public TextBox txtHRID;
        public TextBox txtSFMRD;
        public ComboBox cboId;
        public Label lblModbusMSMSerialNum;
        public Button btnRead;
        public Button btnWrite;
        private Panel panelGrid;
        public DataGridView dgvView;
        private DataGridViewTextBoxColumn column1;
        private DataGridViewTextBoxColumn column2;
        private DataGridViewTextBoxColumn column3;
        private DataGridViewTextBoxColumn column4;
        private DataGridViewTextBoxColumn column5;
        private DataGridViewTextBoxColumn column6;
        private DataGridViewTextBoxColumn column7;
        private DataGridViewTextBoxColumn column8;
        private GroupBox groupBoxData;
        private System.Windows.Forms.Timer timerPoll;
        private ToolTip toolTip;

        public RTU_ModbusMSM()
        {
            InitializeComponent();
        }

        // 每个条目 12 字节：端口、协议标准、功能码、从站地址各 1 字节，
        // 寄存器号、HRID、SFMRD 各 2 字节（高字节在前），余 2 字节为 0
        private const int EntrySize = 12;

        /// <summary>
        /// Packs the entries of block 1 or block 2 into a new big-endian byte array sized regnum1
        /// or regnum2; any other index returns null. The last 2 bytes of each entry stay 0 because
        /// a new array is zero-filled.
        /// </summary>
        public static byte[] listtobyte(short sendindex)
        {
            if (sendindex != 1 && sendindex != 2)
            {
                return null;
            }
            int first = sendindex == 1 ? 0 : listnum1;
            byte[] dst = new byte[sendindex == 1 ? regnum1 : regnum2];
            for (int p = 0; p < dst.Length; p += EntrySize)
            {
                // The entry index comes from the byte offset: for block 2 at p = 24 the entry is
                // 65 + 24 / 12 = 67.
                ParameterBlock t = Entry(first + p / EntrySize);
                // These casts keep only the low byte, so a Port of 300 would be packed as 44.
                dst[p] = (byte)t.Port;
                dst[p + 1] = (byte)t.ProtocolStandard;
                dst[p + 2] = (byte)t.FunctionCode;
                dst[p + 3] = (byte)t.SlaveAddress;
                Put(dst, p + 4, t.RegisterNum);
                Put(dst, p + 6, (ushort)t.HRID);
                Put(dst, p + 8, (ushort)t.SFMRD);
            }
            return dst;
        }

        /// <summary>
        /// Reverses listtobyte into the stored entries, but only when src is exactly the block's
        /// byte length; a wrong index, a null array or a length mismatch returns false and leaves
        /// every entry unchanged.
        /// </summary>
        public static bool bytetolist(short sendindex, byte[] src)
        {
            if ((sendindex != 1 && sendindex != 2) || src == null || src.Length != (sendindex == 1 ? regnum1 : regnum2))
            {
                return false;
            }
            int first = sendindex == 1 ? 0 : listnum1;
            for (int p = 0; p < src.Length; p += EntrySize)
            {
                ParameterBlock t = Entry(first + p / EntrySize);
                t.Port = src[p];
                t.ProtocolStandard = src[p + 1];
                t.FunctionCode = src[p + 2];
                t.SlaveAddress = src[p + 3];
                t.RegisterNum = Get(src, p + 4);
                // A value of 65535 is stored as -1 in the signed field; the grid and editors cast
                // it back to ushort so it displays as 65535.
                t.HRID = (short)Get(src, p + 6);
                t.SFMRD = (short)Get(src, p + 8);
            }
            return true;
        }

        /// <summary>
        /// Writes the high byte first: 4660 (0x1234) becomes bytes 0x12 and 0x34.
        /// </summary>
        private static void Put(byte[] dst, int p, ushort v)
        {
            dst[p] = (byte)(v >> 8);
            dst[p + 1] = (byte)v;
        }

        private static ushort Get(byte[] src, int p)
        {
            return (ushort)(src[p] << 8 | src[p + 1]);
        }

        // 条目存于 DeviceStore.Tags，首次用到时建齐
        private static ParameterBlock Entry(int i)
        {
            // Creates missing tags up to listnum on first use, each built by CreateTag with its
            // list index, so indexes 0 to listnum-1 always exist after this loop.
            while (DeviceStore.Tags.Count < listnum)
            {
                DeviceStore.Tags.Add(DeviceStore.CreateTag((short)DeviceStore.Tags.Count));
            }
            return DeviceStore.Tags[i];
        }

        /// <summary>
        /// Adds one combo item and one grid row per entry, so a combo index, a grid row index and
        /// an entry index all mean the same entry.
        /// </summary>
        private void RTU_ModbusMSM_Load(object sender, EventArgs e)
        {
            for (int i = 1; i <= listnum; i++)
            {
                cboId.Items.Add(i.ToString());
            }
            dgvView.Rows.Add(listnum);
            SetDataGridView(1);
            SetDataGridView(2);
            // Setting the index raises SelectedIndexChanged, which loads entry 0 into the editors.
            cboId.SelectedIndex = 0;
        }

        private void SetDataGridView(short sendindex)
        {
            // Refreshes only the rows of one block: block 1 is rows 0–64 and block 2 is rows
            // 65–149.
            int first = sendindex == 1 ? 0 : listnum1;
            int count = sendindex == 1 ? listnum1 : listnum2;
            for (int i = first; i < first + count; i++)
            {
                ParameterBlock t = Entry(i);
                dgvView.Rows[i].SetValues((i + 1).ToString(), ItemText(cboModbusMSMPort, t.Port),
                    ItemText(cboProtStan, t.ProtocolStandard), t.FunctionCode.ToString("00"), t.SlaveAddress.ToString(),
                    t.RegisterNum.ToString(), ((ushort)t.HRID).ToString(), ((ushort)t.SFMRD).ToString());
            }
        }

        /// <summary>
        /// Shows the combo item text for an in-range stored index and falls back to the raw number
        /// otherwise.
        /// </summary>
        private static string ItemText(ComboBox cbo, int i)
        {
            return i >= 0 && i < cbo.Items.Count ? cbo.Items[i].ToString() : i.ToString();
        }

        /// <summary>
        /// Returns -1 for an out-of-range value, which clears the combo selection instead of
        /// throwing.
        /// </summary>
        private static int ItemIndex(ComboBox cbo, int i)
        {
            return i >= 0 && i < cbo.Items.Count ? i : -1;
        }

        // 把条目 i 显示到编辑框
        private void ShowEntry(int i)
        {
            ParameterBlock t = Entry(i);
            cboModbusMSMPort.SelectedIndex = ItemIndex(cboModbusMSMPort, t.Port);
            cboProtStan.SelectedIndex = ItemIndex(cboProtStan, t.ProtocolStandard);
            // Function codes are matched by two-digit text ("03"), so a code missing from the list
            // (for example 7) clears the selection.
            cboFunctionCode.SelectedIndex = cboFunctionCode.Items.IndexOf(t.FunctionCode.ToString("00"));
            txtSlaveAddre.Text = t.SlaveAddress.ToString();
            txtRegisterNum.Text = t.RegisterNum.ToString();
            txtHRID.Text = ((ushort)t.HRID).ToString();
            txtSFMRD.Text = ((ushort)t.SFMRD).ToString();
        }

        // 编辑框的值都合法时存入当前条目并刷新表格，否则提示用户、不改条目
        private bool TakeEditors()
        {
            int i = cboId.SelectedIndex;
            byte slave;
            ushort reg, hrid, sfmrd;
            if (i < 0 || cboModbusMSMPort.SelectedIndex < 0 || cboProtStan.SelectedIndex < 0 || cboFunctionCode.SelectedIndex < 0)
            {
                MessageBox.Show("请选择序号、端口、协议标准和功能码！", "提示");
                return false;
            }
            if (!byte.TryParse(txtSlaveAddre.Text.Trim(), out slave) || !ushort.TryParse(txtRegisterNum.Text.Trim(), out reg)
                || !ushort.TryParse(txtHRID.Text.Trim(), out hrid) || !ushort.TryParse(txtSFMRD.Text.Trim(), out sfmrd))
            {
                MessageBox.Show("从站地址须为0-255的整数，寄存器号、HRID、SFMRD须为0-65535的整数！", "提示");
                return false;
            }
            ParameterBlock t = Entry(i);
            // Port and protocol are stored as combo indexes, but the function code is stored as
            // its parsed number: "15" becomes 15, not index 6.
            t.Port = (short)cboModbusMSMPort.SelectedIndex;
            t.ProtocolStandard = (short)cboProtStan.SelectedIndex;
            t.FunctionCode = short.Parse((string)cboFunctionCode.SelectedItem);
            t.SlaveAddress = slave;
            t.RegisterNum = reg;
            t.HRID = (short)hrid;
            t.SFMRD = (short)sfmrd;
            // Only the block that contains entry i is redrawn: i = 64 refreshes block 1 and i = 65
            // refreshes block 2.
            SetDataGridView(i < listnum1 ? (short)1 : (short)2);
            return true;
        }

        private void cboId_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = cboId.SelectedIndex;
            if (i >= 0)
            {
                ShowEntry(i);
                // Moves the grid's current cell to the chosen row so the grid and the combo stay
                // in step.
                dgvView.CurrentCell = dgvView.Rows[i].Cells[0];
            }
        }

        private void dgvView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks have RowIndex -1 and are ignored; row clicks go through cboId so
            // ShowEntry runs once.
            if (e.RowIndex >= 0)
            {
                cboId.SelectedIndex = e.RowIndex;
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // The result is not needed because TakeEditors already shows its own message when it
            // fails.
            TakeEditors();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Reloads the stored entry, discarding any edits that were not committed.
            if (cboId.SelectedIndex >= 0)
            {
                ShowEntry(cboId.SelectedIndex);
            }
        }

        // 编辑框的值存入当前条目后，复制到下一条目并选中它
        private void btnCopy_Click(object sender, EventArgs e)
        {
            int i = cboId.SelectedIndex;
            // The last-entry check runs before TakeEditors, so on the last entry nothing is
            // committed; with no selection (-1) TakeEditors rejects the copy instead.
            if (i + 1 >= listnum)
            {
                MessageBox.Show("已是最后一个条目，没有下一条目可复制！", "提示");
                return;
            }
            if (!TakeEditors())
            {
                return;
            }
            ParameterBlock s = Entry(i);
            // Copies every field, including SampleRate and Gain, which have no editor here, into a
            // new object so the two entries do not share one instance.
            DeviceStore.Tags[i + 1] = new ParameterBlock(s.Port, s.SampleRate, s.Gain, s.HRID,
                s.SFMRD, s.FunctionCode, s.ProtocolStandard, s.SlaveAddress, s.RegisterNum);
            // The copy may cross into the other block: copying entry 64 into entry 65 redraws
            // block 2.
            SetDataGridView(i + 1 < listnum1 ? (short)1 : (short)2);
            cboId.SelectedIndex = i + 1;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            // The && means block 2 is not requested if the block 1 request fails, and then no flag
            // or timer is set.
            if (ParamController.ReadBlock(regstart1, regnum1) && ParamController.ReadBlock(regstart2, regnum2))
            {
                // 每块一位：1 为块 1，2 为块 2
                rupdataflag = 3;
                timerPoll.Enabled = true;
            }
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            // Commits the current edit first, so unsaved editor values are included in the write.
            if (!TakeEditors())
            {
                return;
            }
            if (ParamController.WriteBlock(regstart1, listtobyte(1)) && ParamController.WriteBlock(regstart2, listtobyte(2)))
            {
                wupdataflag = 3;
                timerPoll.Enabled = true;
            }
        }

        private void timerPoll_Tick(object sender, EventArgs e)
        {
            // Every flagged block that answers is handled on each tick; a message appears only
            // when the last outstanding block of a read or write arrives.
            string done = null;
            for (short k = 1; k <= 2; k++)
            {
                uint start = k == 1 ? regstart1 : regstart2;
                byte[] data;
                if ((rupdataflag & k) != 0 && (data = ParamController.TakeBlock(start)) != null)
                {
                    rupdataflag &= (ushort)~k;
                    bytetolist(k, data);
                    SetDataGridView(k);
                    // Refreshes the editors with the newly read data, using entry 0 when nothing
                    // is selected.
                    ShowEntry(Math.Max(cboId.SelectedIndex, 0));
                    if (rupdataflag == 0)
                    {
                        done = "读取成功！";
                    }
                }
                // A write answer carries no data to decode; any non-null reply for that block's
                // start address clears its bit.
                if ((wupdataflag & k) != 0 && ParamController.TakeBlock(start) != null)
                {
                    wupdataflag &= (ushort)~k;
                    if (wupdataflag == 0)
                    {
                        done = "写入成功！";
                    }
                }
            }
            // The timer is stopped before the message box opens, because the box's message loop
            // would keep firing ticks.
            if (rupdataflag == 0 && wupdataflag == 0)
            {
                timerPoll.Enabled = false;
            }
            if (done != null)
            {
                MessageBox.Show(done, "提示");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the controls. The grid is read-only, selects whole rows and cannot add
        /// rows itself, so its only rows are the ones added in Load. The port and protocol lists
        /// set the valid stored index ranges (0–3 and 0–1).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.lblModbusMSMSerialNum = new System.Windows.Forms.Label();
            this.cboId = new System.Windows.Forms.ComboBox();
            this.lblModbusMSMPort = new System.Windows.Forms.Label();
            this.cboModbusMSMPort = new System.Windows.Forms.ComboBox();
            this.lblProtStan = new System.Windows.Forms.Label();
            this.cboProtStan = new System.Windows.Forms.ComboBox();
            this.lblFunctionCode = new System.Windows.Forms.Label();
            this.cboFunctionCode = new System.Windows.Forms.ComboBox();
            this.lblSlaveAddre = new System.Windows.Forms.Label();
            this.txtSlaveAddre = new System.Windows.Forms.TextBox();
            this.lblRegisterNum = new System.Windows.Forms.Label();
            this.txtRegisterNum = new System.Windows.Forms.TextBox();
            this.lblHRID = new System.Windows.Forms.Label();
            this.txtHRID = new System.Windows.Forms.TextBox();
            this.lblSFMRD = new System.Windows.Forms.Label();
            this.txtSFMRD = new System.Windows.Forms.TextBox();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            this.groupBoxData = new System.Windows.Forms.GroupBox();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.dgvView = new System.Windows.Forms.DataGridView();
            this.column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timerPoll = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxSettings.SuspendLayout();
            this.groupBoxData.SuspendLayout();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Controls.Add(this.lblModbusMSMSerialNum);
            this.groupBoxSettings.Controls.Add(this.cboId);
            this.groupBoxSettings.Controls.Add(this.lblModbusMSMPort);
            this.groupBoxSettings.Controls.Add(this.cboModbusMSMPort);
            this.groupBoxSettings.Controls.Add(this.lblProtStan);
            this.groupBoxSettings.Controls.Add(this.cboProtStan);
            this.groupBoxSettings.Controls.Add(this.lblFunctionCode);
            this.groupBoxSettings.Controls.Add(this.cboFunctionCode);
            this.groupBoxSettings.Controls.Add(this.lblSlaveAddre);
            this.groupBoxSettings.Controls.Add(this.txtSlaveAddre);
            this.groupBoxSettings.Controls.Add(this.lblRegisterNum);
            this.groupBoxSettings.Controls.Add(this.txtRegisterNum);
            this.groupBoxSettings.Controls.Add(this.lblHRID);
            this.groupBoxSettings.Controls.Add(this.txtHRID);
            this.groupBoxSettings.Controls.Add(this.lblSFMRD);
            this.groupBoxSettings.Controls.Add(this.txtSFMRD);
            this.groupBoxSettings.Controls.Add(this.btnCopy);
            this.groupBoxSettings.Controls.Add(this.btnUpdate);
            this.groupBoxSettings.Controls.Add(this.btnCancel);
            this.groupBoxSettings.Location = new System.Drawing.Point(8, 4);
            this.groupBoxSettings.Size = new System.Drawing.Size(262, 360);
            this.groupBoxSettings.Text = "参数设置";
            // 
            // lblModbusMSMSerialNum
            // 
            this.lblModbusMSMSerialNum.AutoSize = true;
            this.lblModbusMSMSerialNum.Location = new System.Drawing.Point(12, 34);
            this.lblModbusMSMSerialNum.Text = "序号";
            // 
            // cboId
            // 
            this.cboId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboId.Location = new System.Drawing.Point(100, 30);
            this.cboId.Size = new System.Drawing.Size(148, 24);
            this.cboId.SelectedIndexChanged += new System.EventHandler(this.cboId_SelectedIndexChanged);
            // 
            // lblModbusMSMPort
            // 
            this.lblModbusMSMPort.AutoSize = true;
            this.lblModbusMSMPort.Location = new System.Drawing.Point(12, 70);
            this.lblModbusMSMPort.Text = "端口";
            // 
            // cboModbusMSMPort
            // 
            this.cboModbusMSMPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModbusMSMPort.Items.AddRange(new object[] {
            "串口1",
            "串口2",
            "串口3",
            "串口4"});
            this.cboModbusMSMPort.Location = new System.Drawing.Point(100, 66);
            this.cboModbusMSMPort.Size = new System.Drawing.Size(148, 24);
            // 
            // lblProtStan
            // 
            this.lblProtStan.AutoSize = true;
            this.lblProtStan.Location = new System.Drawing.Point(12, 106);
            this.lblProtStan.Text = "协议标准";
            // 
            // cboProtStan
            // 
            this.cboProtStan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProtStan.Items.AddRange(new object[] {
            "Modbus-RTU",
            "Modbus-ASCII"});
            this.cboProtStan.Location = new System.Drawing.Point(100, 102);
            this.cboProtStan.Size = new System.Drawing.Size(148, 24);
            // 
            // lblFunctionCode
            // 
            this.lblFunctionCode.AutoSize = true;
            this.lblFunctionCode.Location = new System.Drawing.Point(12, 142);
            this.lblFunctionCode.Text = "功能码";
            // 
            // cboFunctionCode
            // 
            this.cboFunctionCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFunctionCode.Items.AddRange(new object[] {
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "15",
            "16"});
            this.cboFunctionCode.Location = new System.Drawing.Point(100, 138);
            this.cboFunctionCode.Size = new System.Drawing.Size(148, 24);
            // 
            // lblSlaveAddre
            // 
            this.lblSlaveAddre.AutoSize = true;
            this.lblSlaveAddre.Location = new System.Drawing.Point(12, 178);
            this.lblSlaveAddre.Text = "从站地址";
            // 
            // txtSlaveAddre
            // 
            this.txtSlaveAddre.Location = new System.Drawing.Point(100, 174);
            this.txtSlaveAddre.Size = new System.Drawing.Size(148, 24);
            // 
            // lblRegisterNum
            // 
            this.lblRegisterNum.AutoSize = true;
            this.lblRegisterNum.Location = new System.Drawing.Point(12, 214);
            this.lblRegisterNum.Text = "寄存器号";
            // 
            // txtRegisterNum
            // 
            this.txtRegisterNum.Location = new System.Drawing.Point(100, 210);
            this.txtRegisterNum.Size = new System.Drawing.Size(148, 24);
            // 
            // lblHRID
            // 
            this.lblHRID.AutoSize = true;
            this.lblHRID.Location = new System.Drawing.Point(12, 250);
            this.lblHRID.Text = "HRID";
            // 
            // txtHRID
            // 
            this.txtHRID.Location = new System.Drawing.Point(100, 246);
            this.txtHRID.Size = new System.Drawing.Size(148, 24);
            // 
            // lblSFMRD
            // 
            this.lblSFMRD.AutoSize = true;
            this.lblSFMRD.Location = new System.Drawing.Point(12, 286);
            this.lblSFMRD.Text = "SFMRD";
            // 
            // txtSFMRD
            // 
            this.txtSFMRD.Location = new System.Drawing.Point(100, 282);
            this.txtSFMRD.Size = new System.Drawing.Size(148, 24);
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(12, 318);
            this.btnCopy.Size = new System.Drawing.Size(74, 28);
            this.btnCopy.Text = "复制";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(93, 318);
            this.btnUpdate.Size = new System.Drawing.Size(74, 28);
            this.btnUpdate.Text = "更新";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(174, 318);
            this.btnCancel.Size = new System.Drawing.Size(74, 28);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(20, 380);
            this.btnRead.Size = new System.Drawing.Size(100, 32);
            this.btnRead.Text = "读取";
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(150, 380);
            this.btnWrite.Size = new System.Drawing.Size(100, 32);
            this.btnWrite.Text = "写入";
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // groupBoxData
            // 
            this.groupBoxData.Controls.Add(this.panelGrid);
            this.groupBoxData.Location = new System.Drawing.Point(278, 4);
            this.groupBoxData.Size = new System.Drawing.Size(774, 498);
            this.groupBoxData.Text = "Modbus主站条目";
            // 
            // panelGrid
            // 
            this.panelGrid.Controls.Add(this.dgvView);
            this.panelGrid.Location = new System.Drawing.Point(6, 22);
            this.panelGrid.Size = new System.Drawing.Size(762, 470);
            // 
            // dgvView
            // 
            this.dgvView.AllowUserToAddRows = false;
            this.dgvView.AllowUserToDeleteRows = false;
            this.dgvView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.column1,
            this.column2,
            this.column3,
            this.column4,
            this.column5,
            this.column6,
            this.column7,
            this.column8});
            this.dgvView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvView.MultiSelect = false;
            this.dgvView.ReadOnly = true;
            this.dgvView.RowHeadersVisible = false;
            this.dgvView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvView_CellMouseUp);
            // 
            // column1
            // 
            this.column1.HeaderText = "序号";
            this.column1.Width = 60;
            // 
            // column2
            // 
            this.column2.HeaderText = "端口";
            this.column2.Width = 90;
            // 
            // column3
            // 
            this.column3.HeaderText = "协议标准";
            this.column3.Width = 130;
            // 
            // column4
            // 
            this.column4.HeaderText = "功能码";
            this.column4.Width = 80;
            // 
            // column5
            // 
            this.column5.HeaderText = "从站地址";
            this.column5.Width = 90;
            // 
            // column6
            // 
            this.column6.HeaderText = "寄存器号";
            this.column6.Width = 100;
            // 
            // column7
            // 
            this.column7.HeaderText = "HRID";
            this.column7.Width = 90;
            // 
            // column8
            // 
            this.column8.HeaderText = "SFMRD";
            this.column8.Width = 90;
            // 
            // timerPoll
            // 
            this.timerPoll.Tick += new System.EventHandler(this.timerPoll_Tick);
            // 
            // toolTip
            // 
            this.toolTip.SetToolTip(this.txtSlaveAddre, "0-255");
            this.toolTip.SetToolTip(this.txtRegisterNum, "0-65535");
            this.toolTip.SetToolTip(this.txtHRID, "0-65535");
            this.toolTip.SetToolTip(this.txtSFMRD, "0-65535");
            this.toolTip.SetToolTip(this.btnCopy, "把编辑框的值存入当前条目，并复制到下一条目");
            this.toolTip.SetToolTip(this.btnWrite, "把编辑框的值存入当前条目，再写入全部条目");
            // 
            // RTU_ModbusMSM
            // 
            this.ClientSize = new System.Drawing.Size(1060, 507);
            this.Controls.Add(this.groupBoxSettings);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.groupBoxData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Text = "Modbus主站";
            this.Load += new System.EventHandler(this.RTU_ModbusMSM_Load);
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            this.groupBoxData.ResumeLayout(false);
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Sets the layout of the two blocks: 65 + 85 = 150 entries, with 65 * 12 = 780 and 85 * 12
        /// = 1020 bytes. Changing any count here requires changing the matching byte length.
        /// </summary>
        static RTU_ModbusMSM()
        {
            rupdataflag = 0;
            wupdataflag = 0;
            listnum = 150;
            regstart1 = 4340;
            regnum1 = 780;
            listnum1 = 65;
            regstart2 = 5120;
            regnum2 = 1020;
            listnum2 = 85;
        }
    }
}
