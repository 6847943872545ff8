using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using homepage.View.RTU;

namespace homepage.View.RTU
{
    public class RTU_ModbusMSM : Form
    {
        public static ushort rupdataflag;
        public static ushort wupdataflag;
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
        }

        public static byte[] listtobyte(short sendindex)
        {
            return null;
        }

        public static bool bytetolist(short sendindex, byte[] src)
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // Contained components are released only on an explicit Dispose, never from the
            // finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs once before any static member is first used, so every window of this form shares
        /// these defaults.
        /// </summary>
        static RTU_ModbusMSM()
        {
            rupdataflag = 0;
            wupdataflag = 0;
            // The 150 rows are the two blocks' rows together, 65 + 85.
            listnum = 150;
            // 4340 + 780 = 5120, so block 1 covers registers 4340 to 5119 and block 2 begins right
            // after it with no gap or overlap.
            regstart1 = 4340;
            regnum1 = 780;
            // 780 registers over 65 rows gives 12 registers per row, and block 2 keeps that ratio:
            // 1020 / 85 = 12.
            listnum1 = 65;
            regstart2 = 5120;
            regnum2 = 1020;
            listnum2 = 85;
        }
    }
}
