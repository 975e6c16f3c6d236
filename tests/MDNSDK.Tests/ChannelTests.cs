/*
 * xUnit tests that run the client and channel classes against an MDDevice on a loopback port. They
 * check login and its session cookie, how a channel reads and sets its screen split, and how it
 * builds and reuses window objects and clears only its own streams. They also check what the
 * layout and window-count answers report, including -1 for a screen the device lacks.
 */
using System.Linq;
using DALMELIO.Model.ISDK;
using DALMELIO.Model.MDNSDK;
using Xunit;

namespace MDNSDK.Tests
{
    public class ChannelTests
    {
        [Fact]
        public void LoginKeepsTheSessionCookie()
        {
            using (var device = new StandIn())
            {
                MDClient client = device.Client();
                Assert.True(client.IsConnected);
                // StandIn makes two screens by default, and GetScreenCount reports the length of
                // MDDevice's layout array, so 2.
                Assert.Equal(2, client.Execute(new GetScreenCountCommand()).GetScreenCount.count);

                // MDDevice answers a wrong password with code -89 and sets no session cookie, so
                // this client is expected to stay unconnected.
                Assert.False(device.Client("wrong").IsConnected);
                MDClient neverLoggedIn = ClientFactory.CreateClientNotConnect("127.0.0.1", device.Port);
                // Without a session cookie MDDevice runs no command and answers only code -88,
                // which the relay still carries.
                Assert.Equal("-88", neverLoggedIn.Execute(new GetScreenCountCommand()).code);
            }
        }

        [Fact]
        public void ScreenCountReadsAndSetsTheSplit()
        {
            using (var device = new StandIn())
            {
                MDClient client = device.Client();
                var channel = new MMDChannel(0, client);

                // MDDevice starts every screen at 2x2. The test expects the first assignment of 9
                // to leave screen 0 at 2x2 (4 windows) and the repeated one to set 3x3 (9
                // windows).
                channel.ScreenCount = 9;
                Assert.Equal("2x2", client.Execute(new GetLayoutCommand()).GetLayout["0"]);
                Assert.Equal(4, channel.ScreenCount);

                channel.ScreenCount = 9;
                Assert.Equal("3x3", client.Execute(new GetLayoutCommand()).GetLayout["0"]);
                Assert.Equal(9, channel.ScreenCount);
            }
        }

        [Fact]
        public void ChannelBuildsSixteenWindows()
        {
            using (var device = new StandIn())
            {
                MDClient client = device.Client();
                var channel = new MMDChannel(0, client);
                MIVideoScreen held = channel.CreateVideoScreen(3);
                Assert.Equal(3, held.ScreenID);
                // MDDevice accepts windows 0 to 15 only, and the channel is expected to give null
                // for window 16.
                Assert.Null(channel.CreateVideoScreen(16));

                client.Execute(new AddStreamCommand(StreamType.H264, 0, 3, "a"));
                // TotleCount is expected to be 16 although screen 0 is still 2x2, whose
                // GetWindowCount answer is 4. The window asked for earlier is expected back as the
                // same object, now open.
                Assert.Equal(16, channel.TotleCount);
                Assert.Same(held, channel.CreateVideoScreen(3));
                Assert.True(held.IsOpenWin);

                var refused = new MMDChannel(0, device.Client("wrong"));
                // With a refused login the channel is expected to report -1 windows and to fail to
                // close them.
                Assert.Equal(-1, refused.TotleCount);
                Assert.False(refused.CloseAllScreen());
            }
        }

        [Fact]
        public void CloseAllScreenClearsOnlyItsChannel()
        {
            using (var device = new StandIn())
            {
                MDClient client = device.Client();
                client.Execute(new AddStreamCommand(StreamType.H264, 0, 0, "a"));
                client.Execute(new AddStreamCommand(StreamType.H264, 0, 15, "b"));
                client.Execute(new AddStreamCommand(StreamType.H264, 1, 2, "c"));
                var channel = new MMDChannel(0, client);
                Assert.Equal(16, channel.TotleCount);

                Assert.True(channel.CloseAllScreen());

                var left = client.Execute(new GetListStreamCommand()).ListStream;
                // Windows 0 and 15 of screen 0 go and the stream on screen 1 stays; MDDevice lists
                // streams in screen, then window order.
                Assert.Equal(new[] { "1:2" }, left.Select(s => s.screen + ":" + s.window));
            }
        }

        [Fact]
        public void DecoderWithoutClientReportsNothing()
        {
            var decoder = new MMultiDecoder("127.0.0.1", 9, "admin", "secret");
            // No device is started for this decoder; it is expected to report -1 channels and a
            // null channel list.
            Assert.Equal(-1, decoder.ChannelCount);
            Assert.Null(decoder.MDChannels);
        }

        [Fact]
        public void ExecuteReadsLayoutsAndWindowCounts()
        {
            using (var device = new StandIn(3))
            {
                MDClient client = device.Client();
                client.Execute(new SetLayoutCommand("1", "4x4"));

                Assert.Equal(3, client.Execute(new GetScreenCountCommand()).GetScreenCount.count);
                GetLayoutRelay layouts = client.Execute(new GetLayoutCommand());
                // Screen 0 keeps 2x2 (2*2 = 4), screen 1 was set to 4x4 (16), and screen 3 lies
                // past the three screens made here, so -1.
                Assert.Equal(4, layouts.GetMaxWindowCountWithChannel(0));
                Assert.Equal(16, layouts.GetMaxWindowCountWithChannel(1));
                Assert.Equal(-1, layouts.GetMaxWindowCountWithChannel(3));
                GetWindowCountRelay windows = client.Execute(new GetWindowCountCommand());
                Assert.Equal(16, windows.GetWindowCountWithChannel(1));
                Assert.Equal(-1, windows.GetWindowCountWithChannel(3));
            }
        }
    }
}
