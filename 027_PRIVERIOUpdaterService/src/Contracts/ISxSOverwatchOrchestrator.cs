/*
 * Contract that runs one overwatch tick against updater state and returns its result.
 */
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface ISxSOverwatchOrchestrator
{
    SxSOverwatchResult RunOverwatchTick(UpdaterState state);
}
