/*
 * Command-line walk through the decoder commands with one MDClient. It logs in and exits with 1
 * unless the login answers code "0". It then reads the screen count, sets screen 0 to 3x3 and
 * reads its window count, adds an H264 stream on window 1, prints each listed stream and deletes
 * that stream again. After login each step only prints the code it got, so a failing step does not
 * stop the run and Main still returns 0.
 */
using System;
using DALMELIO.Model.ISDK;
using DALMELIO.Model.MDNSDK;

namespace MDNSDK.Example
{
    /// <summary>
    /// Logs in to a decoder, sets screen 0 to 3x3, puts a stream on window 1, lists it and takes
    /// it off again.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Exactly four arguments are needed; anything else exits with 1 before a client is
            // made.
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: MDNSDK.Example <host> <port> <username> <password>");
                return 1;
            }
            // int.Parse throws on a port that is not a number.
            MDClient client = ClientFactory.CreateClientNotConnect(args[0], int.Parse(args[1]));

            LoginRelay login = client.Execute(new LoginCommand(args[2], args[3]));
            Console.WriteLine("login: code {0}", login?.code);
            // A null relay makes login?.code null, which also counts as a failed login.
            if (login?.code != "0")
            {
                return 1;
            }

            Console.WriteLine("screens: {0}", client.Execute(new GetScreenCountCommand())?.GetScreenCount?.count);

            Console.WriteLine("set screen 0 to 3x3: code {0}", client.Execute(new SetLayoutCommand("0", "3x3"))?.code);
            Console.WriteLine("screen 0 windows: {0}", client.Execute(new GetWindowCountCommand())?.GetWindowCountWithChannel(0));

            Console.WriteLine("add H264 stream to screen 0 window 1: code {0}",
                client.Execute(new AddStreamCommand(StreamType.H264, 0, 1, "camera-1"))?.code);
            // The empty array keeps the loop from throwing when the relay or its ListStream is
            // null.
            foreach (ListStreamRInfo stream in client.Execute(new GetListStreamCommand())?.ListStream ?? new ListStreamRInfo[0])
            {
                Console.WriteLine("  stream on screen {0} window {1}", stream.screen, stream.window);
            }

            Console.WriteLine("delete it: code {0}", client.Execute(new DeleteStreamCommand("0", "1"))?.code);
            return 0;
        }
    }
}
