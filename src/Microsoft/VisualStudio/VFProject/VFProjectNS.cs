/*
 * Declares COM interop views of a project automation object and its resource compiler tool, plus
 * enumerations of build option values. Both interfaces are ComImport with TypeIdentifier, so the
 * runtime treats them as equivalent to same-GUID types declared in other assemblies. Every
 * accessor and method is InternalCall, so calls go to the underlying COM object, and each DispId
 * ties a member to its IDispatch identifier.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Microsoft.VisualStudio.VFProject
{
    /// <summary>
    /// Inherits VFProject_V7, so a reference of this type also exposes those members; casting a COM
    /// object to this interface queries for the GUID above.
    /// </summary>
    [Guid("AD8FE32C-81BE-4A13-97AE-5E7668193E7D")]
    [TypeIdentifier]
    [ComImport]
    public interface VFProject : VFProject_V7
    {
        [DispId(808)]
        object Configurations
        {
            // The IDispatch pointer arrives as a plain object, so callers must cast it to a known
            // interface or late-bind.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(808)]
            get;
        }

        [DispId(807)]
        object Files
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(807)]
            get;
        }

        /// <summary>
        /// The filter name is marshalled as a BSTR, and the created filter comes back as an
        /// IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(814)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFilter([MarshalAs(UnmanagedType.BStr)] string bstrFilterName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(809)]
        void Save();

        /// <summary>
        /// The getter and setter share DispId 61441, so reads and writes reach the same dispatch
        /// member.
        /// </summary>
        [DispId(61441)]
        ProjectTypes ProjectType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61441)]
            get;
            // The value is passed into the COM call only and is not copied back.
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61441)]
            set;
        }

        [DispId(855)]
        string Keyword
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(855)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(855)]
            set;
        }
    }

    /// <summary>
    /// Declares no base interface, so only these two members are reachable through it.
    /// </summary>
    [Guid("5862AEAF-A2FF-4E21-8A8D-6B6161B3D239")]
    [TypeIdentifier]
    [ComImport]
    public interface VFResourceCompilerTool
    {
        /// <summary>
        /// Strings cross the boundary as BSTRs in both directions.
        /// </summary>
        [DispId(3904)]
        string AdditionalIncludeDirectories
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3904)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3904)]
            set;
        }

        [DispId(3907)]
        string ResourceOutputFileName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3907)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3907)]
            set;
        }
    }

    /// <summary>
    /// Members take implicit values from 0, so debugEnabled is 3; these integers must match the COM
    /// type library's numbering.
    /// </summary>
    [TypeIdentifier("714F08A2-5002-40C7-B2CA-CC7DC4A7606D", "Microsoft.VisualStudio.VFProject.debugOption")]
    public enum debugOption
    {
        debugDisabled,
        debugOldStyleInfo,
        debugLineInfoOnly,
        debugEnabled
    }

    [TypeIdentifier("714F08A2-5002-40C7-B2CA-CC7DC4A7606D", "Microsoft.VisualStudio.VFProject.linkIncrementalType")]
    public enum linkIncrementalType
    {
        linkIncrementalDefault,
        linkIncrementalNo,
        linkIncrementalYes
    }

    [TypeIdentifier("714F08A2-5002-40C7-B2CA-CC7DC4A7606D", "Microsoft.VisualStudio.VFProject.midlTargetEnvironment")]
    public enum midlTargetEnvironment
    {
        midlTargetNotSet,
        midlTargetWin32,
        midlTargetWin64,
        /// <summary>
        /// The explicit value 2 equals midlTargetWin64, so the two compare equal and
        /// midlTargetAMD64 continues at 3.
        /// </summary>
        midlTargetIA64 = 2,
        midlTargetAMD64
    }

    [TypeIdentifier("714F08A2-5002-40C7-B2CA-CC7DC4A7606D", "Microsoft.VisualStudio.VFProject.optimizeOption")]
    public enum optimizeOption
    {
        optimizeDisabled,
        optimizeMinSpace,
        optimizeMaxSpeed,
        optimizeFull,
        optimizeCustom,
        optimizeEntireProgram
    }

    [TypeIdentifier("714F08A2-5002-40C7-B2CA-CC7DC4A7606D", "Microsoft.VisualStudio.VFProject.runtimeLibraryOption")]
    public enum runtimeLibraryOption
    {
        /// <summary>
        /// Twelve members run from 0 to 11; inserting a member would shift every later value.
        /// </summary>
        rtMultiThreaded,
        rtMultiThreadedDebug,
        rtMultiThreadedDLL,
        rtMultiThreadedDebugDLL,
        rtSingleThreaded,
        rtSingleThreadedDebug,
        rtQuickWin,
        rtStandardGraphics,
        rtQuickWinDebug,
        rtStandardGraphicsDebug,
        rtSingleThreadedDLL,
        rtSingleThreadedDebugDLL
    }

    [TypeIdentifier("714F08A2-5002-40C7-B2CA-CC7DC4A7606D", "Microsoft.VisualStudio.VFProject.subSystemOption")]
    public enum subSystemOption
    {
        /// <summary>
        /// subSystemNotSet is 0, so a default-initialized field holds it.
        /// </summary>
        subSystemNotSet,
        subSystemConsole,
        subSystemWindows,
        subSystemConsoleXP,
        subSystemWindowsXP
    }
}
