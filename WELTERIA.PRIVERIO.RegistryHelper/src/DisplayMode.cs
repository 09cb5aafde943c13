namespace WELTERIA.PRIVERIO.RegistryHelper
{
    /// <summary>
    /// Light or dark colour mode, as Windows stores it for the system and for apps.
    /// </summary>
    public enum DisplayMode
    {
        Light,
        Dark
    }
}
