/*
 * Passes each packet of xcpPacketSize bytes from the Ethernet client, with its port, to
 * WriteDataToTarget, and sends target data back to that client; SendDataToEthernet needs Start and
 * a connected client first.
 */
using System;

namespace torneTec.Veos.Components.VpuManager
{
    /// <summary> Passes XCP packets between the XcpDriver component and the target. </summary>
    public class XcpEthernetProxy : IXcpEthernetProxy
    {
        private readonly ITcpSocketListener listener = new TcpSocketListener();
        private ushort port;

        /// <summary>
        /// The port is read when a packet arrives; without a WriteDataToTarget handler, packets are
        /// dropped.
        /// </summary>
        public XcpEthernetProxy() => listener.DataReceived += packet => WriteDataToTarget?.Invoke(port, packet);

        #region Properties

        public Action<ushort, byte[]> WriteDataToTarget { get; set; }

        #endregion

        #region Methods

        public void Start(ushort xcpPort, int xcpPacketSize)
        {
            port = xcpPort;
            listener.InitSocketService(xcpPort, xcpPacketSize);
        }

        public void Stop() => listener.CloseSocketService();

        public void SendDataToEthernet(byte[] data) => listener.SendData(data);

        #endregion //Methods
    }
}
