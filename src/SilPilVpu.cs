/*
 * Simulates one processing unit as a byte array sized by the object model, with its own clock,
 * stimulator, port accessor and bus message store. The stimulator and port accessor get this VPU
 * back and reach memory through DetermineTargetAddress, ReadTargetArray and WriteTargetArray,
 * whose ranges CheckRange tests against the array. The expected order is Download, Start, then one
 * Trigger per event; Stop makes each later Trigger return positive infinity and drops the stimulus
 * variables, and Release also clears memory.
 */
using System;
using torneTec.Veos.Common.Libraries.VeosObjectModel;
using torneTec.Veos.Common.Libraries.VeosTypes;
using torneTec.Veos.Components.VpuManager.Exceptions;

namespace torneTec.Veos.Components.VpuManager
{
    /// <summary> A simulated processing unit. </summary>
    public class SilPilVpu : ISilPilVpu
    {
        private readonly byte[] memory;
        private readonly ITimer timer;
        private readonly IStimulator stimulator;

        public SilPilVpu(uint applicationId, IVpu vpuObjectModel, Action<IBusController, IBusMessage, byte[]> busMessageConfirmed)
        {
            ApplicationId = applicationId;
            VpuObjectModel = vpuObjectModel;
            memory = new byte[vpuObjectModel.MemorySize];
            timer = new Timer { TickTime = vpuObjectModel.TickTime, CycleTime = vpuObjectModel.CycleTime };
            stimulator = new Stimulator(this);
            ComStackAccessor = new ComStackAccessor(busMessageConfirmed);
            VpuPortsAccessor = new VpuPortsAccessor(this);
        }

        #region Properties

        public uint ApplicationId { get; }
        public IVpu VpuObjectModel { get; }
        public IComStackAccessor ComStackAccessor { get; }
        public IVpuPortsAccessor VpuPortsAccessor { get; }
        public double Drift { get => timer.Drift; set => timer.Drift = value; }
        public double Offset { get => timer.Offset; set => timer.Offset = value; }

        #endregion

        #region Methods

        public void Download()
        {
            // Clearing first wipes earlier writes and stimulus values before the initial port
            // values go in.
            Array.Clear(memory);
            VpuPortsAccessor.ResetInitialValues();
            VpuPortsAccessor.WritePortValuesToTarget();
        }

        public double Start()
        {
            // Local time becomes Offset, which converts back to 0 for any Drift but -1, so Start
            // returns 0.
            timer.InitWithGlobalTime(0);
            return timer.NextEventAtGlobalTime;
        }

        public double Trigger()
        {
            timer.UpdateLocalTime();
            // The stimulus goes in before the ports are read, so a sample in the port area shows
            // in Values at the same Trigger.
            stimulator.StimulateVpu(timer.LocalTimeAsGlobalTime);
            VpuPortsAccessor.ReadPortValuesFromTarget();
            timer.StepToNextEvent();
            return timer.NextEventAtGlobalTime;
        }

        public void Stop()
        {
            timer.StopTimer();
            stimulator.CompleteStimulation();
        }

        public void Release()
        {
            Stop();
            Array.Clear(memory);
        }

        public uint DetermineTargetAddress(string symbolName, IVariableDescriptor variable) =>
            VpuObjectModel.Symbols.TryGetValue(symbolName, out uint address) ? address + variable.Offset : throw new VpuManagerException($"Unknown symbol '{symbolName}'.");

        public byte[] ReadTargetArray(uint address, BaseType baseType, uint numberOfElements) =>
            memory.AsSpan((int)address, CheckRange(address, baseType, numberOfElements)).ToArray();

        public void WriteTargetArray(uint address, byte[] values, BaseType baseType, uint numberOfElements) =>
            Array.Copy(values, 0, memory, address, CheckRange(address, baseType, numberOfElements));

        public void SetStimulusVariable(IStimulusVariable stimulusVariable) => stimulator.SetStimulusVariable(stimulusVariable);

        private int CheckRange(uint address, BaseType baseType, uint numberOfElements)
        {
            // Int8 and UInt8 take 1 byte, Int16 and UInt16 take 2, Float64 takes 8, and every
            // other type takes 4.
            int elementSize = baseType switch { BaseType.Int8 or BaseType.UInt8 => 1, BaseType.Int16 or BaseType.UInt16 => 2, BaseType.Float64 => 8, _ => 4 };
            long length = (long)elementSize * numberOfElements;
            // The sum is a long, so it cannot wrap; a range may end exactly at the end: with 16
            // bytes, 4 bytes at 12 pass and 8 bytes at 12 throw.
            if (address + length > memory.Length)
            {
                throw new VpuManagerException($"{length} bytes at {address} lie outside the target memory.");
            }
            return (int)length;
        }

        #endregion //Methods
    }
}
