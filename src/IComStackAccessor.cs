/*
 * Declares the contract for handing bus traffic to a com stack: sending a message's payload for a
 * bus controller, confirming a message, and a settable flag for failure injection.
 */
namespace torneTec.Veos.Components.VpuManager
{
    using Common.Libraries.VeosObjectModel;

    #region Interface declaration

    /// <summary> The interface for the com stack accessor. </summary>
    public interface IComStackAccessor
    {
        #region Interface properties

        //##ModelId=5AF5B428037C
        bool FailureInjectionEnabled { get; set; }

        #endregion //Interface properties

        #region Interface methods

        /// <summary>
        /// Unlike ConfirmBusMessage, this call carries the message's raw payload bytes along with
        /// the controller and message.
        /// </summary>
        void SendBusMessage(IBusController controller, IBusMessage message, byte[] data);

        //##ModelId=5AF5B4280397
        void ConfirmBusMessage(IBusController controller, IBusMessage message);

        #endregion //Interface methods
    }

    #endregion //Interface declaration
}
