using System.Collections.Generic;
using System;

namespace torneTec.Veos.Components.VpuManager
{
    /// <summary> The VPU list interface. </summary>
    public interface IVpuList : IList<ISilPilVpu>
    {
        /// <summary> Gets the VPU with the given object Id.</summary>
        //##ModelId=5AF5B4330014
        ISilPilVpu this[Guid guid]
        {
            // Looks up by object Id, separate from the positional integer indexer that IList
            // provides.
            get;
        }
    }
}
