/*
 * Licence validation results; the zero default is Validating, not Unknown.
 */
namespace PRIVERIO.Client.Common.Enums;
public enum LicenceState
{
  Validating,
  Validated,
  Expired,
  Invalid,
  Unknown,
  ClientLimitReached,
  SystemError,
  RevokedError,
  Warning
}
