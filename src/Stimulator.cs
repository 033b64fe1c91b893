using System.Collections.Generic;
using System.Linq;
using torneTec.Veos.Common.Libraries.VeosObjectModel;
using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Components.VpuManager
{
    /// <summary> Writes the due samples of the stimulus variables into the target memory of a VPU. </summary>
    public class Stimulator : IStimulator
    {
        private readonly ISilPilVpu vpu;
        private readonly List<IStimulusVariable> stimulusVariables = new List<IStimulusVariable>();

        public Stimulator(ISilPilVpu vpu) => this.vpu = vpu;

        #region Methods

        public void SetStimulusVariable(IStimulusVariable stimulusVariable) => stimulusVariables.Add(stimulusVariable);

        public void CompleteStimulation() => stimulusVariables.Clear();

        public void StimulateVpu(double currentTime)
        {
            foreach (IStimulusVariable stimulusVariable in stimulusVariables)
            {
                byte[] values = stimulusVariable.Samples.Where(sample => sample.Key <= currentTime).OrderBy(sample => sample.Key).LastOrDefault().Value;
                if (values != null)
                {
                    IVariableDescriptor variable = stimulusVariable.Variable;
                    vpu.WriteTargetArray(vpu.DetermineTargetAddress(stimulusVariable.SymbolName, variable), values, variable.BaseType, variable.NumberOfElements);
                }
            }
        }

        #endregion //Methods
    }
}
