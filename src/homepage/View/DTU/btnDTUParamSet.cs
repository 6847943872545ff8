/*
 * Lets the user read and write a server address and port kept in a 6-byte device parameter block
 * at 12288. A Read or Write click sends the request through ParamController and sets a flag plus a
 * 100 ms timer. Each tick asks TakeBlock for the finished block, then shows it, stores it in the
 * serial settings INI file and clears the flag. The timer stops once both flags are zero, and the
 * stored INI values are shown again when the form loads.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Net;
using System.Windows.Forms;
using FENROTRA.User.Tool;
using homepage.Controller;
using homepage.View.SERIAL;

namespace homepage.View.DTU
{
    /// <summary>
    /// DTU参数：服务器地址与端口，只作为设备参数区的值保存，不做任何连接
    /// </summary>
    public class btnDTUParamSet : Form
    {
        /// <summary>
        /// 1 while a read (rupdataflag) or a write (wupdataflag) is waiting for its answer, 0
        /// otherwise.
        /// </summary>
        public static ushort rupdataflag = 0;
        public static ushort wupdataflag = 0;
        /// <summary>
        /// 参数区：4 字节 IPv4 地址，2 字节端口（高字节在前）
        /// </summary>
        public static uint regstart = 12288u;
        public static ushort regnum = 6;
        public static string serverIp;
        public static string serverPort;
        private static Library.File.IniFiles serialPortParamSetIni = new Library.File.IniFiles(Application.StartupPath + SerialPortParam._SERIAL_PORT_PARAM_INI_PATH);
        private IContainer components;
        private Timer timer;
        private Label label1;
        private Label label2;
        public TextBox txtServerIp;
        public TextBox txtServerPort;
        public Button btnRead;
        public Button btnWrite;

        public btnDTUParamSet()
        {
            InitializeComponent();
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            Port.addParamSetIni();
            // A missing key gives null, which shows as an empty text box.
            serverIp = serialPortParamSetIni.ReadIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION, "serverIp");
            serverPort = serialPortParamSetIni.ReadIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION, "serverPort");
            txtServerIp.Text = serverIp;
            txtServerPort.Text = serverPort;
        }

        /// <summary>
        /// 地址须为四段十进制的 IPv4，端口 1..65535；不合法时返回 null
        /// </summary>
        public static byte[] listtobyte(string ip, string port)
        {
            IPAddress address;
            ushort p;
            // This is where a null ip is handled: it gives one part and fails the length test
            // before ip.Trim() is reached.
            string[] parts = (ip ?? "").Trim().Split('.');
            byte[] data = new byte[regnum];
            // Four parts are required because IPAddress.TryParse also accepts shorter forms such
            // as a single number. byte.TryParse with NumberStyles.None then rejects signs, spaces
            // and parts over 255.
            if (parts.Length != 4 || !IPAddress.TryParse(ip.Trim(), out address)
                || !ushort.TryParse((port ?? "").Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out p) || p == 0)
            {
                return null;
            }
            for (int i = 0; i < 4; i++)
            {
                if (!byte.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out data[i]))
                {
                    return null;
                }
            }
            data[4] = (byte)(p >> 8);
            data[5] = (byte)p;
            return data;
        }

        public static bool bytetolist(byte[] src)
        {
            if (src == null || src.Length != regnum)
            {
                return false;
            }
            serverIp = src[0] + "." + src[1] + "." + src[2] + "." + src[3];
            // Reverses listtobyte: the bytes 1F 90 give the port "8080".
            serverPort = (src[4] << 8 | src[5]).ToString();
            return true;
        }

        /// <summary>
        /// 读到或写入成功的值显示出来，并存入配置文件，下次打开时显示
        /// </summary>
        private void ShowAndKeep(byte[] src)
        {
            if (!bytetolist(src))
            {
                return;
            }
            serialPortParamSetIni.WriteIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION, "serverIp", serverIp);
            serialPortParamSetIni.WriteIni(SerialPortParam._SERIAL_PORT_PARAM_INI_SECTION, "serverPort", serverPort);
            txtServerIp.Text = serverIp;
            txtServerPort.Text = serverPort;
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            byte[] src;
            // TakeBlock returns null until every frame is answered, so the flag stays set and the
            // next tick tries again.
            if (rupdataflag == 1 && (src = ParamController.TakeBlock(regstart)) != null)
            {
                ShowAndKeep(src);
                rupdataflag = 0;
                MessageBox.Show("读取成功！", "提示");
            }
            if (wupdataflag == 1 && (src = ParamController.TakeBlock(regstart)) != null)
            {
                // For a write, TakeBlock hands back the bytes that were sent, so the form shows
                // and stores what was written.
                ShowAndKeep(src);
                wupdataflag = 0;
                MessageBox.Show("写入成功！", "提示");
            }
            if (rupdataflag == 0 && wupdataflag == 0)
            {
                timer.Enabled = false;
            }
        }

        private void OnReadClick(object sender, EventArgs e)
        {
            // The flag and timer are set only when the request actually went out; ReadBlock has
            // already told the user if the port was closed.
            if (ParamController.ReadBlock(regstart, regnum))
            {
                rupdataflag = 1;
                timer.Enabled = true;
            }
        }

        private void OnWriteClick(object sender, EventArgs e)
        {
            byte[] data = listtobyte(txtServerIp.Text, txtServerPort.Text);
            if (data == null)
            {
                MessageBox.Show("服务器地址须为 IPv4 地址（如 192.168.1.200），端口须为 1~65535 的整数！", "提示");
                return;
            }
            if (ParamController.WriteBlock(regstart, data))
            {
                wupdataflag = 1;
                timer.Enabled = true;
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtServerIp = new System.Windows.Forms.TextBox();
            this.txtServerPort = new System.Windows.Forms.TextBox();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 100;
            this.timer.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 33);
            this.label1.Text = "服务器地址：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 73);
            this.label2.Text = "服务器端口：";
            // 
            // txtServerIp
            // 
            this.txtServerIp.Location = new System.Drawing.Point(140, 30);
            this.txtServerIp.Size = new System.Drawing.Size(160, 21);
            // 
            // txtServerPort
            // 
            this.txtServerPort.Location = new System.Drawing.Point(140, 70);
            this.txtServerPort.Size = new System.Drawing.Size(160, 21);
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(30, 115);
            this.btnRead.Size = new System.Drawing.Size(90, 30);
            this.btnRead.Text = "读取";
            this.btnRead.Click += new System.EventHandler(this.OnReadClick);
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(210, 115);
            this.btnWrite.Size = new System.Drawing.Size(90, 30);
            this.btnWrite.Text = "写入";
            this.btnWrite.Click += new System.EventHandler(this.OnWriteClick);
            // 
            // btnDTUParamSet
            // 
            this.ClientSize = new System.Drawing.Size(340, 170);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtServerIp);
            this.Controls.Add(this.txtServerPort);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnWrite);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Text = "DTU参数设置";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
