// Stand-in for WPF's PresentationCore assembly at run time, for tests on Linux only. The Windows
// Desktop runtime (WPF) can't be had here, yet view-model entities of 024 (e.g. DriveErrorUI) hold
// System.Windows.Visibility fields, so loading those types needs an assembly named PresentationCore
// that defines the enum. Only the enum is declared, with WPF's underlying type and values; nothing
// of WPF runs. Parts build against the real WPF reference assemblies, never against this.
namespace System.Windows
{
    public enum Visibility : byte
    {
        Visible = 0,
        Hidden = 1,
        Collapsed = 2,
    }
}
