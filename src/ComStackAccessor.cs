/*
 * Stores the data of each sent bus message under its controller and message pair until that pair
 * is confirmed; confirming removes the entry and hands its data to the constructor's callback.
 * Sending a pair again replaces its data, and confirming a pair that holds nothing does nothing.
 */
using System;
using System.Collections.Generic;
using torneTec.Veos.Common.Libraries.VeosObjectModel;

namespace torneTec.Veos.Components.VpuManager
{
    /// <summary> Keeps sent bus messages until they are confirmed. </summary>
    public class ComStackAccessor : IComStackAccessor
    {
        private readonly Action<IBusController, IBusMessage, byte[]> messageConfirmed;
        private readonly Dictionary<(IBusController, IBusMessage), byte[]> sentMessages = new();

        public ComStackAccessor(Action<IBusController, IBusMessage, byte[]> messageConfirmed) => this.messageConfirmed = messageConfirmed;

        #region Properties

        public bool FailureInjectionEnabled { get; set; }

        #endregion

        #region Methods

        public void SendBusMessage(IBusController controller, IBusMessage message, byte[] data) => sentMessages[(controller, message)] = data;

        public void ConfirmBusMessage(IBusController controller, IBusMessage message)
        {
            // Remove runs first, so data dropped under failure injection cannot be confirmed
            // later.
            if (sentMessages.Remove((controller, message), out byte[] data) && !FailureInjectionEnabled)
            {
                messageConfirmed(controller, message, data);
            }
        }

        #endregion //Methods
    }
}
