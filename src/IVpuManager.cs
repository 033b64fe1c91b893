using System;
using System.Collections;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosObjectModel;

namespace torneTec.Veos.Components.VpuManager
{
    #region Interface declaration

    /// <summary> Interface of the Vpu manager.</summary>
    public interface IVpuManager
    {
        #region Events

        /// <summary> Receives Terminate notification </summary>
        //##ModelId=5AF5B40A0276
        event Action SimulationTerminate;

        /// <summary> Stop notification received </summary>
        //##ModelId=5AF5B40A02C5
        event Action SimulationStop;

        /// <summary> Receives pause notification </summary>
        //##ModelId=5AF5B40A0304
        event Action SimulationPause;

        //##ModelId=5AF5B40A0352
        event Action<SimCommand> AddSimCommand;

        /// <summary> Bus message received from ComDevice as subscriber </summary>
        //##ModelId=5AF5B40A03A2
        event Action<IBusController, IBusMessage, byte[], Hashtable> BusMessageReceived;

  /// <summary>
  /// Event for indicating that the simulation tab should be closed. The component is no longer ready to 
  /// work properly.
  /// </summary>
  //##ModelId=5FA687E40134
  event Action ShutdownProcessRequested;

        #endregion // Events

        #region Interface properties

        /// <summary> Gets the list of VPU. </summary>
        //##ModelId=5AF5B40B003C
        IVpuList Vpus { get; }

        #endregion // Interface properties

        #region Methods

  /// <summary>
  /// Cyclic or simstep dependent notification. 
  /// In either case the status of the simulation system (before call >this< function) will be valid. 
  /// The vpu manager component need not to do anything. 
  /// </summary>
  //##ModelId=5AF5B40B0124
  void CyclicNotification();

        /// <summary> Init the Vpu Manager. </summary>
        /// <param name="simulationSystem">The simulation system.</param>
  //##ModelId=5AF5B40B015E
        void Initialize(ISimulationSystem simulationSystem);

        /// <summary> Starts all simulators. </summary>
        //##ModelId=5AF5B40C0302
        void Start();

        /// <summary> Stops all simulators. </summary>
        //##ModelId=5AF5B40D0000
        void Stop();

        /// <summary> Resets the VpuManager.</summary>
        //##ModelId=5AF5B40D0138
        void Reset();

        /// <summary> Send bus message request from sender to assigned ComDevice. </summary>
        /// <param name="receiverBusController">Bus controller.</param>
        /// <param name="receiverBusMessage">Bus message.</param>
        /// <param name="data">Message data</param>
        //##ModelId=5AF5B40D0162
        void SendBusMessage(IBusController receiverBusController, IBusMessage receiverBusMessage, byte[]data);

        /// <summary> Confirms the bus message delivered from assigned ComDevice to sender. </summary>
        /// <param name="senderBusController">Bus controller.</param>
        /// <param name="senderBusMessage">Bus message.</param>
        //##ModelId=5AF5B40D0394
        void ConfirmBusMessage(IBusController senderBusController, IBusMessage senderBusMessage);

        #endregion // Methods
    }
    #endregion //Interface declaration
}
