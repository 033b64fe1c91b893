/*
 * Builds one SilPilVpu per object-model VPU, numbered from 1 in list order, and opens the SwDev
 * socket service with one-byte packets, each read as a SimCommand. Start downloads and starts the
 * VPUs in order, Stop stops them, and Reset releases and removes them and closes the service, so
 * Initialize must run again. Bus messages go to the VPU whose object Id equals the controller's
 * VpuId, and their confirmations come back as BusMessageReceived.
 */
using System;
using System.Collections;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosObjectModel;
using torneTec.Veos.Components.VpuManager.Exceptions;

namespace torneTec.Veos.Components.VpuManager
{
    /// <summary> The VPU manager component. </summary>
    public class VpuManager : IVpuManager
    {
        private readonly VpuList vpus = new();
        private readonly ITcpSocketListener swDevListener = new TcpSocketListener();

        public VpuManager() => swDevListener.DataReceived += OnSwDevDataReceived;

        #region Events

        public event Action SimulationTerminate;
        public event Action SimulationStop;
        public event Action SimulationPause;
        public event Action<SimCommand> AddSimCommand;
        public event Action<IBusController, IBusMessage, byte[], Hashtable> BusMessageReceived;
        public event Action ShutdownProcessRequested;

        #endregion // Events

        #region Properties

        public IVpuList Vpus => vpus;

        #endregion

        #region Methods

        public void CyclicNotification()
        {
        }

        public void Initialize(ISimulationSystem simulationSystem)
        {
            uint applicationId = 1;
            foreach (IVpu vpu in simulationSystem.Vpus)
            {
                vpus.Add(new SilPilVpu(applicationId++, vpu, OnBusMessageConfirmed));
            }
            swDevListener.InitSocketService(simulationSystem.SwDevPort, 1);
        }

        public void Start()
        {
            try
            {
                // A failing VPU ends the loop: earlier VPUs are already started, later ones are
                // not downloaded.
                foreach (ISilPilVpu vpu in vpus)
                {
                    vpu.Download();
                    vpu.Start();
                }
            }
            catch (VpuManagerException)
            {
                // Only VpuManagerException requests shutdown; any other exception passes on
                // without it.
                ShutdownProcessRequested?.Invoke();
                throw;
            }
        }

        public void Stop() => vpus.ForEach(vpu => vpu.Stop());

        public void Reset()
        {
            vpus.ForEach(vpu => vpu.Release());
            vpus.Clear();
            swDevListener.CloseSocketService();
        }

        /// <summary>
        /// The Guid indexer throws VpuManagerException when no VPU has that Id.
        /// </summary>
        public void SendBusMessage(IBusController receiverBusController, IBusMessage receiverBusMessage, byte[] data) =>
            vpus[receiverBusController.VpuId].ComStackAccessor.SendBusMessage(receiverBusController, receiverBusMessage, data);

        public void ConfirmBusMessage(IBusController senderBusController, IBusMessage senderBusMessage) =>
            vpus[senderBusController.VpuId].ComStackAccessor.ConfirmBusMessage(senderBusController, senderBusMessage);

        private void OnBusMessageConfirmed(IBusController controller, IBusMessage message, byte[] data) =>
            BusMessageReceived?.Invoke(controller, message, data, new Hashtable());

        private void OnSwDevDataReceived(byte[] data)
        {
            // The byte is cast without a range check; Terminate, Stop and Pause raise their
            // events, and every other value, Start included, goes to AddSimCommand.
            SimCommand command = (SimCommand)data[0];
            Action simulationEvent = command switch
            {
                SimCommand.Terminate => SimulationTerminate,
                SimCommand.Stop => SimulationStop,
                SimCommand.Pause => SimulationPause,
                _ => () => AddSimCommand?.Invoke(command),
            };
            // This runs on the listener's background task, and an event with no subscriber is
            // skipped.
            simulationEvent?.Invoke();
        }

        #endregion //Methods
    }
}
