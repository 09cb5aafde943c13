/*
 * Creates IDrive instances: a Drive built from a mapping record, or an OrphanDrive that has no
 * mapping, both given the same logger and router.
 */
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.DomainModel.Models;

using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Client.DomainModel.Helpers;

public static class DriveFactory
{
    public static IDrive GetDrive(ILog log, IGrpcRouter grpcRouter, CommonServices.Models.Drive mapping)
    {
        return new Drive(log, grpcRouter, mapping);
    }

    public static IDrive GetOrphanedDrive(ILog log, IGrpcRouter grpcRouter)
    {
        return new OrphanDrive(log, grpcRouter);
    }
}
