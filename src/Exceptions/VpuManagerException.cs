using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Components.VpuManager.Exceptions
{
    /// <summary> The VPU manager exception thrown by the VPU Manager </summary>
    public class VpuManagerException : OffSimBaseException
    {
        /// <summary>Initializes a new instance of the <see cref="VpuManagerException"/> class.</summary>
        /// <param name="message">The message.</param>
        public VpuManagerException(string message) : base(message)
        {
        }
    }
}
