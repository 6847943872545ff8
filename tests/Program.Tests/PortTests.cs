using System.IO.Ports;
using System.Windows.Forms;
using FENROTRA.User.Tool;
using homepage.View.SERIAL;
using Xunit;

namespace Program.Tests
{
    public class PortTests
    {
        static SerialPort Line
        {
            get { return UiHelper.Get<SerialPort>(typeof(Port), "serialPort_port"); }
        }

        [Fact]
        public void ScanOpenSingleSendAndClose()
        {
            Port port = UiHelper.OpenStandInPort();
            Assert.Contains(UiHelper.StandInPort, UiHelper.Get<ComboBox>(port, "cb_SerialPortID").Items.Cast<string>());
            Assert.True(Line.IsOpen);
            lock (CommVariable.cmdpackLock) CommVariable.readlist_recamda.Clear();
            // A read request of 4 bytes at 0x0010: the device stand-in answers it.
            UiHelper.Get<TextBox>(port, "tb_sDataByManualOpenPort").Text = "AA 55 01 08 03 00 10 04 1F";
            UiHelper.Click(port, "bu_singleSendCmdToMCUsys");
            Assert.True(UiHelper.WaitFor(() => { lock (CommVariable.cmdpackLock) return CommVariable.readlist_recamda.Count == 1; }));
            Assert.Equal(13, CommVariable.readlist_recamda[0].Count);
            Assert.Equal("9", UiHelper.Get<Label>(port, "lb_sendByteNum").Text);

            UiHelper.Get<TextBox>(port, "tb_sDataByManualOpenPort").Text = "AA 5G";
            Assert.Equal(new[] { "请输入十六进制字节，如：AA 55 01" }, UiHelper.Answering(() => UiHelper.Click(port, "bu_singleSendCmdToMCUsys")));
            Assert.Equal("9", UiHelper.Get<Label>(port, "lb_sendByteNum").Text);

            UiHelper.Click(port, "btnSerialPortReScan");
            Assert.False(Line.IsOpen);
            Assert.Equal("串口扫描", UiHelper.Get<Button>(port, "btnSerialPortReScan").Text);
        }

        [Fact]
        public void UnknownManualPortNameOpensNothing()
        {
            Port port = new Port();
            port.Show();
            if (Line.IsOpen) port.OpenSerialPort();
            UiHelper.Get<CheckBox>(port, "cbSerialPortManualOpen").Checked = true;
            UiHelper.Get<TextBox>(port, "tb_serialPortManualName").Text = "/dev/ttyNONE";
            Assert.True(port.OpenSerialPort());
            Assert.False(Line.IsOpen);
            Assert.Same(Line, CommPublic.serialPort);
        }

        [Fact]
        public void SavedParametersComeBackOnTheNextPage()
        {
            Port port = UiHelper.OpenStandInPort();
            UiHelper.Get<ComboBox>(port, "cb_SerialPortBaudRate").SelectedItem = "19200";
            UiHelper.Get<ComboBox>(port, "cb_SerialPortParity").SelectedItem = "无";
            UiHelper.Click(port, "btnSaveParam");
            Port next = new Port();
            Assert.Equal("19200", UiHelper.Get<ComboBox>(next, "cb_SerialPortBaudRate").Text);
            Assert.Equal("无", UiHelper.Get<ComboBox>(next, "cb_SerialPortParity").Text);
            Assert.Equal(UiHelper.StandInPort, UiHelper.Get<ComboBox>(next, "cb_SerialPortID").Text);
        }
    }
}
