/*
 * Interfaces for what a wall window holds once something plays on it. MIRealTimeControl covers a
 * live stream: when it was opened, its sub-controls, a snapshot to a file, pause, stop and two
 * events. MIPlaybackControl ties a recording to its encoder, playback type, server record and time
 * control. The last six interfaces here declare no members.
 */
using System;

namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// Control of a stream playing on a window.
    /// </summary>
    public interface MIRealTimeControl
    {
        DateTime? OpenStreamTime { get; set; }

        MIVideoEffectControl VideoEffectCtrl { get; set; }

        MIVideoVolumeControl VideoVolumeCtrl { get; set; }

        MIStreamInfoControl StreamInfoCtrl { get; set; }

        MIOSD OSD { get; set; }

        MIDGZoom DGZoom { get; set; }

        MIServerOSDControl ServerOSD { get; set; }

        bool Capture(string filename);

        bool StopPlay();

        void PausePlay(bool p);

        event EventHandler RobbedEvent;

        event EventHandler StreamStopEvent;
    }

    public interface MIPlaybackControl
    {
        MIEntity RelationEncoder { get; set; }

        PlaybackTypes PlaybackType { get; set; }

        MManageServerRecordInfo ServerRecordInfo { get; set; }

        MITimePlayControl TimePlayCtrl { get; set; }
    }

    public interface MIVideoVolumeControl
    {
    }

    public interface MIStreamInfoControl
    {
    }

    public interface MIOSD
    {
    }

    public interface MIDGZoom
    {
    }

    public interface MIServerOSDControl
    {
    }

    public interface IWatermarkInfo
    {
    }
}
