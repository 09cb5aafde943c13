/*
 * Declares the contract that returns a read-only list of process snapshots.
 */
using System.Collections.Generic;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface IProcessSnapshotProvider
{
    IReadOnlyList<ProcessSnapshot> GetSnapshots();
}
