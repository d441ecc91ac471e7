using System;
using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio.VFProject {
    /// <summary>
    /// Defines the interface for a Visual Fortran technology proxy of type VFFortranCompilerTool 
    /// (&lt;Tool Name="VFFortranCompilerTool" ... &gt; within a .vfproj project file).
    /// </summary>
	[Guid("E681E532-F865-4A3D-BCF5-4F226FE92D8E")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface VFFortranCompilerTool : VFFortranCompilerTool_V7 {

        #region Significant properties (see http://msdn.microsoft.com/en-us/library/6ae579a7(VS.90).aspx for attributes/settings documentation)

        /// <summary>
        /// Gets or sets the DebugInformationFormat property for this tool (Debug Information Format).
        /// </summary>
        [DispId(2012)]
        debugOption DebugInformationFormat 
        {
            // The DispIds here are the identifiers IDispatch uses to reach each property; changing
            // one would call a different property or fail at run time.
            [DispId(2012)]
            get; 
            [DispId(2012)]
            [param : In]
            set;
        }

        /// <summary>
        /// Gets or sets the SuppressStartupBanner property for this tool (Suppress Startup Banner).
        /// </summary>
        [DispId(2014)]
        bool SuppressStartupBanner 
        {
            [DispId(2014)]
            get; 
            [DispId(2014)]
            [param : In]
            set;
        }

        /// <summary>
        /// Gets or sets the CompileOnly property for this tool (Do compile only (-c flag)).
        /// </summary>
        [DispId(2018)]
        bool CompileOnly 
        {
            [DispId(2018)]
            get; 
            [DispId(2018)]
            [param : In]
            set;
        }

        /// <summary>
        /// Gets or sets the Optimization property for this tool (Optimization).
        /// </summary>
        [DispId(2030)]
        optimizeOption Optimization 
        {
            [DispId(2030)]
            get; 
            [DispId(2030)]
            [param : In]
            set; 
        }

        /// <summary>
        /// Gets or sets the RuntimeLibrary property for this tool (Run-Time Library).
        /// </summary>
        [DispId(2125)]
        runtimeLibraryOption RuntimeLibrary 
        {
            // The Debug configuration sets the debug DLL runtime here and the Release
            // configuration the non-debug DLL runtime.
            [DispId(2125)]
            get; 
            [DispId(2125)]
            [param : In]
            set; 
        }

        /// <summary>
        /// Gets or sets the BoundsCheck property for this tool (Arrays Bound Checking).
        /// </summary>
        [DispId(5912)]
        bool BoundsCheck 
        {
            [DispId(5912)]
            get; 
            [DispId(5912)]
            [param : In]
            set; 
        }

        /// <summary>
        /// Gets or sets the WarnInterfaces property for this tool (Warn about Creating Missing NOUNDERSCORE Attributes).
        /// </summary>
        [DispId(6005)]
        bool WarnInterfaces 
        {
            // Enabled only in the Debug configuration by the wizard.
            [DispId(6005)]
            get;
            [DispId(6005)]
            [param : In]
            set;
        }

        /// <summary>
        /// Gets or sets the Traceback property for this tool (Enable Run-time Routine Traceback).
        /// </summary>
	    [DispId(5984)]
	    bool Traceback 
        {
            [DispId(5984)]
			get ; 
            [DispId(5984)]
            [param: In]
			set ;
	    }

        /// <summary>
        /// Gets or sets the UseWindowsLibs property for this tool (Use Windows Libraries).
        /// </summary>
        [DispId(5989)]
        bool UseWindowsLibs 
        {
            // Set to true in both configurations so GUI programs link against the Windows
            // libraries.
            [DispId(5989)]
            get; [DispId(5989)]
            [param: In]
            set; 
        }

        /// <summary>
        /// Gets or sets the StackFrameCheck property for this tool (Perform Stack Frame Checking).
        /// </summary>
		[DispId(6170)]
		bool StackFrameCheck 
        {
            // Enabled only for Debug; Release keeps the tool's default.
            [DispId(6170)]
            get; 
            [DispId(6170)]
            [param: In]
            set;
		}

        #endregion Significant properties (see http://msdn.microsoft.com/en-us/library/6ae579a7(VS.90).aspx for attributes/settings documentation)

    } // VFFortranCompilerTool

} // Microsoft.VisualStudio.VFProject
