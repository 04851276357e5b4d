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
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
        }
    }
}
