/*
 * Listens on a loopback port and serves accepted clients one after another on a background task,
 * raising DataReceived with a copy of each full packet; SendData writes to the client accepted
 * last. CloseSocketService ends the task through the exceptions it causes.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace torneTec.Veos.Components.VpuManager
{
    /// <summary> Serves one TCP client at a time on a loopback port. </summary>
    public class TcpSocketListener : ITcpSocketListener
    {
        private TcpListener listener;
        private TcpClient client;

        #region Events

        public event Action<byte[]> DataReceived;

        #endregion

        #region Methods

        public void InitSocketService(ushort port, int packetSize)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Task.Run(() => Serve(listener, packetSize));
        }

        public void CloseSocketService()
        {
            client?.Close();
            listener?.Stop();
        }

        public void SendData(byte[] data) => client.GetStream().Write(data);

        private async Task Serve(TcpListener tcpListener, int packetSize)
        {
            byte[] packet = new byte[packetSize];
            try
            {
                while (true)
                {
                    // The field lets SendData and CloseSocketService reach the current client; the
                    // next client is accepted only after this one disconnects.
                    using (client = await tcpListener.AcceptTcpClientAsync())
                    {
                        // Since end of stream does not throw here, a short count means the client
                        // closed; a trailing partial packet is discarded.
                        while (await client.GetStream().ReadAtLeastAsync(packet, packetSize, false) == packetSize)
                        {
                            DataReceived?.Invoke((byte[])packet.Clone());
                        }
                    }
                }
            }
            catch (Exception exception) when (exception is IOException or SocketException or ObjectDisposedException)
            {
                // The service was closed.
            }
        }

        #endregion //Methods
    }
}
