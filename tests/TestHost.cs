using log4net;
using log4net.Config;

namespace Tests
{
    /// <summary>
    /// What the host program does before it uses the libraries.
    /// </summary>
    public static class TestHost
    {
        private static bool configured;
        private static Backend.Server server;

        /// <summary>
        /// The server stand-in, started in-process once, at the address the settings name.
        /// </summary>
        public static Backend.Server Server
        {
            get
            {
                if (server == null)
                {
                    var started = new Backend.Server(Backend.Server.DefaultPrefix);
                    started.Start();
                    server = started;
                }
                return server;
            }
        }

        /// <summary>
        /// Stops the stand-in; the next use of Server starts it again.
        /// </summary>
        public static void StopServer()
        {
            Server.Stop();
            server = null;
        }

        public static void ConfigureLog()
        {
            if (configured) return;
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(TestHost).Assembly));
            configured = true;
        }
    }
}
