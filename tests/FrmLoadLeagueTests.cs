/*
 * Saves two leagues and checks the load dialog lists them by name in order, and that opening with
 * nothing selected only warns. Opening 5-B then hides setup, shows its students in a new main
 * panel and records 5-B as the league to reopen.
 */
using Xunit;

namespace BilisimLigi.Tests;

public class FrmLoadLeagueTests : UiTest
{
    [Fact]
    public void OpensTheSelectedSavedLeagueAfterWarningWithNoneSelected()
    {
        CreateLeague("5-B", ("Ali", null), ("Veli", null));
        CreateLeague("6-A", ("Can", null));
        var setup = new FrmSetup();
        setup.Show();

        Run(() => Click(setup, "btnLoadLeague"), load =>
        {
            var leagues = Find<ListBox>(load, "lstLeagues");
            Assert.Equal(new[] { "5-B", "6-A" }, leagues.Items.Cast<string>());
            Run(() => Click(load, "btnOpen"));
            leagues.SelectedItem = "5-B";
            Click(load, "btnOpen");
        });

        Assert.Equal("Lütfen açmak istediğiniz ligi listeden seçin.", Messages.Single());
        Assert.False(setup.Visible);
        Assert.Equal(new object[] { "Ali", "Veli" }, Rows(Find<DataGridView>(OpenForm<FrmMain>(), "dgvStudents"), "Öğrenci Adı").Select(r => r[0]));
        Assert.Equal("5-B", File.ReadAllText(Path.Combine(AppFolder, "SonLig.txt")));
    }
}
