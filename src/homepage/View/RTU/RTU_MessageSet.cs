using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace homepage.View.RTU
{
    public class RTU_MessageSet : Form
    {
        /// <summary>
        /// These fields are static, so every open instance of this window shares them, and they
        /// keep their values after the window closes.
        /// </summary>
        public static ushort rupdataflag = 0;
        public static ushort wupdataflag = 0;
        /// <summary>
        /// With regnum this spans register addresses 2048 through 3071 (2048 + 1024 - 1), so
        /// changing either field moves the end of the range.
        /// </summary>
        public static uint regstart = 2048u;
        public static ushort regnum = 1024;
        /// <summary>
        /// Splitting the 1024 registers into groups of 12 gives 85 full groups with 4 registers
        /// left over.
        /// </summary>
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

        public RTU_MessageSet()
        {
        }

        private void OnTimerTick(object e, EventArgs o)
        {
        }

        private bool CanRead(short e)
        {
            return true;
        }

        private bool CanWrite(short e)
        {
            return true;
        }

        private void UpdateRemainWords(short e)
        {
        }

        private void OnFormLoad(object e, EventArgs o)
        {
        }

        public static byte[] listtobyte()
        {
            return null;
        }

        public static bool bytetolist(byte[] src)
        {
            return true;
        }

        private void OnCopyClick(object e, EventArgs o)
        {
        }

        private void OnCellEndEdit(object e, DataGridViewCellEventArgs o)
        {
        }

        private void OnUpdateClick(object e, EventArgs o)
        {
        }

        private void OnCancelClick(object e, EventArgs o)
        {
        }

        private void OnReadClick(object e, EventArgs o)
        {
        }

        private void OnWriteClick(object e, EventArgs o)
        {
        }

        private void OnIdChanged(object e, EventArgs o)
        {
        }

        private void OnFormClosed(object e, EventArgs o)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }

        private void OnInfoTextChanged(object e, EventArgs o)
        {
        }
    }
}
