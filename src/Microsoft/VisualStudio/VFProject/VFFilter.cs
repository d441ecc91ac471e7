using System;
using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio.VFProject {
    /// <summary>
    /// Defines the interface for a Visual Fortran project filter which allows grouping
    /// of files, much like a folder structure, for organizational purposes. 
    /// This corresponds to the &lt;Filter&gt; element within a project.
    /// </summary>
	[Guid("76C15332-8FD7-49FC-8D63-9A41D9E3FC12")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface VFFilter : VFFilter_V7 {
        /// <summary>
        /// Gets or sets the Filter property, which stores (semi-colon-delimited) filetypes that 
        /// identify the group (for example ".f95;.fpp;.f90").
        /// The corresponds to the Filter attribute on the &lt;Filter&gt; element  that
        /// represents this object.
        /// </summary>
        /// <remarks>
        /// This property does not actually filter anything in the UI.
        /// </remarks>
        [DispId(12041)]
        string Filter 
        {
            // Semicolon-separated extensions used only for grouping; setting this does not move or
            // hide any files.
            [DispId(12041)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(12041)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set; 
        }

    } // VFFilter

} // Microsoft.VisualStudio.VFProject
