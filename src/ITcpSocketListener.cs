namespace torneTec.Veos.Components.VpuManager
{
    using System;

    /// <summary> The handler for the communication with the swdev component. </summary>
    public interface ITcpSocketListener
    {
        #region Events

        /// <summary> Event handler received data from the swdev component raised. </summary>
        //##ModelId=5FE42244012F
        event Action<byte[]> DataReceived;
        #endregion

        #region Methods

        //##ModelId=5FE42245036A
        void InitSocketService(ushort port, int packetSize);

        //##ModelId=5FE42246004E
        void CloseSocketService();

        //##ModelId=5FE422460324
        void SendData(byte[] data);

        #endregion //Method
    }
}
