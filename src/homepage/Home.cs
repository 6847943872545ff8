/*
 * Hosts the borderless main window: a menu strip of image buttons above a desktop panel that
 * embeds one settings page at a time. Each page button builds a new page form, disposes whatever
 * the panel held, and shows the new form as a child control. Window location, size, back colour
 * and background image are bound to application settings, restored at start and saved on closing.
 * Dragging the menu strip moves the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;

namespace homepage
{
    /// <summary>
    /// Home 的摘要说明。
    /// </summary>
    public class Home : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each field holds the page its button created most recently; switching pages disposes
        /// that form but leaves the field pointing at it, so check IsDisposed before use.
        /// </summary>
        public homepage.View.DTU.btnDTUParamSet dtu = null;
        public homepage.View.RTU.RTUParamSet rtu = null;
        public homepage.View.SERIAL.Port port = null;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelMenu;
        private System.Windows.Forms.Panel panelDesktop;
        private System.Windows.Forms.Button btn_help;
        private System.Windows.Forms.Button btnRTU;
        private System.Windows.Forms.Button btnDTU;
        private System.Windows.Forms.Button btn_communicat;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.Button btn_minisize;

        /// <summary>
        /// Passing -1 for both sizes asks Windows to trim as much of the process working set as it
        /// can.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);

        public Home()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Home));
            this.panelDesktop = new System.Windows.Forms.Panel();
            this.panelMenu = new System.Windows.Forms.Panel();
            this.btn_close = new System.Windows.Forms.Button();
            this.btn_help = new System.Windows.Forms.Button();
            this.btnRTU = new System.Windows.Forms.Button();
            this.btnDTU = new System.Windows.Forms.Button();
            this.btn_communicat = new System.Windows.Forms.Button();
            this.btn_minisize = new System.Windows.Forms.Button();
            this.panelMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDesktop
            // 
            this.panelDesktop.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDesktop.Location = new System.Drawing.Point(0, 57);
            this.panelDesktop.Name = "panelDesktop";
            this.panelDesktop.Size = new System.Drawing.Size(1060, 543);
            this.panelDesktop.TabIndex = 1;
            // 
            // panelMenu
            // 
            this.panelMenu.BackgroundImage = global::homepage.Properties.Resources.closeBG;
            this.panelMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelMenu.Controls.Add(this.btn_close);
            this.panelMenu.Controls.Add(this.btn_minisize);
            this.panelMenu.Controls.Add(this.btn_help);
            this.panelMenu.Controls.Add(this.btnRTU);
            this.panelMenu.Controls.Add(this.btnDTU);
            this.panelMenu.Controls.Add(this.btn_communicat);
            this.panelMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMenu.Location = new System.Drawing.Point(0, 0);
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Size = new System.Drawing.Size(1060, 57);
            this.panelMenu.TabIndex = 0;
            this.panelMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelMenu_MouseDown);
            this.panelMenu.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelMenu_MouseMove);
            this.panelMenu.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelMenu_MouseUp);
            // 
            // btn_close
            // 
            this.btn_close.BackColor = System.Drawing.Color.Transparent;
            this.btn_close.BackgroundImage = global::homepage.Properties.Resources.close;
            this.btn_close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_close.FlatAppearance.BorderSize = 0;
            this.btn_close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_close.Location = new System.Drawing.Point(1030, 27);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(14, 13);
            this.btn_close.TabIndex = 7;
            this.btn_close.UseVisualStyleBackColor = false;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // btn_help
            // 
            this.btn_help.BackgroundImage = global::homepage.Properties.Resources.help1;
            this.btn_help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_help.FlatAppearance.BorderSize = 0;
            this.btn_help.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_help.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_help.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_help.Location = new System.Drawing.Point(395, 11);
            this.btn_help.Name = "btn_help";
            this.btn_help.Size = new System.Drawing.Size(44, 44);
            this.btn_help.TabIndex = 6;
            this.btn_help.UseVisualStyleBackColor = true;
            this.btn_help.Click += new System.EventHandler(this.btn_help_Click);
            // 
            // btnRTU
            // 
            this.btnRTU.BackgroundImage = global::homepage.Properties.Resources.RTU2;
            this.btnRTU.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRTU.FlatAppearance.BorderSize = 0;
            this.btnRTU.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRTU.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRTU.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRTU.Location = new System.Drawing.Point(336, 11);
            this.btnRTU.Name = "btnRTU";
            this.btnRTU.Size = new System.Drawing.Size(44, 44);
            this.btnRTU.TabIndex = 3;
            this.btnRTU.UseVisualStyleBackColor = true;
            this.btnRTU.Click += new System.EventHandler(this.btnRTU_Click);
            // 
            // btnDTU
            // 
            this.btnDTU.BackgroundImage = global::homepage.Properties.Resources.DTU;
            this.btnDTU.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDTU.FlatAppearance.BorderSize = 0;
            this.btnDTU.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDTU.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDTU.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDTU.Location = new System.Drawing.Point(280, 11);
            this.btnDTU.Name = "btnDTU";
            this.btnDTU.Size = new System.Drawing.Size(44, 44);
            this.btnDTU.TabIndex = 2;
            this.btnDTU.UseVisualStyleBackColor = true;
            this.btnDTU.Click += new System.EventHandler(this.btnDTU_Click);
            // 
            // btn_communicat
            // 
            this.btn_communicat.BackgroundImage = global::homepage.Properties.Resources.commu;
            this.btn_communicat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_communicat.FlatAppearance.BorderSize = 0;
            this.btn_communicat.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_communicat.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_communicat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_communicat.Location = new System.Drawing.Point(222, 11);
            this.btn_communicat.Name = "btn_communicat";
            this.btn_communicat.Size = new System.Drawing.Size(44, 44);
            this.btn_communicat.TabIndex = 1;
            this.btn_communicat.UseVisualStyleBackColor = true;
            this.btn_communicat.Click += new System.EventHandler(this.btn_communicat_Click);
            // 
            // btn_minisize
            // 
            this.btn_minisize.BackColor = System.Drawing.Color.Transparent;
            this.btn_minisize.BackgroundImage = global::homepage.Properties.Resources.mini2;
            this.btn_minisize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_minisize.FlatAppearance.BorderSize = 0;
            this.btn_minisize.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_minisize.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_minisize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_minisize.Location = new System.Drawing.Point(1001, 27);
            this.btn_minisize.Name = "btn_minisize";
            this.btn_minisize.Size = new System.Drawing.Size(14, 13);
            this.btn_minisize.TabIndex = 15;
            this.btn_minisize.UseVisualStyleBackColor = false;
            this.btn_minisize.Click += new System.EventHandler(this.btn_minisize_Click);
            // 
            // Home
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1060, 600);
            this.Controls.Add(this.panelDesktop);
            this.Controls.Add(this.panelMenu);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::homepage.Properties.Settings.Default, "playerLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("Size", global::homepage.Properties.Settings.Default, "playerSize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::homepage.Properties.Settings.Default, "productColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackgroundImage", global::homepage.Properties.Settings.Default, "projectImage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = global::homepage.Properties.Settings.Default.playerLocation;
            this.Name = "Home";
            this.Opacity = 0.99D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "示例科技调试工具";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(152)))), ((int)(((byte)(210)))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Home_FormClosing);
            this.panelMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Forces a full collection and then trims the working set; any exception is swallowed, so
        /// the caller gets no sign of failure.
        /// </summary>
        public static void ClearMemory()
        {
            try
            { GC.Collect(); GC.SuppressFinalize(Application.OpenForms); SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1); }
            catch (Exception) { }
        }

        //拖动菜单栏移动无边框窗口：按下时记下鼠标与窗口左上角的偏移
        private Point mouseOffset;
        /// <summary>
        /// True only between a MouseDown and a MouseUp on the menu strip; MouseMove ignores
        /// movement while it is false.
        /// </summary>
        private bool isDragging = false;
        /// <summary>
        /// Records the cursor's offset from the window's top-left corner in screen coordinates:
        /// with the window at (100, 50) and the cursor at (130, 60) the offset is (30, 10). No
        /// button is checked, so any mouse button starts a drag.
        /// </summary>
        private void panelMenu_MouseDown(object sender, EventArgs e)
        {
            mouseOffset = new Point(Control.MousePosition.X - this.Location.X, Control.MousePosition.Y - this.Location.Y);
            isDragging = true;
        }
        private void panelMenu_MouseMove(object sender, EventArgs e)
        {
            if (isDragging)
            {
                // Keeps that offset fixed: when the cursor moves to (200, 100), the window moves
                // to (170, 90).
                this.Location = new Point(Control.MousePosition.X - mouseOffset.X, Control.MousePosition.Y - mouseOffset.Y);
            }
        }
        private void panelMenu_MouseUp(object sender, EventArgs e)
        {
            isDragging = false;
        }

        //保存绑定的窗口位置与大小，下次启动时恢复
        private void Home_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The bindings use OnPropertyChanged, so the settings object already holds the current
            // values; Save only persists them for the next start.
            global::homepage.Properties.Settings.Default.Save();
        }

        #region 创建xml文件
        public void createXml()
        {
            // A relative path resolves against the current working directory, not the executable's
            // folder, and Save needs that BinRuntime directory to exist.
            string xmlFilePath = "../BinRuntime/param.xml";
            // An existing file is left untouched, even if it lacks some of the sections below.
            if (!System.IO.File.Exists(xmlFilePath))
            {
                XmlDocument doc = new XmlDocument();
                XmlDeclaration xmldecl;
                xmldecl = doc.CreateXmlDeclaration("1.0", "gb2312", null);
                doc.AppendChild(xmldecl);
                // Builds a param root with five sections, DTU, DTUSer, RTU, port and RTUIR, each
                // holding one empty node element.
                XmlElement root = doc.CreateElement("param");
                doc.AppendChild(root);
                #region 添加DTU页数据节点
                XmlElement rootDTU = doc.CreateElement("DTU");
                root.AppendChild(rootDTU);
                XmlNode nodeDTU = doc.CreateElement("node");
                nodeDTU.InnerText = "";
                rootDTU.AppendChild(nodeDTU);
                #endregion
                #region 添加DTU串口页数据节点
                XmlElement rootSer = doc.CreateElement("DTUSer");
                root.AppendChild(rootSer);
                XmlNode nodeSer = doc.CreateElement("node");
                nodeSer.InnerText = "";
                rootSer.AppendChild(nodeSer);
                #endregion
                #region 添加RTU页数据节点
                XmlElement rootRTU = doc.CreateElement("RTU");
                root.AppendChild(rootRTU);
                XmlNode nodeRTU = doc.CreateElement("node");
                nodeRTU.InnerText = "";
                rootRTU.AppendChild(nodeRTU);
                #endregion
                #region 添加串口通讯页节点
                XmlElement rootPort = doc.CreateElement("port");
                root.AppendChild(rootPort);
                XmlNode nodePort = doc.CreateElement("node");
                nodePort.InnerText = "";
                rootPort.AppendChild(nodePort);
                #endregion
                #region 添加红外页数据节点
                XmlElement rootrtuport = doc.CreateElement("RTUIR");
                root.AppendChild(rootrtuport);
                XmlNode noderurport = doc.CreateElement("node");
                noderurport.InnerText = "";
                rootrtuport.AppendChild(noderurport);
                #endregion
                //设置文件路径保存XML文件
                doc.Save(xmlFilePath);
            }
        }
        #endregion

        #region 侧边按钮的点击事件实现代码

        //关闭主窗口
        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //最小化主窗口
        private void btn_minisize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        //跳转至帮助页
        private void btn_help_Click(object sender, EventArgs e)
        {
            // BaseDirectory normally ends with a separator, so the help file is found beside the
            // executable whatever the working directory is.
            string helpFile = AppDomain.CurrentDomain.BaseDirectory + "help/WDJYDL.chm";
            // Mono's shell execute does not hand a document to xdg-open here, so Unix calls it directly.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", "\"" + helpFile + "\"");
            else
                System.Diagnostics.Process.Start(helpFile);
        }
        //跳转至数据通道页
        private void btnDTU_Click(object sender, EventArgs e)
        {
            dtu = new homepage.View.DTU.btnDTUParamSet();
            // A form must stop being top-level before it can be added to another control's
            // Controls collection; adding it first throws.
            dtu.TopLevel = false;
            // Each click builds a fresh page; the previous one is disposed, so only one page is in
            // the panel and no window handles pile up.
            while (this.panelDesktop.Controls.Count > 0) this.panelDesktop.Controls[0].Dispose();  //释放上一页
            // Disposing a child removes it from the panel, which is how the loop above reaches
            // zero, so this Clear finds nothing left.
            this.panelDesktop.Controls.Clear();  //先清空容器再Add                
            this.panelDesktop.Controls.Add(dtu);
            dtu.Show();
        }
        //跳转至RTU参数设置页
        private void btnRTU_Click(object sender, EventArgs e)
        {
            rtu = new homepage.View.RTU.RTUParamSet();
            rtu.TopLevel = false;
            while (this.panelDesktop.Controls.Count > 0) this.panelDesktop.Controls[0].Dispose();  //释放上一页
            this.panelDesktop.Controls.Clear();  //先清空容器再Add                
            this.panelDesktop.Controls.Add(rtu);
            rtu.Show();
        }

        //跳转至串口通信页
        private void btn_communicat_Click(object sender, EventArgs e)
        {
            // The serial page follows the same order as the other two buttons: create the form,
            // clear TopLevel, dispose the old page, add the new one, show it.
            port = new homepage.View.SERIAL.Port();
            port.TopLevel = false;
            while (this.panelDesktop.Controls.Count > 0) this.panelDesktop.Controls[0].Dispose();  //释放上一页
            this.panelDesktop.Controls.Clear();  //先清空容器再Add                
            this.panelDesktop.Controls.Add(port);
            port.Show();
        }
        #endregion
    }
}
