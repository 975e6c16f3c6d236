/*
 * One wall window as callers use it: its channel and window IDs, what it shows now and showed
 * last, and whether it is open. It also has calls that put a live encoder, a server recording or a
 * local recording on it, stop it or set a watermark.
 */
using DALMELIO.Model.ISDK.Record;

namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// One window of a video-wall channel.
    /// </summary>
    public interface MIVideoScreen
    {
        int ChannelID { get; set; }

        int ScreenID { get; set; }

        VideoScreenInfo ScreenInfo { get; set; }

        VideoScreenInfo LastScreenInfo { get; set; }

        int Hwnd { get; set; }

        string Description { get; set; }

        bool IsOpenWin { get; set; }

        MIRealTimeControl OpenEncoder(MIEntity encoder, string param);

        MIPlaybackControl OpenServerRecord(MManageServerRecordInfo serverRecordInfo);

        MIPlaybackControl OpenLocalRecord(ILocalRecord localRecord);

        bool StopPlay();

        void SetWatermark(IWatermarkInfo watermark);
    }

    public interface MIVideoWin
    {
    }
}
