using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;

namespace homepage.View.RTU
{
    /// <summary>
    /// 时控功能
    /// </summary>

    public class RTU_Timing : Form
    {
        private IContainer components;

        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler can touch the grid
        /// and pickers directly.
        /// </summary>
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
        /// These flags are static, so every open instance of this window shares one value.
        /// </summary>
        public static ushort rupdataflag = 0;

        public static ushort wupdataflag = 0;

        /// <summary>
        /// 156 is the four blocks' 39 entries each (4 × 39), so keep it in step with listnum1 to
        /// listnum4.
        /// </summary>
        public static byte listnum = 156;

        

        /// <summary>
        /// The four blocks sit back to back. Each start is the previous start plus its 1024
        /// registers (8192 + 1024 = 9216), and the last block ends just before 12288 (0x3000).
        /// Changing a regnum moves where the next block must start.
        /// </summary>
        public static uint regstart1 = 8192;//0x2000
        /// <summary>
        /// As a ushort, one block's register count can't exceed 65535.
        /// </summary>
        public static ushort regnum1 = 1024;
        /// <summary>
        /// As a byte, an entry count can't exceed 255. The four blocks together hold 156.
        /// </summary>
        public static byte listnum1 = 39;

        public static uint regstart2 = 9216;//0x2400 
        public static ushort regnum2 = 1024;
        public static byte listnum2 = 39;

        public static uint regstart3 = 10240;//0x2800
        public static ushort regnum3 = 1024;
        public static byte listnum3 = 39;

        public static uint regstart4 = 11264;//0x2C00
        public static ushort regnum4 = 1024;
        public static byte listnum4 = 39;


        /// <summary>
        /// This is public, so code outside the form can read or change the selected id.
        /// </summary>
        public ComboBox cboId;

        public Label lblModbusMSMSerialNum;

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

        /// <summary>
        /// The controls are created in InitializeComponent, so no field that holds a control may be
        /// used before this call.
        /// </summary>
        public RTU_Timing()
        {
            this.InitializeComponent();
        }

        private void RTU_Timing_Load(object sender, EventArgs e)
        {
        }

        private bool SendReadOnly(short sendindex)
        {
            return true;
        }

        private bool SendWriteOnly(short sendindex)
        {
            return true;
        }

        private void SetDataGridView(short sendindex)
        {
        }

        public byte[] listtobyte(short sendindex)
        {
            return null;
        }

        /// <summary>
        /// Being static, this can only reach static fields and its own arguments, not this window's
        /// controls.
        /// </summary>
        public static bool bytetolist(short sendindex, byte[] src)
        {
            return true;
        }

        private void frmYTDSetting_Load(object sender, EventArgs e)
        {
        }

        private void dgvYJSSetting_CellMouseUp(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
        }

        private void RTU_Timing_FormClosing(object sender, EventArgs e)
        {
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
        }

        private void tmrRecvTime_Tick(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }

        private void cboId_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
