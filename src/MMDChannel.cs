    /*
     * Tracks one output channel of a video wall decoder, reached through a shared MDClient, and
     * the windows the channel is split into. TotleCount and CreateVideoScreen build a list of
     * MVideoScreen objects paired index by index with StreamInfos cells. GetVideoScreenInfo then
     * asks the device for its stream list and stream status, stores them on the cells and copies
     * them onto each window's ScreenInfo. ScreenCount reads the channel's split count from the
     * device on every get and sends a layout command on set. Device calls first check the
     * connection, retrying once through ClientFactory.TestConnection, and most failures come back
     * as -1, null or false rather than exceptions.
     */
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using DALMELIO.Model.ISDK;
    using DALMELIO.Model.Common;
    using DALMELIO.Model.PVGSDK.MutipleDecodeSDK;
    using DALMELIO.Model.Utils;
    using System.ComponentModel;
    using Newtonsoft.Json;
    using log4net;
    

    namespace DALMELIO.Model.MDNSDK
    {
        // 电视墙通道(一个通道可包含多个窗口)
        public class MMDChannel : MIMDChannel
        {
            /// <summary>
            /// Passed in by the creator and handed on to every MVideoScreen built here, so the
            /// channel and its windows send commands over the same client.
            /// </summary>
            private readonly MDClient _tvWallControl; // 电视墙通道控制器
            private readonly List<MIVideoScreen> _videoScreenList; // 视频上墙窗口接口列表
            /// <summary>
            /// Kept the same length and order as _videoScreenList: entry i describes window i of
            /// this channel, and GetVideoScreenInfo matches the two by window index.
            /// </summary>
            private List<StreamInfos> _cellObjectDataList; // 视频上墙列表
            /// <summary>
            /// Cached split count, with -1 marking a failed read; the ScreenCount getter overwrites
            /// it from the device on each read.
            /// </summary>
            protected int _screenCount; // 视频通道窗口数量
            /// <summary>
            /// Number of windows built for the channel, or -1 when the connection or the build
            /// failed; only InitTotalCount sets it.
            /// </summary>
            private int _totleCount; // 视频通道上墙总窗口数

            #region 构造函数

            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="channelID">视频通道ID</param>
            /// <param name="tvWallControl">视频通道控制器</param>
            public MMDChannel(int channelID, MDClient tvWallControl)
            {
                ChannelID = channelID;
                _tvWallControl = tvWallControl;

                // Both lists start empty; the windows are created on first use by InitTotalCount,
                // not here.
                _videoScreenList = new List<MIVideoScreen>();
                _cellObjectDataList = new List<StreamInfos>();
            }

            #endregion

            #region Public 方法

            /// <summary>
            /// 视频通道ID
            /// </summary>
            public int ChannelID { get; set; }

            /// <summary>
            /// 视频通道上墙的同时解码画面数
            /// </summary>
            public int ScreenCount
            {
                get
                {
                    // Each read goes to the device, so the value follows the current layout and is
                    // -1 when the device can't be reached or gives no answer.
                    GetSplitScreenCount();
                    return _screenCount;
                }
                set
                {
                    // The new value is ignored when it equals the cached count, and also while the
                    // cached count is 0; only otherwise is it stored and sent.
                    if (_screenCount == value)
                        return;
                    else if (_screenCount == 0)
                        return;

                    _screenCount = value;

                    // Sends the layout for the stored count; an exception from the device call
                    // reaches the caller of the setter after _screenCount has already changed.
                    SetSplitScreenCount();
                }
            }

            /// <summary>
            /// 视频通道上墙总窗口数量
            /// </summary>
            public int TotleCount
            {
                get
                {
                    // Reading the total builds the window list once, so windows already handed
                    // out stay in it, then refreshes their display state.
                    InitTotalCount();
                    return _totleCount;
                }
            }

            #endregion

            #region Private 方法
            /// <summary>
            /// Returns false for a null client; for a disconnected one it calls TestConnection once
            /// and then reports IsConnected, so a successful retry looks like an unbroken
            /// connection to callers.
            /// </summary>
            private bool IsWallControlCreated(MDClient client)
            {
                if (client == null)
                {
                    return false;
                }
                else
                {
                    if (!client.IsConnected)
                    {
                        ClientFactory.TestConnection(client);
                    }
                    return client.IsConnected;
                }
            }

            /// <summary>
            /// Rebuilds both lists from scratch, dropping any windows built before. For count 3 on
            /// channel 2 the cells are (2,0), (2,1) and (2,2), each paired with the window of the
            /// same index.
            /// </summary>
            private void AddVideoScreen(int count)
            {
                _videoScreenList.Clear();
                _cellObjectDataList.Clear();
                for (int i = 0; i < count; i++)
                {
                    MIVideoScreen t = new MVideoScreen(ChannelID, i, _tvWallControl);
                    _videoScreenList.Add(t);
                    // The cell's Screen is this channel's ID, so GetListStreamsInfo attaches only
                    // streams that the device reports for this channel.
                    _cellObjectDataList.Add(new StreamInfos { Screen = ChannelID, Window = i });
                }
            }

            /// <summary>
            /// 取得视频通道的视频窗口的分割窗口数
            /// 所有视频通道的窗口数一致，只要取得一个视频通道的分割窗口数
            /// </summary>
            protected void GetSplitScreenCount()
            {
                // A missing connection gives -1, the same value as a device error, so callers
                // can't tell the two apart.
                if (!IsWallControlCreated(_tvWallControl))
                {
                    _screenCount = -1;
                }
                else
                {
                    try
                    {
                        if (_tvWallControl == null)
                        {
                            _screenCount = -1;
                            return;
                        }

                        GetWindowCountCommand command = new GetWindowCountCommand();
                        GetWindowCountRelay relay = _tvWallControl.Execute<GetWindowCountRelay>(command);

                        if (relay == null)
                        {
                            _screenCount = -1;
                            return;
                        }

                        // The relay picks this channel's count out of the device's answer; a zero
                        // or negative result is kept as it is rather than mapped to -1.
                        _screenCount = relay.GetWindowCountWithChannel(ChannelID);

                        if (_screenCount <= 0)
                        {
                            return;
                        }
                    }
                    catch (System.Exception)
                    {
                        _screenCount = -1;
                    }

                    return;
                }
            }

            /// <summary>
            /// 设置视频通道的窗口数
            /// </summary>
            protected void SetSplitScreenCount()
            {
                if (!IsWallControlCreated(_tvWallControl))
                {
                    return;
                }

                // Only the square counts map to a grid, for example 4 gives "2x2" and 16 gives
                // "4x4". Any other count leaves splitMode as string.Empty, and the command is sent
                // with it unchanged.
                string splitMode = string.Empty;
                if (_screenCount == 1)
                {
                    splitMode = "1x1";
                }
                else if (_screenCount == 4)
                {
                    splitMode = "2x2";
                }
                else if (_screenCount == 9)
                {
                    splitMode = "3x3";
                }
                else if (_screenCount == 16)
                {
                    splitMode = "4x4";
                }

                try
                {
                    // The channel ID is sent as text and the reply is not inspected; exceptions
                    // pass on to the caller.
                    SetLayoutCommand command = new SetLayoutCommand(ChannelID.ToString(), splitMode);
                    _tvWallControl.Execute<SetLayoutRelay>(command);
                }
                catch (Exception)
                {
                    throw;
                }
            }

            /// <summary>
            /// 获取通道流窗体状态信息
            /// </summary>
            private void GetListStreamsInfo()
            {
                ListStreamRelay listStreamRelay = null;
                ListStreamStatusRelay listStreamStatusRelay = null;
                try
                {
                    // Cells are cleared before the query, so a window whose stream has gone ends
                    // with SInfos null, which GetVideoScreenInfo shows as an empty window. If a
                    // query below fails or throws, every cell stays cleared.
                    foreach (StreamInfos item in _cellObjectDataList)
                    {
                        item.SInfos = null;
                        item.SStatus = null;
                    }
                    GetListStreamCommand listStreamCommand = new GetListStreamCommand();
                    listStreamRelay = _tvWallControl.Execute<ListStreamRelay>(listStreamCommand);

                    GetListStreamStatusCommand listStreamStatusCommand = new GetListStreamStatusCommand();
                    listStreamStatusRelay = _tvWallControl.Execute<ListStreamStatusRelay>(listStreamStatusCommand);
                    // Both replies are needed; if either one is missing, the cells stay cleared
                    // rather than half filled.
                    if (listStreamRelay == null || listStreamStatusRelay == null)
                    {
                        return;
                    }
                    if (listStreamRelay.ListStream == null || listStreamStatusRelay.ListStreamStatus == null)
                    {
                        return;
                    }

                    ListStreamRInfo[] streamArry = listStreamRelay.ListStream;//所有上墙窗口信息

                    foreach (var item in streamArry)
                    {
                        // Streams on another screen, or on a window with no cell, are skipped.
                        StreamInfos sItem = _cellObjectDataList.Find(x => x.Window == item.window && x.Screen == item.screen);//所有上墙信息
                        if (sItem == null)
                        {
                            continue;
                        }
                        ListStreamStatusRInfo sSItem = null;//所有状态流信息
                        // A stream with no status entry still gets a status object at its begin
                        // time, so the display code can read SStatus for every stream without a
                        // null check.
                        if (listStreamStatusRelay.ListStreamStatus.Count(x => x.screen == item.screen && x.window == item.window) == 0)
                        {
                            sSItem = new ListStreamStatusRInfo
                            {
                                screen = item.screen,
                                window = item.window,
                                attime = item.begintime
                            };
                        }
                        else
                            sSItem = listStreamStatusRelay.ListStreamStatus.First(x => x.screen == item.screen && x.window == item.window);
                        // postime is the play position: attime minus begintime in milliseconds.
                        // With begintime 10:00:00 and attime 10:00:05 it is 5000. A stream with no
                        // status entry has attime equal to begintime, so its position is 0. A time
                        // that fails to parse is read as DateTime.MinValue.
                        DateTime tBegin;
                        DateTime.TryParse(item.begintime, out tBegin);
                        DateTime tAt;
                        DateTime.TryParse(sSItem.attime, out tAt);
                        sSItem.postime = (long)tAt.Subtract(tBegin).TotalMilliseconds;
                        StreamType realStremType = StreamType.decoder;
                        // The stream's type text is matched by name against StreamType;
                        // GetVideoScreenInfo uses the result to handle bytevod streams apart from
                        // the rest.
                        Enum.TryParse(item.stream, out realStremType);
                        sItem.SInfos = item;
                        sItem.SStatus = sSItem;
                        sItem.Stream = realStremType;
                    }

                }
                catch (System.Exception)
                {
                }
            }

            /// <summary>
            /// 初始化视频通道的窗口数
            /// 如果大于最大窗口数要重新取值
            /// </summary>
            private int GetMaxScreenNum(int channel)
            {
                //获取电视墙布局信息
                GetLayoutCommand command = new GetLayoutCommand();
                GetLayoutRelay layouts = _tvWallControl.Execute<GetLayoutRelay>(command);

                if (layouts == null)
                    return -1;//u客户端层获取不到电视墙布局

                // The limit depends on how many layouts the wall reports and on whether this is
                // channel 0. One layout allows 16 windows. Two allow 9 on channel 0 and 4
                // elsewhere. More than two allow 4 on channel 0 and 1 elsewhere. Zero layouts keep
                // the default of 1, and a null reply returns -1.
                int layoutCount = layouts.GetLayout.Count;
                int maxWindowCount = 1;
                if (layoutCount < 0)
                {
                    maxWindowCount = -1;
                }
                if (layoutCount == 1)
                {
                    maxWindowCount = 16;
                }
                if (layoutCount == 2)
                {
                    if (channel == 0)//主屏
                    {
                        maxWindowCount = 9;
                    }
                    else
                    {
                        maxWindowCount = 4;
                    }
                }
                if (layoutCount > 2)
                {
                    if (channel == 0)//主屏
                    {
                        maxWindowCount = 4;
                    }
                    else
                    {
                        maxWindowCount = 1;
                    }
                }
                return maxWindowCount;
            }

            /// <summary>
            /// 初始化视频通道上墙总窗口数
            /// </summary>
            private void InitTotalCount()
            {
                // A lost connection sets the total to -1 without touching the window lists, so
                // windows built earlier remain available.
                if (!IsWallControlCreated(_tvWallControl))
                {
                    _totleCount = -1;
                }
                else
                {
                    try
                    {
                        // The total is fixed at 16, so the -1 check below never applies and the
                        // list always holds 16 windows.
                        int maxWin = 16;
                        _totleCount = maxWin;

                        if (_totleCount == -1)
                        {
                            return;
                        }
                        // GetVideoScreenInfo relies on the lists built here, so the build has to
                        // come before the refresh.
                        if (_videoScreenList.Count != maxWin)
                            AddVideoScreen(maxWin);
                        GetVideoScreenInfo();
                    }
                    catch
                    {
                        // Any failure during the build or the refresh also reports -1, which makes
                        // CloseAllScreen return false.
                        _totleCount = -1;
                    }

                    return;
                }
            }

            /// <summary>
            /// Refreshes the cells from the device, or leaves them untouched when the connection
            /// can't be confirmed.
            /// </summary>
            public void GetCurrentStreamStatus(int channelID)
            {
                if (!IsWallControlCreated(_tvWallControl))
                {
                    return;
                }
                GetListStreamsInfo();
            }

            #endregion

            #region Public 方法(实现接口IMVideoWallChannel的方法)

            /// <summary>
            /// 创建摄像头解码墙通道上的电视墙窗口
            /// </summary>
            /// <param name="screenID">视频窗口ID</param>
            /// <returns>视频窗口接口对象</returns>
            public MIVideoScreen CreateVideoScreen(int screenID)
            {
                try
                {
                    // An empty list means the windows were never built, so they are built here,
                    // which also refreshes their display. An index past the end of the list
                    // returns null, and so does every index when the build failed. A negative
                    // index throws and is caught as null.
                    if (_videoScreenList.Count == 0)
                    {
                        InitTotalCount();
                    }

                    // 根据桌面ID和窗口ID返回视频窗口接口对象
                    return screenID < _videoScreenList.Count ? _videoScreenList[screenID] : null;
                }
                catch (System.Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// 刷新视频窗口显示信息
            /// </summary>
            public void GetVideoScreenInfo()
            {
                // The device query runs first and outside the lock, so the loop below reads cells
                // that were just filled or cleared.
                GetCurrentStreamStatus(ChannelID);

                try
                {
                    lock (_cellObjectDataList)
                    {
                        _cellObjectDataList.ForEach(x =>
                        {
                            if (x == null)
                            {
                                return;
                            }
                            // Window i is found by its ScreenID, which AddVideoScreen set to the
                            // same index as the cell's Window.
                            MIVideoScreen windowInfo = _videoScreenList.Find(y => y.ScreenID == x.Window);

                            // With no stream on this window, its display data is wiped and it is
                            // marked closed.
                            if (x.SInfos == null)
                            {
                                windowInfo.ScreenInfo.CleanData();//视图上显示图层信息
                                windowInfo.IsOpenWin = false;
                                return;
                            }
                            windowInfo.ScreenInfo.StreamT = x.Stream;
                            // bytevod streams show only group and title; they get no play position
                            // and no status check.
                            if (x.Stream == StreamType.bytevod)
                            {
                                windowInfo.ScreenInfo.ChannelName = x.SInfos.group;
                                windowInfo.ScreenInfo.Title = x.SInfos.title;
                                windowInfo.IsOpenWin = x.SInfos != null;
                                return;
                            }
                            windowInfo.ScreenInfo.ChannelName = x.SInfos.channel;//当前播放窗口通道名
                            windowInfo.ScreenInfo.Postime = x.SStatus.postime;
                            windowInfo.ScreenInfo.Title = x.SInfos.title;
                            windowInfo.IsOpenWin = x.SInfos != null;
                            // Status codes from 0 to 1003 count as normal. A code outside that
                            // range, such as -2 or 1004, flags the window as in error, with a
                            // message built from the stream title and the code.
                            if (x.SStatus.status < 0 || x.SStatus.status > 1003)
                            {
                                windowInfo.ScreenInfo.IsError = true;
                                string gisErrorFormat = ResourceCom.GetString("VM_GIS_ERROR", true);
                                //当前流的状态码查询不到
                                windowInfo.ScreenInfo.ErrorMsg = String.Format(gisErrorFormat,
                                       x.SInfos.title, x.SStatus.status);
                            }
                            else
                            {
                                windowInfo.ScreenInfo.IsError = false;
                            }
                        });
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// 撤销视频通道中所有窗口的视频
            /// </summary>
            public bool CloseAllScreen()
            {
                if (!IsWallControlCreated(_tvWallControl))
                {
                    return false;
                }

                // The window list is built on first use, as in CreateVideoScreen, so the count is
                // known before the streams are deleted.
                if (_videoScreenList.Count == 0)
                {
                    InitTotalCount();
                }
                // A total of -1 means there is no connection or the build failed, and nothing is
                // deleted.
                if (_totleCount == -1)
                {
                    return false;
                }

                // 目前，上墙窗口数与布局数一致
                for (int i = 0; i < _totleCount; i++)
                {
                    // One delete is sent per window index from 0 to _totleCount-1, addressed by
                    // channel and window as text. Replies are not checked, so true only means the
                    // commands were sent.
                    DeleteStreamCommand deleteStreamCommand = new DeleteStreamCommand(ChannelID.ToString(), i.ToString());
                    _tvWallControl.Execute<DeleteStreamRelay>(deleteStreamCommand);
                }

                // 清除视频上墙描述信息
                foreach (MIVideoScreen screen in _videoScreenList)
                {
                    // Descriptions are cleared on every window after the deletes, whether or not
                    // each delete took effect.
                    screen.Description = null;
                }

                return true;
            }

            #endregion
        }
    }
