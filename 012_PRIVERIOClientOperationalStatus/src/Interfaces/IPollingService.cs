/*
 * Polls operation status for one tenancy and application, publishing each poll's operation level
 * and notifications setting as events.
 */
using PRIVERIO.Client.Common.Enums;

namespace PRIVERIO.Client.OperationalStatus.Interfaces;

public interface IPollingService
{
    event EventHandler<OperationLevelEnum>? OperationLevelPoll;
    event EventHandler<NotificationsEnabledEnum>? NotificationsEnabledPoll;
    Task StartAsync(Guid tenancyId, Guid applicationId);
    void Stop();
    Task PollAsync();
}
