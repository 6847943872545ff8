/*
 * Tests RTU_Time, which holds two groups of timing settings in static arrays indexed 0 and 1. Each
 * group has a start time, a wake mode, an interval, a number of times and up to seven
 * week/hour/minute rows. listtobyte packs both groups into a 110-byte block and bytetolist unpacks
 * it. bytetoclock handles the device clock separately. ClickAndWait joins the messages a button
 * shows and waits until neither transfer flag is set.
 */
using System;
using homepage.View.RTU;
using Xunit;

namespace Program.Tests
{
    public class RTU_TimeTests
    {
        static RTU_Time Open()
        {
            RTU_Time page = new RTU_Time();
            page.Show();
            return page;
        }

        /// <summary>
        /// The two flags are checked together so the wait covers read, write and time adjustment
        /// alike.
        /// </summary>
        static string ClickAndWait(RTU_Time page, string button)
        {
            return string.Join("|", UiHelper.Answering(() =>
            {
                UiHelper.Click(page, button);
                UiHelper.WaitFor(() => RTU_Time.rupdataflag == 0 && RTU_Time.wupdataflag == 0);
            }));
        }

        [Fact]
        public void BothGroupsWrittenComeBackOnReadAfterRestart()
        {
            UiHelper.OpenStandInPort();
            RTU_Time page = Open();
            DateTime cs = new DateTime(2030, 1, 2, 3, 4, 5), ss = new DateTime(2031, 12, 31, 23, 59, 58);
            page.dtpCSStartTime.Value = cs;
            page.dtpSSStartTime.Value = ss;
            page.cboCSWakeMode.SelectedIndex = 1;
            page.txtCSIntervalTime.Text = "65535";
            page.cboCSTimeNum.SelectedIndex = 2;
            page.cboSSTimeNum.SelectedIndex = 7;
            page.cboCSWeekTwo.SelectedIndex = 7;
            page.txtCSHourTwo.Text = "23";
            page.txtSSHourSeven.Text = "6";
            page.txtSSMinuteSeven.Text = "45";
            Assert.Equal("写入成功！", ClickAndWait(page, "btnWrite"));
            page.Close();

            // A block of zeros resets every stored value. The next page then starts from those
            // values, with the interval showing "0".
            RTU_Time.bytetolist(new byte[RTU_Time.regnum]); // a restart: nothing kept
            page = Open();
            Assert.Equal("0", page.txtCSIntervalTime.Text);
            Assert.Equal("读取成功！", ClickAndWait(page, "btnRead"));
            Assert.Equal(new object[] { cs, ss, 1, "65535", 2, 7, 7, "23", "6", "45" }, new object[] {
                page.dtpCSStartTime.Value, page.dtpSSStartTime.Value, page.cboCSWakeMode.SelectedIndex,
                page.txtCSIntervalTime.Text, page.cboCSTimeNum.SelectedIndex, page.cboSSTimeNum.SelectedIndex,
                page.cboCSWeekTwo.SelectedIndex, page.txtCSHourTwo.Text, page.txtSSHourSeven.Text, page.txtSSMinuteSeven.Text });
            page.Close();
        }

        [Fact]
        public void BlockRoundTripsEdgeValuesAndRefusesWrongLength()
        {
            // These are extreme dates for the packing: 1753-01-01 and 9997-12-31 23:59:59.
            RTU_Time.starttime[0] = new DateTime(1753, 1, 1);
            RTU_Time.starttime[1] = new DateTime(9997, 12, 31, 23, 59, 59);
            RTU_Time.interval[0] = 0x1234;
            RTU_Time.wakemode[1] = 255;
            RTU_Time.timenum[1] = 7;
            RTU_Time.times[1, 20] = 255;
            byte[] data = RTU_Time.listtobyte();
            // 0x1234 is stored high byte first at 8–9. The year 9997 = 0x270D of starttime[1] is
            // stored the same way at 55–56.
            Assert.Equal(new byte[] { 0x12, 0x34, 0x27, 0x0D }, new[] { data[8], data[9], data[55], data[56] });

            // An all-zero block is accepted, and its zero start time becomes today's date.
            Assert.True(RTU_Time.bytetolist(new byte[110]));
            Assert.Equal(DateTime.Today, RTU_Time.starttime[1]);
            // Reading the packed block back reproduces it byte for byte.
            Assert.True(RTU_Time.bytetolist(data));
            Assert.Equal(data, RTU_Time.listtobyte());
            Assert.Equal(new DateTime(9997, 12, 31, 23, 59, 59), RTU_Time.starttime[1]);
            // 109 bytes is refused. bytetoclock also refuses 8 bytes.
            Assert.False(RTU_Time.bytetolist(new byte[109]));
            Assert.False(RTU_Time.bytetoclock(new byte[8]));
        }

        [Fact]
        public void EmptyOrNonNumericFieldIsToldAndNothingSent()
        {
            UiHelper.OpenStandInPort();
            RTU_Time page = Open();
            // One time row in the second group enables the hour field tested below.
            page.cboSSTimeNum.SelectedIndex = 1;
            page.txtCSIntervalTime.Text = "77";
            foreach (string bad in new[] { "", "ab" })
            {
                page.txtSSHourOne.Text = bad;
                // The message names the group, the row and the allowed hour range.
                Assert.Equal("发送设置 第1次 时：请填写 0 到 23 的整数！", ClickAndWait(page, "btnWrite"));
                Assert.Equal(0, RTU_Time.wupdataflag);
                // The valid interval "77" was not stored either, so nothing is copied when any
                // field is invalid.
                Assert.NotEqual(77, RTU_Time.interval[0]);
            }
            page.Close();
        }

        [Fact]
        public void NumberOfTimesEnablesThatManyRows()
        {
            RTU_Time page = Open();
            // SelectedIndex equals the number of enabled rows: 3 enables rows one to three only.
            page.cboCSTimeNum.SelectedIndex = 3;
            page.cboSSTimeNum.SelectedIndex = 0;
            Assert.True(page.label60.Enabled && page.cboCSWeekThree.Enabled && page.txtCSMinuteThree.Enabled);
            // Index 0 disables every row, even row one.
            Assert.False(page.txtCSHourFour.Enabled || page.cboCSWeekSeven.Enabled || page.txtSSMinuteOne.Enabled);
            page.cboSSTimeNum.SelectedIndex = 7;
            Assert.True(page.label74.Enabled && page.txtSSMinuteSeven.Enabled);
            page.Close();
        }

        [Fact]
        public void NowTimeFillsStartTimesAndAdjustWritesPcClock()
        {
            UiHelper.OpenStandInPort();
            RTU_Time page = Open();
            UiHelper.Click(page, "btnGetNowTime");
            // btnGetNowTime fills the start times with the current time, accepted within 5
            // seconds.
            Assert.InRange((DateTime.Now - page.dtpSSStartTime.Value).TotalSeconds, 0, 5);
            // btnAdjustTime sends the PC clock to the device, and the clock read back into
            // clocktime must be within 5 seconds of now.
            Assert.StartsWith("校时成功！", ClickAndWait(page, "btnAdjustTime"));
            Assert.InRange((DateTime.Now - RTU_Time.clocktime).TotalSeconds, 0, 5);
            page.Close();
        }
    }
}
