/*
 * Tests the RTU_MessageSet page. It keeps 12 text messages in the static messages array, each at
 * most 85 bytes. listtobyte packs them into one 1024-byte block and bytetolist unpacks it. A
 * message is edited in txtInfo and only stored in messages by btnUpdate. btnWrite and btnRead run
 * asynchronously, and wupdataflag or rupdataflag returns to 0 when they finish.
 */
using System.Linq;
using System.Windows.Forms;
using homepage.View.RTU;
using Xunit;

namespace Program.Tests
{
    public class RTU_MessageSetTests
    {
        // 42 个全角字符 + 1 个 ASCII = 85 字节，正好占满一条
        static readonly string Full = string.Concat(Enumerable.Repeat("水位超高报警！", 6)) + "1";

        /// <summary>
        /// Shows the page so its controls react as they would on screen.
        /// </summary>
        static RTU_MessageSet Open()
        {
            RTU_MessageSet page = new RTU_MessageSet();
            page.Show();
            return page;
        }

        static void Edit(RTU_MessageSet page, int id, string text)
        {
            page.cboId.SelectedIndex = id;
            page.txtInfo.Text = text;
            // btnUpdate stores the text box into messages at the selected index.
            UiHelper.Click(page, "btnUpdate");
        }

        [Fact]
        public void MessagesWrittenAndReadBackThroughStandIn()
        {
            UiHelper.OpenStandInPort();
            RTU_MessageSet page = Open();
            Edit(page, 0, "Pump 1 alarm");
            Edit(page, 11, Full);
            // The wait inside Answering keeps collecting messages until the write finishes and
            // wupdataflag drops to 0.
            Assert.Equal(new[] { "写入成功！" }, UiHelper.Answering(() =>
            {
                UiHelper.Click(page, "btnWrite");
                UiHelper.WaitFor(() => RTU_MessageSet.wupdataflag == 0);
            }));
            page.Close();
            // Empties every message, so the read below can only fill them from the device.
            RTU_MessageSet.messages = new string[12].Select(s => "").ToArray();

            page = Open();
            Assert.Equal(new[] { "读取成功！" }, UiHelper.Answering(() =>
            {
                UiHelper.Click(page, "btnRead");
                UiHelper.WaitFor(() => RTU_MessageSet.rupdataflag == 0);
            }));
            Assert.Equal("Pump 1 alarm", page.txtInfo.Text);
            // Row 0 shows address 2048 beside its message.
            Assert.Equal(new object[] { "2048", "Pump 1 alarm" }, page.dgvView.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            // Row 11 shows 2983 = 2048 + 11 × 85, so messages sit 85 bytes apart.
            Assert.Equal(new object[] { "2983", Full }, page.dgvView.Rows[11].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            page.cboId.SelectedIndex = 11;
            Assert.Equal(Full, page.txtInfo.Text);
            page.Close();
        }

        [Fact]
        public void BlockRoundTripsFullAndEmptyMessagesAndRefusesWrongLength()
        {
            // The list mixes an 85-byte ASCII message, the 85-byte Full, a one-character message
            // and nine empty ones.
            string[] list = new string[12].Select(s => "").ToArray();
            list[0] = new string('a', 85);
            list[1] = Full;
            list[11] = "末";
            RTU_MessageSet.messages = (string[])list.Clone();
            byte[] block = RTU_MessageSet.listtobyte();
            // 12 messages × 85 bytes = 1020 bytes, padded with zeros to 1024.
            Assert.Equal(1024, block.Length);
            Assert.True(block.Skip(1020).All(b => b == 0));
            RTU_MessageSet.messages = new string[12];
            Assert.True(RTU_MessageSet.bytetolist(block));
            // Round-tripping through the block gives back every message exactly, including the
            // empty ones.
            Assert.Equal(list, RTU_MessageSet.messages);
            // A 1023-byte block is refused, and messages keeps its earlier content.
            Assert.False(RTU_MessageSet.bytetolist(new byte[1023]));
            Assert.Equal(list, RTU_MessageSet.messages);
        }

        [Fact]
        public void RemainingCountTooLongTextCancelAndUnsavedEditSendNothing()
        {
            RTU_MessageSet.messages = new string[12].Select(s => "").ToArray();
            RTU_MessageSet page = Open();
            page.cboId.SelectedIndex = 2;
            // An empty message leaves all 85 bytes free.
            Assert.Equal("85", page.lblRemainWordsNum.Text);
            page.txtInfo.Text = "ab中";
            // "ab中" uses 1 + 1 + 2 = 4 bytes, so 85 − 4 = 81 remain.
            Assert.Equal("81", page.lblRemainWordsNum.Text);
            page.txtInfo.Text = Full + "x";
            // Full plus one ASCII byte needs 86 bytes, one more than allowed, so the count goes
            // negative.
            Assert.Equal("-1", page.lblRemainWordsNum.Text);
            // The update is refused with a message about exceeding 85 bytes, and messages[2] stays
            // empty.
            Assert.Contains("超过85字节", UiHelper.Answering(() => UiHelper.Click(page, "btnUpdate")).Single());
            Assert.Equal("", RTU_MessageSet.messages[2]);

            // While the text box holds an edit that btnUpdate has not stored, both write and read
            // are refused with a message, and no transfer starts.
            foreach (string button in new[] { "btnWrite", "btnRead" })
                Assert.Contains("未更新", UiHelper.Answering(() => UiHelper.Click(page, button)).Single());
            Assert.Equal(0, RTU_MessageSet.wupdataflag + RTU_MessageSet.rupdataflag);

            // btnCancel drops the edit and resets the remaining-byte count.
            UiHelper.Click(page, "btnCancel");
            Assert.Equal("", page.txtInfo.Text);
            Assert.Equal("85", page.lblRemainWordsNum.Text);
            page.Close();
        }

        [Fact]
        public void GridEditAndCopyChangeMessages()
        {
            RTU_MessageSet.messages = new string[12].Select(s => "").ToArray();
            RTU_MessageSet page = Open();
            page.cboId.SelectedIndex = 4;
            page.dgvView.Rows[4].Cells[1].Value = "停泵";
            // Ending a grid cell edit copies the new text into txtInfo.
            UiHelper.Call(page, "OnCellEndEdit", page.dgvView, new DataGridViewCellEventArgs(1, 4));
            Assert.Equal("停泵", page.txtInfo.Text);
            // btnCopy copies the selected message into the next entry and moves the selection
            // there.
            UiHelper.Click(page, "btnCopy");
            Assert.Equal(5, page.cboId.SelectedIndex);
            Assert.Equal(new[] { "停泵", "停泵" }, RTU_MessageSet.messages.Skip(4).Take(2));
            Assert.Equal("停泵", page.dgvView.Rows[5].Cells[1].Value);
            page.Close();
        }
    }
}
