/*
 * Tests RTU_ModbusMSM, which keeps 150 Modbus polling entries of seven fields in a grid. The
 * entries are moved to and from the device in two blocks through listtobyte and bytetolist. Row
 * and Editors join the grid cells and the editor controls in the same field order, so equal
 * strings mean the editors show that row. Entries are changed through the editors and stored by
 * btnUpdate. Write and read run asynchronously until wupdataflag or rupdataflag is back to 0.
 */
using System.Collections;
using System.Linq;
using homepage.View.RTU;
using Xunit;

namespace Program.Tests
{
    public class RTU_ModbusMSMTests
    {
        static RTU_ModbusMSM Open()
        {
            RTU_ModbusMSM page = new RTU_ModbusMSM();
            page.Show();
            return page;
        }

        static string Row(RTU_ModbusMSM p, int i)
        {
            return string.Join("|", Enumerable.Range(1, 7).Select(c => p.dgvView.Rows[i].Cells[c].Value));
        }

        static string Editors(RTU_ModbusMSM p)
        {
            return string.Join("|", p.cboModbusMSMPort.SelectedItem, p.cboProtStan.SelectedItem, p.cboFunctionCode.SelectedItem,
                p.txtSlaveAddre.Text, p.txtRegisterNum.Text, p.txtHRID.Text, p.txtSFMRD.Text);
        }

        static void Edit(RTU_ModbusMSM p, int id, int port, int prot, int fc, string slave, string reg, string hrid, string sfmrd)
        {
            p.cboId.SelectedIndex = id;
            p.cboModbusMSMPort.SelectedIndex = port;
            p.cboProtStan.SelectedIndex = prot;
            p.cboFunctionCode.SelectedIndex = fc;
            p.txtSlaveAddre.Text = slave;
            p.txtRegisterNum.Text = reg;
            p.txtHRID.Text = hrid;
            p.txtSFMRD.Text = sfmrd;
        }

        [Fact]
        public void EntriesOfBothBlocksWrittenComeBackAfterRestartAndRead()
        {
            UiHelper.OpenStandInPort();
            RTU_ModbusMSM page = Open();
            Edit(page, 0, 1, 1, 2, "247", "65535", "40001", "12");
            UiHelper.Click(page, "btnUpdate");
            // Entry 149 is only edited here, not updated, before btnWrite. The read below still
            // shows these values for it.
            Edit(page, 149, 3, 0, 7, "0", "300", "65535", "0");
            Assert.Contains("写入成功！", UiHelper.Answering(() =>
            {
                UiHelper.Click(page, "btnWrite");
                UiHelper.WaitFor(() => RTU_ModbusMSM.wupdataflag == 0);
            }));

            // Clearing the static Tags list of Gateway.DeviceStore loses every entry, so the new
            // page can only get them back through the read.
            UiHelper.Get<IList>(typeof(RTU_ModbusMSM).Assembly.GetType("Gateway.DeviceStore"), "Tags").Clear();
            page = Open();
            Assert.Contains("读取成功！", UiHelper.Answering(() =>
            {
                UiHelper.Click(page, "btnRead");
                UiHelper.WaitFor(() => RTU_ModbusMSM.rupdataflag == 0);
            }));
            // Selected indexes become their shown values. For example, port index 1 is "串口2",
            // protocol 1 is "Modbus-ASCII" and function code index 2 is "03".
            Assert.Equal("串口2|Modbus-ASCII|03|247|65535|40001|12", Row(page, 0));
            Assert.Equal(Row(page, 0), Editors(page));
            page.cboId.SelectedIndex = 149;
            // Port index 3 shows as "串口4", protocol 0 as "Modbus-RTU" and function code index 7 as
            // "16".
            Assert.Equal("串口4|Modbus-RTU|16|0|300|65535|0", Row(page, 149));
            Assert.Equal(Row(page, 149), Editors(page));
        }

        [Fact]
        public void BlockBytesRoundTripEdgeValuesAndRefuseWrongLength()
        {
            // The source bytes follow a 12-byte pattern. In each group of 12, the last two bytes
            // are 0. The first ten are 0xFF in even groups and run 0–9 in odd groups. For example,
            // p = 13 gives 13 % 24 = 13, not below 12, so byte 13 % 12 = 1.
            byte[] src = new byte[RTU_ModbusMSM.regnum2];
            for (int p = 0; p < src.Length; p++)
                src[p] = p % 12 >= 10 ? (byte)0 : p % 24 < 12 ? (byte)0xFF : (byte)(p % 12);
            Assert.True(RTU_ModbusMSM.bytetolist(2, src));
            // listtobyte reproduces the source exactly, including the zero bytes.
            Assert.Equal(src, RTU_ModbusMSM.listtobyte(2));
            // Block 1 refuses this length because it expects a different size from block 2.
            Assert.False(RTU_ModbusMSM.bytetolist(1, src));
            // One byte short of block 2's size is refused.
            Assert.False(RTU_ModbusMSM.bytetolist(2, new byte[1019]));
        }

        [Fact]
        public void EmptyOrNonNumericFieldTellsUserAndChangesOrSendsNothing()
        {
            RTU_ModbusMSM page = Open();
            page.cboId.SelectedIndex = 3;
            string before = Row(page, 3);
            // An empty, non-numeric or out-of-range slave address must be refused.
            foreach (string bad in new[] { "", "abc", "256" })
            {
                page.txtSlaveAddre.Text = bad;
                var texts = UiHelper.Answering(() =>
                {
                    UiHelper.Click(page, "btnWrite");
                    UiHelper.Click(page, "btnUpdate");
                    UiHelper.Click(page, "btnCopy");
                });
                // Each of the three buttons checks the field first, so all three show the
                // slave-address message.
                Assert.Equal(3, texts.Count(t => t.Contains("从站地址须为0-255的整数")));
                Assert.Equal(0, RTU_ModbusMSM.wupdataflag);
                Assert.Equal(before, Row(page, 3));
                // btnCopy did not move the selection either.
                Assert.Equal(3, page.cboId.SelectedIndex);
            }
        }

        [Fact]
        public void CancelUndoesEditAndCopyFillsNextEntryAcrossBlocks()
        {
            RTU_ModbusMSM page = Open();
            Edit(page, 64, 2, 1, 3, "9", "100", "200", "300");
            UiHelper.Click(page, "btnUpdate");
            // This change is made after the update and is never stored.
            page.txtHRID.Text = "7";
            // btnCancel reloads the editors from the stored entry.
            UiHelper.Click(page, "btnCancel");
            Assert.Equal("200", page.txtHRID.Text);

            // Entry 64 is copied into entry 65, which the test name treats as crossing from the
            // first block to the second.
            UiHelper.Click(page, "btnCopy");
            Assert.Equal(65, page.cboId.SelectedIndex);
            Assert.Equal("串口3|Modbus-ASCII|04|9|100|200|300", Row(page, 65));
            Assert.Equal(Row(page, 65), Editors(page));
            page.cboId.SelectedIndex = 149;
            // Copying from the last entry, 149, is refused with a message.
            Assert.Contains("最后", UiHelper.Answering(() => UiHelper.Click(page, "btnCopy")).Single());
        }
    }
}
