namespace torneTec.Veos.Components.VpuManager
{
    using System;

    /// <summary> The handler for the communication with the XcpDriver component. </summary>
    public interface IXcpEthernetProxy
    {
        #region Properties

        /// <summary> Gets or sets the write data to memory. </summary>
        /// <value> The write data to memory. </value>
        Action<ushort, byte[]> WriteDataToTarget { get; set; }
        #endregion

        #region Methods
        /// <summary> Starts communication with the XcpDriver component. </summary>
        //##ModelId=5FE421BE0362 
        void Start(ushort xcpPort, int xcpPacketSize);

        /// <summary> Stops communication with the XcpDriver component.</summary>
        //##ModelId=5FE421E5001E
        void Stop();

        /// <summary> Sends the data to the XcpDriver component.</summary>
        //##ModelId=5FE422140186
        void SendDataToEthernet(byte[] data);
        #endregion //Method
    }
}
