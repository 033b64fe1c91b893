// Stand-in for the simulator's library VeosTypes: only the members that the VPU manager uses.
using System;
using System.Collections.Generic;
using torneTec.Veos.Common.Libraries.VeosObjectModel;

namespace torneTec.Veos.Common.Libraries.VeosTypes
{
    public class OffSimBaseException : Exception
    {
        public OffSimBaseException(string message) : base(message)
        {
        }
    }

    public enum BaseType { Int8, UInt8, Int16, UInt16, Int32, UInt32, Float32, Float64 }

    public interface IStimulusVariable
    {
        string SymbolName { get; }
        IVariableDescriptor Variable { get; }
        IDictionary<double, byte[]> Samples { get; }
    }

    public class StimulusVariable : IStimulusVariable
    {
        public string SymbolName { get; set; }
        public IVariableDescriptor Variable { get; set; }
        public IDictionary<double, byte[]> Samples { get; set; } = new Dictionary<double, byte[]>();
    }
}
