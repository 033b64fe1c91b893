namespace torneTec.Veos.Components.VpuManager
{
    using Common.Libraries.VeosTypes;

    /// <summary> The Stimulator interface. </summary>
    public interface IStimulator
    {
        #region Methods
        /// <summary> Sets the stimulus variable.</summary>
        /// <param name="stimulusVariable">The stimulus variable.</param>
        void SetStimulusVariable(IStimulusVariable stimulusVariable);

        /// <summary> Completes the stimulation.</summary>
        void CompleteStimulation();

        /// <summary> Stimulate the VPU at the given current time. </summary>
        /// <param name="currentTime">The current time.</param>
        void StimulateVpu(double currentTime);

        #endregion //Methods
    }
}
