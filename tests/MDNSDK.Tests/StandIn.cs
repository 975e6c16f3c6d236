/*
 * Test fixture that runs an MDDevice on a free loopback port with user admin and password secret.
 * It hands out MDClients logged in through ClientFactory.TestConnection. Dispose closes the
 * device's listener, which also ends its serving thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using DALMELIO.Model.MDNSDK;
using Device = MDDevice.MDDevice;

namespace MDNSDK.Tests
{
    /// <summary>
    /// The device stand-in on a free loopback port, with clients logged in the way the library
    /// reconnects them.
    /// </summary>
    internal sealed class StandIn : IDisposable
    {
        private readonly Device _device;

        public StandIn(int screens = 2)
        {
            // Port 0 makes the system choose a free port; it is read and released so MDDevice can
            // bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _device = new Device(Port, "admin", "secret", screens);
            _device.Start();
        }

        public int Port { get; }

        public MDClient Client(string password = "secret")
        {
            MDClient client = ClientFactory.CreateClientNotConnect("127.0.0.1", Port);
            client.UserName = "admin";
            client.Password = password;
            // Tests expect the client to come back connected with the right password and
            // unconnected with any other.
            ClientFactory.TestConnection(client);
            return client;
        }

        public void Dispose()
        {
            _device.Dispose();
        }
    }
}
