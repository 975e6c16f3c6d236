using DALMELIO.Model.ISDK;

namespace DALMELIO.Model.PVGSDK.MutipleDecodeSDK
{
    /// <summary>
    /// One channel (screen) of a video wall, split into windows.
    /// </summary>
    public interface MIMDChannel
    {
        int ChannelID { get; set; }

        int ScreenCount { get; set; }

        int TotleCount { get; }

        MIVideoScreen CreateVideoScreen(int screenID);

        void GetVideoScreenInfo();

        bool CloseAllScreen();
    }
}
