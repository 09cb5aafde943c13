/*
 * A licence key string and a validity flag; both start as null.
 */
namespace PRIVERIO.Client.CommonServices.Models;

public class LicenceKey
{
    public string? Value { get; set; }
    public bool? IsValid { get; set; }
}
