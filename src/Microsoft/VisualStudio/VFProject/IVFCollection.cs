using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Microsoft.VisualStudio.VFProject {
    /// <summary>
    /// Defines the interface for a collection of Visual Fortran project items.
    /// </summary>
    [Guid("D633CCD8-23E3-4A0E-8310-86341B5D875D")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [DefaultMember("Item")]
    public interface IVFCollection : System.Collections.IEnumerable {

        /// <summary>
        /// Gets an element of this collection.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Item(
            [MarshalAs(UnmanagedType.Struct)] object Index);

        /// <summary>
        /// Returns the number of items in this collection.
        /// </summary>
        [DispId(12002)]
        int Count { get; }

    } // IVFCollection

} // Microsoft.VisualStudio.VFProject
