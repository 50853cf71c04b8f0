/*
 * Declares a COM interop view of a dual application interface, so managed code can read the
 * application name and open projects or libraries through the COM object.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LabVIEW
{
    /// <summary>
    /// TypeIdentifier marks this as an equivalence type, matched to other definitions by its GUID
    /// rather than by its assembly.
    /// </summary>
    [ComImport, TypeIdentifier, DefaultMember("AppName")
    , Guid("9A872072-0A06-11D1-90B7-00A024CE2744")
    , InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface _Application
    {
        /// <summary>
        /// DispId 0 is the COM default member, matching the DefaultMember attribute on the
        /// interface.
        /// </summary>
        [DispId(0)]
        string AppName
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2067)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Project OpenProject([In, MarshalAs(UnmanagedType.BStr)] string Path);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2085)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Library OpenLibrary([In, MarshalAs(UnmanagedType.BStr)] string Path);
    }
}
