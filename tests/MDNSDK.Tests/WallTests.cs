/*
 * Tests that put live cameras and server recordings on wall windows through MMDChannel, then check
 * what the MDDevice holds by listing streams and reading record state. Camera is a minimal
 * MIEntity that is its own host server, and Listed and Record read one window of screen 0 back
 * from the device. The class shares the ErrorMsgCom collection so its error checks do not
 * interleave with ColourAndErrorTests.
 */
using System;
using System.Linq;
using DALMELIO.Model.Common;
using DALMELIO.Model.ISDK;
using DALMELIO.Model.MDNSDK;
using Xunit;

namespace MDNSDK.Tests
{
    [Collection("ErrorMsgCom")]
    public class WallTests
    {
        /// <summary>
        /// A camera of the caller's, on a server that logs in on the given port.
        /// </summary>
        private sealed class Camera : MIEntity
        {
            public Camera(string name, string objName, int serverPort)
            {
                Name = name;
                ObjName = objName;
                // Each camera is its own host server, logging in on loopback at serverPort; that
                // port is what MDDevice later lists or checks.
                HostServer = this;
                LoginInfo = new MLoginInfo { ServerIP = "127.0.0.1", ServerPort = serverPort, UserName = "op", UserPassword = "pw" };
            }

            public string Name { get; }
            public string ObjName { get; }
            public string Remark => "remark";
            public MIEntity HostServer { get; }
            public MLoginInfo LoginInfo { get; }
        }

        /// <summary>
        /// Fixed reference time for record ranges; listed begin and end times are compared as text
        /// down to milliseconds.
        /// </summary>
        private static readonly DateTime Ten = new DateTime(2026, 3, 1, 10, 0, 0);

        private static ListStreamRInfo Listed(MDClient client, int window)
        {
            // Single throws unless screen 0 has exactly one stream on that window.
            return client.Execute(new GetListStreamCommand()).ListStream.Single(s => s.screen == 0 && s.window == window);
        }

        private static GetRecordRInfo Record(MDClient client, int window)
        {
            // With no stream on the window MDDevice answers code -1 and no GetRecord part, so this
            // would give null.
            return client.Execute(new GetRecordCommand("0", window.ToString())).GetRecord;
        }

        [Fact]
        public void LiveCameraGoesOnTheWindow()
        {
            using (var device = new StandIn())
            {
                MDClient client = device.Client();
                var channel = new MMDChannel(0, client);

                // ObjName 1001(Gate) has the decoderId(camName) form. It is expected to go out as
                // a "decoder" stream with the parameter :1 put after the decoder ID, carrying the
                // camera server's address and port.
                Assert.IsType<MRealTimeControl>(channel.CreateVideoScreen(2).OpenEncoder(new Camera("Gate cam", "1001(Gate)", 2100), ":1"));
                ListStreamRInfo gate = Listed(client, 2);
                Assert.Equal(new[] { "decoder", "1001:1(Gate)", "127.0.0.1" }, new[] { gate.stream, gate.channel, gate.ip });
                Assert.Equal(2100, gate.port);

                // A plain name is expected to go out as "pvgdecoder", with the name unchanged and
                // no parameter added.
                Assert.NotNull(channel.CreateVideoScreen(3).OpenEncoder(new Camera("Yard cam", "yard", 8000), ":1"));
                ListStreamRInfo yard = Listed(client, 3);
                Assert.Equal(new[] { "pvgdecoder", "yard" }, new[] { yard.stream, yard.channel });

                // After the refresh the window is expected to show the camera's Name as title and
                // the listed channel as ChannelName.
                channel.GetVideoScreenInfo();
                MIVideoScreen screen = channel.CreateVideoScreen(2);
                Assert.True(screen.IsOpenWin);
                Assert.Equal("Gate cam", screen.ScreenInfo.Title);
                Assert.Equal("1001:1(Gate)", screen.ScreenInfo.ChannelName);
                Assert.Equal(StreamType.decoder, screen.ScreenInfo.StreamT);
            }
        }

