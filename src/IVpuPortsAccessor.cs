namespace torneTec.Veos.Components.VpuManager
{
    #region Interface declaration

    /// <summary> The accessor to the vpu ports. </summary>
    public interface IVpuPortsAccessor
    {
        #region Interface properties

        /// <summary> Gets and sets the values. </summary>
        //##ModelId=5AF5B4350004
        byte[] Values { get; set; }

        #endregion //Interface properties

        /// <summary> Reads port values from target. </summary>
        //##ModelId=5AF5B4350021
        void ReadPortValuesFromTarget();

        /// <summary> Write port values to target. </summary>
        //##ModelId=5AF5B4350077
        void WritePortValuesToTarget();

        /// <summary> Resets the initial values. </summary>
        //##ModelId=5AF5B43500E5
        void ResetInitialValues();
    }

    #endregion //Interface declaration
}
