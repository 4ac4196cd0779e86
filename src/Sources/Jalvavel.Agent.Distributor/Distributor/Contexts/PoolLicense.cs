namespace Jalvavel.Agent.Distributor.Internal.Core
{
    /// <summary>
    /// A license in the Distributor's pool.
    /// </summary>
    internal class PoolLicense
    {
        public string Product { get; set; }

        public string Version { get; set; }

        public string[] Features { get; set; }
    }
}
