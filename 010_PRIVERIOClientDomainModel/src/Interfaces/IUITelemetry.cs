/*
 * Accepts one UI telemetry event at a time for sending.
 */
using PRIVERIO.Client.DomainModel.Models;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public interface IUITelemetry
    {
        void SendUITelemetry(UITelemetryEvent uiTelemetryEvent);
    }
}
