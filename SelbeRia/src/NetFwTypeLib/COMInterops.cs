/*
 * Declares COM interop views of the Windows Firewall manager, which are walked as a chain.
 * INetFwMgr.LocalPolicy yields an INetFwPolicy, and its CurrentProfile yields an INetFwProfile.
 * That profile's AuthorizedApplications is a collection of INetFwAuthorizedApplication entries
 * keyed by executable path. The declarations hold no state of their own; each property read or
 * call goes to the live COM object that the runtime wraps.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
    /// <summary>
    /// These declarations bind to the Windows Firewall COM API; their GUIDs and DispIds must match
    /// its type library, or the calls fail. The calls go through the vtable, so each interface also
    /// declares the library's members in its order, up to the last one used.
    /// </summary>
    [
        ComImport,
        Guid("B5E64FFA-C2C5-444E-A301-FB5E00018050"),
        InterfaceType(ComInterfaceType.InterfaceIsDual) 
    ]
    public interface INetFwAuthorizedApplication
    {

        /// <summary>
        /// Display name of the exception; the string crosses as a BSTR in both directions.
        /// </summary>
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Full path to the executable; the collection's Remove and Item take this same path as
        /// their key.
        /// </summary>
        [DispId(2)]
        string ProcessImageFileName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    }

    [
        ComImport,
        Guid("644EFD52-CCF9-486C-97A2-39F352570B30"),
        InterfaceType(ComInterfaceType.InterfaceIsDual) 
    ]
    public interface INetFwAuthorizedApplications : IEnumerable
    {
        [DispId(1)]
        int Count { get; }

        /// <summary>
        /// Takes a whole application object rather than separate name and path arguments.
        /// </summary>
        [DispId(2)]
        void Add([MarshalAs(UnmanagedType.Interface), In] INetFwAuthorizedApplication app);

        [DispId(3)]
        void Remove([MarshalAs(UnmanagedType.BStr), In] string imageFileName);

        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INetFwAuthorizedApplication Item([MarshalAs(UnmanagedType.BStr), In] string imageFileName);

        /// <summary>
        /// DispId -4 is the standard COM enumerator id. The custom marshaler turns the returned
        /// IEnumVARIANT into a .NET IEnumerator, and new hides IEnumerable.GetEnumerator, so
        /// foreach over the collection uses this member.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

    }

    [
        ComImport, 
        Guid("F7898AF5-CAC4-4632-A2EC-DA06E5111AF2"),
        InterfaceType(ComInterfaceType.InterfaceIsDual) 
    ]
    public interface INetFwMgr
    {

        [DispId(1)]
        INetFwPolicy LocalPolicy { [return: MarshalAs(UnmanagedType.Interface)] get; }

    }

    [
        ComImport, 
        Guid("D46D2478-9AC9-4008-9DC7-5563CE5536CC"),
        InterfaceType(ComInterfaceType.InterfaceIsDual) 
    ]
    public interface INetFwPolicy
    {

        [DispId(1)]
        INetFwProfile CurrentProfile { [return: MarshalAs(UnmanagedType.Interface)] get; }

    }

    [
        ComImport, 
        Guid("174A0DDA-E9F9-449D-993B-21AB667CA456"),
        InterfaceType(ComInterfaceType.InterfaceIsDual) 
    ]
    public interface INetFwProfile
    {
        /// <summary>
        /// NET_FW_PROFILE_TYPE: 0 domain, 1 standard.
        /// </summary>
        [DispId(1)]
        int Type { get; }

        /// <summary>
        /// Reading tells whether the firewall is on for this profile; writing switches it.
        /// </summary>
        [DispId(2)]
        bool FirewallEnabled { get; [param: In] set; }

        [DispId(3)]
        bool ExceptionsNotAllowed { get; [param: In] set; }

        [DispId(4)]
        bool NotificationsDisabled { get; [param: In] set; }

        [DispId(5)]
        bool UnicastResponsesToMulticastBroadcastDisabled { get; [param: In] set; }

        /// <summary>
        /// These four members are typed as plain object since no interfaces for them are declared
        /// in this namespace, yet they still fill their slots ahead of AuthorizedApplications.
        /// </summary>
        [DispId(6)]
        object RemoteAdminSettings { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(7)]
        object IcmpSettings { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(8)]
        object GloballyOpenPorts { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(9)]
        object Services { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Holds the per-executable exceptions for this profile.
        /// </summary>
        [DispId(10)]
        INetFwAuthorizedApplications AuthorizedApplications { [return: MarshalAs(UnmanagedType.Interface)] get; }

    }
}
