namespace WELTERIA.PRIVERIO.RegistryHelper
{
    /// <summary>
    /// Where a read looks for a value when no registry hive is given. A given hive always wins: the
    /// value is then read from that hive only.
    /// </summary>
    public enum KeyLevel
    {
        /// <summary>
        /// The helper's key under HKLM first, then the same key under HKCU. This is the default, so
        /// machine-wide settings win over the user's own.
        /// </summary>
        Global,

        /// <summary>
        /// The helper's key under HKLM only.
        /// </summary>
        LocalMachine,

        /// <summary>
        /// The helper's key under HKCU only.
        /// </summary>
        User,

        /// <summary>
        /// The sub key passed in is the whole key path from the hive root, not a path under the
        /// helper's key. It is read from the given hive, else from HKLM.
        /// </summary>
        SpecifiedKey
    }
}
