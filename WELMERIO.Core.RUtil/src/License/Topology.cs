namespace WELMERIO.Core.License
{
    /// <summary>
    /// Where the database server stands as seen from this computer.
    /// </summary>
    public enum Topology
    {
        Unknown,
        Localhost,
        LocalHost = Localhost,
        SystemHost,
        Local,
        LocalFile,
        LAN,
        Remote,
        ThreeTier
    }
}
