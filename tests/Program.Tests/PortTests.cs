/*
 * Exercises the serial page Port through its controls. Covered are scanning and opening, single
 * manual sends, closing, and failed opens with both a wrong parameter and a listed port that
 * cannot be opened. Also covered are manual port names, receive handler registration and saved
 * parameters. All Port pages share one static SerialPort, serialPort_port, which the Line property
 * reads through reflection. Clicking btnSerialPortReScan, or calling OpenSerialPort, closes an
 * open port and tries to open a closed one. Tests therefore close the port first when an earlier
 * test left it open, and close it again at the end.
 */
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Windows.Forms;
using FENROTRA.User.Tool;
using homepage.View.SERIAL;
using Xunit;

namespace Program.Tests
{
    public class PortTests
    {
        /// <summary>
        /// Reads the static serialPort_port field, the one SerialPort object every Port page uses.
        /// </summary>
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
            // Empties the received list first, so a count of 1 means exactly the answer to this
            // send.
            lock (CommVariable.cmdpackLock) CommVariable.readlist_recamda.Clear();
            // A read request of 4 bytes at 0x0010: the device stand-in answers it.
            UiHelper.Get<TextBox>(port, "tb_sDataByManualOpenPort").Text = "AA 55 01 08 03 00 10 04 1F";
            // The page sends the nine typed hex bytes.
            UiHelper.Click(port, "bu_singleSendCmdToMCUsys");
            Assert.True(UiHelper.WaitFor(() => { lock (CommVariable.cmdpackLock) return CommVariable.readlist_recamda.Count == 1; }));
            // One frame arrives, 13 bytes long.
            Assert.Equal(13, CommVariable.readlist_recamda[0].Count);
            // lb_sendByteNum counts the bytes just sent, here the nine of the request.
            Assert.Equal("9", UiHelper.Get<Label>(port, "lb_sendByteNum").Text);

            // "5G" is not a hex byte, so the page refuses the text with a hint message and sends
            // nothing. The byte count stays at 9.
            UiHelper.Get<TextBox>(port, "tb_sDataByManualOpenPort").Text = "AA 5G";
            Assert.Equal(new[] { "请输入十六进制字节，如：AA 55 01" }, UiHelper.Answering(() => UiHelper.Click(port, "bu_singleSendCmdToMCUsys")));
            Assert.Equal("9", UiHelper.Get<Label>(port, "lb_sendByteNum").Text);

            // With the port open, this button closes it and takes back its scan label.
            UiHelper.Click(port, "btnSerialPortReScan");
            Assert.False(Line.IsOpen);
            Assert.Equal("串口扫描", UiHelper.Get<Button>(port, "btnSerialPortReScan").Text);
        }

        [Fact]
        public void UnknownManualPortNameOpensNothing()
        {
            Port port = new Port();
            port.Show();
            // Closes a port left open by an earlier test, so the click below tries to open one.
            if (Line.IsOpen) port.OpenSerialPort();
            UiHelper.Get<CheckBox>(port, "cbSerialPortManualOpen").Checked = true;
            UiHelper.Get<TextBox>(port, "tb_serialPortManualName").Text = "/dev/ttyNONE";
            Assert.Equal(new[] { "串口打开失败，请检查串口及其参数！" }, UiHelper.Answering(() => UiHelper.Click(port, "btnSerialPortReScan")));
            Assert.False(Line.IsOpen);
            // The failed open still leaves CommPublic.serialPort pointing at the same object as
            // serialPort_port.
            Assert.Same(Line, CommPublic.serialPort);
            Assert.True(UiHelper.Get<Button>(port, "btnSerialPortReScan").Enabled);

            // The replacement port still hands its frames to the page.
            UiHelper.Get<CheckBox>(port, "cbSerialPortManualOpen").Checked = false;
            // Switches back to the listed port with parameters it accepts.
            UiHelper.Get<ComboBox>(port, "cb_SerialPortID").SelectedItem = UiHelper.StandInPort;
            UiHelper.Get<ComboBox>(port, "cb_SerialPortBaudRate").SelectedItem = "9600";
            UiHelper.Get<ComboBox>(port, "cb_SerialPortDataBits").SelectedItem = "8";
            UiHelper.Get<ComboBox>(port, "cb_SerialPortParity").SelectedItem = "无";
            Assert.True(port.OpenSerialPort());
            lock (CommVariable.cmdpackLock) CommVariable.readlist_recamda.Clear();
            // An answer arriving in readlist_recamda shows the receive handler is attached to the
            // current SerialPort object.
            Port.port_Send(new byte[] { 0xAA, 0x55, 0x01, 0x08, 0x03, 0x00, 0x10, 0x04, 0x1F });
            Assert.True(UiHelper.WaitFor(() => { lock (CommVariable.cmdpackLock) return CommVariable.readlist_recamda.Count == 1; }));
            // Closes the port so the next test starts with it shut.
            port.OpenSerialPort();
        }

