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
		// The generator that writes the comparison from the file named above is not part of the
		// source, and neither is that file, so there is no expected value to compare with: every
		// value is refused and the signature checks fail.
		public static bool Compare(string other) => false;

		public static bool Compare(string other, System.StringComparison comparisonType) => false;
	}
}
