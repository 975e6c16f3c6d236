namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// The stream forms a window can be given. AddStreamCommand picks its body by this value, and
    /// the device reports it back by name in ListStream.
    /// </summary>
    public enum StreamType
    {
        H264,
        H264_1_1,
        H264_1_4,
        H264_16_1,
        H264_25_1,
        H264_4_1,
        HD,
        HD_1_1,
        HD_1_4,
        Preview,
        VOD,
        Record,
        Video,
        decoder,
        pvgdecoder,
        playback,
        pvgplayback,
        bytevod
    }
}
