namespace torneTec.Veos.Components.VpuManager
{
    #region Interface declaration

    /// <summary> Timer functionality. </summary>
    public interface ITimer
    {
        #region Interface properties

        /// <summary> Gets and sets the drift. </summary>
        //##ModelId=5AF5B4310260
        double Drift { get; set; }

        /// <summary> Gets and sets the offset.</summary>
        //##ModelId=5AF5B4310280
        double Offset { get; set; }

        /// <summary> Gets and sets the tick time. </summary>
        //##ModelId=5AF5B43102A8
        double TickTime { get; set; }

        /// <summary> Gets and sets the cycle time. </summary>
        //##ModelId=5AF5B43102E5
        uint CycleTime { get; set; }

        /// <summary> Gets the local time.</summary>
        //##ModelId=5AF5B4310308
        double LocalTime { get; }

        /// <summary> Gets the local time as global time. </summary>
        //##ModelId=5AF5B4310326
        double LocalTimeAsGlobalTime { get; }

        /// <summary> Gets the next event at local time. </summary>
        //##ModelId=5AF5B4310346
        double NextEventAtLocalTime { get; }

        /// <summary> Gets the next event at global time. </summary>
        //##ModelId=5AF5B4310371
        double NextEventAtGlobalTime { get; }

        #endregion // Interface properties

        /// <summary> Initializes with global time. </summary>
        /// <param name="globalTime">The global time. </param>
        //##ModelId=5AF5B431039E
        void InitWithGlobalTime(double globalTime);

        /// <summary> Updates the local time.</summary>
        //##ModelId=5AF5B43103B4
        void UpdateLocalTime();

        /// <summary> Step to next event.</summary>
        //##ModelId=5AF5B4320004
        void StepToNextEvent();

        /// <summary> Stop timer.</summary>
        //##ModelId=5AF5B4320021
        void StopTimer();
    }
    #endregion //Interface declaration
}
