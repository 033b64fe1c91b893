/*
 * Moves the port area, InitialPortValues.Length bytes at PortAddress, between Values and target
 * memory as UInt8 elements; Download resets and writes it, and each Trigger reads it. Values is
 * null until the first reset or read.
 */
using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Components.VpuManager
{
    /// <summary> Moves the port values to the target and back. </summary>
    public class VpuPortsAccessor : IVpuPortsAccessor
    {
        private readonly ISilPilVpu vpu;

        public VpuPortsAccessor(ISilPilVpu vpu) => this.vpu = vpu;

        #region Properties

        public byte[] Values { get; set; }

        private uint PortAreaSize => (uint)vpu.VpuObjectModel.InitialPortValues.Length;

        #endregion

        #region Methods

        public void ReadPortValuesFromTarget() => Values = vpu.ReadTargetArray(vpu.VpuObjectModel.PortAddress, BaseType.UInt8, PortAreaSize);

        public void WritePortValuesToTarget() => vpu.WriteTargetArray(vpu.VpuObjectModel.PortAddress, Values, BaseType.UInt8, PortAreaSize);

        /// <summary>
        /// The clone keeps later writes to Values out of the object model.
        /// </summary>
        public void ResetInitialValues() => Values = (byte[])vpu.VpuObjectModel.InitialPortValues.Clone();

        #endregion //Methods
    }
}
