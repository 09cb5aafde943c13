/*
 * Event data for a connectivity change that stores the reported ConnectionState and derives
 * IsConnected, which is true only for ConnectionState.Connected.
 */
using PRIVERIO.Client.Common.Enums;
using System;

namespace PRIVERIO.Client.DomainModel.Models
{
    public class ConnectivityChangeEventArgs : EventArgs
    {
        public ConnectionState ConnectionState;
        public bool IsConnected;

        public ConnectivityChangeEventArgs(ConnectionState connectionState)
        {
            ConnectionState = connectionState;
            IsConnected = connectionState.Equals(ConnectionState.Connected) ? true : false;
        }
    }
}
