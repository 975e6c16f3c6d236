// Stand-in for the multi-decoder video-wall device, not the device's software. It answers the
// HTTP/JSON commands that MDNSDK sends, on 127.0.0.1 only, from state kept in memory: the layout
// of each screen, the stream of each window and each stream's playback state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MDDevice
{
    public sealed class MDDevice : IDisposable
    {
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss.fff";
        private const int WindowCount = 16;
        private static readonly string[] KnownLayouts = { "1x1", "2x2", "3x3", "4x4" };

        private readonly object _sync = new object();
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _userName;
        private readonly string _password;
        private readonly string[] _layouts;
        private readonly SortedDictionary<(int, int), WallStream> _streams = new SortedDictionary<(int, int), WallStream>();
        private readonly HashSet<string> _sessions = new HashSet<string>();

        public MDDevice(int port, string userName, string password, int screens)
        {
            Port = port;
            _userName = userName;
            _password = password;
            _layouts = Enumerable.Repeat("2x2", screens).ToArray();
            _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        }

        public int Port { get; }

        public static void Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: MDDevice <port> <username> <password> <screens>");
                Environment.Exit(1);
            }
            new MDDevice(int.Parse(args[0]), args[1], args[2], int.Parse(args[3])).Start();
            Console.WriteLine("MDDevice stand-in listening on http://127.0.0.1:{0}/", args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception)
                {
                    context.Response.Abort();
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string command;
            JObject args = new JObject();
            if (request.HttpMethod == "POST")
            {
                // The body is {"<Command>":{...}}; one that is not gives no command.
                string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                JProperty first = null;
                try
                {
                    first = (JToken.Parse(body) as JObject)?.Properties().FirstOrDefault();
                }
                catch (JsonException)
                {
                }
                command = first?.Name ?? string.Empty;
                args = first?.Value as JObject ?? args;
            }
            else
            {
                command = request.Url.AbsolutePath.Split('/').Last();
                foreach (string key in request.QueryString.AllKeys.Where(k => k != null))
                {
                    args[key] = request.QueryString[key];
                }
            }

            JObject answer;
            lock (_sync)
            {
                Cookie session = request.Cookies["session"];
                if (command == "Login")
                    answer = Login(args, context.Response);
                else if (session == null || !_sessions.Contains(session.Value))
                    answer = Code("-88");
                else
                    answer = Run(command, args);
            }

            byte[] bytes = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
            context.Response.StatusCode = 200;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private JObject Login(JObject args, HttpListenerResponse response)
        {
            if ((string)args["username"] != _userName || (string)args["password"] != _password)
                return Code("-89");
            string session = Guid.NewGuid().ToString("N");
            _sessions.Add(session);
            response.Headers.Add("Set-Cookie", "session=" + session);
            return Answer("Login", Code("0"));
        }

        private JObject Run(string command, JObject args)
        {
            (int, int) key;
            bool inRange = TryWindow(args, out key);
            WallStream stream;
            _streams.TryGetValue(key, out stream);
            switch (command)
            {
                case "GetLayout":
                    return Answer(command, new JObject(_layouts.Select((l, i) => new JProperty(i.ToString(), l))));
                case "GetWindowCount":
                    return Answer(command, new JObject(_layouts.Select((l, i) => new JProperty(i.ToString(), Windows(l)))));
                case "GetScreenCount":
                    return Answer(command, new JObject { ["count"] = _layouts.Length });
                case "SetLayout":
                    int screen;
                    string layout = (string)args["layout"];
                    if (!int.TryParse((string)args["screen"], out screen) || screen < 0 || screen >= _layouts.Length)
                        return Code("-46");
                    if (!KnownLayouts.Contains(layout))
                        return Code("-16");
                    _layouts[screen] = layout;
                    return Answer(command, new JObject { ["code"] = "0", ["screen"] = screen, ["layout"] = layout });
                case "AddStream":
                    if (!inRange)
                    {
                        JObject refused = Code("-46");
                        refused[command] = new JObject { ["code"] = "-46", ["msg"] = "Wrong coordinates" };
                        return refused;
                    }
                    stream = new WallStream { Fields = (JObject)args.DeepClone(), Anchor = DateTime.Now };
                    stream.Fields["screen"] = key.Item1;
                    stream.Fields["window"] = key.Item2;
                    // A stream with a begin time is a recording; it starts paused there.
                    stream.IsRecord = DateTime.TryParse((string)args["begintime"], out stream.Position);
                    _streams[key] = stream;
                    return Answer(command, Code("0"));
                case "DeleteStream":
                    _streams.Remove(key);
                    return Answer(command, Code("0"));
                case "ListStream":
                    return Answer(command, new JArray(_streams.Values.Select(s => s.Fields.DeepClone())));
                case "ListStreamStatus":
                    return Answer(command, new JArray(_streams.Select(s => new JObject
                    {
                        ["screen"] = s.Key.Item1,
                        ["window"] = s.Key.Item2,
                        ["status"] = s.Value.HasBadPort() ? -23 : 0,
                        ["speed"] = s.Value.Speed,
                        ["attime"] = s.Value.At().ToString(TimeFormat)
                    })));
                case "SetRecord":
                    return stream == null ? Code("-1") : SetRecord(key, stream, (string)args["command"], (string)args["param"]);
                case "GetRecord":
                    if (stream == null)
                        return Code("-1");
                    return Answer(command, new JObject
                    {
                        ["code"] = "0",
                        ["speed"] = stream.Speed,
                        ["status"] = stream.Playing ? 1 : 0,
                        ["attime"] = stream.At().ToString(TimeFormat)
                    });
                default:
                    return Code("-7");
            }
        }

        private JObject SetRecord((int, int) key, WallStream stream, string command, string param)
        {
            int speed;
            DateTime time;
            stream.Fold();
            switch (command)
            {
                case "play":
                case "pause":
                    stream.Playing = command == "play";
                    break;
                case "speed":
                    if (!int.TryParse(param, out speed))
                        return Code("-16");
                    // Speed 0 steps one frame (40 ms) and pauses; the speed itself stays.
                    if (speed == 0)
                    {
                        stream.Position = stream.Position.AddMilliseconds(40);
                        stream.Playing = false;
                    }
                    else
                        stream.Speed = speed;
                    break;
                case "seek":
                    if (!DateTime.TryParse(param, out time))
                        return Code("-16");
                    stream.Position = time;
                    break;
                case "stop":
                    _streams.Remove(key);
                    break;
                default:
                    return Code("-7");
            }
            return Answer("SetRecord", Code("0"));
        }

        private bool TryWindow(JObject args, out (int, int) key)
        {
            int screen, window;
            bool parsed = int.TryParse((string)args["screen"], out screen) & int.TryParse((string)args["window"], out window);
            key = (screen, window);
            return parsed && screen >= 0 && screen < _layouts.Length && window >= 0 && window < WindowCount;
        }

        private static int Windows(string layout)
        {
            int side = layout[0] - '0';
            return side * side;
        }

        private static JObject Code(string code)
        {
            return new JObject { ["code"] = code };
        }

        private static JObject Answer(string command, JToken result)
        {
            JObject answer = Code("0");
            answer[command] = result;
            return answer;
        }

        private sealed class WallStream
        {
            public JObject Fields;
            public bool IsRecord;
            public bool Playing;
            public int Speed = 128;
            public DateTime Position;
            public DateTime Anchor;

            /// <summary>
            /// A recording's position, which moves by the elapsed time times speed / 128 while it
            /// plays; the device's clock for a live stream.
            /// </summary>
            public DateTime At()
            {
                if (!IsRecord)
                    return DateTime.Now;
                return Playing ? Position.AddTicks((long)((DateTime.Now - Anchor).Ticks * (Speed / 128.0))) : Position;
            }

            public void Fold()
            {
                Position = At();
                Anchor = DateTime.Now;
            }

            public bool HasBadPort()
            {
                long port;
                JToken value = Fields["port"];
                return value != null && !(long.TryParse((string)value, out port) && port >= 1 && port <= 65535);
            }
        }
    }
}
