/*
 * Target mode; Latest is declared first, so it is zero and the default, ahead of SpecificVersion.
 */
namespace PRIVERIO.Updater.Service.Models;

public enum UpdateTargetMode
{
    Latest,
    SpecificVersion
}
