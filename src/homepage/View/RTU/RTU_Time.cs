/*
 * Edits two schedule groups, collection and send, kept in one 110-byte device parameter block at
 * 3840, and sets the device clock at 3950. Settings live in static fields so they survive page
 * switches. InitFormValue copies them into the controls, FormToList checks the controls and copies
 * them back, and listtobyte and bytetolist convert them to and from the block. Read, Write and
 * clock clicks send through ParamController and set a flag; a 100 ms timer then polls TakeBlock
 * and reports the result. The heads and rows tables let one loop handle both groups' controls.
 */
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
		/// <summary>
		/// Block start and size; each group gets regnum / listnum = 55 bytes.
		/// </summary>
		public static uint regstart = 3840u;
		public static ushort regnum = 110;
		public static byte listnum = 2;
		//两组（采集、发送）的设置，离开页面后保留；每组 7 行的星期、时、分依次存于 times
		public static DateTime[] starttime = { DateTime.Today, DateTime.Today };
		public static byte[] wakemode = new byte[listnum];
		public static ushort[] interval = new ushort[listnum];
		/// <summary>
		/// Rows in use (0 to 7) per group; FormToList leaves the remaining rows of times at 0.
		/// </summary>
		public static byte[] timenum = new byte[listnum];
		public static byte[,] times = new byte[listnum, 21];
		//设备时钟在参数区中的位置：年高、年低、月、日、时、分、秒
		public static uint clockstart = 3950u;
		/// <summary>
		/// Set by bytetoclock from the 7 bytes of a finished clock write.
		/// </summary>
		public static DateTime clocktime;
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
		//每组：开始时间、唤醒方式、间隔、次数；每行（组 * 7 + 行）：标签、星期、时、分
		private Control[,] heads;
		private Control[,] rows;

        [MethodImpl(MethodImplOptions.NoInlining)]
		public RTU_Time()
		{
			InitializeComponent();
			// Row g of heads and rows g * 7 to g * 7 + 6 must belong to the same group, because
			// every loop indexes both with the same g: 0 is collection, 1 is send.
			heads = new Control[,] {
				{ dtpCSStartTime, cboCSWakeMode, txtCSIntervalTime, cboCSTimeNum },
				{ dtpSSStartTime, cboSSWakeMode, txtSSIntervalTime, cboSSTimeNum } };
			rows = new Control[,] {
				{ label58, cboCSWeekOne, txtCSHourOne, txtCSMinuteOne },
				{ label59, cboCSWeekTwo, txtCSHourTwo, txtCSMinuteTwo },
				{ label60, cboCSWeekThree, txtCSHourThree, txtCSMinuteThree },
				{ label61, cboCSWeekFour, txtCSHourFour, txtCSMinuteFour },
				{ label62, cboCSWeekFive, txtCSHourFive, txtCSMinuteFive },
				{ label63, cboCSWeekSix, txtCSHourSix, txtCSMinuteSix },
				{ label64, cboCSWeekSeven, txtCSHourSeven, txtCSMinuteSeven },
				{ label65, cboSSWeekOne, txtSSHourOne, txtSSMinuteOne },
				{ label66, cboSSWeekTwo, txtSSHourTwo, txtSSMinuteTwo },
				{ label67, cboSSWeekThree, txtSSHourThree, txtSSMinuteThree },
				{ label68, cboSSWeekFour, txtSSHourFour, txtSSMinuteFour },
				{ label69, cboSSWeekFive, txtSSHourFive, txtSSMinuteFive },
				{ label70, cboSSWeekSix, txtSSHourSix, txtSSMinuteSix },
				{ label74, cboSSWeekSeven, txtSSHourSeven, txtSSMinuteSeven } };
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RTU_Time_Load(object sender, EventArgs e)
		{
			InitComBox();
			// The combo boxes must be filled first, because InitFormValue sets selected indexes in
			// them.
			InitFormValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitComBox()
		{
			string[] week = { "每天", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六", "星期日" };
			for (int g = 0; g < listnum; g++)
			{
				((ComboBox)heads[g, 1]).Items.AddRange(new object[] { "间隔唤醒", "定时唤醒" });
				// Items "0" to "7", so the selected index equals the row count.
				for (int n = 0; n <= 7; n++)
					((ComboBox)heads[g, 3]).Items.Add(n.ToString());
				for (int r = 0; r < 7; r++)
					((ComboBox)rows[g * 7 + r, 1]).Items.AddRange(week);
				// Every combo in the group box becomes a drop-down list, so only listed items can
				// be chosen and SelectedIndex always matches the text.
				foreach (Control c in heads[g, 0].Parent.Controls)
					if (c is ComboBox)
						((ComboBox)c).DropDownStyle = ComboBoxStyle.DropDownList;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitFormValue()
		{
			for (int g = 0; g < listnum; g++)
			{
				((DateTimePicker)heads[g, 0]).Value = starttime[g];
				Pick(heads[g, 1], wakemode[g]);
				heads[g, 2].Text = interval[g].ToString();
				// Selecting the count raises SelectedIndexChanged, which enables only that many
				// rows.
				Pick(heads[g, 3], timenum[g]);
				for (int r = 0; r < 7; r++)
				{
					Pick(rows[g * 7 + r, 1], times[g, r * 3]);
					rows[g * 7 + r, 2].Text = times[g, r * 3 + 1].ToString();
					rows[g * 7 + r, 3].Text = times[g, r * 3 + 2].ToString();
				}
			}
		}

		//设备里的值超出选项时选第一项
		private static void Pick(Control c, int i)
		{
			ComboBox b = (ComboBox)c;
			// A stored byte of 5 with two wake mode items selects index 0.
			b.SelectedIndex = i < b.Items.Count ? i : 0;
		}

		//表单 → 静态设置；有空、非数字或越界的输入时提示用户、返回 false，什么都不改
		private bool FormToList()
		{
			// Everything is parsed into v before any static field changes. Column 21 holds the
			// interval and columns 0 to 20 hold the rows; rows past the count stay 0.
			int[,] v = new int[listnum, 22];
			for (int g = 0; g < listnum; g++)
			{
				// The group box caption starts each message, so a bad hour in the first collection
				// row is reported as 采集设置 第1次 时.
				string name = heads[g, 0].Parent.Text + " ";
				if (!Num(heads[g, 2], 65535, name + "间隔时间", out v[g, 21]))
					return false;
				for (int r = 0; r < ((ComboBox)heads[g, 3]).SelectedIndex; r++)
				{
					string what = name + rows[g * 7 + r, 0].Text + " ";
					// SelectedIndex is -1 when nothing is chosen, hence the clamp to 0.
					v[g, r * 3] = Math.Max(0, ((ComboBox)rows[g * 7 + r, 1]).SelectedIndex);
					if (!Num(rows[g * 7 + r, 2], 23, what + "时", out v[g, r * 3 + 1]) || !Num(rows[g * 7 + r, 3], 59, what + "分", out v[g, r * 3 + 2]))
						return false;
				}
			}
			for (int g = 0; g < listnum; g++)
			{
				starttime[g] = ((DateTimePicker)heads[g, 0]).Value;
				wakemode[g] = (byte)Math.Max(0, ((ComboBox)heads[g, 1]).SelectedIndex);
				interval[g] = (ushort)v[g, 21];
				timenum[g] = (byte)Math.Max(0, ((ComboBox)heads[g, 3]).SelectedIndex);
				for (int k = 0; k < 21; k++)
					times[g, k] = (byte)v[g, k];
			}
			return true;
		}

		private static bool Num(Control t, int max, string what, out int v)
		{
			// Rejects empty or non-numeric text and anything outside 0..max, then moves focus to
			// the failing box so the user can correct it.
			if (int.TryParse(t.Text.Trim(), out v) && v >= 0 && v <= max)
				return true;
			MessageBox.Show(what + "：请填写 0 到 " + max + " 的整数！", "提示");
			t.Focus();
			return false;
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
			UpdateCollectionControls();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cboSSTimeNum_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateSendControls();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateCollectionControls()
		{
			EnableRows(0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateSendControls()
		{
			EnableRows(1);
		}

		//只启用前“次数”行
		private void EnableRows(int g)
		{
			// A SelectedIndex of -1 disables all seven rows.
			int n = ((ComboBox)heads[g, 3]).SelectedIndex;
			for (int r = 0; r < 7; r++)
				for (int c = 0; c < 4; c++)
					rows[g * 7 + r, c].Enabled = r < n;
		}

		private static void PutTime(DateTime t, byte[] b, int p)
		{
			// The year goes high byte first: a year of 2000 is stored as 0x07, 0xD0.
			b[p] = (byte)(t.Year >> 8);
			b[p + 1] = (byte)t.Year;
			b[p + 2] = (byte)t.Month;
			b[p + 3] = (byte)t.Day;
			b[p + 4] = (byte)t.Hour;
			b[p + 5] = (byte)t.Minute;
			b[p + 6] = (byte)t.Second;
		}

		//字节不成日期（如未写过的全 0）或超出日期控件的范围时取今天
		private static DateTime GetTime(byte[] b, int p)
		{
			try
			{
				// Bad month, day or time values throw ArgumentOutOfRangeException, which is an
				// ArgumentException and so ends in the catch.
				DateTime t = new DateTime(b[p] << 8 | b[p + 1], b[p + 2], b[p + 3], b[p + 4], b[p + 5], b[p + 6]);
				if (t.Year > 1752 && t.Year < 9998)
					return t;
			}
			catch (ArgumentException)
			{
			}
			return DateTime.Today;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] listtobyte()
		{
			//每组 55 字节：开始时间 7、唤醒方式 1、间隔 2（高字节在前）、次数 1、7 行 × 星期/时/分 21，其余为 0
			byte[] data = new byte[regnum];
			for (int g = 0; g < listnum; g++)
			{
				// Group 0 starts at 0 and group 1 at 55, so group 1's wake mode is byte 62 and its
				// interval is bytes 63 and 64.
				int p = g * (regnum / listnum);
				PutTime(starttime[g], data, p);
				data[p + 7] = wakemode[g];
				data[p + 8] = (byte)(interval[g] >> 8);
				data[p + 9] = (byte)interval[g];
				data[p + 10] = timenum[g];
				for (int k = 0; k < 21; k++)
					data[p + 11 + k] = times[g, k];
			}
			return data;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool bytetolist(byte[] src)
		{
			// Only a block of exactly regnum bytes is accepted; anything else leaves the static
			// fields untouched.
			if (src == null || src.Length != regnum)
				return false;
			for (int g = 0; g < listnum; g++)
			{
				int p = g * (regnum / listnum);
				starttime[g] = GetTime(src, p);
				wakemode[g] = src[p + 7];
				// Mirrors listtobyte, so the offsets in both methods must stay the same.
				interval[g] = (ushort)(src[p + 8] << 8 | src[p + 9]);
				timenum[g] = src[p + 10];
				for (int k = 0; k < 21; k++)
					times[g, k] = src[p + 11 + k];
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnWrite_Click(object sender, EventArgs e)
		{
			// FormToList runs first and short-circuits, so invalid input sends nothing and changes
			// nothing.
			if (FormToList() && ParamController.WriteBlock(regstart, listtobyte()))
			{
				wupdataflag = 1;
				timer1.Enabled = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnRead_Click(object sender, EventArgs e)
		{
			if (ParamController.ReadBlock(regstart, regnum))
			{
				rupdataflag = 1;
				timer1.Enabled = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void timer1_Tick(object sender, EventArgs e)
		{
			byte[] data;
			// This check comes before the flags are handled, so the timer stops on the tick after
			// the last flag clears.
			if (rupdataflag == 0 && wupdataflag == 0)
				timer1.Enabled = false;
			if (rupdataflag == 1 && (data = ParamController.TakeBlock(regstart)) != null)
			{
				rupdataflag = 0;
				if (bytetolist(data))
				{
					InitFormValue();
					MessageBox.Show("读取成功！", "提示");
				}
			}
			// wupdataflag is 1 for a schedule write and 2 for a clock write; each one waits on its
			// own start address.
			if (wupdataflag == 1 && ParamController.TakeBlock(regstart) != null)
			{
				wupdataflag = 0;
				MessageBox.Show("写入成功！", "提示");
			}
			if (wupdataflag == 2 && (data = ParamController.TakeBlock(clockstart)) != null)
			{
				wupdataflag = 0;
				// The 7 bytes returned are the ones btnAdjustTime wrote, so the time shown is the
				// computer time that was sent.
				if (bytetoclock(data))
					MessageBox.Show("校时成功！设备时间：" + clocktime.ToString("yyyy-MM-dd HH:mm:ss"), "提示");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool bytetoclock(byte[] src)
		{
			//设备时钟的 7 字节 → clocktime
			if (src == null || src.Length != 7)
				return false;
			clocktime = GetTime(src, 0);
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnGetNowTime_Click(object sender, EventArgs e)
		{
			// Only the pickers change; the static start times follow at the next successful
			// FormToList.
			dtpCSStartTime.Value = dtpSSStartTime.Value = DateTime.Now;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnAdjustTime_Click(object sender, EventArgs e)
		{
			// Seven bytes in the order given by the clockstart comment, sent as a separate block
			// whose replies cannot mix with the 110-byte block in ParamController.Accept.
			byte[] data = new byte[7];
			PutTime(DateTime.Now, data, 0);
			if (ParamController.WriteBlock(clockstart, data))
			{
				wupdataflag = 2;
				timer1.Enabled = true;
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.gbxCollectionSet = new System.Windows.Forms.GroupBox();
			this.lblCSStartTime = new System.Windows.Forms.Label();
			this.dtpCSStartTime = new System.Windows.Forms.DateTimePicker();
			this.lblCSWakeMode = new System.Windows.Forms.Label();
			this.cboCSWakeMode = new System.Windows.Forms.ComboBox();
			this.lblCSIntervalTime = new System.Windows.Forms.Label();
			this.txtCSIntervalTime = new System.Windows.Forms.TextBox();
			this.label48 = new System.Windows.Forms.Label();
			this.lblCSTimeNum = new System.Windows.Forms.Label();
			this.cboCSTimeNum = new System.Windows.Forms.ComboBox();
			this.lblCSWeek = new System.Windows.Forms.Label();
			this.lblCSHour = new System.Windows.Forms.Label();
			this.lblCSMinute = new System.Windows.Forms.Label();
			this.label58 = new System.Windows.Forms.Label();
			this.cboCSWeekOne = new System.Windows.Forms.ComboBox();
			this.txtCSHourOne = new System.Windows.Forms.TextBox();
			this.txtCSMinuteOne = new System.Windows.Forms.TextBox();
			this.label59 = new System.Windows.Forms.Label();
			this.cboCSWeekTwo = new System.Windows.Forms.ComboBox();
			this.txtCSHourTwo = new System.Windows.Forms.TextBox();
			this.txtCSMinuteTwo = new System.Windows.Forms.TextBox();
			this.label60 = new System.Windows.Forms.Label();
			this.cboCSWeekThree = new System.Windows.Forms.ComboBox();
			this.txtCSHourThree = new System.Windows.Forms.TextBox();
			this.txtCSMinuteThree = new System.Windows.Forms.TextBox();
			this.label61 = new System.Windows.Forms.Label();
			this.cboCSWeekFour = new System.Windows.Forms.ComboBox();
			this.txtCSHourFour = new System.Windows.Forms.TextBox();
			this.txtCSMinuteFour = new System.Windows.Forms.TextBox();
			this.label62 = new System.Windows.Forms.Label();
			this.cboCSWeekFive = new System.Windows.Forms.ComboBox();
			this.txtCSHourFive = new System.Windows.Forms.TextBox();
			this.txtCSMinuteFive = new System.Windows.Forms.TextBox();
			this.label63 = new System.Windows.Forms.Label();
			this.cboCSWeekSix = new System.Windows.Forms.ComboBox();
			this.txtCSHourSix = new System.Windows.Forms.TextBox();
			this.txtCSMinuteSix = new System.Windows.Forms.TextBox();
			this.label64 = new System.Windows.Forms.Label();
			this.cboCSWeekSeven = new System.Windows.Forms.ComboBox();
			this.txtCSHourSeven = new System.Windows.Forms.TextBox();
			this.txtCSMinuteSeven = new System.Windows.Forms.TextBox();
			this.gbxSendSetup = new System.Windows.Forms.GroupBox();
			this.lblSSStartTime = new System.Windows.Forms.Label();
			this.dtpSSStartTime = new System.Windows.Forms.DateTimePicker();
			this.lblSSWakeMode = new System.Windows.Forms.Label();
			this.cboSSWakeMode = new System.Windows.Forms.ComboBox();
			this.lblSSIntervalTime = new System.Windows.Forms.Label();
			this.txtSSIntervalTime = new System.Windows.Forms.TextBox();
			this.label49 = new System.Windows.Forms.Label();
			this.lblSSTimeNum = new System.Windows.Forms.Label();
			this.cboSSTimeNum = new System.Windows.Forms.ComboBox();
			this.lblSSWeek = new System.Windows.Forms.Label();
			this.lblSSHour = new System.Windows.Forms.Label();
			this.lblSSMinute = new System.Windows.Forms.Label();
			this.label65 = new System.Windows.Forms.Label();
			this.cboSSWeekOne = new System.Windows.Forms.ComboBox();
			this.txtSSHourOne = new System.Windows.Forms.TextBox();
			this.txtSSMinuteOne = new System.Windows.Forms.TextBox();
			this.label66 = new System.Windows.Forms.Label();
			this.cboSSWeekTwo = new System.Windows.Forms.ComboBox();
			this.txtSSHourTwo = new System.Windows.Forms.TextBox();
			this.txtSSMinuteTwo = new System.Windows.Forms.TextBox();
			this.label67 = new System.Windows.Forms.Label();
			this.cboSSWeekThree = new System.Windows.Forms.ComboBox();
			this.txtSSHourThree = new System.Windows.Forms.TextBox();
			this.txtSSMinuteThree = new System.Windows.Forms.TextBox();
			this.label68 = new System.Windows.Forms.Label();
			this.cboSSWeekFour = new System.Windows.Forms.ComboBox();
			this.txtSSHourFour = new System.Windows.Forms.TextBox();
			this.txtSSMinuteFour = new System.Windows.Forms.TextBox();
			this.label69 = new System.Windows.Forms.Label();
			this.cboSSWeekFive = new System.Windows.Forms.ComboBox();
			this.txtSSHourFive = new System.Windows.Forms.TextBox();
			this.txtSSMinuteFive = new System.Windows.Forms.TextBox();
			this.label70 = new System.Windows.Forms.Label();
			this.cboSSWeekSix = new System.Windows.Forms.ComboBox();
			this.txtSSHourSix = new System.Windows.Forms.TextBox();
			this.txtSSMinuteSix = new System.Windows.Forms.TextBox();
			this.label74 = new System.Windows.Forms.Label();
			this.cboSSWeekSeven = new System.Windows.Forms.ComboBox();
			this.txtSSHourSeven = new System.Windows.Forms.TextBox();
			this.txtSSMinuteSeven = new System.Windows.Forms.TextBox();
			this.btnRead = new System.Windows.Forms.Button();
			this.btnWrite = new System.Windows.Forms.Button();
			this.btnGetNowTime = new System.Windows.Forms.Button();
			this.btnAdjustTime = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.gbxCollectionSet.SuspendLayout();
			this.gbxSendSetup.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbxCollectionSet
			// 
			this.gbxCollectionSet.Controls.Add(this.lblCSStartTime);
			this.gbxCollectionSet.Controls.Add(this.dtpCSStartTime);
			this.gbxCollectionSet.Controls.Add(this.lblCSWakeMode);
			this.gbxCollectionSet.Controls.Add(this.cboCSWakeMode);
			this.gbxCollectionSet.Controls.Add(this.lblCSIntervalTime);
			this.gbxCollectionSet.Controls.Add(this.txtCSIntervalTime);
			this.gbxCollectionSet.Controls.Add(this.label48);
			this.gbxCollectionSet.Controls.Add(this.lblCSTimeNum);
			this.gbxCollectionSet.Controls.Add(this.cboCSTimeNum);
			this.gbxCollectionSet.Controls.Add(this.lblCSWeek);
			this.gbxCollectionSet.Controls.Add(this.lblCSHour);
			this.gbxCollectionSet.Controls.Add(this.lblCSMinute);
			this.gbxCollectionSet.Controls.Add(this.label58);
			this.gbxCollectionSet.Controls.Add(this.cboCSWeekOne);
			this.gbxCollectionSet.Controls.Add(this.txtCSHourOne);
			this.gbxCollectionSet.Controls.Add(this.txtCSMinuteOne);
			this.gbxCollectionSet.Controls.Add(this.label59);
			this.gbxCollectionSet.Controls.Add(this.cboCSWeekTwo);
			this.gbxCollectionSet.Controls.Add(this.txtCSHourTwo);
			this.gbxCollectionSet.Controls.Add(this.txtCSMinuteTwo);
			this.gbxCollectionSet.Controls.Add(this.label60);
			this.gbxCollectionSet.Controls.Add(this.cboCSWeekThree);
			this.gbxCollectionSet.Controls.Add(this.txtCSHourThree);
			this.gbxCollectionSet.Controls.Add(this.txtCSMinuteThree);
			this.gbxCollectionSet.Controls.Add(this.label61);
			this.gbxCollectionSet.Controls.Add(this.cboCSWeekFour);
			this.gbxCollectionSet.Controls.Add(this.txtCSHourFour);
			this.gbxCollectionSet.Controls.Add(this.txtCSMinuteFour);
			this.gbxCollectionSet.Controls.Add(this.label62);
			this.gbxCollectionSet.Controls.Add(this.cboCSWeekFive);
			this.gbxCollectionSet.Controls.Add(this.txtCSHourFive);
			this.gbxCollectionSet.Controls.Add(this.txtCSMinuteFive);
			this.gbxCollectionSet.Controls.Add(this.label63);
			this.gbxCollectionSet.Controls.Add(this.cboCSWeekSix);
			this.gbxCollectionSet.Controls.Add(this.txtCSHourSix);
			this.gbxCollectionSet.Controls.Add(this.txtCSMinuteSix);
			this.gbxCollectionSet.Controls.Add(this.label64);
			this.gbxCollectionSet.Controls.Add(this.cboCSWeekSeven);
			this.gbxCollectionSet.Controls.Add(this.txtCSHourSeven);
			this.gbxCollectionSet.Controls.Add(this.txtCSMinuteSeven);
			this.gbxCollectionSet.Location = new System.Drawing.Point(10, 5);
			this.gbxCollectionSet.Size = new System.Drawing.Size(515, 430);
			this.gbxCollectionSet.Text = "采集设置";
			// 
			// lblCSStartTime
			// 
			this.lblCSStartTime.Location = new System.Drawing.Point(20, 30);
			this.lblCSStartTime.Text = "开始时间：";
			// 
			// dtpCSStartTime
			// 
			this.dtpCSStartTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
			this.dtpCSStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpCSStartTime.Location = new System.Drawing.Point(130, 26);
			this.dtpCSStartTime.Size = new System.Drawing.Size(200, 21);
			// 
			// lblCSWakeMode
			// 
			this.lblCSWakeMode.Location = new System.Drawing.Point(20, 62);
			this.lblCSWakeMode.Text = "唤醒方式：";
			// 
			// cboCSWakeMode
			// 
			this.cboCSWakeMode.Location = new System.Drawing.Point(130, 58);
			// 
			// lblCSIntervalTime
			// 
			this.lblCSIntervalTime.Location = new System.Drawing.Point(20, 94);
			this.lblCSIntervalTime.Text = "间隔时间：";
			// 
			// txtCSIntervalTime
			// 
			this.txtCSIntervalTime.Location = new System.Drawing.Point(130, 90);
			// 
			// label48
			// 
			this.label48.Location = new System.Drawing.Point(240, 94);
			this.label48.Text = "分钟";
			// 
			// lblCSTimeNum
			// 
			this.lblCSTimeNum.Location = new System.Drawing.Point(20, 126);
			this.lblCSTimeNum.Text = "次数：";
			// 
			// cboCSTimeNum
			// 
			this.cboCSTimeNum.Location = new System.Drawing.Point(130, 122);
			this.cboCSTimeNum.SelectedIndexChanged += new System.EventHandler(this.cboCSTimeNum_SelectedIndexChanged);
			// 
			// lblCSWeek
			// 
			this.lblCSWeek.AutoSize = true;
			this.lblCSWeek.Location = new System.Drawing.Point(130, 160);
			this.lblCSWeek.Text = "星期";
			// 
			// lblCSHour
			// 
			this.lblCSHour.AutoSize = true;
			this.lblCSHour.Location = new System.Drawing.Point(260, 160);
			this.lblCSHour.Text = "时";
			// 
			// lblCSMinute
			// 
			this.lblCSMinute.AutoSize = true;
			this.lblCSMinute.Location = new System.Drawing.Point(330, 160);
			this.lblCSMinute.Text = "分";
			// 
			// label58
			// 
			this.label58.Location = new System.Drawing.Point(20, 189);
			this.label58.Text = "第1次";
			// 
			// cboCSWeekOne
			// 
			this.cboCSWeekOne.Location = new System.Drawing.Point(130, 185);
			// 
			// txtCSHourOne
			// 
			this.txtCSHourOne.Location = new System.Drawing.Point(260, 185);
			this.txtCSHourOne.Size = new System.Drawing.Size(50, 21);
			// 
			// txtCSMinuteOne
			// 
			this.txtCSMinuteOne.Location = new System.Drawing.Point(330, 185);
			this.txtCSMinuteOne.Size = new System.Drawing.Size(50, 21);
			// 
			// label59
			// 
			this.label59.Location = new System.Drawing.Point(20, 221);
			this.label59.Text = "第2次";
			// 
			// cboCSWeekTwo
			// 
			this.cboCSWeekTwo.Location = new System.Drawing.Point(130, 217);
			// 
			// txtCSHourTwo
			// 
			this.txtCSHourTwo.Location = new System.Drawing.Point(260, 217);
			this.txtCSHourTwo.Size = new System.Drawing.Size(50, 21);
			// 
			// txtCSMinuteTwo
			// 
			this.txtCSMinuteTwo.Location = new System.Drawing.Point(330, 217);
			this.txtCSMinuteTwo.Size = new System.Drawing.Size(50, 21);
			// 
			// label60
			// 
			this.label60.Location = new System.Drawing.Point(20, 253);
			this.label60.Text = "第3次";
			// 
			// cboCSWeekThree
			// 
			this.cboCSWeekThree.Location = new System.Drawing.Point(130, 249);
			// 
			// txtCSHourThree
			// 
			this.txtCSHourThree.Location = new System.Drawing.Point(260, 249);
			this.txtCSHourThree.Size = new System.Drawing.Size(50, 21);
			// 
			// txtCSMinuteThree
			// 
			this.txtCSMinuteThree.Location = new System.Drawing.Point(330, 249);
			this.txtCSMinuteThree.Size = new System.Drawing.Size(50, 21);
			// 
			// label61
			// 
			this.label61.Location = new System.Drawing.Point(20, 285);
			this.label61.Text = "第4次";
			// 
			// cboCSWeekFour
			// 
			this.cboCSWeekFour.Location = new System.Drawing.Point(130, 281);
			// 
			// txtCSHourFour
			// 
			this.txtCSHourFour.Location = new System.Drawing.Point(260, 281);
			this.txtCSHourFour.Size = new System.Drawing.Size(50, 21);
			// 
			// txtCSMinuteFour
			// 
			this.txtCSMinuteFour.Location = new System.Drawing.Point(330, 281);
			this.txtCSMinuteFour.Size = new System.Drawing.Size(50, 21);
			// 
			// label62
			// 
			this.label62.Location = new System.Drawing.Point(20, 317);
			this.label62.Text = "第5次";
			// 
			// cboCSWeekFive
			// 
			this.cboCSWeekFive.Location = new System.Drawing.Point(130, 313);
			// 
			// txtCSHourFive
			// 
			this.txtCSHourFive.Location = new System.Drawing.Point(260, 313);
			this.txtCSHourFive.Size = new System.Drawing.Size(50, 21);
			// 
			// txtCSMinuteFive
			// 
			this.txtCSMinuteFive.Location = new System.Drawing.Point(330, 313);
			this.txtCSMinuteFive.Size = new System.Drawing.Size(50, 21);
			// 
			// label63
			// 
			this.label63.Location = new System.Drawing.Point(20, 349);
			this.label63.Text = "第6次";
			// 
			// cboCSWeekSix
			// 
			this.cboCSWeekSix.Location = new System.Drawing.Point(130, 345);
			// 
			// txtCSHourSix
			// 
			this.txtCSHourSix.Location = new System.Drawing.Point(260, 345);
			this.txtCSHourSix.Size = new System.Drawing.Size(50, 21);
			// 
			// txtCSMinuteSix
			// 
			this.txtCSMinuteSix.Location = new System.Drawing.Point(330, 345);
			this.txtCSMinuteSix.Size = new System.Drawing.Size(50, 21);
			// 
			// label64
			// 
			this.label64.Location = new System.Drawing.Point(20, 381);
			this.label64.Text = "第7次";
			// 
			// cboCSWeekSeven
			// 
			this.cboCSWeekSeven.Location = new System.Drawing.Point(130, 377);
			// 
			// txtCSHourSeven
			// 
			this.txtCSHourSeven.Location = new System.Drawing.Point(260, 377);
			this.txtCSHourSeven.Size = new System.Drawing.Size(50, 21);
			// 
			// txtCSMinuteSeven
			// 
			this.txtCSMinuteSeven.Location = new System.Drawing.Point(330, 377);
			this.txtCSMinuteSeven.Size = new System.Drawing.Size(50, 21);
			// 
			// gbxSendSetup
			// 
			this.gbxSendSetup.Controls.Add(this.lblSSStartTime);
			this.gbxSendSetup.Controls.Add(this.dtpSSStartTime);
			this.gbxSendSetup.Controls.Add(this.lblSSWakeMode);
			this.gbxSendSetup.Controls.Add(this.cboSSWakeMode);
			this.gbxSendSetup.Controls.Add(this.lblSSIntervalTime);
			this.gbxSendSetup.Controls.Add(this.txtSSIntervalTime);
			this.gbxSendSetup.Controls.Add(this.label49);
			this.gbxSendSetup.Controls.Add(this.lblSSTimeNum);
			this.gbxSendSetup.Controls.Add(this.cboSSTimeNum);
			this.gbxSendSetup.Controls.Add(this.lblSSWeek);
			this.gbxSendSetup.Controls.Add(this.lblSSHour);
			this.gbxSendSetup.Controls.Add(this.lblSSMinute);
			this.gbxSendSetup.Controls.Add(this.label65);
			this.gbxSendSetup.Controls.Add(this.cboSSWeekOne);
			this.gbxSendSetup.Controls.Add(this.txtSSHourOne);
			this.gbxSendSetup.Controls.Add(this.txtSSMinuteOne);
			this.gbxSendSetup.Controls.Add(this.label66);
			this.gbxSendSetup.Controls.Add(this.cboSSWeekTwo);
			this.gbxSendSetup.Controls.Add(this.txtSSHourTwo);
			this.gbxSendSetup.Controls.Add(this.txtSSMinuteTwo);
			this.gbxSendSetup.Controls.Add(this.label67);
			this.gbxSendSetup.Controls.Add(this.cboSSWeekThree);
			this.gbxSendSetup.Controls.Add(this.txtSSHourThree);
			this.gbxSendSetup.Controls.Add(this.txtSSMinuteThree);
			this.gbxSendSetup.Controls.Add(this.label68);
			this.gbxSendSetup.Controls.Add(this.cboSSWeekFour);
			this.gbxSendSetup.Controls.Add(this.txtSSHourFour);
			this.gbxSendSetup.Controls.Add(this.txtSSMinuteFour);
			this.gbxSendSetup.Controls.Add(this.label69);
			this.gbxSendSetup.Controls.Add(this.cboSSWeekFive);
			this.gbxSendSetup.Controls.Add(this.txtSSHourFive);
			this.gbxSendSetup.Controls.Add(this.txtSSMinuteFive);
			this.gbxSendSetup.Controls.Add(this.label70);
			this.gbxSendSetup.Controls.Add(this.cboSSWeekSix);
			this.gbxSendSetup.Controls.Add(this.txtSSHourSix);
			this.gbxSendSetup.Controls.Add(this.txtSSMinuteSix);
			this.gbxSendSetup.Controls.Add(this.label74);
			this.gbxSendSetup.Controls.Add(this.cboSSWeekSeven);
			this.gbxSendSetup.Controls.Add(this.txtSSHourSeven);
			this.gbxSendSetup.Controls.Add(this.txtSSMinuteSeven);
			this.gbxSendSetup.Location = new System.Drawing.Point(535, 5);
			this.gbxSendSetup.Size = new System.Drawing.Size(515, 430);
			this.gbxSendSetup.Text = "发送设置";
			// 
			// lblSSStartTime
			// 
			this.lblSSStartTime.Location = new System.Drawing.Point(20, 30);
			this.lblSSStartTime.Text = "开始时间：";
			// 
			// dtpSSStartTime
			// 
			this.dtpSSStartTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
			this.dtpSSStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpSSStartTime.Location = new System.Drawing.Point(130, 26);
			this.dtpSSStartTime.Size = new System.Drawing.Size(200, 21);
			// 
			// lblSSWakeMode
			// 
			this.lblSSWakeMode.Location = new System.Drawing.Point(20, 62);
			this.lblSSWakeMode.Text = "唤醒方式：";
			// 
			// cboSSWakeMode
			// 
			this.cboSSWakeMode.Location = new System.Drawing.Point(130, 58);
			// 
			// lblSSIntervalTime
			// 
			this.lblSSIntervalTime.Location = new System.Drawing.Point(20, 94);
			this.lblSSIntervalTime.Text = "间隔时间：";
			// 
			// txtSSIntervalTime
			// 
			this.txtSSIntervalTime.Location = new System.Drawing.Point(130, 90);
			// 
			// label49
			// 
			this.label49.Location = new System.Drawing.Point(240, 94);
			this.label49.Text = "分钟";
			// 
			// lblSSTimeNum
			// 
			this.lblSSTimeNum.Location = new System.Drawing.Point(20, 126);
			this.lblSSTimeNum.Text = "次数：";
			// 
			// cboSSTimeNum
			// 
			this.cboSSTimeNum.Location = new System.Drawing.Point(130, 122);
			this.cboSSTimeNum.SelectedIndexChanged += new System.EventHandler(this.cboSSTimeNum_SelectedIndexChanged);
			// 
			// lblSSWeek
			// 
			this.lblSSWeek.AutoSize = true;
			this.lblSSWeek.Location = new System.Drawing.Point(130, 160);
			this.lblSSWeek.Text = "星期";
			// 
			// lblSSHour
			// 
			this.lblSSHour.AutoSize = true;
			this.lblSSHour.Location = new System.Drawing.Point(260, 160);
			this.lblSSHour.Text = "时";
			// 
			// lblSSMinute
			// 
			this.lblSSMinute.AutoSize = true;
			this.lblSSMinute.Location = new System.Drawing.Point(330, 160);
			this.lblSSMinute.Text = "分";
			// 
			// label65
			// 
			this.label65.Location = new System.Drawing.Point(20, 189);
			this.label65.Text = "第1次";
			// 
			// cboSSWeekOne
			// 
			this.cboSSWeekOne.Location = new System.Drawing.Point(130, 185);
			// 
			// txtSSHourOne
			// 
			this.txtSSHourOne.Location = new System.Drawing.Point(260, 185);
			this.txtSSHourOne.Size = new System.Drawing.Size(50, 21);
			// 
			// txtSSMinuteOne
			// 
			this.txtSSMinuteOne.Location = new System.Drawing.Point(330, 185);
			this.txtSSMinuteOne.Size = new System.Drawing.Size(50, 21);
			// 
			// label66
			// 
			this.label66.Location = new System.Drawing.Point(20, 221);
			this.label66.Text = "第2次";
			// 
			// cboSSWeekTwo
			// 
			this.cboSSWeekTwo.Location = new System.Drawing.Point(130, 217);
			// 
			// txtSSHourTwo
			// 
			this.txtSSHourTwo.Location = new System.Drawing.Point(260, 217);
			this.txtSSHourTwo.Size = new System.Drawing.Size(50, 21);
			// 
			// txtSSMinuteTwo
			// 
			this.txtSSMinuteTwo.Location = new System.Drawing.Point(330, 217);
			this.txtSSMinuteTwo.Size = new System.Drawing.Size(50, 21);
			// 
			// label67
			// 
			this.label67.Location = new System.Drawing.Point(20, 253);
			this.label67.Text = "第3次";
			// 
			// cboSSWeekThree
			// 
			this.cboSSWeekThree.Location = new System.Drawing.Point(130, 249);
			// 
			// txtSSHourThree
			// 
			this.txtSSHourThree.Location = new System.Drawing.Point(260, 249);
			this.txtSSHourThree.Size = new System.Drawing.Size(50, 21);
			// 
			// txtSSMinuteThree
			// 
			this.txtSSMinuteThree.Location = new System.Drawing.Point(330, 249);
			this.txtSSMinuteThree.Size = new System.Drawing.Size(50, 21);
			// 
			// label68
			// 
			this.label68.Location = new System.Drawing.Point(20, 285);
			this.label68.Text = "第4次";
			// 
			// cboSSWeekFour
			// 
			this.cboSSWeekFour.Location = new System.Drawing.Point(130, 281);
			// 
			// txtSSHourFour
			// 
			this.txtSSHourFour.Location = new System.Drawing.Point(260, 281);
			this.txtSSHourFour.Size = new System.Drawing.Size(50, 21);
			// 
			// txtSSMinuteFour
			// 
			this.txtSSMinuteFour.Location = new System.Drawing.Point(330, 281);
			this.txtSSMinuteFour.Size = new System.Drawing.Size(50, 21);
			// 
			// label69
			// 
			this.label69.Location = new System.Drawing.Point(20, 317);
			this.label69.Text = "第5次";
			// 
			// cboSSWeekFive
			// 
			this.cboSSWeekFive.Location = new System.Drawing.Point(130, 313);
			// 
			// txtSSHourFive
			// 
			this.txtSSHourFive.Location = new System.Drawing.Point(260, 313);
			this.txtSSHourFive.Size = new System.Drawing.Size(50, 21);
			// 
			// txtSSMinuteFive
			// 
			this.txtSSMinuteFive.Location = new System.Drawing.Point(330, 313);
			this.txtSSMinuteFive.Size = new System.Drawing.Size(50, 21);
			// 
			// label70
			// 
			this.label70.Location = new System.Drawing.Point(20, 349);
			this.label70.Text = "第6次";
			// 
			// cboSSWeekSix
			// 
			this.cboSSWeekSix.Location = new System.Drawing.Point(130, 345);
			// 
			// txtSSHourSix
			// 
			this.txtSSHourSix.Location = new System.Drawing.Point(260, 345);
			this.txtSSHourSix.Size = new System.Drawing.Size(50, 21);
			// 
			// txtSSMinuteSix
			// 
			this.txtSSMinuteSix.Location = new System.Drawing.Point(330, 345);
			this.txtSSMinuteSix.Size = new System.Drawing.Size(50, 21);
			// 
			// label74
			// 
			this.label74.Location = new System.Drawing.Point(20, 381);
			this.label74.Text = "第7次";
			// 
			// cboSSWeekSeven
			// 
			this.cboSSWeekSeven.Location = new System.Drawing.Point(130, 377);
			// 
			// txtSSHourSeven
			// 
			this.txtSSHourSeven.Location = new System.Drawing.Point(260, 377);
			this.txtSSHourSeven.Size = new System.Drawing.Size(50, 21);
			// 
			// txtSSMinuteSeven
			// 
			this.txtSSMinuteSeven.Location = new System.Drawing.Point(330, 377);
			this.txtSSMinuteSeven.Size = new System.Drawing.Size(50, 21);
			// 
			// btnRead
			// 
			this.btnRead.Location = new System.Drawing.Point(20, 445);
			this.btnRead.Size = new System.Drawing.Size(110, 28);
			this.btnRead.Text = "读取";
			this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
			// 
			// btnWrite
			// 
			this.btnWrite.Location = new System.Drawing.Point(140, 445);
			this.btnWrite.Size = new System.Drawing.Size(110, 28);
			this.btnWrite.Text = "写入";
			this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
			// 
			// btnGetNowTime
			// 
			this.btnGetNowTime.Location = new System.Drawing.Point(545, 445);
			this.btnGetNowTime.Size = new System.Drawing.Size(110, 28);
			this.btnGetNowTime.Text = "获取当前时间";
			this.btnGetNowTime.Click += new System.EventHandler(this.btnGetNowTime_Click);
			// 
			// btnAdjustTime
			// 
			this.btnAdjustTime.Location = new System.Drawing.Point(665, 445);
			this.btnAdjustTime.Size = new System.Drawing.Size(110, 28);
			this.btnAdjustTime.Text = "校准时间";
			this.btnAdjustTime.Click += new System.EventHandler(this.btnAdjustTime_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 100;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// toolTip1
			// 
			this.toolTip1.SetToolTip(this.btnGetNowTime, "把两组的开始时间设为电脑的当前时间");
			this.toolTip1.SetToolTip(this.btnAdjustTime, "把电脑的当前时间写入设备时钟");
			// 
			// RTU_Time
			// 
			this.ClientSize = new System.Drawing.Size(1060, 490);
			this.Controls.Add(this.gbxCollectionSet);
			this.Controls.Add(this.gbxSendSetup);
			this.Controls.Add(this.btnRead);
			this.Controls.Add(this.btnWrite);
			this.Controls.Add(this.btnGetNowTime);
			this.Controls.Add(this.btnAdjustTime);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Text = "时间设置";
			this.Load += new System.EventHandler(this.RTU_Time_Load);
			this.gbxCollectionSet.ResumeLayout(false);
			this.gbxCollectionSet.PerformLayout();
			this.gbxSendSetup.ResumeLayout(false);
			this.gbxSendSetup.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
