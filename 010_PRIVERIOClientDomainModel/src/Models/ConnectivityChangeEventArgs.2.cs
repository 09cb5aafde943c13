using System;

namespace PRIVERIO.Client.DomainModel.Models
{
    /// <summary>
    /// This enum defines the possible connectivity states.
    /// </summary>
    public enum ConnectivityState
    {
        /// <summary>
        /// Member order fixes the underlying integer values.
        /// </summary>
        Connected,
        Disconnected,
        InternetUnavailable,
        SslError,
    }

    /// <summary>
    /// This class contains the arguments that are sent to the NetworkChangeEventHandler when the network status changes.
    /// </summary>
    public sealed class ConnectivityChangeEventArgs : EventArgs
    {
        /// <summary>
        /// The state is set only at construction and cannot be changed afterwards by outside code.
        /// </summary>
        public ConnectivityChangeEventArgs(ConnectivityState state)
        {
            ConnectivityState = state;
        }

        public ConnectivityState ConnectivityState { get; private set; }
    }
}
