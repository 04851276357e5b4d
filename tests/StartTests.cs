using Xunit;

namespace BilisimLigi.Tests;

public class StartTests : UiTest
{
    [Fact]
    public void StartOpensTheMainPanelForARememberedLeagueWithStudentsAndSetupOtherwise()
    {
        Assert.IsType<FrmSetup>(Start());
        Assert.Empty(Directory.GetFiles(AppFolder, "*.db"));

        CreateLeague("6-A");
        Assert.IsType<FrmSetup>(Start());

        Exec("INSERT INTO Students (Name) VALUES ('Ali Veli')");
        Assert.IsType<FrmMain>(Start());
    }

    /// <summary>
    /// Starts the program anew, DatabaseHelper reading the remembered league again, and returns the
    /// first form it opens, disposed, as closing the main panel would end the message loops that follow.
    /// </summary>
    private static Form Start()
    {
        typeof(DatabaseHelper).TypeInitializer!.Invoke(null, null);
        Form? opened = null;
        using var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            opened ??= Application.OpenForms[0];
            opened.Dispose();
        };
        timer.Start();
        typeof(DatabaseHelper).Assembly.EntryPoint!.Invoke(null, null);
        return opened!;
    }
}
