/*
 * Manages one static SerialPort shared by every Port form: it scans port names into a combo box,
 * round-trips settings through an INI file, opens and closes the port via COMMHelper, and
 * publishes the port object in CommPublic.serialPort. InitializeComponent builds the controls,
 * then scans, loads the INI values, and only then moves the receive handler onto the port, so the
 * saved name can match a scanned entry. OpenSerialPort both opens and closes, depending on the
 * port's IsOpen state. Incoming bytes are assembled into frames checked against
 * device.shellPackHead and a length byte. Each finished frame is appended, under
 * CommVariable.cmdpackLock, to CommVariable.readlist_recamda for other code to consume.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using FENROTRA.User.Tool;
using Library.File;
using spy.Model.device;
using System.Collections.Generic;
namespace homepage.View.SERIAL
{
	public partial class Port : System.Windows.Forms.Form
	{
		//声明串口
		private static System.IO.Ports.SerialPort serialPort_port = new System.IO.Ports.SerialPort();
		//静态串口上注册的接收处理函数（最新串口页的）
		private static System.IO.Ports.SerialDataReceivedEventHandler receiveHandler;
		
		//是否程序运行
		bool isRun;
		//是否保存串口参数
		bool isSavePara;
		//串口接收完标志
		bool isReceiveFinish;
		//发送字节数
		long sendByteNum = 0;
		//接收字节数
		long receiveByteNum = 0;
		//串口接收数据信息 
		StringBuilder receiveDataStrings=new StringBuilder();
		//输入字节集合
		List<byte> inList = new List<byte>();
        //实际输入字节集合 可以作形态检查与转义等操作
        List<byte> inPacket = new List<byte>();
        //期望输入字节长度
        int expectLength = 0;
		//串口参数配置文件
		private static IniFiles serialPortParamSetIni =  new Library.File.IniFiles(Application.StartupPath + SerialPortParam._SERIAL_PORT_PARAM_INI_PATH);
		
		/// <summary>
		/// Control fields created and laid out in InitializeComponent; tbSerialPortIndex and
		/// tbSeleteComCommName are hidden and placed off the visible area, yet their text is still
		/// saved to and loaded from the INI.
		/// </summary>
		System.ComponentModel.IContainer components ;
		System.Windows.Forms.GroupBox groupBox1 ;
		System.Windows.Forms.TextBox textBox1 ;
		System.Windows.Forms.GroupBox gb_SerialPortParam ;
		System.Windows.Forms.Button btnSerialPortReScan ;
		System.Windows.Forms.TextBox tbSerialPortIndex ;
		System.Windows.Forms.GroupBox gb_SerialPortContoller ;
		System.Windows.Forms.ComboBox cb_SerialPortParity ;
		System.Windows.Forms.ComboBox cb_SerialPortStopBits ;
		System.Windows.Forms.ComboBox cb_SerialPortDataBits ;
		System.Windows.Forms.Label lbCurSerialPortSelecteName ;
		System.Windows.Forms.Label label3 ;
		System.Windows.Forms.Label label2 ;
		System.Windows.Forms.ComboBox cb_SerialPortBaudRate ;
		System.Windows.Forms.Label label1 ;
		System.Windows.Forms.Label label6 ;
		System.Windows.Forms.ComboBox cb_SerialPortID ;
		System.Windows.Forms.CheckBox cbSerialPortIsRTS ;
		System.Windows.Forms.Button bu_SerialPortScanStart ;
		System.Windows.Forms.CheckBox checkBox1 ;
		System.Windows.Forms.Label label5 ;
		System.Windows.Forms.TextBox tb_serialPortManualName ;
		System.Windows.Forms.CheckBox cbSerialPortIsDTR ;
		System.Windows.Forms.CheckBox cbSerialPortManualOpen ;
		System.Windows.Forms.Button bu_singleSendCmdToMCUsys ;
		System.Windows.Forms.Label label4 ;
		System.Windows.Forms.TextBox tb_sDataByManualOpenPort ;
		System.Windows.Forms.GroupBox gb_InformationSave ;
		System.Windows.Forms.Label lb_receiveByteNum ;
		System.Windows.Forms.Label lb_sendByteNum ;
		System.Windows.Forms.GroupBox gb_serialPortInformation ;
		System.Windows.Forms.CheckBox checkBox2 ;
		System.Windows.Forms.GroupBox groupBox2 ;
		System.Windows.Forms.Panel panel2 ;
		System.Windows.Forms.Timer timerParamSetControlState ;
		System.Windows.Forms.Timer TimerAutoReIniSerialPortSys ;
		System.Windows.Forms.ImageList imageList1 ;
		System.Windows.Forms.PictureBox pictureBox1 ;
		System.Windows.Forms.CheckBox cbAutoScrollReceiveInfo ;
		System.Windows.Forms.TextBox tbSeleteComCommName ;
		System.Windows.Forms.Label lbSeleteComCommName ;
		System.Windows.Forms.Button btnSaveParam ;
		/// <summary>
		/// InitializeComponent also loads the INI settings and puts this form's receive handler on
		/// the static port in place of the previous form's, so the port keeps one handler.
		/// </summary>
		public Port()
		{
			
			// Everything happens inside this call (port scan, INI load, handler swap), so the
			// controls hold the saved settings before the constructor returns.
			InitializeComponent();
			
		}

		/// <summary>
		/// 保存串口参数到配置文件
		/// </summary>
		/// <param name="o"></param>
		/// <param name="e"></param>
		void btnSave_Click(object o,EventArgs e)
		{
			// Writes nine keys with the same SerialPortParam names that readParamSetIni reads, so
			// a save followed by a new form restores them; combo texts are stored as displayed,
			// e.g. parity as its Chinese label, which is what OpenSerialPort's switch matches.
			serialPortParamSetIni.WriteIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION, SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION_BAUD, cb_SerialPortBaudRate.Text);
			serialPortParamSetIni.WriteIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION, SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION_DATASIZE, cb_SerialPortDataBits.Text);
			serialPortParamSetIni.WriteIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION, SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION_PARITY, cb_SerialPortParity.Text);
			serialPortParamSetIni.WriteIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION, SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION_STOPBIT, cb_SerialPortStopBits.Text);
			serialPortParamSetIni.WriteIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION, SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION_COMNAME, cb_SerialPortID.Text);
			serialPortParamSetIni.WriteIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION, SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION_MANUALCOMNAME, tb_serialPortManualName.Text);
			serialPortParamSetIni.WriteIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION, SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION_COMPUTERNAME, lbCurSerialPortSelecteName.Text);
			serialPortParamSetIni.WriteIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION, SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION_INDEX, tbSerialPortIndex.Text);
			serialPortParamSetIni.WriteIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION, SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION_SELECTECOMNAME, tbSeleteComCommName.Text);
		}
		void bu_SerialPortScanStart_Click(object o, EventArgs e)
		{
			// The scan runs only while the button shows this text; calls passing null sender and
			// args from InitializeComponent and OpenSerialPort depend on that too.
			if(bu_SerialPortScanStart.Text=="开始扫描")
			{
				//发送扫描串口命令
				SerialPortNameHandle serialPortNameHandle = new SerialPortNameHandle();
				// A new handle is created for each scan and dropped afterwards; only the returned
				// name array is used.
				String[] serialPortNames = serialPortNameHandle.Get();
				// clear box
				cb_SerialPortID.Items.Clear();
				// Clearing the text as well as the items keeps an old name from showing when the
				// new scan finds nothing.
				cb_SerialPortID.Text = "";
				// fill box
				for (int i = 0; i < serialPortNames.Length; i++)
				{
					cb_SerialPortID.Items.Add(serialPortNames[i]);
				}
				serialPortNameHandle = null;
				//设置默认显示为新扫描的第一个串口，不管在该串口上能否打开串口
				if (serialPortNames.Length > 0)
				{
					// With at least one port found the first one is preselected, e.g. names {COM3,
					// COM5} leave COM3 shown; with none the box stays empty.
					cb_SerialPortID.Text = serialPortNames[0];
				}
			}
		}
		/// <summary>
		/// Toggles the port. If the static port is closed it tries to open it, otherwise it closes
		/// it. Returns false when the port could not be opened.
		/// </summary>
		public  bool OpenSerialPort()
		{
			// The button is disabled for the whole call, and each path below that returns sets it
			// back to enabled.
			btnSerialPortReScan.Enabled = false;
			//如果串口没有打开;需要判断串口是否真实存在
			if (serialPort_port!= null && serialPort_port.IsOpen == false)
			{
				bool isSerialPortNameExist=false;
				btnSerialPortReScan.Text = "串口扫描";
				//如果是手动输入串口名字，且手动输入的串口名字不存在
				if(cbSerialPortManualOpen.Checked==true && tb_serialPortManualName.Text!="")
				{
					// Manual mode needs both the checkbox and a non-empty name; otherwise the
					// scanned combo selection is checked instead.
					isSerialPortNameExist = SerialPortNameHandle.IsSerialPortNameExist(tb_serialPortManualName.Text);
					if(isSerialPortNameExist == false)
					{
						// When the check returns false the name is still copied into the port and
						// the other name fields, and control then reaches the branch that replaces
						// the port and returns false.
						serialPort_port.PortName = tb_serialPortManualName.Text;
						cb_SerialPortID.Text = tb_serialPortManualName.Text;
						tbSeleteComCommName.Text = tb_serialPortManualName.Text;
					}
				}
				//如果是扫描选择的串口名字，且扫描选择的串口名字不存在
				else
				{
					isSerialPortNameExist = SerialPortNameHandle.IsSerialPortNameExist(cb_SerialPortID.Text);
					if(isSerialPortNameExist == false && cb_SerialPortID.Text!="")
					{
						serialPort_port.PortName = cb_SerialPortID.Text;
						tb_serialPortManualName.Text = cb_SerialPortID.Text;
						tbSeleteComCommName.Text = cb_SerialPortID.Text;
					}
				}
				//如果串口名字存在，加载初始化串口参数
				if (isSerialPortNameExist == true)
				{
					try
					{
						//手动输入模式用手动输入的串口名字，否则用扫描选择的串口名字
						serialPort_port.PortName = (cbSerialPortManualOpen.Checked==true && tb_serialPortManualName.Text!="") ? tb_serialPortManualName.Text : cb_SerialPortID.Text;
						// The baud and data-bit text must be numeric. An empty or non-numeric value,
						// like a stop-bit value the port rejects, throws into the catch below.
						serialPort_port.BaudRate = Convert.ToInt32(cb_SerialPortBaudRate.Text);
						// SerialPort accepts 5 to 8 data bits, so choosing 9 makes this setter
						// throw, which lands in the catch and returns false.
						serialPort_port.DataBits = Convert.ToInt16(cb_SerialPortDataBits.Text);
						// Text matching no case, such as the empty text left by ResetText in the
						// designer, keeps the port's previous Parity.
						switch (cb_SerialPortParity.Text)
						{
							case "无":
								serialPort_port.Parity = Parity.None;
								break;
							case "奇校验":
								serialPort_port.Parity = Parity.Odd;
								break;
							case "偶校验":
								serialPort_port.Parity = Parity.Even;
								break;
							case "标志校验":
								serialPort_port.Parity = Parity.Mark;
								break;
							case "空格校验":
								serialPort_port.Parity = Parity.Space;
								break;
							default:
								break;
						}
						// As with parity, unmatched text keeps the previous StopBits value.
						switch (cb_SerialPortStopBits.Text)
						{
							case "0":
								serialPort_port.StopBits =  StopBits.None;
								break;
							case "1":
								serialPort_port.StopBits =  StopBits.One;
								break;
							case "1.5":
								serialPort_port.StopBits =  StopBits.OnePointFive;
								break;
							case "2":
								serialPort_port.StopBits =   StopBits.Two;
								break;
							default:
								break;
						}
						// DTR comes from a checkbox the designer disables, so it stays at its
						// designer state unless changed elsewhere.
						serialPort_port.RtsEnable = cbSerialPortIsRTS.Checked;
						serialPort_port.DtrEnable = cbSerialPortIsDTR.Checked;
						// ReceivedBytesThreshold keeps its default of 1 (Mono throws on setting it). The
						// 50 ms timeouts bound each blocking read or write.
						serialPort_port.ReadTimeout = 50;
						serialPort_port.WriteTimeout = 50;

						
                        // Only PortName_Invalid and COM_Isused always trigger a rescan. Exception
                        // triggers one only in scan mode and only when the port name has
                        // disappeared. Only a port that is open afterwards locks the UI below.
                        COMMHelper.openCOMMStatus status =
                        COMMHelper.openCOMM(serialPort_port, serialPort_port.BaudRate);
                        // Success needs no action here; the IsOpen check after the try decides
                        // whether the UI is locked.
                        if (status == COMMHelper.openCOMMStatus.SUC)
						{
							//串口打开成功
						}
                        else if (status == COMMHelper.openCOMMStatus.Exception)
						{
							//串口打开出现异常
							if(cbSerialPortManualOpen.Checked==false && SerialPortNameHandle.IsSerialPortNameExist(serialPort_port.PortName) == false )
							{
								// The rescan refills the combo and selects its first name, then
								// the UI thread sleeps for the rescan wait time before continuing.
								bu_SerialPortScanStart_Click(null, null);
								System.Threading.Thread.Sleep(WAIT_SERIAL_PORT_RESCAN_STOP_SCAN_TIME);
							}
						}
                        else if (status == COMMHelper.openCOMMStatus.PortName_Invalid)
						{
							//串口打开失败！
							//自动扫描目前，系统可用串口
							bu_SerialPortScanStart_Click(null, null);
							System.Threading.Thread.Sleep(WAIT_SERIAL_PORT_RESCAN_STOP_SCAN_TIME);
						}
						else if(status == COMMHelper.openCOMMStatus.COM_Isused)
						{
							//串口已被其他系统占用
							//自动扫描目前，系统可用串口
							bu_SerialPortScanStart_Click(null, null);
							System.Threading.Thread.Sleep(WAIT_SERIAL_PORT_RESCAN_STOP_SCAN_TIME);
						}
						else
						{
							//没有现实处理，但实际存在上面四种情况之外的情形
						}
					}
					catch (Exception)
					{
						//捕捉异常，确保串口打开失败时不会使程序崩溃
						btnSerialPortReScan.Enabled = true;
						return false;
					}
					//串口没有打开（名字无效、被占用或打开异常）：不锁定界面，可再次打开
					if (serialPort_port.IsOpen == false)
					{
						btnSerialPortReScan.Enabled = true;
						return false;
					}

					//串口打开成功 初始化UI界面
					gb_SerialPortContoller.Enabled = false;
					// The parameter group and scan button are locked, and the main button becomes
					// the close button.
					bu_SerialPortScanStart.Enabled = false;
					// Only the caption changes; OpenSerialPort picks open or close from IsOpen,
					// not from this text.
					btnSerialPortReScan.Text = "串口关闭";
					btnSerialPortReScan.Enabled = true;
				}
				//串口名字不存在
				else 
				{
					// The new instance starts with default settings; it gets the receive handler
					// and is handed on to CommPublic like the first one.
					serialPort_port = new SerialPort();
					// Only the newest form's handler is attached, keeping reception on one handler
					// even after the instance is replaced.
					serialPort_port.DataReceived += receiveHandler;
					CommPublic.serialPort = serialPort_port;
					btnSerialPortReScan.Enabled = true;
					return false;
					
				}
				
			}
			//如果串口已经打开; 关闭串口 
			else
			{
				// Closing unlocks the parameter group and scan button that a successful open
				// disabled.
				gb_SerialPortContoller.Enabled = true;
				bu_SerialPortScanStart.Enabled = true;
				btnSerialPortReScan.Text = "串口扫描";
				btnSerialPortReScan.Enabled = true;
				//执行关闭串口命令
                COMMHelper.closeCOMM(serialPort_port);
                // The two assignments leave CommPublic.serialPort referring to the same port
                // object, now closed.
                CommPublic.serialPort = null;
				CommPublic.serialPort = serialPort_port;
			}
			// Reached only after a successful open or a close; from then on the scan button's
			// Enabled state is set here rather than by the timer.
			timerParamSetControlState.Enabled = false;
			return true;
		}
		/// <summary>
		/// 打开串口
		/// </summary>
		/// <param name="o"></param>
		/// <param name="e"></param>
		void btnSerialPortReScan_Click(object o, EventArgs e)
		{
			// Any false result, whether from a missing name, a rejected setting or a failed open,
			// gives the same message.
			if (OpenSerialPort() == false)
			{
				MessageBox.Show("串口打开失败，请检查串口及其参数！", "提示");
			}
		}

		/// <summary>
		/// 设置选中的串口名称
		/// </summary>
		/// <param name="o"></param>
		/// <param name="e"></param>
		void cbSerialPortIDSelect(object o, EventArgs e)
		{
			// The first space-separated token is taken, e.g. "COM3 USB Serial" becomes "COM3"; a
			// null SelectedItem would throw here.
			string id = cb_SerialPortID.SelectedItem.ToString().Split(' ')[0];
			serialPort_port.PortName = id;
			tbSeleteComCommName.Text = id;
		}
		/// <summary>
		/// 串口接收事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		
		void serialPortReceiveInformationFunction(object sender,System.IO.Ports.SerialDataReceivedEventArgs e)
		{
			
			// Runs on the SerialPort event thread and drains every byte available, so one event
			// can complete several frames or leave a partial one in inList for the next event.
			while (serialPort_port.BytesToRead > 0)
			{
                // Each byte is echoed to the console before framing.
                byte input = (byte)serialPort_port.ReadChar();
                Console.Write("Port:[{0}]", input);
                inList.Add(input);
                #region 形态检查
                if(inList.Count >= 1)
                {
                    // Byte 0 must equal head byte 0; then bytes 1 and 2 must equal head bytes 1
                    // and 2, and byte 3 gives the length. A mismatch clears the whole buffer,
                    // mismatching byte included, so that byte is not retried as a new frame start.
                    if (device.shellPackHead[0] == inList[0])
                    {
                        if (inList.Count == 1)
                        {
                            // Provisional length until byte 3 arrives; it keeps the completion
                            // check below from firing on the first three bytes.
                            expectLength = 7;
                        }
                        if (inList.Count == 2)
                        {
                            if (device.shellPackHead[1] != inList[1])
                            {
                                inList.Clear();
                            }

                        }
                        else if (inList.Count == 3)
                        {
                            if (device.shellPackHead[2] != inList[2])
                                inList.Clear();
                        }
                        else if (inList.Count == 4)
                        {
                            // A length byte below 7 discards the partial frame; the byte value
                            // becomes the number of bytes expected after the first.
                            expectLength = inList[3];
                            if(expectLength > 2053 || expectLength < 7)
                            {
                                inList.Clear();
                            }
                            
                        }
                        // Frame size is length plus one, e.g. length byte 10 completes the frame
                        // at the 11th byte, which is then handed on whole including its header.
                        if (inList.Count == expectLength + 1)
                        {
                            inPacket.AddRange(inList);
                            lock (CommVariable.cmdpackLock)
                            {
                                // The lock keeps this add from overlapping other code that takes
                                // cmdpackLock on the shared list.
                                CommVariable.readlist_recamda.Add(inPacket);
                            }
                            // A new list is needed because the one just added is kept by
                            // readlist_recamda; reusing it would change the stored frame.
                            inPacket = new List<byte>();
                            inList.Clear();
                        }
                    }
                    else
                    {
                        inList.Clear();
                        // A byte that starts no frame is dropped, and the bytes after it are read on.
                        continue;
                    }
                }

                #endregion
			}
		}
		/// <summary>
		/// 发送串口要发送的数据,参数:字节类型数据
		/// </summary>
		/// <param name="data">  ＊表示发送字节数据数组</param>
		/// <returns></returns>
		public static bool port_Send(byte[] data)
		{
			//判断发送数据是否为空
			if(data== null)
			{
				// Null data sends nothing and returns false; an empty array goes on to Write and
				// sends zero bytes.
				return false;
			}
			else
			{
				// Write on a closed port throws, so callers must open the port first; true only
				// means Write returned.
				serialPort_port.Write(data,0,data.Length);
			}
			return true;
		}
		/// <summary>
		/// 单次发送：文本框中的十六进制字节（可用空格分隔）发送至串口
		/// </summary>
		void serialPort_port_sendData(object o ,EventArgs e)
		{
			// Checked first so a closed port gives a message instead of an exception from
			// port_Send.
			if (!serialPort_port.IsOpen)
			{
				MessageBox.Show("串口未打开，请先打开串口！", "提示");
				return;
			}
			// Spaces are removed before parsing, e.g. "AA 55 01" becomes "AA5501", six digits
			// giving three bytes 0xAA, 0x55, 0x01.
			string hex = tb_sDataByManualOpenPort.Text.Replace(" ", "");
			byte[] data = new byte[hex.Length / 2];
			try
			{
				// An odd digit count such as "AA5" is rejected as a whole rather than sending "AA"
				// and dropping the rest.
				if (hex.Length % 2 != 0)
				{
					throw new FormatException();
				}
				for (int i = 0; i < data.Length; i++)
				{
					// Each pair is parsed in base 16; a non-hex pair like "ZZ" throws and shows
					// the format hint.
					data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
				}
			}
			catch (Exception)
			{
				MessageBox.Show("请输入十六进制字节，如：AA 55 01", "提示");
				return;
			}
			port_Send(data);
			// The counter adds up across sends and is shown in lb_sendByteNum.
			sendByteNum += data.Length;
			lb_sendByteNum.Text = sendByteNum.ToString();
		}
		/// <summary>
		/// 三种不同的保存信息
		/// </summary>
		/// <param name="o"></param>
		/// <param name="e"></param>
		void btnInformationSaveClick(object o,EventArgs e)
		{
			// Chooses the action by the clicked button's caption, so the sender must be a Button
			// with one of these three texts.
			switch (((Button)o).Text)
			{
				case "保存串口参数信息":
					//保存设置串口的参数信息，存到ini配置文件中
					if (cb_SerialPortID.Text != "")
					{
						/* 保存串口参数到配置文件
						 * 　串口选择，波特率，数据位，奇偶校验位，停止位
						 */
						gb_SerialPortParam.Enabled = false;
						// Unlike btnSave_Click this also disables the parameter group, sets
						// isSavePara and changes the open button's caption, and it writes with
						// literal section and key names.
						isSavePara = true;
						btnSerialPortReScan.Text = "OK_3";
						serialPortParamSetIni.WriteIni("Serial", "baud", cb_SerialPortBaudRate.Text);
						serialPortParamSetIni.WriteIni("Serial", "dataSize", cb_SerialPortDataBits.Text);
						serialPortParamSetIni.WriteIni("Serial", "parity", cb_SerialPortParity.Text);
						serialPortParamSetIni.WriteIni("Serial", "stopBit", cb_SerialPortStopBits.Text);
						serialPortParamSetIni.WriteIni("Serial", "comName", cb_SerialPortID.Text);
						serialPortParamSetIni.WriteIni("Serial", "manualComName", tb_serialPortManualName.Text);
						serialPortParamSetIni.WriteIni("Serial", "computerName", lbCurSerialPortSelecteName.Text);
						serialPortParamSetIni.WriteIni("Serial", "index", tbSerialPortIndex.Text);
						serialPortParamSetIni.WriteIni("Serial", "selectComName", tbSeleteComCommName.Text);
					}
					
					break;
				case "保存接收字符":
					// The guard compares label text only, so an empty label passes as well.
					if(lb_receiveByteNum.Text!="0"  )
					{
						//执行保存接收数据精细化函数
						
						string path = System.Environment.CurrentDirectory+ "//Data//InformationLog//测试仪串口接收数据";
						//先试看能否打开路径文件，打开失败:(1)没有该文件夹，(2)路径不正确
						if(FileHandle.DirIsExists(path))
						{
							// The saved comName must contain a '\n'; the first one is removed
							// before the name goes into the log file name, and without one Remove
							// throws.
							string serialPortID = serialPortParamSetIni.ReadIni("Serial","comName");
							FileHandle fileHandle = new FileHandle();
							//文件若存在，则并把该log信息归入该log文件中；文件不存在，则创建该日志文件，然后将该log信息归入该log文件中；
							fileHandle.append(path, serialPortID.Remove(serialPortID.IndexOf('\n'),1) + DateTime.Now.ToString("_yy-MM-dd_HH-mm-ss_ms") + ".txt",receiveDataStrings + "\n");
						}
						else
						{
							//没有提示用户自己手动创建该文件夹
							MessageBox.Show("没有找到串口接收字符文件夹,请自己手动查找路径地址并创捷，推荐路径串口接收字符存储路径地址:\n" + path, "提示doge");
						}
						
					}
					else
					{
						MessageBox.Show("没有接收到字符请提前接收到串口字符后保存！", "提示doge");
					}
					break;
				case "保存发送字符":
					if(lb_sendByteNum.Text!="0")
					{
						
						//执行保存发送数据精细化函数
						
						string path = System.Environment.CurrentDirectory+ "//Data//InformationLog//测试仪串口发送字符";
						//先试看能否打开路径文件，打开失败:(1)没有该文件夹，(2)路径不正确
						if(FileHandle.DirIsExists(path))
						{
							// Same port-name handling as the receive log, with a "_" before the
							// time stamp.
							string serialPortID = serialPortParamSetIni.ReadIni("Serial","comName");
							FileHandle fileHandle = new FileHandle();
							//文件若存在，则并把该log信息归入该log文件中；文件不存在，则创建该日志文件，然后将该log信息归入该log文件中；
							fileHandle.append(path, serialPortID.Remove(serialPortID.IndexOf('\n'),1)+"_"+ DateTime.Now.ToString("yy-MM-dd_HH-mm-ss_ms") + ".txt","串口:" + serialPortID +",向测试仪发送命令字符:" + tb_sDataByManualOpenPort.Text);
						}
						else
						{
							//没有提示用户自己手动创建该文件夹
							MessageBox.Show("没有找到串口发送字符文件夹,请自己手动查找路径地址并创捷，推荐路径串口发送字符存储路径地址:\n" + path, "提示doge");
						}
					}
					else
					{
						MessageBox.Show("没有发送字符请提前发送串口字符后保存！", "提示doge");
					}
					break;
				default:
					break;
			}
		}


		/// <summary>
		/// 根据参数区的使能状态设置扫描按钮的使能状态
		/// </summary>
		void timerParamSetControlStateFunction(object o, EventArgs e)
		{
			// Mirrors the parameter group's Enabled state onto the scan button on each tick until
			// OpenSerialPort turns the timer off.
			if(gb_SerialPortContoller.Enabled == true)
			{
				//扫描按钮使能置高
				bu_SerialPortScanStart.Enabled = true;
			}
			else
			{
				//扫描按钮使能置低
				bu_SerialPortScanStart.Enabled = false;
			}
		}
		/// <summary>
		/// Disposes the container owning both timers and the image list, then the form's own
		/// resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		// 串口参数设置界面
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.gb_serialPortInformation = new System.Windows.Forms.GroupBox();
			this.btnSaveParam = new System.Windows.Forms.Button();
			this.tb_sDataByManualOpenPort = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.bu_singleSendCmdToMCUsys = new System.Windows.Forms.Button();
			this.cbSerialPortManualOpen = new System.Windows.Forms.CheckBox();
			this.cbSerialPortIsDTR = new System.Windows.Forms.CheckBox();
			this.tb_serialPortManualName = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.bu_SerialPortScanStart = new System.Windows.Forms.Button();
			this.cbSerialPortIsRTS = new System.Windows.Forms.CheckBox();
			this.cb_SerialPortID = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cb_SerialPortBaudRate = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lbCurSerialPortSelecteName = new System.Windows.Forms.Label();
			this.cb_SerialPortDataBits = new System.Windows.Forms.ComboBox();
			this.cb_SerialPortStopBits = new System.Windows.Forms.ComboBox();
			this.cb_SerialPortParity = new System.Windows.Forms.ComboBox();
			this.gb_SerialPortContoller = new System.Windows.Forms.GroupBox();
			this.tbSerialPortIndex = new System.Windows.Forms.TextBox();
			this.btnSerialPortReScan = new System.Windows.Forms.Button();
			this.gb_SerialPortParam = new System.Windows.Forms.GroupBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.gb_InformationSave = new System.Windows.Forms.GroupBox();
			this.lb_receiveByteNum = new System.Windows.Forms.Label();
			this.lb_sendByteNum = new System.Windows.Forms.Label();
			this.timerParamSetControlState = new System.Windows.Forms.Timer(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.TimerAutoReIniSerialPortSys = new System.Windows.Forms.Timer(this.components);
			this.cbAutoScrollReceiveInfo = new System.Windows.Forms.CheckBox();
			this.tbSeleteComCommName = new System.Windows.Forms.TextBox();
			this.lbSeleteComCommName = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// gb_serialPortInformation
			// 
			this.gb_serialPortInformation.BackColor = System.Drawing.SystemColors.Control;
			this.gb_serialPortInformation.Controls.Add(this.btnSaveParam);
			this.gb_serialPortInformation.Controls.Add(this.tb_sDataByManualOpenPort);
			this.gb_serialPortInformation.Controls.Add(this.label4);
			this.gb_serialPortInformation.Controls.Add(this.bu_singleSendCmdToMCUsys);
			this.gb_serialPortInformation.Controls.Add(this.cbSerialPortManualOpen);
			this.gb_serialPortInformation.Controls.Add(this.cbSerialPortIsDTR);
			this.gb_serialPortInformation.Controls.Add(this.tb_serialPortManualName);
			this.gb_serialPortInformation.Controls.Add(this.label5);
			this.gb_serialPortInformation.Controls.Add(this.bu_SerialPortScanStart);
			this.gb_serialPortInformation.Controls.Add(this.cbSerialPortIsRTS);
			this.gb_serialPortInformation.Controls.Add(this.cb_SerialPortID);
			this.gb_serialPortInformation.Controls.Add(this.label1);
			this.gb_serialPortInformation.Controls.Add(this.cb_SerialPortBaudRate);
			this.gb_serialPortInformation.Controls.Add(this.label2);
			this.gb_serialPortInformation.Controls.Add(this.label3);
			this.gb_serialPortInformation.Controls.Add(this.lbCurSerialPortSelecteName);
			this.gb_serialPortInformation.Controls.Add(this.cb_SerialPortDataBits);
			this.gb_serialPortInformation.Controls.Add(this.cb_SerialPortStopBits);
			this.gb_serialPortInformation.Controls.Add(this.cb_SerialPortParity);
			this.gb_serialPortInformation.Controls.Add(this.gb_SerialPortContoller);
			this.gb_serialPortInformation.Controls.Add(this.btnSerialPortReScan);
			this.gb_serialPortInformation.Controls.Add(this.gb_SerialPortParam);
			this.gb_serialPortInformation.Controls.Add(this.tbSeleteComCommName);
			this.gb_serialPortInformation.Controls.Add(this.lbSeleteComCommName);
			// The empty controller group must not cover the open button added after it.
			this.gb_SerialPortContoller.SendToBack();
			this.gb_serialPortInformation.Location = new System.Drawing.Point(0, 0);
			this.gb_serialPortInformation.Name = "gb_serialPortInformation";
			this.gb_serialPortInformation.Size = new System.Drawing.Size(230, 293);
			this.gb_serialPortInformation.TabIndex = 3;
			this.gb_serialPortInformation.TabStop = false;
			this.gb_serialPortInformation.Text = "串口通讯区";
			// 
			// btnSaveParam
			// 
			this.btnSaveParam.Location = new System.Drawing.Point(119, 150);
			this.btnSaveParam.Name = "btnSaveParam";
			this.btnSaveParam.Size = new System.Drawing.Size(103, 30);
			this.btnSaveParam.TabIndex = 35;
			this.btnSaveParam.Text = "保存串口参数";
			this.btnSaveParam.UseVisualStyleBackColor = true;
			this.btnSaveParam.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// tb_sDataByManualOpenPort
			// 
			this.tb_sDataByManualOpenPort.BackColor = System.Drawing.SystemColors.InactiveCaption;
			this.tb_sDataByManualOpenPort.Location = new System.Drawing.Point(15, 211);
			this.tb_sDataByManualOpenPort.Name = "tb_sDataByManualOpenPort";
			this.tb_sDataByManualOpenPort.Size = new System.Drawing.Size(199, 21);
			this.tb_sDataByManualOpenPort.TabIndex = 32;
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(12, 192);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(201, 16);
			this.label4.TabIndex = 31;
			this.label4.Text = "单次发送命令至测试仪串口";
			// 
			// bu_singleSendCmdToMCUsys
			// 
			this.bu_singleSendCmdToMCUsys.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(120)))), ((int)(((byte)(166)))));
			this.bu_singleSendCmdToMCUsys.ForeColor = System.Drawing.Color.White;
			this.bu_singleSendCmdToMCUsys.Location = new System.Drawing.Point(119, 224);
			this.bu_singleSendCmdToMCUsys.Name = "bu_singleSendCmdToMCUsys";
			this.bu_singleSendCmdToMCUsys.Size = new System.Drawing.Size(103, 40);
			this.bu_singleSendCmdToMCUsys.TabIndex = 30;
			this.bu_singleSendCmdToMCUsys.Text = "单次发送";
			this.bu_singleSendCmdToMCUsys.UseVisualStyleBackColor = false;
			this.bu_singleSendCmdToMCUsys.Click += new System.EventHandler(this.serialPort_port_sendData);
			// 
			// cbSerialPortManualOpen
			// 
			this.cbSerialPortManualOpen.BackColor = System.Drawing.Color.Transparent;
			this.cbSerialPortManualOpen.Location = new System.Drawing.Point(10, 254);
			this.cbSerialPortManualOpen.Name = "cbSerialPortManualOpen";
			this.cbSerialPortManualOpen.Size = new System.Drawing.Size(224, 26);
			this.cbSerialPortManualOpen.TabIndex = 29;
			this.cbSerialPortManualOpen.Text = "扫描不到串口查找待手动输入串口";
			this.cbSerialPortManualOpen.UseVisualStyleBackColor = false;
			// 
			// cbSerialPortIsDTR
			// 
			this.cbSerialPortIsDTR.BackColor = System.Drawing.Color.Gainsboro;
			this.cbSerialPortIsDTR.Enabled = false;
			this.cbSerialPortIsDTR.Location = new System.Drawing.Point(119, 121);
			this.cbSerialPortIsDTR.Name = "cbSerialPortIsDTR";
			this.cbSerialPortIsDTR.Size = new System.Drawing.Size(107, 16);
			this.cbSerialPortIsDTR.TabIndex = 28;
			this.cbSerialPortIsDTR.Text = "DTR有效";
			this.cbSerialPortIsDTR.UseVisualStyleBackColor = false;
			// 
			// tb_serialPortManualName
			// 
			this.tb_serialPortManualName.BackColor = System.Drawing.Color.AliceBlue;
			this.tb_serialPortManualName.Location = new System.Drawing.Point(13, 273);
			this.tb_serialPortManualName.Name = "tb_serialPortManualName";
			this.tb_serialPortManualName.Size = new System.Drawing.Size(199, 21);
			this.tb_serialPortManualName.TabIndex = 11;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(15, 98);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(41, 12);
			this.label5.TabIndex = 10;
			this.label5.Text = "数据位";
			// 
			// bu_SerialPortScanStart
			// 
			this.bu_SerialPortScanStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(120)))), ((int)(((byte)(166)))));
			this.bu_SerialPortScanStart.ForeColor = System.Drawing.Color.White;
			this.bu_SerialPortScanStart.Location = new System.Drawing.Point(119, 14);
			this.bu_SerialPortScanStart.Name = "bu_SerialPortScanStart";
			this.bu_SerialPortScanStart.Size = new System.Drawing.Size(92, 31);
			this.bu_SerialPortScanStart.TabIndex = 7;
			this.bu_SerialPortScanStart.TabStop = false;
			this.bu_SerialPortScanStart.Text = "开始扫描";
			this.bu_SerialPortScanStart.UseVisualStyleBackColor = false;
			this.bu_SerialPortScanStart.Click += new System.EventHandler(this.bu_SerialPortScanStart_Click);
			// 
			// cbSerialPortIsRTS
			// 
			this.cbSerialPortIsRTS.BackColor = System.Drawing.Color.Gainsboro;
			this.cbSerialPortIsRTS.Checked = true;
			this.cbSerialPortIsRTS.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSerialPortIsRTS.Location = new System.Drawing.Point(12, 121);
			this.cbSerialPortIsRTS.Name = "cbSerialPortIsRTS";
			this.cbSerialPortIsRTS.Size = new System.Drawing.Size(98, 16);
			this.cbSerialPortIsRTS.TabIndex = 28;
			this.cbSerialPortIsRTS.Text = "RTS有效";
			this.cbSerialPortIsRTS.UseVisualStyleBackColor = false;
			// 
			// cb_SerialPortID
			// 
			this.cb_SerialPortID.BackColor = System.Drawing.Color.Gainsboro;
			this.cb_SerialPortID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_SerialPortID.Location = new System.Drawing.Point(14, 45);
			this.cb_SerialPortID.Name = "cb_SerialPortID";
			this.cb_SerialPortID.Size = new System.Drawing.Size(198, 20);
			this.cb_SerialPortID.TabIndex = 9;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(15, 71);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 12);
			this.label1.TabIndex = 14;
			this.label1.Text = "波特";
			// 
			// cb_SerialPortBaudRate
			// 
			this.cb_SerialPortBaudRate.BackColor = System.Drawing.Color.Gainsboro;
			this.cb_SerialPortBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_SerialPortBaudRate.Items.AddRange(new object[] {
									"9600",
									"19200",
									"38400",
									"57600",
									"115200",
									"4800",
									"2400",
									"1200"});
			this.cb_SerialPortBaudRate.Location = new System.Drawing.Point(14, 88);
			this.cb_SerialPortBaudRate.MaxDropDownItems = 200;
			this.cb_SerialPortBaudRate.Name = "cb_SerialPortBaudRate";
			this.cb_SerialPortBaudRate.Size = new System.Drawing.Size(96, 20);
			this.cb_SerialPortBaudRate.TabIndex = 8;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 155);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 12);
			this.label2.TabIndex = 15;
			this.label2.Text = "奇偶";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(15, 131);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(29, 12);
			this.label3.TabIndex = 12;
			this.label3.Text = "停止";
			// 
			// lbCurSerialPortSelecteName
			// 
			this.lbCurSerialPortSelecteName.BackColor = System.Drawing.Color.White;
			this.lbCurSerialPortSelecteName.Enabled = false;
			this.lbCurSerialPortSelecteName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(120)))), ((int)(((byte)(166)))));
			this.lbCurSerialPortSelecteName.Location = new System.Drawing.Point(12, 14);
			this.lbCurSerialPortSelecteName.Name = "lbCurSerialPortSelecteName";
			this.lbCurSerialPortSelecteName.Size = new System.Drawing.Size(97, 31);
			this.lbCurSerialPortSelecteName.TabIndex = 33;
			// 
			// cb_SerialPortDataBits
			// 
			this.cb_SerialPortDataBits.BackColor = System.Drawing.Color.Gainsboro;
			this.cb_SerialPortDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_SerialPortDataBits.Items.AddRange(new object[] {
									"8",
									"9",
									"7",
									"6",
									"5"});
			this.cb_SerialPortDataBits.Location = new System.Drawing.Point(15, 112);
			this.cb_SerialPortDataBits.Name = "cb_SerialPortDataBits";
			this.cb_SerialPortDataBits.Size = new System.Drawing.Size(96, 20);
			this.cb_SerialPortDataBits.TabIndex = 12;
			// 
			// cb_SerialPortStopBits
			// 
			this.cb_SerialPortStopBits.BackColor = System.Drawing.Color.Gainsboro;
			this.cb_SerialPortStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_SerialPortStopBits.Items.AddRange(new object[] {
									"1",
									"1.5",
									"2",
									"0"});
			this.cb_SerialPortStopBits.Location = new System.Drawing.Point(15, 146);
			this.cb_SerialPortStopBits.Name = "cb_SerialPortStopBits";
			this.cb_SerialPortStopBits.Size = new System.Drawing.Size(96, 20);
			this.cb_SerialPortStopBits.TabIndex = 11;
			// 
			// cb_SerialPortParity
			// 
			this.cb_SerialPortParity.BackColor = System.Drawing.Color.Gainsboro;
			this.cb_SerialPortParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_SerialPortParity.Items.AddRange(new object[] {
									"偶校验",
									"奇校验",
									"无",
									"标志校验",
									"空格校验"});
			cb_SerialPortParity.ResetText();
			this.cb_SerialPortParity.Location = new System.Drawing.Point(15, 170);
			this.cb_SerialPortParity.Name = "cb_SerialPortParity";
			this.cb_SerialPortParity.Size = new System.Drawing.Size(96, 20);
			this.cb_SerialPortParity.TabIndex = 10;
			// 
			// gb_SerialPortContoller
			// 
			this.gb_SerialPortContoller.Location = new System.Drawing.Point(-25, 0);
			this.gb_SerialPortContoller.Name = "gb_SerialPortContoller";
			this.gb_SerialPortContoller.Size = new System.Drawing.Size(250, 250);
			this.gb_SerialPortContoller.TabIndex = 4;
			this.gb_SerialPortContoller.TabStop = false;
			// 
			// tbSerialPortIndex
			// 
			this.tbSerialPortIndex.BackColor = System.Drawing.Color.LightSteelBlue;
			this.tbSerialPortIndex.Location = new System.Drawing.Point(1021, -55);
			this.tbSerialPortIndex.Name = "tbSerialPortIndex";
			this.tbSerialPortIndex.ReadOnly = true;
			this.tbSerialPortIndex.Size = new System.Drawing.Size(43, 21);
			this.tbSerialPortIndex.TabIndex = 34;
			this.tbSerialPortIndex.Visible = false;
			// 
			// btnSerialPortReScan
			// 
			this.btnSerialPortReScan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(120)))), ((int)(((byte)(166)))));
			this.btnSerialPortReScan.ForeColor = System.Drawing.Color.White;
			this.btnSerialPortReScan.Location = new System.Drawing.Point(119, 49);
			this.btnSerialPortReScan.Name = "btnSerialPortReScan";
			this.btnSerialPortReScan.Size = new System.Drawing.Size(97, 62);
			this.btnSerialPortReScan.TabIndex = 6;
			this.btnSerialPortReScan.TabStop = false;
			this.btnSerialPortReScan.Text = "打开串口";
			this.btnSerialPortReScan.UseVisualStyleBackColor = false;
			this.btnSerialPortReScan.Click += new System.EventHandler(this.btnSerialPortReScan_Click);
			// 
			// gb_SerialPortParam
			// 
			this.gb_SerialPortParam.Location = new System.Drawing.Point(240, 1);
			this.gb_SerialPortParam.Name = "gb_SerialPortParam";
			this.gb_SerialPortParam.Size = new System.Drawing.Size(241, 250);
			this.gb_SerialPortParam.TabIndex = 5;
			this.gb_SerialPortParam.TabStop = false;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(0, 0);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(100, 21);
			this.textBox1.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(200, 100);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// gb_InformationSave
			// 
			this.gb_InformationSave.Location = new System.Drawing.Point(0, 0);
			this.gb_InformationSave.Name = "gb_InformationSave";
			this.gb_InformationSave.Size = new System.Drawing.Size(200, 100);
			this.gb_InformationSave.TabIndex = 0;
			this.gb_InformationSave.TabStop = false;
			// 
			// lb_receiveByteNum
			// 
			this.lb_receiveByteNum.Location = new System.Drawing.Point(0, 0);
			this.lb_receiveByteNum.Name = "lb_receiveByteNum";
			this.lb_receiveByteNum.Size = new System.Drawing.Size(100, 23);
			this.lb_receiveByteNum.TabIndex = 0;
			// 
			// lb_sendByteNum
			// 
			this.lb_sendByteNum.Location = new System.Drawing.Point(0, 0);
			this.lb_sendByteNum.Name = "lb_sendByteNum";
			this.lb_sendByteNum.Size = new System.Drawing.Size(100, 23);
			this.lb_sendByteNum.TabIndex = 0;
			// 
			// timerParamSetControlState
			// 
			this.timerParamSetControlState.Enabled = true;
			this.timerParamSetControlState.Tick += new System.EventHandler(this.timerParamSetControlStateFunction);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.Gainsboro;
			this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Tile;
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(753, 93);
			this.panel2.TabIndex = 16;
			this.panel2.Visible = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Location = new System.Drawing.Point(234, 191);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(411, 365);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 17;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Visible = false;
			// 
			// TimerAutoReIniSerialPortSys
			// 
			this.TimerAutoReIniSerialPortSys.Enabled = true;
			this.TimerAutoReIniSerialPortSys.Interval = 600;
			// 
			// cbAutoScrollReceiveInfo
			// 
			this.cbAutoScrollReceiveInfo.BackColor = System.Drawing.Color.Chartreuse;
			this.cbAutoScrollReceiveInfo.Location = new System.Drawing.Point(984, 338);
			this.cbAutoScrollReceiveInfo.Name = "cbAutoScrollReceiveInfo";
			this.cbAutoScrollReceiveInfo.Size = new System.Drawing.Size(80, 24);
			this.cbAutoScrollReceiveInfo.TabIndex = 19;
			this.cbAutoScrollReceiveInfo.Text = "自动滚动";
			this.cbAutoScrollReceiveInfo.UseVisualStyleBackColor = false;
			this.cbAutoScrollReceiveInfo.Visible = false;
			this.cbAutoScrollReceiveInfo.CheckedChanged += new System.EventHandler(this.cbAutoScrollReceiveInfo_CheckedChanged);
			// 
			// tbSeleteComCommName
			// 
			this.tbSeleteComCommName.BackColor = System.Drawing.Color.LightSteelBlue;
			this.tbSeleteComCommName.Location = new System.Drawing.Point(985, -30);
			this.tbSeleteComCommName.Name = "tbSeleteComCommName";
			this.tbSeleteComCommName.ReadOnly = true;
			this.tbSeleteComCommName.Size = new System.Drawing.Size(79, 21);
			this.tbSeleteComCommName.TabIndex = 34;
			this.tbSeleteComCommName.Visible = false;
			// 
			// lbSeleteComCommName
			// 
			this.lbSeleteComCommName.Location = new System.Drawing.Point(915, -25);
			this.lbSeleteComCommName.Name = "lbSeleteComCommName";
			this.lbSeleteComCommName.Size = new System.Drawing.Size(38, 11);
			this.lbSeleteComCommName.TabIndex = 33;
			this.lbSeleteComCommName.Text = "串名";
			this.lbSeleteComCommName.Visible = false;
			// 
			// Port
			// 
			this.ClientSize = new System.Drawing.Size(232, 300);
			this.Controls.Add(this.cbAutoScrollReceiveInfo);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.gb_serialPortInformation);
			this.Name = "Port";
			this.Text = "串口参数调整界面";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Port_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
			// 加载串口参数内容（先扫描，保存的串口名才能在下拉框中选中）
			bu_SerialPortScanStart_Click(null, null);
			readParamSetIni();
			saveReceiveInfo();

			CommPublic.serialPort = serialPort_port;
			// 静态串口只保留最新串口页的接收处理函数，换下先前页的
			serialPort_port.DataReceived -= receiveHandler;
			receiveHandler = new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPortReceiveInformationFunction);
			serialPort_port.DataReceived += receiveHandler;

		}
		
		#region 基于串口参数界面的初始化函数实现
		/// <summary>
		/// 参数列表界面初始化 初始化串口参数
		/// </summary>
		public void readParamSetIni()
		{
			// Fills the controls from the same nine keys btnSave_Click writes; the port name box
			// can only show a saved name that the preceding scan listed.
			cb_SerialPortBaudRate.Text = serialPortParamSetIni.ReadIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION,SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION_BAUD);
			cb_SerialPortDataBits.Text = serialPortParamSetIni.ReadIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION,SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION_DATASIZE);
			cb_SerialPortParity.Text = serialPortParamSetIni.ReadIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION,SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION_PARITY);
			cb_SerialPortStopBits.Text = serialPortParamSetIni.ReadIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION,SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION_STOPBIT);
			cb_SerialPortID.Text = serialPortParamSetIni.ReadIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION,SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION_COMNAME);
			tb_serialPortManualName.Text = serialPortParamSetIni.ReadIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION,SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION_MANUALCOMNAME);
			lbCurSerialPortSelecteName.Text = serialPortParamSetIni.ReadIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION,SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION_COMPUTERNAME);
			tbSerialPortIndex.Text = serialPortParamSetIni.ReadIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION,SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION_INDEX);
			tbSeleteComCommName.Text = serialPortParamSetIni.ReadIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION,SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION_SELECTECOMNAME);
			// Loading marks the parameters as saved, then makes sure the default server keys
			// exist.
			isSavePara = true;
			// Called after the nine reads, so a missing INI file still gets the two server
			// defaults.
			addParamSetIni();
		}
		/// <summary>
		/// 当配置文件为空的时候，给下面两个文本框赋默认值存到配置文件中
		/// </summary>
		public static void addParamSetIni()
		{
			//主机IP地址默认为：192.168.1.200
			if ((serialPortParamSetIni.ReadIni("Serial", "serverIp")) == null)
			{
				// Default server values are written only when ReadIni returns null for the key, so
				// a value already in the file is kept.
				serialPortParamSetIni.WriteIni("Serial", "serverIp", "192.168.1.200");
			}
			//端口默认值：12345
			if ((serialPortParamSetIni.ReadIni("Serial", "serverPort")) == null)
			{
				// Same rule for the port key: existing entries are never overwritten here.
				serialPortParamSetIni.WriteIni("Serial", "serverPort", "12345");
			}
		}

		/// <summary>
		/// Empty body; InitializeComponent calls it right after readParamSetIni.
		/// </summary>
		public void saveReceiveInfo()
		{
		}
		#endregion
		
		#region 串口参数控制界面控件的响应函数
		/// <summary>
		/// 关闭窗口时关闭串口
		/// </summary>
		void Port_FormClosing(object o, FormClosingEventArgs e)
		{
			//退出当前界面时 关闭串口
			if (serialPort_port != null && serialPort_port.IsOpen == true)
			{
				// Only an open port is closed, and the UI thread then sleeps for the start-scan
				// wait time before the form closes.
				serialPort_port.Close();
				// The wait delays the form's closing by that fixed time each time an open port is
				// closed here.
				System.Threading.Thread.Sleep(WAIT_SERIAL_PORT_RESCAN_START_SCAN_TIME);
			}
		}
		
		/// <summary>
		/// 自动滚动选项选中时设置其背景色
		/// </summary>
		/// <param name="o"></param>
		/// <param name="e"></param>
		void cbAutoScrollReceiveInfo_CheckedChanged(object o, EventArgs e)
		{
			// Unchecking leaves the color as it was; checking sets the same color the designer
			// assigns.
			if(cbAutoScrollReceiveInfo.CheckState==CheckState.Unchecked)
			{
				
			}
			else if(cbAutoScrollReceiveInfo.CheckState==CheckState.Checked)
			{
				// Checked state restores Chartreuse in case other code changed the background.
				cbAutoScrollReceiveInfo.BackColor = Color.Chartreuse;
				
			}
		}
		#endregion
	}
}