        [Fact]
        public void StreamErrorShowsOnTheWindow()
        {
            using (var device = new StandIn())
            {
                var channel = new MMDChannel(0, device.Client());
                // Port 0 lies outside 1 to 65535, so MDDevice's ListStreamStatus marks that stream
                // -23; port 2100 gives 0.
                channel.CreateVideoScreen(0).OpenEncoder(new Camera("Broken", "1001(Gate)", 0), "");
                channel.CreateVideoScreen(1).OpenEncoder(new Camera("Healthy", "1001(Gate)", 2100), "");

                channel.GetVideoScreenInfo();

                Assert.True(channel.CreateVideoScreen(0).ScreenInfo.IsError);
                // The window's error text is expected to be the camera Name followed by the status
                // code.
                Assert.Equal("Broken: stream error (-23)", channel.CreateVideoScreen(0).ScreenInfo.ErrorMsg);
                Assert.False(channel.CreateVideoScreen(1).ScreenInfo.IsError);
            }
        }

        [Fact]
        public void RefusedStreamLeavesTheDevicesError()
        {
            using (var device = new StandIn())
            {
                // StandIn has screens 0 and 1 only, so MDDevice refuses AddStream on channel 5
                // with -46 and puts the message Wrong coordinates inside the AddStream part.
                MIVideoScreen missing = new MMDChannel(5, device.Client()).CreateVideoScreen(0);
                var camera = new Camera("Gate cam", "gate", 2100);

                // Clearing the shared slot first makes sure the message checked next comes from
                // this call.
                ErrorMsgCom.SetErrorStr(null);
                Assert.Null(missing.OpenEncoder(camera, ""));
                Assert.Equal("Wrong coordinates", ErrorMsgCom.GetErrorStr());

                ErrorMsgCom.SetErrorStr(null);
                Assert.Null(missing.OpenServerRecord(new MManageServerRecordInfo { RelationEncoder = camera, BeginPlayTime = Ten, EndPlayTime = Ten }));
                Assert.Equal("Wrong coordinates", ErrorMsgCom.GetErrorStr());
                // A refused open is expected to leave Description unset.
                Assert.Null(missing.Description);
            }
        }

        [Fact]
        public void StopPlayTakesTheStreamOff()
        {
            using (var device = new StandIn())
            {
                MDClient client = device.Client();
                var channel = new MMDChannel(0, client);
                MIVideoScreen screen = channel.CreateVideoScreen(0);
                screen.OpenEncoder(new Camera("Gate cam", "1001(Gate)", 2100), "");
                MIRealTimeControl live = channel.CreateVideoScreen(1).OpenEncoder(new Camera("Yard cam", "yard", 2100), "");
                channel.GetVideoScreenInfo();
                Assert.True(screen.IsOpenWin);

                // The window's StopPlay and the live control's StopPlay are each expected to take
                // their stream off the device.
                Assert.True(screen.StopPlay());
                Assert.True(live.StopPlay());
                Assert.Empty(client.Execute(new GetListStreamCommand()).ListStream);

                channel.GetVideoScreenInfo();
                // Once refreshed with no stream, the window is expected to be closed, with title
                // and channel name reset.
                Assert.False(screen.IsOpenWin);
                Assert.Null(screen.ScreenInfo.Title);
                Assert.Null(screen.ScreenInfo.ChannelName);
            }
        }

