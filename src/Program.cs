/*
 * Chooses the startup window: FrmMain if the database behind DatabaseHelper.ConnectionString
 * already holds student rows, otherwise FrmSetup.
 */
using Microsoft.Data.Sqlite;
using System;
using System.Windows.Forms;

namespace BilisimLigi
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            ApplicationConfiguration.Initialize();

            // Veritabanı kontrol edilip ilk açılış ekranı belirleniyor
            bool hasData = false;
            try
            {
                using (var conn = new SqliteConnection(DatabaseHelper.ConnectionString))
                {
                    conn.Open();
                    using var cmd = new SqliteCommand("SELECT COUNT(*) FROM Students", conn);
                    var result = cmd.ExecuteScalar();
                    // A null or DBNull scalar is counted as zero rows.
                    long count = result != null && result != DBNull.Value ? Convert.ToInt64(result) : 0;
                    hasData = count > 0;
                }
            }
            catch
            {
                // Any failure, such as the database not opening or the Students table not
                // existing, is treated as having no data, so setup opens.
                hasData = false;
            }

            if (hasData)
            {
                Application.Run(new FrmMain());
            }
            else
            {
                Application.Run(new FrmSetup());
            }
        }
    }
}
