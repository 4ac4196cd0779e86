// The Distributor stand-in: a small licence server for trying and testing the Distributor extension.
// It answers from its pool file and refuses every licence.
namespace Jalvavel.Agent.Distributor.Stub
{
    using System;
    using System.Threading;

    /// <summary>
    /// Starts the stand-in: <c>dotnet run --project stubs/Distributor -- &lt;url prefix&gt; &lt;pool file&gt;</c>.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Serves until the process is stopped.
        /// </summary>
        /// <param name="args">The url prefix and the pool file.</param>
        public static void Main(string[] args)
        {
            using (new DistributorServer(args[0], args[1]))
            {
                Console.WriteLine("Distributor stand-in listening on {0}", args[0]);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
