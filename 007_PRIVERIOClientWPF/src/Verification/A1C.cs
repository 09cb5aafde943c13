using PRIVERIO.Attributes;
using PRIVERIO.Client.WPF.Verification.Interfaces;
namespace PRIVERIO.Client.WPF.Verification
{
	/// <summary>
	/// The comparator body comes from this attribute.
	/// </summary>
	[GenerateStringCompare("file:C:/Users/AzDevOps/AppData/Local/Temp/2026-10-22")]
	public class A1C : IVerificationComparator
	{
	}
}
