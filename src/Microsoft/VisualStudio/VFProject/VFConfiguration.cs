using System;
using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio.VFProject
{

    /// <summary>
    /// Defines the interface for a Visual Fortran project configuration. 
    /// This corresponds roughly to a &lt;Configuration&gt; element within a .vfproj project file.
    /// </summary>
	[Guid("74E0ACC1-DB62-4CCE-ACA6-FA3FD8AABE36")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface VFConfiguration
    {

        /// <summary>
        /// Gets the collection of tools associated with this configuration. The collection contains
        /// IVFTool instances.
        /// </summary>
        [DispId(707)]
        object Tools
        {
            // Returns an IVFCollection of tools, looked up by tool name such as "VFLinkerTool";
            // callers cast the result.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(707)]
            get;
        }

    } // VFConfiguration

} // Microsoft.VisualStudio.VFProject
