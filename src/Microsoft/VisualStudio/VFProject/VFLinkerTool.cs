using System;
using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio.VFProject {
    /// <summary>
    /// Defines the interface for a Visual Fortran technology proxy of type 
    /// toolFortranLinkerTool (&lt;Tool Name="VFLinkerTool".... &gt; within 
    /// a .vfproj project file).
    /// </summary>
	[Guid("62C14ED8-F341-4AF0-8D7B-6E7A324C358F")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface VFLinkerTool : VFLinkerTool_2002 {
        #region Significant properties (see http://msdn.microsoft.com/en-us/library/w4z6829k(VS.90).aspx for attribute documentation)

        /// <summary>
        /// Gets or sets the LinkIncremental property for this tool (Enable Incremental Linking).
        /// </summary>
        [DispId(3005)]
        linkIncrementalType LinkIncremental 
        { 
            // The Debug configuration turns incremental linking off.
            [DispId(3005)]
            get; 
            [DispId(3005)]
            [param : In]
            set; 
        }

        /// <summary>
        /// Gets or sets the RegisterOutput property for this tool (Register Output).
        /// </summary>
        [DispId(3008)]
        bool RegisterOutput 
        { 
            [DispId(3008)]
            get; 
            [DispId(3008)]
            [param : In]
            set; 
        }

        /// <summary>
        /// Gets or sets the LinkDLL property for this tool (Skip Linking (-c flag)).
        /// </summary>
        [DispId(3028)]
        bool LinkDLL 
        { 
            [DispId(3028)]
            get; 
            [DispId(3028)]
            [param : In]
            set; 
        }

        /// <summary>
        /// Gets or sets the AdditionalDependencies property for this tool 
        /// (Additional Dependencies).
        /// </summary>
        [DispId(3020)]
        string AdditionalDependencies {
            // Holds a space-separated list of library names, for example "advapi32.lib
            // ws2_32.lib"; setting it overwrites the whole list.
            [DispId(3020)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(3020)]
            [param : In]
            [param : MarshalAs(UnmanagedType.BStr)]
            set;
        }
            
        /// <summary>
        /// Gets or sets the ModuleDefinitionFile property for this tool 
        /// (Module Definition File).
        /// </summary>
        [DispId(3023)]
        string ModuleDefinitionFile {
            [DispId(3023)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(3023)]
            [param : In]
            [param : MarshalAs(UnmanagedType.BStr)]
            set;
        }
                    
        /// <summary>
        /// Gets or sets the GenerateDebugInformation property for this tool 
        /// (Generate Debug Info).
        /// </summary>
        [DispId(3050)]
        bool GenerateDebugInformation {
            [DispId(3050)]
            get;
            [DispId(3050)]
            [param : In]
            set;
        }
                        
        /// <summary>
        /// Gets or sets the SubSystem property for this tool 
        /// (system Support/Subsystem).
        /// </summary>
        [DispId(3065)]
        subSystemOption SubSystem 
        {
            // The wizard sets Windows for both configurations, which produces a GUI program with
            // no console window.
            [DispId(3065)]
            get; 
            [DispId(3065)]
            [param : In]
            set; 
        }

        #endregion Significant properties (see http://msdn.microsoft.com/en-us/library/w4z6829k(VS.90).aspx for attribute documentation)

    } // VFLinkerTool

} // Microsoft.VisualStudio.VFProject
