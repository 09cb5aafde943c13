// Stand-in for the NETWORKLIST COM interop assembly (Interop.NETWORKLIST), which Visual Studio generates
// with tlbimp from the Windows "Network List Manager 1.0 Type Library" (netprofm.dll, netlistmgr.idl).
// No package serves it, so these are hand-written [ComImport] declarations of the interfaces, the
// coclass and the enums with only the members that 010 (ConnectivityHelper, NetworkEnumeratorWrapper)
// and 007 (App) call. The GUIDs and the vtable order are those of netlistmgr.idl: where a called
// member is not first in its interface, the members before it are declared too so the slots line up.
// GetEnumerator (DISPID_NEWENUM) uses the runtime's default IEnumerator <-> IEnumVARIANT marshalling.
// Compiled into 010 through a Compile Include in PRIVERIO.Client.DomainModel.csproj; 007 sees the
// types through its reference to 010. Works against the real COM server on Windows only.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETWORKLIST
{
    [Flags]
    public enum NLM_CONNECTIVITY
    {
        NLM_CONNECTIVITY_DISCONNECTED = 0,
        NLM_CONNECTIVITY_IPV4_NOTRAFFIC = 0x1,
        NLM_CONNECTIVITY_IPV6_NOTRAFFIC = 0x2,
        NLM_CONNECTIVITY_IPV4_SUBNET = 0x10,
        NLM_CONNECTIVITY_IPV4_LOCALNETWORK = 0x20,
        NLM_CONNECTIVITY_IPV4_INTERNET = 0x40,
        NLM_CONNECTIVITY_IPV6_SUBNET = 0x100,
        NLM_CONNECTIVITY_IPV6_LOCALNETWORK = 0x200,
        NLM_CONNECTIVITY_IPV6_INTERNET = 0x400,
    }

    public enum NLM_ENUM_NETWORK
    {
        NLM_ENUM_NETWORK_CONNECTED = 0x1,
        NLM_ENUM_NETWORK_DISCONNECTED = 0x2,
        NLM_ENUM_NETWORK_ALL = 0x3,
    }

    [ComImport, Guid("DCB00000-570F-4A9B-8D69-199FDBA5723B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INetworkListManager
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnumNetworks GetNetworks([In] NLM_ENUM_NETWORK Flags);
    }

    [ComImport, Guid("DCB00001-570F-4A9B-8D69-199FDBA5723B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INetworkListManagerEvents
    {
        void ConnectivityChanged([In] NLM_CONNECTIVITY newConnectivity);
    }

    [ComImport, Guid("DCB00003-570F-4A9B-8D69-199FDBA5723B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IEnumNetworks : IEnumerable
    {
        [DispId(-4)]
        new IEnumerator GetEnumerator();

        [DispId(1)]
        void Next([In] uint celt, [MarshalAs(UnmanagedType.Interface)] ref INetwork? rgelt, [In, Out] ref uint pceltFetched);
    }

    [ComImport, Guid("DCB00006-570F-4A9B-8D69-199FDBA5723B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IEnumNetworkConnections : IEnumerable
    {
        [DispId(-4)]
        new IEnumerator GetEnumerator();
    }

    [ComImport, Guid("DCB00002-570F-4A9B-8D69-199FDBA5723B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INetwork
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();

        [DispId(2)]
        void SetName([In, MarshalAs(UnmanagedType.BStr)] string szNetworkNewName);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();

        [DispId(4)]
        void SetDescription([In, MarshalAs(UnmanagedType.BStr)] string szDescription);

        [DispId(5)]
        Guid GetNetworkId();

        [DispId(6)]
        int GetDomainType();

        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnumNetworkConnections GetNetworkConnections();

        [DispId(8)]
        void GetTimeCreatedAndConnected(out uint pdwLowDateTimeCreated, out uint pdwHighDateTimeCreated, out uint pdwLowDateTimeConnected, out uint pdwHighDateTimeConnected);

        [DispId(9)]
        bool IsConnectedToInternet { [DispId(9)] get; }
    }

    [ComImport, Guid("DCB00005-570F-4A9B-8D69-199FDBA5723B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INetworkConnection
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INetwork GetNetwork();

        [DispId(2)]
        bool IsConnectedToInternet { [DispId(2)] get; }

        [DispId(3)]
        bool IsConnected { [DispId(3)] get; }

        [DispId(4)]
        NLM_CONNECTIVITY GetConnectivity();

        [DispId(5)]
        Guid GetConnectionId();

        [DispId(6)]
        Guid GetAdapterId();
    }

    /// <summary>The Network List Manager coclass (CLSID_NetworkListManager).</summary>
    [ComImport, Guid("DCB00C01-570F-4A9B-8D69-199FDBA5723B"), ClassInterface(ClassInterfaceType.None)]
    public class NetworkListManagerClass : INetworkListManager
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEnumNetworks GetNetworks([In] NLM_ENUM_NETWORK Flags);
    }
}
