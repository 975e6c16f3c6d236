    /*
     * Represents one window of a wall channel, addressed by ChannelID and ScreenID, and puts live
     * or recorded video on it through the shared MDClient. OpenEncoder and OpenServerRecord build
     * an AddStreamCommand from the encoder's host login and send it. On a reply with code "0" or
     * no code, they return a control object bound to this window's VideoCell. StopPlay sends the
     * matching delete. Description holds the remark of the video being shown: it is set before
     * each request and cleared when a request fails or the window is stopped.
     */
    using System;
    using System.Collections.Generic;
    using DALMELIO.Model.ISDK;
    using DALMELIO.Model.PVGSDK.MutipleDecodeSDK;
    using DALMELIO.Model.Common;
    using DALMELIO.Model.Utils;
    using DALMELIO.Model.ISDK.Record;
    using System.Linq;
    using log4net;
    

    namespace DALMELIO.Model.MDNSDK
    {
        /// <summary>
        /// 视频窗口类
        /// </summary>
        public class MVideoScreen : MIVideoScreen, MIVideoWin
        {
            private VideoScreenInfo _screenInfo;
            /// <summary>
            /// Carries the window's decoder index and cell index, plus the current operation, times
            /// and source list; the control objects returned by the open methods are built on it.
            /// </summary>
            private readonly VideoCell _videoCell;
            private readonly MDClient _tvWallControl; // 电视墙控制器

            /// <summary>
            /// 构造函数
            /// </summary>
            public MVideoScreen(int channlID, int screenID,MDClient tvWallControl)
            {
                ChannelID = channlID;
                ScreenID = screenID;
                _tvWallControl = tvWallControl;

                // DecodreIndex is the channel and CellIndex the window; every command from this
                // window addresses this pair.
                _videoCell = new VideoCell
                {
                    CellIndex = ScreenID,
                    DecodreIndex = ChannelID
                };

                // Starts with no error, so a fresh window shows no error until a refresh of its
                // channel says otherwise.
                ScreenInfo = new VideoScreenInfo{IsError = false};
                LastScreenInfo = new VideoScreenInfo();
            }

            #region MIVideoScreen 属性
            /// <summary>
            /// 视频窗口所属的视频通道ID
            /// </summary>
            public int ChannelID
            {
                get;
                set;
            }

            /// <summary>
            /// 视频窗口所属的视频通道的桌面ID
            /// </summary>
            public int ScreenID
            {
                get;
                set;
            }

            /// <summary>
            /// 视频窗口的视频信息
            /// </summary>
            public VideoScreenInfo ScreenInfo
            {
                get
                {
                    return _screenInfo;
                }
                set
                {
                    _screenInfo = value;
                }
            }

            /// <summary>
            /// 视频窗口上一个视频信息
            /// </summary>
            public VideoScreenInfo LastScreenInfo
            {
                get;
                set;
            }

            /// <summary>
            /// 返回窗口句柄
            /// </summary>
            public int Hwnd { get; set; }

            public string Description { get; set; }

            public bool IsOpenWin { get; set; }
            #endregion


            #region MIVideoScreen 方法
            /// <summary>
            /// 打开编码器摄像头视频
            /// </summary>
            /// <param name="encoder">编码器摄像头实体</param>
            /// <returns>摄像头实况接口</returns>
            public MIRealTimeControl OpenEncoder(MIEntity encoder, string param)
            {
                // Without a connection nothing is sent, null is returned and Description is not
                // touched.
                if (!IsWallControlCreated(_tvWallControl))
                {
                    return null;
                }
                
                try
                {
                    // The description is set before the request; ClearDescription clears it again
                    // if the request fails.
                    Description = encoder.Remark;

                    string objname = encoder.ObjName;
                    string camname = string.Empty, decoderid = string.Empty;
                    // When IsBizCamera recognizes the encoder name, the name sent becomes the
                    // decoder ID, then param, then the camera name in brackets. For example,
                    // decoder ID "12", param "_1" and camera "Gate" give "12_1(Gate)". Other names
                    // are sent unchanged.
                    if (HandleStringHelper.IsBizCamera(encoder.ObjName, ref camname, ref decoderid))
                    {
                        objname = decoderid + param + "(" + camname + ")";
                    }

                    MRealTimeControl mRealtimeCtrl = null;
                    AddStreamCommand command = null;
                    // A host server on port 2100 gets a decoder stream and any other port a
                    // pvgdecoder stream; the rest of the command is the same.
                    if (encoder.HostServer.LoginInfo.ServerPort == 2100)
                        command = new AddStreamCommand(StreamType.decoder,
                                _videoCell.DecodreIndex,
                                _videoCell.CellIndex,
                                encoder.HostServer.LoginInfo.ServerIP,
                                encoder.HostServer.LoginInfo.ServerPort,
                                encoder.HostServer.LoginInfo.UserName,
                                encoder.HostServer.LoginInfo.UserPassword, objname,
                                "0", encoder.Name);

                    else
                        command = new AddStreamCommand(StreamType.pvgdecoder,
                               _videoCell.DecodreIndex,
                               _videoCell.CellIndex,
                               encoder.HostServer.LoginInfo.ServerIP,
                               encoder.HostServer.LoginInfo.ServerPort,
                               encoder.HostServer.LoginInfo.UserName,
                               encoder.HostServer.LoginInfo.UserPassword, objname,
                               "0", encoder.Name);

                   AddStreamRelay addStreamRelay = _tvWallControl.Execute<AddStreamRelay>(command);

                    // Success is a reply whose code is "0" or absent. A null reply or any other
                    // code counts as failure, and the device's message, if there is one, is stored
                    // in ErrorMsgCom.
                    if (addStreamRelay == null || (addStreamRelay.code != "0" && addStreamRelay.code != null))
                    {
                        ErrorMsgCom.SetErrorStr(addStreamRelay?.AddStream?.msg);
                        ClearDescription();
                    }
                    else
                    {
                        // A reply with code "0" or no code returns a control bound to this
                        // window's cell; a refusal leaves the device's message in ErrorMsgCom.
                        mRealtimeCtrl = new MRealTimeControl(_videoCell, _tvWallControl);
                    }

                    return mRealtimeCtrl;
                }
                catch (Exception ex)
                {
                    // Errors such as a missing encoder or host login end here: the error is
                    // logged, Description is cleared and null is returned.
                    log.Error("openencoder error.", ex);
                    ClearDescription();
                    return null;
                }
            }
            private static readonly ILog log = LogManager.GetLogger(typeof(MVideoScreen));

            //暂时无用
            private bool CheckAddStreamStatus(int screenIndex, int winIndex)
            {
                bool flg = true;
                GetListStreamStatusCommand status = new GetListStreamStatusCommand();
                ListStreamStatusRelay streamStatus = _tvWallControl.Execute<ListStreamStatusRelay>(status);
                if (streamStatus == null)
                {
                    flg = false;
                }
                else
                {
                    if (streamStatus.ListStreamStatus == null)
                    {
                        flg = false;
                    }
                    else
                    {
                        ListStreamStatusRInfo wInfo = streamStatus.ListStreamStatus.ToList().Find(x => x.screen == screenIndex && x.window == winIndex);
                        if (wInfo == null)
                        {
                            flg = false;
                        }
                        else
                        {
                            flg = MDNSDKErrorHelper.TestErrorNum(wInfo.status, "");
                        }
                    }
                }
                return flg;
                }

            /// <summary>
            /// 打开录像服务器录像
            /// </summary>
            /// <param name="serverRecordInfo">服务器录像信息实体</param>
            /// <returns>返回回放控制接口</returns>
            public MIPlaybackControl OpenServerRecord(MManageServerRecordInfo serverRecordInfo)
            {
                if (!IsWallControlCreated(_tvWallControl))
                {
                    return null;
                }

                MIEntity encoder = serverRecordInfo.RelationEncoder;

                string objName = encoder.ObjName;
                // Only the part of ObjName before the first '&' is sent; a name without '&' is
                // used whole.
                objName = objName.Split('&')[0];
                // 需要传播放的编码器的登录信息和回放的时间段+编码器时间
                MMDLoginInfo loginInfo = new MMDLoginInfo
                {
                    PVGIPAddress = encoder.HostServer.LoginInfo.ServerIP,
                    PVGPort = encoder.HostServer.LoginInfo.ServerPort,
                    PVGUid = encoder.HostServer.LoginInfo.UserName,
                    PVGPassWord = encoder.HostServer.LoginInfo.UserPassword,
                    AvName = objName,
                    Description = encoder.Remark,
                    VodType = serverRecordInfo.LevelID,
                    StreamType = 0
                };

                Description = encoder.Remark;

                List<AvObject> avsList = new List<AvObject>();
                AvObject avs = new AvObject(loginInfo.PVGIPAddress,
                    loginInfo.PVGPort, loginInfo.PVGUid,
                    loginInfo.PVGPassWord,
                    loginInfo.AvName, loginInfo.StreamType,
                    loginInfo.Description,
                    encoder.Name)
                {
                    vodType=loginInfo.VodType
                };
                avsList.Add(avs);

                // Times go to the device as text in year-month-day hour:minute:second.millisecond
                // form.
                string startTime = serverRecordInfo.BeginPlayTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
                string endTime = serverRecordInfo.EndPlayTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
                // The cell is switched to playback with this range and source before the request,
                // and is not reset if the request fails.
                _videoCell.StartTime = startTime;
                _videoCell.EndTime = endTime;
                _videoCell.OperType = VideoCell.VideoOperType.Playback;
                _videoCell.AvObjectList = avsList;

                try
                {
                    MPlaybackControl playbackCtrl = null;

                    AddStreamCommand command = null;
                    // Same port rule as OpenEncoder: port 2100 gives playback and any other port
                    // gives pvgplayback.
                    if (encoder.HostServer.LoginInfo.ServerPort == 2100)
                        command = new AddStreamCommand(
                            StreamType.playback,
                            _videoCell.DecodreIndex,
                            _videoCell.CellIndex,
                            loginInfo.PVGIPAddress,
                            loginInfo.PVGPort,
                            loginInfo.PVGUid,
                            loginInfo.PVGPassWord,
                            loginInfo.AvName,
                            loginInfo.StreamType,
                            startTime,
                            endTime,
                            encoder.Name, avs.vodType);
                    else
                        command = new AddStreamCommand(
                           StreamType.pvgplayback,
                           _videoCell.DecodreIndex,
                           _videoCell.CellIndex,
                           loginInfo.PVGIPAddress,
                           loginInfo.PVGPort,
                           loginInfo.PVGUid,
                           loginInfo.PVGPassWord,
                           loginInfo.AvName,
                           loginInfo.StreamType,
                           startTime,
                           endTime,
                           encoder.Name, avs.vodType);


                    AddStreamRelay addStreamRelay = _tvWallControl.Execute<AddStreamRelay>(command);
                    if (addStreamRelay == null || (addStreamRelay.code != "0" && addStreamRelay.code != null))
                    {
                        ErrorMsgCom.SetErrorStr(addStreamRelay?.AddStream?.msg);
                        ClearDescription();
                    }
                    else
                    {
                        // The control is built on this window's cell and screen info and is marked
                        // as playing a server record.
                        playbackCtrl = new MPlaybackControl(_videoCell, _screenInfo,
                            _tvWallControl);
                        playbackCtrl.SetPlaybacked(PlaybackTypes.ServerRecord);

                        // The play range and the record's full date range are copied onto the time
                        // controller as DateTime values, alongside the text times already stored
                        // on the cell.
                        playbackCtrl.TimePlayCtrl.BeginPlayTime=serverRecordInfo.BeginPlayTime;
                        playbackCtrl.TimePlayCtrl.EndPlayTime = serverRecordInfo.EndPlayTime;
                        playbackCtrl.TimePlayCtrl.BeginDateTime = serverRecordInfo.BeginDateTime;
                        playbackCtrl.TimePlayCtrl.EndDateTime = serverRecordInfo.EndDateTime;

                        // If begintime is required in MPlaybackControl , use playbackCtrl.TimePlayCtrl.BeginPlayTime;
                        // If EndTime is required,We do the same way.
                    }

                    return playbackCtrl;
                }
                catch (Exception ex)
                {
                    log.Error("openserverrecord error.",ex);
                    ClearDescription();
                    return null;
                }
            }

            /// <summary>
            /// Returns null for any input, so callers get no playback control for local records.
            /// </summary>
            public MIPlaybackControl OpenLocalRecord(ILocalRecord localRecord)
            {
                return null;
            }

            /// <summary>
            /// 撤销视频窗口
            /// </summary>
            /// <returns>true:撤销成功;false:撤销失败
            /// </returns>
            public bool StopPlay()
            {
                if (!IsWallControlCreated(_tvWallControl))
                {
                    return false;
                }
                // The cell is marked stopped and its sources are dropped before the delete,
                // whatever the outcome.
                _videoCell.OperType = VideoCell.VideoOperType.Stop;
                _videoCell.AvObjectList = null;
                bool bResult = true;
                try
                {
                    DeleteStreamCommand command = new DeleteStreamCommand(ChannelID.ToString(),
                            ScreenID.ToString());
                    DeleteStreamRelay relay = _tvWallControl.Execute<DeleteStreamRelay>(command);
                    if (relay == null)
                    {
                        bResult = false;
                    }
                    else
                    {
                        // Any reply clears Description, even one with a failure code; success is a
                        // code of "0" or no code. A null reply returns false and keeps
                        // Description.
                        ClearDescription();
                        bResult = relay.code == "0" || relay.code == null;
                    }
                    return bResult;
                }
                catch (Exception ex)
                {
                    log.Error("stopplay error.", ex);
                    ClearDescription();
                    return false;
                }
            }

            public void SetWatermark(IWatermarkInfo watermark)
            {
               ;
            }
            #endregion

            // 判断电视墙控制器是否创建完毕
            private bool IsWallControlCreated(MDClient client)
            {
                // Tries one reconnect when disconnected and returns the connection state
                // afterwards.
                if (!client.IsConnected)
                {
                    ClientFactory.TestConnection(client);
                }
                return client.IsConnected;
            }

            private void ClearDescription()
            {
                Description = null;
            }
        }
    }
