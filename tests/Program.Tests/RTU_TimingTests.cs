/*
 * Tests RTU_Timing, whose entries live in the static TimingRecords list of Gateway.DeviceStore.
 * That list is read through reflection here. Pick edits one entry through the page controls and
 * stores it with btnUpdate. bytetolist and listtobyte convert one block of entries with 16-bit
 * values high byte first. Write and read run asynchronously until wupdataflag or rupdataflag
 * returns to 0, and the waits allow up to 30 seconds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using homepage.POJO.RTU;
using homepage.View.RTU;
using Xunit;

namespace Program.Tests
{
    public class RTU_TimingTests
    {
        static List<Timing> Records
        {
            get { return UiHelper.Get<List<Timing>>(typeof(RTU_Timing).Assembly.GetType("Gateway.DeviceStore"), "TimingRecords"); }
        }

        static RTU_Timing Open()
        {
            RTU_Timing page = new RTU_Timing();
            page.Show();
            return page;
        }

        static ComboBox Period(RTU_Timing page)
        {
            return UiHelper.Get<ComboBox>(page, "cboPeriod");
        }

        static void Pick(RTU_Timing page, int k, int period, string box, int hour)
        {
            page.cboId.SelectedIndex = k;
            Period(page).SelectedIndex = period;
            UiHelper.Get<CheckBox>(page, box).Checked = true;
            // 29 February 2000 is a leap day, checked to come back unchanged.
            page.dtpEndTime.Value = new DateTime(2000, 2, 29);
            // Only the hour and minute of this end time are used: hour 9 with minute 59 is stored
            // as 959.
            page.dtpDEndTime4.Value = new DateTime(2000, 1, 1, hour, 59, 0);
            UiHelper.Click(page, "btnUpdate");
        }

        [Fact]
        public void EntriesInTwoBlocksWrittenComeBackAfterRestart()
        {
            UiHelper.OpenStandInPort();
            RTU_Timing page = Open();
            Pick(page, 2, 2, "chkPWM3", 23);
            Pick(page, 120, 3, "chkDPulse8", 7);
            Assert.Equal(new[] { "写入成功！" }, UiHelper.Answering(() =>
            {
                UiHelper.Click(page, "btnWrite");
                Assert.True(UiHelper.WaitFor(() => RTU_Timing.wupdataflag == 0, 30000));
            }));
            page.Close();
            // Clearing the list loses every entry, but the newly opened page refills it with empty
            // entries whose DateType is 0.
            Records.Clear();
            page = Open();
            Assert.Equal(0, Records[120].DateType);
            Assert.Equal(new[] { "读取成功！" }, UiHelper.Answering(() =>
            {
                UiHelper.Click(page, "btnRead");
                Assert.True(UiHelper.WaitFor(() => RTU_Timing.rupdataflag == 0, 30000));
            }));

            page.cboId.SelectedIndex = 120;
            Assert.Equal(3, Period(page).SelectedIndex);
            Assert.True(UiHelper.Get<CheckBox>(page, "chkDPulse8").Checked);
            Assert.Equal("07:59", page.dtpDEndTime4.Value.ToString("HH:mm"));
            // Column 3 shows the time range ending at the chosen 07:59.
            Assert.EndsWith("00:00-07:59", (string)page.dgvView.Rows[120].Cells[3].Value);
            // Column 19 is the box for chkDPulse8.
            Assert.Equal(true, page.dgvView.Rows[120].Cells[19].Value);
            page.cboId.SelectedIndex = 2;
            Assert.Equal(2, Period(page).SelectedIndex);
            Assert.True(UiHelper.Get<CheckBox>(page, "chkPWM3").Checked);
            Assert.Equal("02-29", page.dtpEndTime.Value.ToString("MM-dd"));
            // Column 2 shows the date range from 01-01 to the chosen 02-29, followed by "三".
            Assert.Equal("01-01~02-29 三", page.dgvView.Rows[2].Cells[2].Value);
            page.Close();
        }

        [Fact]
        public void BlockBytesRoundTripHighFirstWrongLengthRefused()
        {
            // The page is built only because listtobyte is an instance method; it is never shown.
            RTU_Timing page = new RTU_Timing();
            Records.Clear();
            // Loading 1024 zeros into block 3 creates that block's entries, starting at index 117.
            Assert.True(RTU_Timing.bytetolist(3, new byte[1024]));
            Records[117].DateType = 0x1234;
            Records[117].Ch = 0x8001;
            Records[155].CloseTime4 = 65535;
            byte[] data = page.listtobyte(3);
            Assert.Equal(1024, data.Length);
            // Entry 117 comes first in block 3: DateType 0x1234 at bytes 0–1 and Ch 0x8001 at
            // bytes 4–5, high byte first.
            Assert.Equal(new byte[] { 0x12, 0x34, 0, 0, 0x80, 0x01 }, new ArraySegment<byte>(data, 0, 6));
            // CloseTime4 = 65535 of entry 155, 38 entries further in, ends up at bytes 1012–1013.
            Assert.Equal(new byte[] { 0xFF, 0xFF, 0 }, new ArraySegment<byte>(data, 1012, 3));

            Records.Clear();
            Assert.True(RTU_Timing.bytetolist(3, data));
            Assert.Equal(0x1234, Records[117].DateType);
            Assert.Equal(0x8001, Records[117].Ch);
            Assert.Equal(65535, Records[155].CloseTime4);
            // bytetolist numbers entries from 1, so index 155 gets ID 156.
            Assert.Equal(156, Records[155].ID);
            Assert.False(RTU_Timing.bytetolist(3, new byte[1023]));
        }

        [Fact]
        public void RowPicksCancelUndoesEmptyRefusedCopyFillsNext()
        {
            Records.Clear();
            RTU_Timing page = Open();
            // Releasing the mouse on row 40 selects entry 40 in cboId.
            UiHelper.Call(page, "dgvView_CellMouseUp", page.dgvView, new DataGridViewCellEventArgs(0, 40));
            Assert.Equal(40, page.cboId.SelectedIndex);
            Period(page).SelectedIndex = 1;
            UiHelper.Click(page, "btnCancel");
            Assert.Equal(0, Period(page).SelectedIndex);

            // With no period selected, btnUpdate refuses and Records[40] keeps DateType 0.
            Period(page).SelectedIndex = -1;
            Assert.Equal(new[] { "请选择编号和时段类型！" }, UiHelper.Answering(() => UiHelper.Click(page, "btnUpdate")));
            Assert.Equal(0, Records[40].DateType);

            Pick(page, 40, 2, "chkYKG", 9);
            UiHelper.Click(page, "btnCopy");
            Assert.Equal(41, page.cboId.SelectedIndex);
            // The copy gets the next ID, 42, along with the same period and channel, and end time
            // 959 from hour 9 and minute 59.
            Assert.Equal(new ushort[] { 42, 2, 1, 959 }, new[] { Records[41].ID, Records[41].DateType, Records[41].Ch, Records[41].CloseTime4 });
            Assert.Equal(true, page.dgvView.Rows[41].Cells[4].Value);
            page.Close();
        }
    }
}
