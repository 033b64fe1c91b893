/*
 * Models a VPU clock whose local time is global time × (1 + Drift) + Offset, with events CycleTime
 * × TickTime local seconds apart. InitWithGlobalTime sets both times, then each UpdateLocalTime
 * moves to the pending event and StepToNextEvent schedules the next; StopTimer puts it at
 * infinity.
 */
namespace torneTec.Veos.Components.VpuManager
{
    /// <summary> The local clock of a VPU. </summary>
    public class Timer : ITimer
    {
        #region Properties

        public double Drift { get; set; }
        public double Offset { get; set; }
        public double TickTime { get; set; }
        public uint CycleTime { get; set; }
        public double LocalTime { get; private set; }
        public double LocalTimeAsGlobalTime => ToGlobalTime(LocalTime);
        public double NextEventAtLocalTime { get; private set; }
        public double NextEventAtGlobalTime => ToGlobalTime(NextEventAtLocalTime);

        #endregion

        #region Methods

        public void InitWithGlobalTime(double globalTime)
        {
            LocalTime = globalTime * (1 + Drift) + Offset;
            NextEventAtLocalTime = LocalTime;
        }

        public void UpdateLocalTime() => LocalTime = NextEventAtLocalTime;

        /// <summary>
        /// With Drift 1 and Offset 3, a 1 s step from local 3 to 4 is global 0 to 0.5.
        /// </summary>
        public void StepToNextEvent() => NextEventAtLocalTime = LocalTime + CycleTime * TickTime;

        public void StopTimer() => NextEventAtLocalTime = double.PositiveInfinity;

        private double ToGlobalTime(double localTime) => (localTime - Offset) / (1 + Drift);

        #endregion //Methods
    }
}
