using Microsoft.Data.Sqlite;
using System;
using System.IO;

namespace BilisimLigi
{
    /// <summary>
    /// Every league is one SQLite file, "&lt;class name&gt;.db", in the application folder. The name
    /// of the league last opened is kept in a small file beside them, so the next start opens it.
    /// </summary>
    public static class DatabaseHelper
    {
        private static readonly string LastLeagueFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SonLig.txt");

        // With no remembered league, or its file gone, the string is empty: nothing is created and
        // Program opens setup.
        public static string ConnectionString { get; private set; } = RememberedLeague();

        private static string DbPath(string className) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, className + ".db");

        private static string RememberedLeague()
        {
            string className = File.Exists(LastLeagueFile) ? File.ReadAllText(LastLeagueFile).Trim() : "";
            return className != "" && File.Exists(DbPath(className)) ? new SqliteConnectionStringBuilder { DataSource = DbPath(className) }.ToString() : "";
        }

        // Points the program at the league's file, creating it and any missing table, and
        // remembers the league for the next start.
        public static void SetAndInitializeDatabase(string className)
        {
            ConnectionString = new SqliteConnectionStringBuilder { DataSource = DbPath(className) }.ToString();
            File.WriteAllText(LastLeagueFile, className);

            using var conn = new SqliteConnection(ConnectionString);
            conn.Open();
            string schema = @"
                CREATE TABLE IF NOT EXISTS Settings (Id INTEGER PRIMARY KEY AUTOINCREMENT, BaseScore INTEGER NOT NULL, AbsentRule INTEGER NOT NULL, AbsentPenalty INTEGER NOT NULL, BonusIndividual INTEGER NOT NULL, BonusGroup INTEGER NOT NULL);
                CREATE TABLE IF NOT EXISTS Behaviors (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT NOT NULL, PointValue INTEGER NOT NULL, IsHOH INTEGER NOT NULL DEFAULT 0, IsActive INTEGER NOT NULL DEFAULT 1);
                CREATE TABLE IF NOT EXISTS Groups (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT NOT NULL);
                CREATE TABLE IF NOT EXISTS Students (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT NOT NULL, CurrentGroupId INTEGER,
                    WeekPoints INTEGER NOT NULL DEFAULT 0, HasHOH INTEGER NOT NULL DEFAULT 0, IsAbsent INTEGER NOT NULL DEFAULT 0);
                CREATE TABLE IF NOT EXISTS Weeks (Id INTEGER PRIMARY KEY AUTOINCREMENT, CustomName TEXT NOT NULL);
                CREATE TABLE IF NOT EXISTS Weekly_Scores (Id INTEGER PRIMARY KEY AUTOINCREMENT, WeekId INTEGER NOT NULL, StudentId INTEGER NOT NULL,
                    GroupIdAtTheTime INTEGER, TotalScore INTEGER NOT NULL, HasHOH INTEGER NOT NULL, IsAbsent INTEGER NOT NULL);
                INSERT INTO Settings (BaseScore, AbsentRule, AbsentPenalty, BonusIndividual, BonusGroup)
                    SELECT 100, 1, 0, 10, 10 WHERE NOT EXISTS (SELECT 1 FROM Settings);";
            using var cmd = new SqliteCommand(schema, conn);
            cmd.ExecuteNonQuery();
        }
    }
}
