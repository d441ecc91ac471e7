using System;
using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio.VFProject {
	/// <summary>
	/// Specifies the types of projects (of type IVFProject) that are supported.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public enum ProjectTypes {
		/// <summary>
		/// Values 1, 2 and 4 are distinct bits, which lets them be combined as flags; 0 means no
		/// known type.
		/// </summary>
		typeUnknown = 0,
		typeApplication = 1,
		typeDynamicLibrary = 2,
		typeStaticLibrary = 4,
	} // ProjectTypes

} // Microsoft.VisualStudio.VFProject
