/*
 * Carries one drive letter string as a plain settable property, with no base class.
 */
using System;

namespace PRIVERIO.Client.CommonServices.Models.EventArgs
{
    public class DriveMappingEventArgs
    {
        public string DriveLetter { get; set; }
    }
}
