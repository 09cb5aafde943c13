/*
 * Placeholder id plus an ideal remote expiry that is required but may be null.
 */
using System;

namespace PRIVERIO.Client.CommonServices.Models;

public class PlaceholderDetails
{
    public required Guid Id { get; init; }
    public required DateTime? IdealRemoteExpiryTS { get; init; }
}
