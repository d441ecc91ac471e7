using System;
using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio.VFProject
{
    /// <summary>
    /// Defines the primary interface on project items of type toolFortranCustomBuildTool 
    /// (&lt;Tool Name="VFCustomBuildTool".... &gt; within a .vfproj project file).
    /// </summary>
	[Guid("F3641FED-11C7-454A-957D-BC23AEF82B3E")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface VFCustomBuildTool
    {
        /// <summary>
        /// Specifies the command-line application or script that will be called as
        /// part of the custom build process during this project item's specific build.
        /// This corresponds to the CommandLine attribute of the &lt;Tool&gt; element that
        /// represents this object.
        /// </summary>
        [DispId(4102)]
        string CommandLine 
        {
            // The DispId values must match the COM type library, because calls go through
            // IDispatch by these numbers and not by name.
            [DispId(4102)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(4102)]
            [param : In]
            [param : MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Specifies the text or message that will be presented to the user during
        /// the post-link phase custom build.
        /// This corresponds to the Description attribute of the &lt;Tool&gt; element  that
        /// represents this object.
        /// </summary>
        [DispId(4103)]
        string Description
        {
            [DispId(4103)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(4103)]
            [param : In]
            [param : MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Specifies the paths of the output files as a semi-colon-delimited string.
        /// This corresponds to the Outputs attribute of the &lt;Tool&gt; element  that
        /// represents this object.
        /// </summary>
        [DispId(4104)]
        string Outputs
        {
            // The custom build step uses this list to decide whether it is out of date, so it
            // should match what CommandLine actually writes.
            [DispId(4104)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(4104)]
            [param : In]
            [param : MarshalAs(UnmanagedType.BStr)]
            set;
        }

    } // VFCustomBuildTool

} // Microsoft.VisualStudio.VFProject
