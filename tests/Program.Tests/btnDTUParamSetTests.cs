using System.IO;
using System.Windows.Forms;
using FENROTRA.User.Tool;
using homepage.Controller;
using homepage.View.DTU;
using Xunit;

namespace Program.Tests
{
    public class btnDTUParamSetTests
    {
        static btnDTUParamSet Open()
        {
            btnDTUParamSet page = new btnDTUParamSet();
            page.Show();
            return page;
        }

        [Fact]
        public void WrittenAddressComesBackAfterRestartAndRead()
        {
            UiHelper.OpenStandInPort();
            btnDTUParamSet page = Open();
            page.txtServerIp.Text = "10.0.255.7";
            page.txtServerPort.Text = "65535";
            Assert.Contains("写入成功！", UiHelper.Answering(() =>
            {
                UiHelper.Click(page, "btnWrite");
                UiHelper.WaitFor(() => btnDTUParamSet.wupdataflag == 0);
            }));
            page.Close();

            // 重启且配置文件是新的：先显示默认值
            string ini = Application.StartupPath + SerialPortParam._SERIAL_PORT_PARAM_INI_PATH;
            File.WriteAllLines(ini, System.Array.FindAll(File.ReadAllLines(ini), l => !l.StartsWith("server")));
            btnDTUParamSet.serverIp = btnDTUParamSet.serverPort = null;
            page = Open();
            Assert.Equal("192.168.1.200", page.txtServerIp.Text);
            Assert.Equal("12345", page.txtServerPort.Text);

            Assert.Contains("读取成功！", UiHelper.Answering(() =>
            {
                UiHelper.Click(page, "btnRead");
                UiHelper.WaitFor(() => btnDTUParamSet.rupdataflag == 0);
            }));
            Assert.Equal("10.0.255.7", page.txtServerIp.Text);
            Assert.Equal("65535", page.txtServerPort.Text);
            page.Close();
            page = Open();
            Assert.Equal("10.0.255.7", page.txtServerIp.Text);
            page.Close();
        }

        [Fact]
        public void BlockRoundTripsEdgesAndRefusesBadValues()
        {
            byte[] data = btnDTUParamSet.listtobyte(" 255.0.1.255 ", "258");
            Assert.Equal(new byte[] { 255, 0, 1, 255, 1, 2 }, data);
            Assert.True(btnDTUParamSet.bytetolist(data));
            Assert.Equal("255.0.1.255", btnDTUParamSet.serverIp);
            Assert.Equal("258", btnDTUParamSet.serverPort);
            Assert.False(btnDTUParamSet.bytetolist(new byte[5]));
            Assert.False(btnDTUParamSet.bytetolist(null));

            foreach (string ip in new[] { null, "", "1.2.3", "1.2.3.256", "a.b.c.d", "1.2.3.4.5", "1..3.4", "-1.2.3.4" })
                Assert.Null(btnDTUParamSet.listtobyte(ip, "80"));
            foreach (string port in new[] { null, "", "0", "65536", "-1", "12a", "+80" })
                Assert.Null(btnDTUParamSet.listtobyte("1.2.3.4", port));
        }

        [Fact]
        public void BadFieldTellsUserAndSendsNothing()
        {
            btnDTUParamSet page = Open();
            page.txtServerIp.Text = "192.168.1";
            page.txtServerPort.Text = "";
            var texts = UiHelper.Answering(() => UiHelper.Click(page, "btnWrite"));
            Assert.Single(texts);
            Assert.Contains("服务器地址", texts[0]);
            Assert.Equal(0, btnDTUParamSet.wupdataflag);
            Assert.Null(ParamController.TakeBlock(btnDTUParamSet.regstart));
            page.Close();
        }
    }
}
