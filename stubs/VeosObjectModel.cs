// Stand-in for the simulator's library VeosObjectModel: only the members that the VPU manager uses.
using System;
using System.Collections.Generic;
using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Common.Libraries.VeosObjectModel
{
    /// <summary> The object model of a VPU. </summary>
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

    /// <summary> A plain VPU object model. </summary>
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

    /// <summary> A bus controller of a VPU. </summary>
    public interface IBusController
    {
        Guid VpuId { get; }
    }

    /// <summary> A plain bus controller. </summary>
    public class BusController : IBusController
    {
        public Guid VpuId { get; set; }
    }

    /// <summary> A bus message. </summary>
    public interface IBusMessage
    {
    }

    /// <summary> A plain bus message. </summary>
    public class BusMessage : IBusMessage
    {
    }

    /// <summary> Where a variable lies and what it holds. </summary>
    public interface IVariableDescriptor
    {
        uint Offset { get; }
        BaseType BaseType { get; }
        uint NumberOfElements { get; }
    }

    /// <summary> A plain variable descriptor. </summary>
    public class VariableDescriptor : IVariableDescriptor
    {
        public uint Offset { get; set; }
        public BaseType BaseType { get; set; }
        public uint NumberOfElements { get; set; }
    }
}
