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

        public static void ConfigureLog()
        {
            if (configured) return;
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(TestHost).Assembly));
            configured = true;
        }
    }
}
