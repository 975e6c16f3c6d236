/*
 * A video-wall device as callers use it: the address and credentials to log in with, its type, its
 * channel count and list, and calls to connect and to make one channel.
 */
using System.Collections.Generic;

namespace DALMELIO.Model.PVGSDK.MutipleDecodeSDK
{
    /// <summary>
    /// A multi-decoder (video wall) device.
    /// </summary>
    public interface MIMultiDecoder
    {
        string IPAddress { get; set; }

        int Port { get; set; }

        string UserName { get; set; }

        string Password { get; set; }

        List<MIMDChannel> MDChannels { get; }

        string MultiDecoderType { get; }

        int ChannelCount { get; set; }

        MIMDChannel CreateMDChannel(int channelID);

        bool ConnectMultiDecoder();
    }
}