        [Fact]
        public void ManualModeOpensTheTypedName()
        {
            Port port = new Port();
            port.Show();
            if (Line.IsOpen) port.OpenSerialPort();
            // Clearing the list selection means only the typed name can supply the port name.
            UiHelper.Get<ComboBox>(port, "cb_SerialPortID").SelectedIndex = -1;
            UiHelper.Get<CheckBox>(port, "cbSerialPortManualOpen").Checked = true;
            UiHelper.Get<TextBox>(port, "tb_serialPortManualName").Text = UiHelper.StandInPort;
            UiHelper.Get<ComboBox>(port, "cb_SerialPortBaudRate").SelectedItem = "9600";
            UiHelper.Get<ComboBox>(port, "cb_SerialPortDataBits").SelectedItem = "8";
            UiHelper.Get<ComboBox>(port, "cb_SerialPortParity").SelectedItem = "无";
            UiHelper.Click(port, "btnSerialPortReScan");
            Assert.True(Line.IsOpen);
            Assert.Equal(UiHelper.StandInPort, Line.PortName);
            port.OpenSerialPort();
        }

        [Fact]
        public void FailedOpenTellsTheUserAndLeavesTheSettingsOpen()
        {
            Port port = UiHelper.OpenStandInPort();
            port.OpenSerialPort();
            Button open = UiHelper.Get<Button>(port, "btnSerialPortReScan");
            ComboBox stopBits = UiHelper.Get<ComboBox>(port, "cb_SerialPortStopBits");
            // The port refuses stop bits 0.
            stopBits.SelectedItem = "0";
            // Opening with stop bits "0" fails. The user is told, and the open button stays
            // enabled for another try.
            Assert.Equal(new[] { "串口打开失败，请检查串口及其参数！" }, UiHelper.Answering(() => UiHelper.Click(port, "btnSerialPortReScan")));
            Assert.True(open.Enabled);
            stopBits.SelectedItem = "1";
            // A listed port that does not open, like an unplugged adapter.
            string unplugged = "/dev/ttyUSB99";
            // Creates a symbolic link in /dev that points nowhere, so the name exists for the scan
            // but cannot be opened. The finally block removes it.
            System.Diagnostics.Process.Start("ln", "-sf /nonexistent " + unplugged).WaitForExit();
            try
            {
                UiHelper.Click(port, "bu_SerialPortScanStart");
                UiHelper.Get<ComboBox>(port, "cb_SerialPortID").SelectedItem = unplugged;
                // OpenSerialPort reports the failure by returning false.
                Assert.False(port.OpenSerialPort());
            }
            finally
            {
                File.Delete(unplugged);
            }
            Assert.False(Line.IsOpen);
            // The button text must not switch to its close label, and the parameter group stays
            // enabled for changes.
            Assert.NotEqual("串口关闭", open.Text);
            Assert.True(open.Enabled);
            Assert.True(UiHelper.Get<GroupBox>(port, "gb_SerialPortContoller").Enabled);
        }

        [Fact]
        public void EachNewPageReplacesTheReceiveHandler()
        {
            new Port();
            new Port();
            // Reads the protected Component.Events list of the shared SerialPort to see which
            // handlers are registered.
            EventHandlerList events = (EventHandlerList)typeof(Component)
                .GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Line);
            // The key stored in data_received has exactly one delegate after two pages are built.
            // Each new page therefore removes the earlier page's handler before adding its own.
            Assert.Single(events[UiHelper.Get<object>(Line, "data_received")].GetInvocationList());
        }

        [Fact]
        public void SavedParametersComeBackOnTheNextPage()
        {
            Port port = UiHelper.OpenStandInPort();
            UiHelper.Get<ComboBox>(port, "cb_SerialPortBaudRate").SelectedItem = "19200";
            UiHelper.Get<ComboBox>(port, "cb_SerialPortParity").SelectedItem = "无";
            // btnSaveParam stores the chosen port, baud rate and parity.
            UiHelper.Click(port, "btnSaveParam");
            // A new page, never shown, loads the saved values into its combo boxes.
            Port next = new Port();
            Assert.Equal("19200", UiHelper.Get<ComboBox>(next, "cb_SerialPortBaudRate").Text);
            Assert.Equal("无", UiHelper.Get<ComboBox>(next, "cb_SerialPortParity").Text);
            Assert.Equal(UiHelper.StandInPort, UiHelper.Get<ComboBox>(next, "cb_SerialPortID").Text);
        }
    }
}
