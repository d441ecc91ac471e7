using System;
using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio.VFProject {
    /// <summary>
    /// Defines the interface for leaf nodes within a Fortran project  
    /// (&lt;File&gt; element of a .vfproj project file).
    /// </summary>
	[Guid("6B7610E2-D9E0-4CC5-9563-53F8C0D1244E")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface VFFile : VFFile_V7 {
        /// <summary>
        /// Gets the name of this file.
        /// </summary>
        [DispId(678)]
        string ItemName { 
            // The name only, not a path; callers compare it with "Resource.h", and that comparison
            // is case-sensitive.
            [DispId(678)]
            [return: MarshalAs(UnmanagedType.BStr)] 
            get; 
        }

        /// <summary>
        /// Gets the full path of this file.
        /// </summary>
        /// <remarks>
        /// Unlike the &lt;File&gt; element's RelativePath attribute in a .vfproj 
        /// file, this is the absolute path for the file.
        /// </remarks>
        [DispId(401)]
        string FullPath 
        {
            // An absolute path, unlike the RelativePath stored in the project file.
            [DispId(401)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; 
        }

        /// <summary>
        /// Gets the collection of configurations for this file.
        /// </summary>
        /// <remarks>
        /// The collection contains instances of IVFFileConfiguration interface type.
        /// </remarks>
        [DispId(400)]
        object FileConfigurations 
        {
            // Items are looked up by "Configuration|Platform" strings, for example "Debug|x64"; a
            // lookup may yield null, so callers check the result.
            [DispId(400)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

    } // VFFile

} // Microsoft.VisualStudio.VFProject
