using System;
using System.Collections.Generic;
using FENROTRA.User.Tool;
using homepage.Controller;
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
            new Random(7).NextBytes(data);

            Assert.True(ParamController.WriteBlock(20000, data));
            byte[] written = null;
            Assert.True(UiHelper.WaitFor(() => (written = ParamController.TakeBlock(20000)) != null));
            Assert.True(ParamController.ReadBlock(20000, 600));
            byte[] read = null;
            Assert.True(UiHelper.WaitFor(() => (read = ParamController.TakeBlock(20000)) != null));
            Assert.Equal(data, read);
        }
    }
}