        [Fact]
        public void ServerRecordPlaysOnTheWindow()
        {
            using (var device = new StandIn())
            {
                MDClient client = device.Client();
                // The & in the camera name is expected to cut the listed channel to "gate". The
                // play range goes out as begin and end time, and the whole record range is kept on
                // the time control.
                var record = new MManageServerRecordInfo
                {
                    RelationEncoder = new Camera("Gate cam", "gate&x", 2100),
                    LevelID = 2,
                    BeginPlayTime = Ten,
                    EndPlayTime = Ten.AddHours(1),
                    BeginDateTime = Ten.AddHours(-1),
                    EndDateTime = Ten.AddHours(2)
                };

                var channel = new MMDChannel(0, client);
                var playback = Assert.IsType<MPlaybackControl>(channel.CreateVideoScreen(4).OpenServerRecord(record));

                // MDDevice adds a stream that has a begin time as a paused recording, so status 1
                // shows that opening it also started it playing.
                Assert.Equal(1, Record(client, 4).status);
                channel.GetVideoScreenInfo();
                // Postime counts milliseconds from the begin time. MDDevice moves a playing record
                // by elapsed time times speed / 128, so right after opening at 128 it stays within
                // a minute.
                Assert.InRange(channel.CreateVideoScreen(4).ScreenInfo.Postime, 0, 60000);
                ListStreamRInfo listed = Listed(client, 4);
                Assert.Equal(new[] { "playback", "gate", "2026-03-01 10:00:00.000", "2026-03-01 11:00:00.000" },
                    new[] { listed.stream, listed.channel, listed.begintime, listed.endtime });
                MITimePlayControl time = playback.TimePlayCtrl;
                Assert.Equal(new[] { Ten, Ten.AddHours(1), Ten.AddHours(-1), Ten.AddHours(2) },
                    new[] { time.BeginPlayTime, time.EndPlayTime, time.BeginDateTime, time.EndDateTime });
            }
        }

        [Fact]
        public void PlaybackIsControlledOnTheDevice()
        {
            using (var device = new StandIn())
            {
                MDClient client = device.Client();
                MIVideoScreen screen = new MMDChannel(0, client).CreateVideoScreen(4);
                var record = new MManageServerRecordInfo { RelationEncoder = new Camera("Gate cam", "gate", 8000), BeginPlayTime = Ten, EndPlayTime = Ten.AddHours(1) };
                var playback = (MPlaybackControl)screen.OpenServerRecord(record);
                // This record is expected to list as "pvgplayback", unlike the "playback" of the
                // previous test.
                Assert.Equal("pvgplayback", Listed(client, 4).stream);
                MITimePlayControl time = playback.TimePlayCtrl;

                // MDDevice's normal speed is 128. PlayFast is expected to double it twice (256,
                // then 512), PlayNormal to restore 128 and PlaySlow to halve it to 64.
                Assert.True(time.PlayFast());
                Assert.Equal(256, Record(client, 4).speed);
                time.PlayFast();
                Assert.Equal(512, Record(client, 4).speed);
                time.PlayNormal();
                Assert.Equal(128, Record(client, 4).speed);
                time.PlaySlow();
                Assert.Equal(64, Record(client, 4).speed);
                time.PlayFrame();
                // Status 0 means the record is paused after the frame step, and PlaySpeed 0.5 is
                // the 64 left by PlaySlow, divided by 128.
                Assert.Equal(0, Record(client, 4).status);
                Assert.Equal(0.5, time.PlaySpeed);

                // IsPlay is expected to switch the device between playing (status 1) and paused
                // (status 0).
                time.IsPlay = true;
                Assert.Equal(1, Record(client, 4).status);
                time.IsPlay = false;
                Assert.Equal(0, Record(client, 4).status);

                time.CurrentPlayTime = Ten.AddMinutes(30);
                // While paused MDDevice reports the seek position unchanged; the read-back only
                // has to be no earlier, since time may pass.
                Assert.Equal("2026-03-01 10:30:00.000", Record(client, 4).attime);
                Assert.True(time.CurrentPlayTime >= Ten.AddMinutes(30));

                Assert.True(playback.StopPlay());
                // StopPlay on the playback is expected to remove the stream entirely.
                Assert.Empty(client.Execute(new GetListStreamCommand()).ListStream);

                // Stop(false) on a newly opened record is expected to remove it as well.
                screen.OpenServerRecord(record).TimePlayCtrl.Stop(false);
                Assert.Empty(client.Execute(new GetListStreamCommand()).ListStream);
            }
        }
    }
}
