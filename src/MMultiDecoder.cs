    /*
     * Holds the address and login of one video wall decoder, connects to it through ClientFactory
     * and hands out MMDChannel objects that share the resulting MDClient. ConnectMultiDecoder and
     * CreateMDChannel each create a new client. The channel list and the channel count then query
     * the device over that client, and report null or -1 when there is no client or the connection
     * can't be restored.
     */
    using System.Collections.Generic;
    using DALMELIO.Model.ISDK;
    using DALMELIO.Model.PVGSDK.MutipleDecodeSDK;
    using DALMELIO.Model.Utils;
    
    namespace DALMELIO.Model.MDNSDK
    {
        /// <summary>
        /// 解码器类(即电视墙类)
        /// </summary>
        public class MMultiDecoder : MIMultiDecoder
        {
            
            #region Private 变量
            private MDClient _tvWallControl;
            private bool _isConnected;
            private int _channelCount;
            /// <summary>
            /// Static, so client creation is serialized across every instance in the process, not
            /// just within this one.
            /// </summary>
            private readonly static object _syncObj = new object();

            #endregion
            /// <summary>
            /// Only stores the settings; no connection is made until ConnectMultiDecoder or
            /// CreateMDChannel runs.
            /// </summary>
            public MMultiDecoder(string ipAddress, int port, string userName, string password)
            {
                IPAddress = ipAddress;
                Port = port;
                UserName = userName;
                Password = password;
            }
            #region Public 属性（实现 IMMulltiDecoder 接口）

            /// <summary>
            /// 电视墙IP
            /// </summary>
            public string IPAddress
            {
                get;
                set;
            }

            /// <summary>
            /// 电视墙端口
            /// </summary>
            public int Port
            {
                get;
                set;
            }

            /// <summary>
            /// 电视墙用户名
            /// </summary>
            public string UserName
            {
                get;
                set;
            }

            /// <summary>
            /// 电视墙密码
            /// </summary>
            public string Password
            {
                get;
                set;
            }

            /// <summary>
            /// 电视墙视频通道列表
            /// </summary>
            public List<MIMDChannel> MDChannels
            {
                get
                {
                    return GetAllMDChannel();
                }
            }

            /// <summary>
            /// 多画面解码器类型
            /// </summary>
            public string MultiDecoderType
            {
                get
                {
                    return "MDNew";
                }
            }

            /// <summary>
            /// 电视墙视频通道个数
            /// </summary>
            public int ChannelCount
            {
                get
                {
                    // Each read asks the device again, so a value set through the setter lasts
                    // only until the next get.
                    _channelCount = GetChannelCount();
                    return _channelCount;
                }
                set
                {
                    _channelCount = value;
                }
            }

            public MIMDChannel CreateMDChannel(int channelID)
            {
                // Each call connects anew and replaces _tvWallControl, so channels created earlier
                // keep the client they were given.
                CreateMultiControl();
                return new MMDChannel(channelID, _tvWallControl);
            }

            private List<MIMDChannel> GetAllMDChannel()
            {
                // null means there is no connected client, including when neither
                // ConnectMultiDecoder nor CreateMDChannel has run. An empty list means the device
                // returned no layout.
                if (!IsWallControlCreated(_tvWallControl))
                {
                    return null;
                }
                List<MIMDChannel> cMDChannels = new List<MIMDChannel>();
                    //获取电视墙布局信息
                    GetLayoutCommand command = new GetLayoutCommand();
                    GetLayoutRelay layouts = _tvWallControl.Execute<GetLayoutRelay>(command);

                    if (layouts == null)
                        return cMDChannels;
                    if (layouts.GetLayout == null)
                        return cMDChannels;

                    // Each layout key becomes one channel, with the key parsed as the channel ID;
                    // a key that is not an integer makes int.Parse throw out of this method and
                    // out of the MDChannels getter.
                    foreach (string key in layouts.GetLayout.Keys)
                    {
                        MIMDChannel mMDChannel = new MMDChannel(int.Parse(key), _tvWallControl);
                        cMDChannels.Add(mMDChannel);
                    }
                    return cMDChannels;
            }

            #endregion

            #region Public 方法(实现 IMMulltiDecoder 接口)

            //初始化电视墙并建立连接
            private void CreateMultiControl()
            {
                lock (_syncObj)
                {
                    _tvWallControl = ClientFactory.CreateClientAndConnect(IPAddress, Port,
                            UserName, Password, null);
                }
            }

            /// <summary>
            /// 取得电视墙视频通道个数
            /// </summary>
            /// <returns>视频通道个数，失败时为-1</returns>
            private int GetChannelCount()
            {
                int ccount = -1;

                if (!IsWallControlCreated(_tvWallControl))//登录并连接
                {
                    ccount = -1;
                    return ccount;
                }
                try
                {
                    GetScreenCountCommand command = new GetScreenCountCommand();
                    GetScreenCountRelay screenCount = _tvWallControl.Execute<GetScreenCountRelay>(command);
                    // A null reply or a missing count throws here and is caught, so each failure
                    // comes back as -1.
                    ccount = screenCount.GetScreenCount.count;
                }
                catch
                {
                    ccount = -1;
                }

                return ccount;
            }

            // 判断电视墙控制器是否创建完毕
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
                        // One reconnect attempt; the result is read back from IsConnected.
                        ClientFactory.TestConnection(client);
                    }
                    return client.IsConnected;
                }
            }

            /// <summary>
            /// 连接视频解码墙服务器
            /// </summary>
            public bool ConnectMultiDecoder()
            {
                CreateMultiControl();
                // Reports the connection state of the client that was just created.
                return _tvWallControl.IsConnected;
            }
            #endregion
        }
    }
