/*
 * Interfaces for a recording's timing and a window's colour. MIRecordBaseInfo gives the whole
 * record's time range and level. MITimePlayControl extends it with the range being played, speed,
 * direction, play state and position, and with steps that change speed, step a frame, play
 * backward or stop, each returning a bool. MIVideoEffectControl holds Bright, Constrast,
 * Saturation and Hue with a default and a maximum.
 */
using System;

namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// The time range of a record.
    /// </summary>
    public interface MIRecordBaseInfo
    {
        DateTime BeginDateTime { get; set; }

        DateTime EndDateTime { get; set; }

        int LevelID { get; set; }
    }

    /// <summary>
    /// Time-based control of a playback.
    /// </summary>
    public interface MITimePlayControl : MIRecordBaseInfo
    {
        DateTime BeginPlayTime { get; set; }

        DateTime EndPlayTime { get; set; }

        double PlaySpeed { get; set; }

        bool IsEnd { get; set; }

        bool IsReverse { get; }

        bool ReversePlayMode { get; set; }

        bool IsPlay { get; set; }

        DateTime CurrentPlayTime { get; set; }

        bool IsInFinish { get; set; }

        bool PlayFast();

        bool PlayNormal();

        bool PlaySlow();

        bool PlayFrame();

        bool PlayBackward(bool isRevert);

        bool Stop(bool delay);
    }

    /// <summary>
    /// Colour settings of a window.
    /// </summary>
    public interface MIVideoEffectControl
    {
        int Bright { get; set; }

        int Constrast { get; set; }

        int Saturation { get; set; }

        int Hue { get; set; }

        int EffectDefault { get; set; }

        int EffectMax { get; set; }

        bool IsFrontEnd { get; set; }
    }
}
