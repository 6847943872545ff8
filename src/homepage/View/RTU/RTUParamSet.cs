/*
 * Hosts the RTU sub-pages. Each button makes a fresh page form, and ShowPage embeds it in panelRTU
 * in place of the page shown before. Pages such as RTU_Time keep their settings in static fields,
 * so values survive switching away and back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace homepage.View.RTU
{
    /// <summary>
    /// RTU 参数设置页：按钮把各子页打开到下方容器中，一次一页
    /// </summary>
    public class RTUParamSet : Form
    {
        private IContainer components = null;
        private Panel panelRTU;
        private Button btnTime;
        private Button btnTiming;
        private Button btnMessageSet;
        private Button btnModbusMSM;

        public RTUParamSet()
        {
            InitializeComponent();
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
            this.panelRTU = new System.Windows.Forms.Panel();
            this.btnTime = new System.Windows.Forms.Button();
            this.btnTiming = new System.Windows.Forms.Button();
            this.btnMessageSet = new System.Windows.Forms.Button();
            this.btnModbusMSM = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // panelRTU
            // 
            this.panelRTU.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelRTU.Location = new System.Drawing.Point(0, 36);
            this.panelRTU.Name = "panelRTU";
            this.panelRTU.Size = new System.Drawing.Size(1060, 507);
            this.panelRTU.TabIndex = 4;
            // 
            // btnTime
            // 
            this.btnTime.Location = new System.Drawing.Point(8, 5);
            this.btnTime.Name = "btnTime";
            this.btnTime.Size = new System.Drawing.Size(100, 26);
            this.btnTime.TabIndex = 0;
            this.btnTime.Text = "时间设置";
            this.btnTime.Click += new System.EventHandler(this.btnTime_Click);
            // 
            // btnTiming
            // 
            this.btnTiming.Location = new System.Drawing.Point(116, 5);
            this.btnTiming.Name = "btnTiming";
            this.btnTiming.Size = new System.Drawing.Size(100, 26);
            this.btnTiming.TabIndex = 1;
            this.btnTiming.Text = "时控功能";
            this.btnTiming.Click += new System.EventHandler(this.btnTiming_Click);
            // 
            // btnMessageSet
            // 
            this.btnMessageSet.Location = new System.Drawing.Point(224, 5);
            this.btnMessageSet.Name = "btnMessageSet";
            this.btnMessageSet.Size = new System.Drawing.Size(100, 26);
            this.btnMessageSet.TabIndex = 2;
            this.btnMessageSet.Text = "短信设置";
            this.btnMessageSet.Click += new System.EventHandler(this.btnMessageSet_Click);
            // 
            // btnModbusMSM
            // 
            this.btnModbusMSM.Location = new System.Drawing.Point(332, 5);
            this.btnModbusMSM.Name = "btnModbusMSM";
            this.btnModbusMSM.Size = new System.Drawing.Size(100, 26);
            this.btnModbusMSM.TabIndex = 3;
            this.btnModbusMSM.Text = "Modbus主站";
            this.btnModbusMSM.Click += new System.EventHandler(this.btnModbusMSM_Click);
            // 
            // RTUParamSet
            // 
            this.ClientSize = new System.Drawing.Size(1060, 543);
            this.Controls.Add(this.btnTime);
            this.Controls.Add(this.btnTiming);
            this.Controls.Add(this.btnMessageSet);
            this.Controls.Add(this.btnModbusMSM);
            this.Controls.Add(this.panelRTU);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "RTUParamSet";
            this.Text = "RTU参数设置";
            this.ResumeLayout(false);
        }

        //把子页打开到容器中
        private void ShowPage(Form frm)
        {
            // A form must stop being top level before it can be added to a panel.
            frm.TopLevel = false;
            // Clearing first keeps a single page in the panel. The page is shown only after it has
            // been added, so it appears inside the panel.
            this.panelRTU.Controls.Clear();  //先清空容器再Add
            this.panelRTU.Controls.Add(frm);
            frm.Show();
        }

        private void btnTime_Click(object sender, EventArgs e)
        {
            ShowPage(new RTU_Time());
        }

        private void btnTiming_Click(object sender, EventArgs e)
        {
            ShowPage(new RTU_Timing());
        }

        private void btnMessageSet_Click(object sender, EventArgs e)
        {
            ShowPage(new RTU_MessageSet());
        }

        private void btnModbusMSM_Click(object sender, EventArgs e)
        {
            ShowPage(new RTU_ModbusMSM());
        }
    }
}
