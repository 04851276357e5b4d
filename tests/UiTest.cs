using Microsoft.Data.Sqlite;
using System.Reflection;
using Xunit;

// The forms share the application folder, its league files and the WinForms message loop.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BilisimLigi.Tests;

/// <summary>
/// Each test starts with no league files and no remembered league in the application folder, and
/// drives the forms through their own controls.
/// </summary>
public abstract class UiTest : IDisposable
{
    protected static readonly string AppFolder = AppDomain.CurrentDomain.BaseDirectory;

    /// <summary>The text of every message box raised inside <see cref="Run"/>, in order.</summary>
    protected readonly List<string> Messages = new();
    private readonly HashSet<Form> handled = new();

    protected UiTest() => CleanFolder();

    public void Dispose()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        CleanFolder();
    }

    private static void CleanFolder()
    {
        SqliteConnection.ClearAllPools();
        foreach (string file in Directory.GetFiles(AppFolder, "*.db").Append(Path.Combine(AppFolder, "SonLig.txt")))
        {
            File.Delete(file);
        }
    }

    /// <summary>
    /// Runs the action. A timer answers each message box that it raises with <paramref name="answer"/>,
    /// and hands any other modal form, once, to <paramref name="onDialog"/>, which must close it.
    /// </summary>
    protected void Run(Action action, Action<Form>? onDialog = null, DialogResult answer = DialogResult.OK)
    {
        using var timer = new System.Windows.Forms.Timer { Interval = 20 };
        timer.Tick += (s, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
            {
                if (!handled.Add(form)) continue;
                if (form.GetType().Name == "MessageBoxForm")
                {
                    // Mono's message box keeps its text in this field.
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(form));
                    form.DialogResult = answer;
                }
                else
                {
                    onDialog?.Invoke(form);
                }
            }
        };
        timer.Start();
        action();
    }

    protected static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

    protected static void Click(Control parent, string name) => Find<Button>(parent, name).PerformClick();

    protected static IEnumerable<Control> AllControls(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => AllControls(c).Prepend(c));

    protected static Button? ButtonWithText(Control parent, string text) => AllControls(parent).OfType<Button>().SingleOrDefault(b => b.Text == text);

    protected static T OpenForm<T>() where T : Form => Application.OpenForms.OfType<T>().Single(f => f.Visible);

    protected static List<object[]> Rows(DataGridView grid, params string[] columns) =>
        grid.Rows.Cast<DataGridViewRow>().Select(r => columns.Select(c => r.Cells[c].Value).ToArray()).ToList();

    /// <summary>Creates and opens a league, its groups named as the students' groups are.</summary>
    protected static void CreateLeague(string className, params (string Student, string? Group)[] students)
    {
        DatabaseHelper.SetAndInitializeDatabase(className);
        foreach (string group in students.Select(s => s.Group).OfType<string>().Distinct())
        {
            Exec("INSERT INTO Groups (Name) VALUES (@p0)", group);
        }
        foreach (var student in students)
        {
            Exec("INSERT INTO Students (Name, CurrentGroupId) VALUES (@p0, (SELECT Id FROM Groups WHERE Name = @p1))", student.Student, (object?)student.Group ?? DBNull.Value);
        }
    }

    protected static void Exec(string sql, params object[] values) => Query(sql, values, cmd => cmd.ExecuteNonQuery());

    protected static object? Scalar(string sql, params object[] values) => Query(sql, values, cmd => cmd.ExecuteScalar());

    /// <summary>The query's rows, each as an array of its columns.</summary>
    protected static List<object[]> Table(string sql, params object[] values) => Query(sql, values, cmd =>
    {
        using var reader = cmd.ExecuteReader();
        var rows = new List<object[]>();
        while (reader.Read())
        {
            var row = new object[reader.FieldCount];
            reader.GetValues(row);
            rows.Add(row);
        }
        return rows;
    });

    private static TResult Query<TResult>(string sql, object[] values, Func<SqliteCommand, TResult> run)
    {
        using var conn = new SqliteConnection(DatabaseHelper.ConnectionString);
        conn.Open();
        using var cmd = new SqliteCommand(sql, conn);
        for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
        return run(cmd);
    }
}
