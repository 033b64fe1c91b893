// Stand-in for the simulator's library VeosCore: only the members that the VPU manager uses.
using System.Collections.Generic;
using torneTec.Veos.Common.Libraries.VeosObjectModel;

namespace torneTec.Veos.Common.Libraries.VeosCore
{
    public enum SimCommand { Start, Stop, Pause, Terminate }

    public interface ISimulationSystem
    {
        IList<IVpu> Vpus { get; }
        ushort SwDevPort { get; }
    }

    public class SimulationSystem : ISimulationSystem
    {
        public IList<IVpu> Vpus { get; set; } = new List<IVpu>();
        public ushort SwDevPort { get; set; }
    }
}
