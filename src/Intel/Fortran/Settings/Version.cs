/*
 * Holds version and assembly metadata as string constants read through the type name. The private
 * constructor keeps the class from being instantiated. ToString returns a fixed literal rather
 * than building it from the constants.
 */
namespace Intel.Fortran.Settings
{
	sealed class Version
	{
		public const string CIDMajor = "2026";
		public const string CIDMinor = "2";
		public const string CIDUpdate = "18";
		public const string CIDBuild = "0081";
		public const string CIDType = "";

		// Use these values for ifort, the classic Fortran compiler
		public const string IFORTMajor = "19";
		public const string IFORTMinor = "2";

		// Use these values for ifx
		public const string IFXMajor = "2026";
		public const string IFXMinor = "2";

		/// <summary>
		/// Lowest supported compiler versions, each kept as a major and minor string pair.
		/// </summary>
		public const string SupportedLowestIFORTCompilerMajor = "19";
		public const string SupportedLowestIFORTCompilerMinor = "2";

		public const string SupportedLowestIFXCompilerMajor = "2022";
		public const string SupportedLowestIFXCompilerMinor = "0";

		public const string Assembly = "2026.0.2.0";
		public const string File = "2026.2.0081.18";
		public const string AssemblyCompany = "Intel Corporation";
		public const string AssemblyCopyright = "© Intel Corporation.  All rights reserved.";
		public const string AssemblyTrademark = "";
		public const string AssemblyCulture = "";

		// resource language
		public const string NeutralResourcesLanguage = "en-US";

		public const string AssemblyConfiguration = "Retail";

		private Version ()
		{
		}

		public override string ToString ()
		{
			// Literal text, so it has to be kept in step with File by hand.
			return "2026.2.0081.18 ";
		}
	}
}
