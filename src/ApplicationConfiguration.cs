using System.Windows.Forms;

namespace BilisimLigi
{
    internal static class ApplicationConfiguration
    {
        /// <summary>
        /// Must run before any form is created.
        /// </summary>
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
#if NETCOREAPP3_0_OR_GREATER
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
#endif
        }
    }
}
