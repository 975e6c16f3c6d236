using System;
using DALMELIO.Model.ISDK;

namespace DALMELIO.Model.MDNSDK
{
    /// <summary>
    /// Builds the AddStream JSON body. The StreamType chosen decides both the numeric type sent to
    /// the device and the meaning of each item in infos.
    /// </summary>
    public class AddStreamCommand:CommandBase<AddStreamRelay>
    {
        /// <summary>
        /// Must be set before GenerationJsonString runs, because the switch reads it. The
        /// constructor assigns it first for this reason.
        /// </summary>
        private readonly StreamType _sType;

        #region 大类构造函数

        /// <summary>
        /// 大类构造函数
        /// </summary>
        public AddStreamCommand( StreamType sType , params object[] infos ) : base( true )
        {
            _sType = sType;
            // Called after _sType is assigned. If the two lines were swapped, the switch would see
            // the default enum value.
            _cmdString = GenerationJsonString( infos );
        }

        #endregion

        #region 抽象类

        /// <summary>
        /// 执行Parse命令 返回执行Parse命令的数据类型
        /// </summary>
        /// <returns></returns>
        public override AddStreamRelay ExCommand(MDHttpResponse mdResponse)
        {
            return base.ExCommand(mdResponse);
        }

        #endregion

        #region 各个子类继承重写的方法

        /// <summary>
        /// Generation Json String
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        protected override string GenerationJsonString( params object[] param )
        {
            
            // The indexes into param are fixed for each branch. For the stream branches: 0 screen,
            // 1 window, 2 av, 3 carrierid, 4 streamtype, 5 addr, 6 transfermode, 7 encodetype, 8
            // videoformat, 9 videopackage, 10 maxpackagesize, 11 reserve. If infos is shorter than
            // the branch needs, an IndexOutOfRangeException is thrown. The live camera branch
            // (decoder, pvgdecoder): 0 screen, 1 window, 2 ip, 3 port, 4 username, 5 password, 6
            // object name, 7 substream, 8 title. The server recording branch (playback,
            // pvgplayback): 0 screen, 1 window, 2 ip, 3 port, 4 username, 5 password, 6 av name,
            // 7 stream type, 8 start time, 9 end time, 10 title, 11 vod type. These two send the
            // stream type by name, as the device lists it back.
            switch ( _sType )
            {
                case StreamType.H264:
                    // The simplest form. It needs only screen, window and av (param[0..2]) and
                    // sends type 1.
                    var Rh264 = new { AddStream = new { screen = param[0] , window = param[1] , type = 1 , av = param[2] } };
                    return GenerationJsonString(Rh264);
                case StreamType.H264_1_1:
                case StreamType.H264_1_4:
                case StreamType.H264_16_1:
                // These four variants all send type 8 and need param[0..8]. The ratio in the name
                // does not appear in the body.
                case StreamType.H264_25_1:
                    const int streamType8 = 8;
                    var R8 = new { AddStream = new { av = param[2], carrierid = param[3], streamtype = param[4], addr = param[5], videoformat = param[8], encodetype = param[7], transfermode = param[6], type = streamType8, screen = param[0], window = param[1] } };
                    return GenerationJsonString(R8);
                case StreamType.H264_4_1:
                    const int streamType12 = 12;
                    var R12 = new { AddStream = new { av = param[2], carrierid = param[3], streamtype = param[4], addr = param[5], videoformat = param[8], encodetype = param[7], transfermode = param[6], type = streamType12, screen = param[0], window = param[1] } };
                    return GenerationJsonString(R12);

                case StreamType.HD:
                case StreamType.HD_1_1:
                case StreamType.Preview:
                    // Starts at 4 for HD, then switches to 5 for HD_1_1 or 11 for Preview. This
                    // branch needs param[0..10].
                    int streamType4_5_11 = 4;
                    if ( _sType == StreamType.HD_1_1 ) streamType4_5_11 = 5;
                    if (_sType == StreamType.Preview) streamType4_5_11 = 11;
                    var R4_5_11 = new { AddStream = new { av = param[2], carrierid = param[3], streamtype = param[4], addr = param[5], videoformat = param[8], videopackage = param[9], maxpackagesize = param[10], encodetype = param[7], transfermode = param[6], type = streamType4_5_11, screen = param[0], window = param[1] } };
                    return GenerationJsonString(R4_5_11);
                case StreamType.VOD:
                    // The file playback form uses a different layout: param[0] is the file and
                    // param[1..3] are starttime, limmittime and speed. There are no screen or
                    // window fields.
                    var RVod = new { AddStream = new { type = 6 , file = param[0] , starttime = param[1] , limmittime = param[2] , speed = param[3] } };
                    return GenerationJsonString(RVod);
                case StreamType.Record:
                    // Same layout as VOD, but param[0] is a recording title and type is 7.
                    var RRecord = new { AddStream = new { type = 7 , title = param[0] , starttime = param[1] , limmittime = param[2] , speed = param[3] } };
                    return GenerationJsonString(RRecord);
                case StreamType.Video:
                    const int streamType13 = 13;
                    // Needs all twelve items, param[0..11], because reserve comes from param[11].
                    var R13 = new { AddStream = new { av = param[2], carrierid = param[3], streamtype = param[4], addr = param[5], videoformat = param[8], videopackage = param[9], maxpackagesize = param[10], reserve = param[11], encodetype = param[7], transfermode = param[6], type = streamType13, screen = param[0], window = param[1] } };
                    return GenerationJsonString(R13);

                case StreamType.HD_1_4:
                    const int streamType9 = 9;
                    // Same fields as the Video form, including reserve, but sends type 9.
                    var R9 = new { AddStream = new { av = param[2], carrierid = param[3], streamtype = param[4], addr = param[5], videoformat = param[8], videopackage = param[9], maxpackagesize = param[10], reserve = param[11], encodetype = param[7], transfermode = param[6], type = streamType9, screen = param[0], window = param[1] } };
                    return GenerationJsonString(R9);
                case StreamType.decoder:
                case StreamType.pvgdecoder:
                    // The object name goes out as channel.
                    var RDecoder = new { AddStream = new { screen = param[0], window = param[1], stream = _sType.ToString(), ip = param[2], port = param[3], username = param[4], password = param[5], channel = param[6], substream = param[7], title = param[8] } };
                    return GenerationJsonString(RDecoder);
                case StreamType.playback:
                case StreamType.pvgplayback:
                    // The av name goes out as channel, the stream type as substream and the vod
                    // type (the record's level id) as vodtype.
                    var RPlayback = new { AddStream = new { screen = param[0], window = param[1], stream = _sType.ToString(), ip = param[2], port = param[3], username = param[4], password = param[5], channel = param[6], substream = param[7], begintime = param[8], endtime = param[9], title = param[10], vodtype = param[11] } };
                    return GenerationJsonString(RPlayback);
                default:
                    // Any stream type not listed gives an empty command string, with no exception.
                    return string.Empty;
            }
        }

        #endregion
    }
}
