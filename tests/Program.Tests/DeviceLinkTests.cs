/*
 * Sends ParamController block writes and reads over the port that UiHelper.OpenStandInPort opens,
 * then checks what TakeBlock returns. After each request the test polls TakeBlock through
 * UiHelper.WaitFor until an answer for that address arrives. The write's answer is taken before
 * the read is sent. The Queue helper adds frames directly to CommVariable.readlist_recamda, the
 * list that received frames are collected in. This lets the test check which frames TakeBlock
 * accepts without sending anything on the line.
 */
using System;
using System.Collections.Generic;
using FENROTRA.User.Tool;
using homepage.Controller;
using homepage.Controller.Instru;
using homepage.View.SERIAL;
using Xunit;

namespace Program.Tests
{
    public class DeviceLinkTests
    {
        [Fact]
        public void BlockWrittenThenReadBackAcrossFramesThroughStandIn()
        {
            Port port = UiHelper.OpenStandInPort();
            byte[] data = new byte[600];
            // The fixed seed 7 gives the same 600 bytes on every run, so a failure can be
            // repeated.
            new Random(7).NextBytes(data);

            Assert.True(ParamController.WriteBlock(20000, data));
            byte[] written = null;
            // The lambda stores what TakeBlock returned, so the block is not fetched a second time
            // after the wait ends. Here the write's answer is only awaited, not checked.
            Assert.True(UiHelper.WaitFor(() => (written = ParamController.TakeBlock(20000)) != null));
            Assert.True(ParamController.ReadBlock(20000, 600));
            byte[] read = null;
            Assert.True(UiHelper.WaitFor(() => (read = ParamController.TakeBlock(20000)) != null));
            Assert.Equal(data, read);
        }

        [Fact]
        public void PortClosedAndReopenedAtOnceStillFramesEveryAnswer()
        {
            Port port = UiHelper.OpenStandInPort();
            // OpenSerialPort closes a port that is already open, which PortTests also relies on.
            // These two calls therefore close the port and reopen it at once.
            port.OpenSerialPort();
            port.OpenSerialPort();
            byte[] data = new byte[4800];
            new Random(8).NextBytes(data);
            // Three rounds of 4800 bytes each check that the immediate reopen does not upset the
            // framing of any later answer.
            for (int i = 0; i < 3; i++)
            {
                Assert.True(ParamController.WriteBlock(20000, data));
                Assert.True(UiHelper.WaitFor(() => ParamController.TakeBlock(20000) != null));
                Assert.True(ParamController.ReadBlock(20000, 4800));
                byte[] read = null;
                Assert.True(UiHelper.WaitFor(() => (read = ParamController.TakeBlock(20000)) != null));
                Assert.Equal(data, read);
            }
        }

        static void Queue(byte[] frame)
        {
            // Holds CommVariable.cmdpackLock, as the tests do whenever they touch
            // readlist_recamda, and adds a copy of the frame as a new List<byte>.
            lock (CommVariable.cmdpackLock) CommVariable.readlist_recamda.Add(new List<byte>(frame));
        }

        [Fact]
        public void CorruptedOrForeignAnswerIsNotTaken()
        {
            UiHelper.OpenStandInPort();
            // The stand-in does not answer a block that runs past its memory, so only queued frames count.
            Assert.True(ParamController.ReadBlock(65534, 4));
            byte[] data = { 1, 2, 3, 4 };
            // Builds a correct read answer for 65534, then increments its last byte so that only
            // that one byte is wrong.
            byte[] bad = ParamInstru.Build(ParamInstru.CMD_READ, 65534, 4, data, 0);
            bad[bad.Length - 1]++;
            Queue(bad);
            Queue(ParamInstru.Build(ParamInstru.CMD_READ, 65530, 4, data, 0));
            Queue(ParamInstru.Build(ParamInstru.CMD_WRITE, 65534, 4, null, 0));
            // None of the three queued frames is accepted: the damaged one, a read answer for
            // 65530 instead of 65534, and a write answer for the right address.
            Assert.Null(ParamController.TakeBlock(65534));
            Queue(ParamInstru.Build(ParamInstru.CMD_READ, 65534, 4, data, 0));
            // A correct read answer for 65534 carrying the same four bytes is returned as the
            // block's data.
            Assert.Equal(data, ParamController.TakeBlock(65534));
        }

        [Fact]
        public void ClosedPortTellsTheUserAndSendsNothing()
        {
            Port port = UiHelper.OpenStandInPort();
            // Closes the port opened just above, so the write meets a shut port.
            port.OpenSerialPort();
            bool sent = true;
            // Answering returns the texts of the messages shown while the action runs. Exactly one
            // is expected, asking the user to open the port on the serial page first.
            Assert.Equal(new[] { "串口未打开，请先在串口页打开串口！" },
                UiHelper.Answering(() => sent = ParamController.WriteBlock(20000, new byte[8])));
            Assert.False(sent);
            Assert.Null(ParamController.TakeBlock(20000));
        }
    }
}
