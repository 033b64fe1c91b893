/*
 * Keeps the stimulus variables registered for one VPU and, on each call, writes for every variable
 * its latest sample not later than the current global time to the symbol's address. A due sample
 * is written again on each later call, and CompleteStimulation drops all variables.
 */
using System.Collections.Generic;
using System.Linq;
using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Components.VpuManager
{
    /// <summary> Writes due stimulus samples into the target. </summary>
    public class Stimulator : IStimulator
    {
        private readonly ISilPilVpu vpu;
        private readonly List<IStimulusVariable> stimulusVariables = new();

        public Stimulator(ISilPilVpu vpu) => this.vpu = vpu;

        #region Methods

        public void SetStimulusVariable(IStimulusVariable stimulusVariable) => stimulusVariables.Add(stimulusVariable);

        public void CompleteStimulation() => stimulusVariables.Clear();

        public void StimulateVpu(double currentTime)
        {
            foreach (IStimulusVariable stimulusVariable in stimulusVariables)
            {
                // With no due sample the default pair gives null; with samples at 1 and 2 s, time
                // 1.5 gives the one at 1.
                byte[] values = stimulusVariable.Samples.Where(sample => sample.Key <= currentTime).OrderBy(sample => sample.Key).LastOrDefault().Value;
                if (values != null)
                {
                    vpu.WriteTargetArray(vpu.DetermineTargetAddress(stimulusVariable.SymbolName, stimulusVariable.Variable), values,
                        stimulusVariable.Variable.BaseType, stimulusVariable.Variable.NumberOfElements);
                }
            }
        }

        #endregion //Methods
    }
}
