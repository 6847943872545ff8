using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using homepage.Controller;
using homepage.Controller.Instru;
using System.IO.Ports;
using System.Data.OleDb;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace homepage.View.RTU
{
	public class RTU_Time : Form
	{
		public static ushort rupdataflag = 0;
		public static ushort wupdataflag = 0;
		public static uint regstart = 3840u;
		public static ushort regnum = 110;
		public static byte listnum = 2;
		private IContainer components;
		public GroupBox gbxSendSetup;
		public Label label74;
		public TextBox txtSSMinuteSeven;
		public TextBox txtSSMinuteSix;
		public TextBox txtSSMinuteFive;
		public TextBox txtSSMinuteFour;
		public TextBox txtSSMinuteThree;
		public TextBox txtSSMinuteTwo;
		public TextBox txtSSMinuteOne;
		public TextBox txtSSHourSeven;
		public TextBox txtSSHourSix;
		public TextBox txtSSHourFive;
		public TextBox txtSSHourFour;
		public TextBox txtSSHourThree;
		public TextBox txtSSHourTwo;
		public TextBox txtSSHourOne;
		public ComboBox cboSSWeekSeven;
		public ComboBox cboSSWeekSix;
		public ComboBox cboSSWeekFive;
		public ComboBox cboSSWeekFour;
		public ComboBox cboSSWeekThree;
		public ComboBox cboSSWeekTwo;
		public ComboBox cboSSWeekOne;
		public Label label65;
		public Label label66;
		public Label label67;
		public Label label68;
		public Label label69;
		public Label label70;
		public Label lblSSMinute;
		public Label lblSSHour;
		public Label lblSSWeek;
		public ComboBox cboSSTimeNum;
		public Label label49;
		public TextBox txtSSIntervalTime;
		public Label lblSSIntervalTime;
		public ComboBox cboSSWakeMode;
		public Label lblSSWakeMode;
		public Label lblSSTimeNum;
		public DateTimePicker dtpSSStartTime;
		public Label lblSSStartTime;
		public GroupBox gbxCollectionSet;
		public TextBox txtCSMinuteSeven;
		public TextBox txtCSMinuteSix;
		public TextBox txtCSMinuteFive;
		public TextBox txtCSMinuteFour;
		public TextBox txtCSMinuteThree;
		public TextBox txtCSMinuteTwo;
		public TextBox txtCSMinuteOne;
		public TextBox txtCSHourSeven;
		public TextBox txtCSHourSix;
		public TextBox txtCSHourFive;
		public TextBox txtCSHourFour;
		public TextBox txtCSHourThree;
		public TextBox txtCSHourTwo;
		public TextBox txtCSHourOne;
		public ComboBox cboCSWeekSeven;
		public ComboBox cboCSWeekSix;
		public ComboBox cboCSWeekFive;
		public ComboBox cboCSWeekFour;
		public ComboBox cboCSWeekThree;
		public ComboBox cboCSWeekTwo;
		public ComboBox cboCSWeekOne;
		public Label label64;
		public Label label63;
		public Label label62;
		public Label label61;
		public Label label60;
		public Label label59;
		public Label label58;
		public Label lblCSMinute;
		public Label lblCSHour;
		public Label lblCSWeek;
		public ComboBox cboCSTimeNum;
		public Label label48;
		public TextBox txtCSIntervalTime;
		public Label lblCSIntervalTime;
		public ComboBox cboCSWakeMode;
		public Label lblCSWakeMode;
		public Label lblCSTimeNum;
		public DateTimePicker dtpCSStartTime;
		public Label lblCSStartTime;
		public Button btnWrite;
		public Button btnRead;
		private System.Windows.Forms.Timer timer1;
		public Button btnAdjustTime;
		public Button btnGetNowTime;
		private ToolTip toolTip1;

        [MethodImpl(MethodImplOptions.NoInlining)]
		public RTU_Time()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RTU_Time_Load(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitComBox()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitFormValue()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnEnable_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnDisable_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cboCSTimeNum_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cboSSTimeNum_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateCollectionControls()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateSendControls()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] listtobyte()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool bytetolist(byte[] src)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnWrite_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnRead_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void timer1_Tick(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool bytetolist2(byte[] src)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnGetNowTime_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnAdjustTime_Click(object sender, EventArgs e)
		{
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
		}
	}
}
