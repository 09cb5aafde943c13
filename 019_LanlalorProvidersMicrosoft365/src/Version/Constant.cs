#region Using Directives

using System;

using Version;

#endregion

namespace Version
{
	/// <summary>
	/// Provides version, build, and source information for Lanlalor.Providers.Microsoft365.
	/// </summary>
	class Constant
	{
		#region Public Constants

		/// <summary>
		/// Being const strings, these can be joined directly into version text without number
		/// formatting.
		/// </summary>
		public const String VERSION_MAJOR = "3";
		public const String VERSION_MINOR = "24";
		public const String VERSION_PATCH = "2";
		public const String VERSION_BUILD = "55527";
		public const String COPYRIGHT_YEAR_STR = "2026";
		public const String COMMIT_HASH_STR = "4e272e094d7725e0e4fb31c46a1629c4ef5b3e00";

		#endregion
	}
}
