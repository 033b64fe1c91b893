using System;
using System.Collections.Generic;
using torneTec.Veos.Components.VpuManager.Exceptions;

namespace torneTec.Veos.Components.VpuManager
{
    /// <summary> The VPUs by position and by object Id. </summary>
    public class VpuList : List<ISilPilVpu>, IVpuList
    {
        public ISilPilVpu this[Guid guid] =>
            Find(vpu => vpu.VpuObjectModel.Id == guid) ?? throw new VpuManagerException($"There is no VPU with the Id {guid}.");
    }
}
