using System;
using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio.VFProject {
    /// <summary>
    /// Defines the interface to individual file configurations. File configurations
    /// correspond to a &lt;FileConfiguration&gt; element in a .vfproj project file.
    /// </summary>
	[Guid("2C2479D8-7167-4DD6-9AA1-9330A32BEB34")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface VFFileConfiguration {

        /// <summary>
        /// Gets the tool for this file configuration.
        /// </summary>
        [DispId(500)]
        object Tool 
        {
            // The tool comes back as an untyped IDispatch object; callers use an "as" cast, which
            // yields null when it is not a VFCustomBuildTool.
            [DispId(500)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [DispId(500)]
            [param : In]
            [param : MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

    } // VFFileConfiguration

} // Microsoft.VisualStudio.VFProject
