/*
 * Event data pairing a registry key name with its new value; both are set only through the
 * constructor and cannot be changed afterwards.
 */
using System;

namespace PRIVERIO.Client.CommonServices.CustomEventArgs
{
    public class RegKeyChangedEventArgs : EventArgs
    {
        public RegKeyChangedEventArgs(string key, string newValue)
        {
            Key = key;
            NewValue = newValue;
        }

        public string Key { get; private set; }
        public string NewValue { get; private set; }
    }
}
