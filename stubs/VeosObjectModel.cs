// Stand-in for the simulator's library VeosObjectModel: only the members that the VPU manager uses.
using System;
using System.Collections.Generic;
using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    public interface IVpu
    {
        Guid Id { get; }
        uint MemorySize { get; }
        IDictionary<string, uint> Symbols { get; }
        uint PortAddress { get; }
        byte[] InitialPortValues { get; }
        double TickTime { get; }
        uint CycleTime { get; }
    }

    public class Vpu : IVpu
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public uint MemorySize { get; set; }
        public IDictionary<string, uint> Symbols { get; set; } = new Dictionary<string, uint>();
        public uint PortAddress { get; set; }
        public byte[] InitialPortValues { get; set; } = new byte[0];
        public double TickTime { get; set; }
        public uint CycleTime { get; set; }
    }

    public interface IBusController
    {
        Guid VpuId { get; }
    }

    public class BusController : IBusController
    {
        public Guid VpuId { get; set; }
    }

    public interface IBusMessage { }

    public class BusMessage : IBusMessage { }

    public interface IVariableDescriptor
    {
        uint Offset { get; }
        BaseType BaseType { get; }
        uint NumberOfElements { get; }
    }

    public class VariableDescriptor : IVariableDescriptor
    {
        public uint Offset { get; set; }
        public BaseType BaseType { get; set; }
        public uint NumberOfElements { get; set; }
    }
}
