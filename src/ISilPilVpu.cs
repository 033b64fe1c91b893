using torneTec.Veos.Common.Libraries.VeosObjectModel;
using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Components.VpuManager
{
    #region Interface declaration

    /// <summary> The SilPilVpu interface. </summary>
    public interface ISilPilVpu
    {
        #region Properties
        /// <summary> Gets the application id. </summary>
        /// <value>The application id.</value>
        uint ApplicationId { get; }
        
        /// <summary> Gets the object model of the VPU  </summary>
        IVpu VpuObjectModel { get; }

        /// <summary> Gets the accessor to the assigned ComStack </summary>
        IComStackAccessor ComStackAccessor { get; }

        /// <summary> Gets the ports accessor. </summary>
        /// <value>The ports accessor.</value>
        IVpuPortsAccessor VpuPortsAccessor { get; }

        /// <summary> Gets or sets the drift. </summary>
        /// <value>The drift.</value>
        double Drift { get; set; }

        /// <summary> Gets or sets the offset.</summary>
        /// <value>The offset.</value>
        double Offset { get; set; }

        #endregion
        #region Methods

        /// <summary> Initialization sends to application </summary>
        void Download();

        /// <summary>
        ///   Start the application 
        /// </summary>
        /// <returns>next time of activity</returns>
        double Start();
        
        /// <summary>
        /// Trigger cyclic calls
        /// </summary>
        /// <returns>time for next event</returns>
        double Trigger();

        /// <summary>
        ///   Stop the vpu
        /// </summary>
        void Stop();

        /// <summary>
        ///   Releases the vpu
        /// </summary>
        void Release();

        /// <summary>
        /// Calculate target address for the given symbol and variableDescriptor
        /// </summary>
        /// <param name="symbolName"></param>
        /// <param name="variable"></param>
        /// <returns>the target address</returns>
        uint DetermineTargetAddress(string symbolName, IVariableDescriptor variable);

        /// <summary>
        /// Read given number of values from the target system
        /// </summary>
        /// <param name="address"></param>
        /// <param name="baseType"></param>
        /// <param name="numberOfElements"></param>
        /// <returns>read values</returns>
        byte[] ReadTargetArray(uint address, BaseType baseType, uint numberOfElements);
        
        /// <summary>
        /// Restore the given array in the target memory at the given address.
        /// </summary>
        /// <param name="address"></param>
        /// <param name="values"></param>
        /// <param name="baseType"></param>
        /// <param name="numberOfElements"></param>
        void WriteTargetArray(uint address, byte[] values, BaseType baseType, uint numberOfElements);

        /// <summary> Sets the stimulus variable.</summary>
        /// <param name="stimulusVariable">The stimulus variable.</param>
        void SetStimulusVariable(IStimulusVariable stimulusVariable);
        #endregion //Methods
    }

    #endregion //Interface declaration
}
