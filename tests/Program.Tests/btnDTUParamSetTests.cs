/*
 * Tests the DTU parameter page. A written server address survives a restart through a per-test
 * settings file, and a Read refills the fields from the device once that file is gone. The two
 * static helpers turn an address and port into a six-byte block and back, and refuse malformed
 * values. A bad field shows one message and sends nothing.
 */
using System.IO;
using System.Reflection;
using homepage.Controller;
using homepage.View.DTU;
using homepage.View.SERIAL;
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

        /// <summary>Points the serial page and this page at a settings file of the test's own.</summary>
        static void UseIni(object ini)
        {
            // Both classes keep their own static settings field, so both must point at the same
            // file or one page would still use the shared file.
            foreach (System.Type t in new[] { typeof(Port), typeof(btnDTUParamSet) })
                t.GetField("serialPortParamSetIni", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, ini);
        }

        /// <summary>
        /// serverIp and serverPort are static, so a new page could reuse the previous instance's
        /// values; clearing them makes it load the way a fresh start would.
        /// </summary>
        static btnDTUParamSet Restart()
        {
            btnDTUParamSet.serverIp = btnDTUParamSet.serverPort = null;
            return Open();
        }

        [Fact]
        public void WrittenAddressComesBackAfterRestartAndRead()
        {
            UiHelper.OpenStandInPort();
            // The original object is kept so the finally block can restore it for other tests.
            object shared = UiHelper.Get<object>(typeof(Port), "serialPortParamSetIni");
            // The GUID keeps repeated or parallel runs from sharing one file.
            string ini = Path.Combine(Path.GetTempPath(), "dtu-test-" + System.Guid.NewGuid() + ".ini");
            UseIni(new Library.File.IniFiles(ini));
            try
            {
                btnDTUParamSet page = Restart();
                // A new, empty settings file yields these defaults.
                Assert.Equal("192.168.1.200", page.txtServerIp.Text);
                Assert.Equal("12345", page.txtServerPort.Text);
                page.txtServerIp.Text = "10.0.255.7";
                // 65535 is the largest port the encoder accepts.
                page.txtServerPort.Text = "65535";
                Assert.Contains("写入成功！", UiHelper.Answering(() =>
                {
                    UiHelper.Click(page, "btnWrite");
                    // The write finishes on its own, so waiting for the flag inside Answering lets
                    // the success message appear and be dismissed.
                    UiHelper.WaitFor(() => btnDTUParamSet.wupdataflag == 0);
                }));
                page.Close();
                page = Restart();
                Assert.Equal("10.0.255.7", page.txtServerIp.Text);
                page.Close();

                // 新的配置文件：读取取回设备里的值
                File.Delete(ini);
                page = Restart();
                Assert.Contains("读取成功！", UiHelper.Answering(() =>
                {
                    UiHelper.Click(page, "btnRead");
                    UiHelper.WaitFor(() => btnDTUParamSet.rupdataflag == 0);
                }));
                Assert.Equal("10.0.255.7", page.txtServerIp.Text);
                Assert.Equal("65535", page.txtServerPort.Text);
                page.Close();
            }
            finally
            {
                UseIni(shared);
                File.Delete(ini);
            }
        }

        [Fact]
        public void BlockRoundTripsEdgesAndRefusesBadValues()
        {
            byte[] data = btnDTUParamSet.listtobyte(" 255.0.1.255 ", "258");
            // Surrounding spaces are trimmed, and 258 = 1 * 256 + 2 gives the port bytes 1, 2,
            // high byte first.
            Assert.Equal(new byte[] { 255, 0, 1, 255, 1, 2 }, data);
            Assert.True(btnDTUParamSet.bytetolist(data));
            Assert.Equal("255.0.1.255", btnDTUParamSet.serverIp);
            Assert.Equal("258", btnDTUParamSet.serverPort);
            // A block needs six bytes, so five are refused.
            Assert.False(btnDTUParamSet.bytetolist(new byte[5]));
            Assert.False(btnDTUParamSet.bytetolist(null));

            // These fail on part count, a part over 255, letters, an empty part or a sign.
            foreach (string ip in new[] { null, "", "1.2.3", "1.2.3.256", "a.b.c.d", "1.2.3.4.5", "1..3.4", "-1.2.3.4" })
                Assert.Null(btnDTUParamSet.listtobyte(ip, "80"));
            // Ports outside 1 to 65535, with letters or with a sign are refused.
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
            // Both fields are invalid, but only one message naming the server address is shown.
            Assert.Single(texts);
            Assert.Contains("服务器地址", texts[0]);
            Assert.Equal(0, btnDTUParamSet.wupdataflag);
            Assert.Null(ParamController.TakeBlock(btnDTUParamSet.regstart));
            page.Close();
        }
    }
}
