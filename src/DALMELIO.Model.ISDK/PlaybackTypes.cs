namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// Where a playback comes from.
    /// </summary>
    public enum PlaybackTypes
    {
        ServerRecord
    }
}
