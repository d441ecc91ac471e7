using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Microsoft.VisualStudio.VFProject {
    /// <summary>
    /// Defines the interface for a Visual Fortran technology proxy of type VFMidlTool 
    /// (&lt;Tool Name="VFMidlTool"... &gt; within a .vfproj project file).
    /// </summary>
	[Guid("C26B3357-C328-4485-BA97-B8B7BE318F66")]
	[ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType( TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable )]
    public interface VFMidlTool
    {
        #region Significant properties (see http://msdn.microsoft.com/en-us/library/f119hzbc(VS.90).aspx for attribute documentation)

        /// <summary>
        /// Gets or sets the AdditionalOptions property for this tool (Command Line).
        /// </summary>
        [DispId(2001)]
        string AdditionalOptions {
            [DispId(2001)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2001)]
            [param : In]
            [param : MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Gets or sets the SuppressStartupBanner property for this tool (Suppress Startup Banner).
        /// </summary>
        [DispId(3508)]
        bool SuppressStartupBanner {
            [DispId(3508)]
            get; 
            [DispId(3508)]
            [param : In]
            set;
        }

        /// <summary>
        /// Gets or sets the TargetEnvironment property for this tool (MIDL Target Environment).
        /// </summary>
        [DispId(3510)]
        midlTargetEnvironment TargetEnvironment {
            // The wizard only sets AMD64 for x64; other platforms keep the tool's default target.
            [DispId(3510)]
            get; 
            [DispId(3510)]
            [param : In]
            set;
        }

        /// <summary>
        /// Gets or sets the HeaderFileName property for this tool (C Header File Name).
        /// </summary>
        [DispId(3531)]
        string HeaderFileName {
            // Supports build macros; "$(InputName).h" names the generated header after each IDL
            // file.
            [DispId(3531)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(3531)]
            [param : In]
            [param : MarshalAs(UnmanagedType.BStr)]
            set;
        }

        #endregion Significant properties (see http://msdn.microsoft.com/en-us/library/f119hzbc(VS.90).aspx for attribute documentation)
    }
}
