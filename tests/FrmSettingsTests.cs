/*
 * Checks the settings form against the league database: it loads stored values or the defaults
 * inserted for a missing row, saves edits, caps active behaviours at fifteen, and resets a league.
 * Each test first opens a league with CreateLeague, then shows the form or reaches it from the
 * main panel. It reads results back through SQL and through the text of message boxes answered
 * inside Run.
 */
using Xunit;

namespace BilisimLigi.Tests;

public class FrmSettingsTests : UiTest
{
    private static FrmSettings ShowSettings()
    {
        var settings = new FrmSettings();
        settings.Show();
        return settings;
    }

    [Fact]
    public void LoadsTheStoredOrDefaultSettingsAndSavesChangedOnes()
    {
        CreateLeague("6-A");
        // A stored AbsentRule of 3 is expected to leave rbAbsZero checked.
        Exec("UPDATE Settings SET BaseScore = 50, AbsentRule = 3, AbsentPenalty = 7, BonusIndividual = 4, BonusGroup = 6");
        var settings = ShowSettings();

        // Each control name is mapped to its value, so the four stored numbers must appear in this
        // order.
        Assert.Equal(new[] { 50m, 7m, 4m, 6m }, new[] { "nudBaseScore", "nudAbsPenalty", "nudBonusInd", "nudBonusGroup" }.Select(n => Find<NumericUpDown>(settings, n).Value));
        Assert.True(Find<RadioButton>(settings, "rbAbsZero").Checked);

        Find<NumericUpDown>(settings, "nudBaseScore").Value = 80;
        Find<RadioButton>(settings, "rbAbsPenalty").Checked = true;
        // Run answers the success message box that the save raises.
        Run(() => Click(settings, "btnSaveSettings"));
        Assert.Equal("Genel ayarlar başarıyla güncellendi!", Messages.Single());
        // Choosing rbAbsPenalty stores AbsentRule 2, and the untouched fields keep their loaded
        // values.
        Assert.Equal(new object[] { 80L, 2L, 7L, 4L, 6L }, Table("SELECT BaseScore, AbsentRule, AbsentPenalty, BonusIndividual, BonusGroup FROM Settings").Single());

        // A league file without its settings row: the inserted defaults are shown, so saving one change keeps them.
        Exec("DELETE FROM Settings; DELETE FROM sqlite_sequence WHERE name = 'Settings'");
        settings = ShowSettings();
        Find<NumericUpDown>(settings, "nudBonusGroup").Value = 3;
        Run(() => Click(settings, "btnSaveSettings"));
        // Only BonusGroup differs from the defaults 100, 1, 0, 10.
        Assert.Equal(new object[] { 100L, 1L, 0L, 10L, 3L }, Table("SELECT BaseScore, AbsentRule, AbsentPenalty, BonusIndividual, BonusGroup FROM Settings").Single());
    }

    [Fact]
    public void AddsNamedBehavioursUpToFifteenActiveAndHidesADeletedOne()
    {
        CreateLeague("6-A");
        var settings = ShowSettings();
        var grid = Find<DataGridView>(settings, "dgvBehaviors");
        // Each call fills the three inputs and clicks add inside Run, so any warning is answered
        // and recorded.
        void Add(string name, int points, bool isHoh = false)
        {
            Find<TextBox>(settings, "txtBehaviorName").Text = name;
            Find<NumericUpDown>(settings, "nudBehaviorPoint").Value = points;
            Find<CheckBox>(settings, "chkIsHOH").Checked = isHoh;
            Run(() => Click(settings, "btnAddBehavior"));
        }

        // A name of only spaces is refused and stores no row.
        Add("  ", 5);
        Assert.Equal("Lütfen davranış adını girin.", Messages.Single());
        // The name is stored trimmed, as the query below shows.
        Add(" Yardım etti ", 3, isHoh: true);
        // These fourteen add to the first one for fifteen, so "Fazla" is the sixteenth and is
        // refused.
        for (int i = 2; i <= 15; i++) Add("Davranış " + i, -i);
        Add("Fazla", 1);
        Assert.Equal("En fazla 15 adet davranış ekleyebilirsiniz.", Messages.Last());
        Assert.Equal(new object[] { "Yardım etti", 3L, 1L, 1L }, Table("SELECT Name, PointValue, IsHOH, IsActive FROM Behaviors ORDER BY Id").First());
        Assert.Equal(15L, Scalar("SELECT COUNT(*) FROM Behaviors"));

        // Selecting a cell in the first row picks the behaviour to delete.
        grid.CurrentCell = grid.Rows[0].Cells[1];
        // No Run here, so no timer would answer a message box.
        Click(settings, "btnDeleteBehavior");
        // Deleting keeps the row and only clears IsActive.
        Assert.Equal(0L, Scalar("SELECT IsActive FROM Behaviors WHERE Name = 'Yardım etti'"));
        Add("Fazla", 1);
        // Adding again after the delete raises no message, so the limit counts only active
        // behaviours.
        Assert.Equal(2, Messages.Count);
        // Fourteen remaining plus "Fazla" make fifteen visible rows, because the deactivated row
        // is hidden.
        Assert.Equal(15, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
    }

    [Fact]
    public void ResetEmptiesTheLeagueKeepsBehavioursAndSettingsAndReturnsToSetup()
    {
        CreateLeague("6-A", ("Ali", "Grup 1"));
        Exec("INSERT INTO Behaviors (Name, PointValue, IsHOH, IsActive) VALUES ('Ödev', 5, 0, 1)");
        Exec("UPDATE Settings SET BaseScore = 70");
        Exec("INSERT INTO Weeks (CustomName) VALUES ('1. Hafta'); INSERT INTO Weekly_Scores (WeekId, StudentId, GroupIdAtTheTime, TotalScore, HasHOH, IsAbsent) VALUES (1, 1, 1, 70, 0, 0)");
        var main = new FrmMain();
        main.Show();

        // The settings form opens modally from the main panel, and the handler clicks reset inside
        // a nested Run that answers the confirmation with Yes.
        Run(() => Click(main, "btnSettings"), settings => Run(() => Click(settings, "btnResetLeague"), answer: DialogResult.Yes));

        // One query counts every table at once: students, groups, weeks and scores are gone, but
        // the behaviour and BaseScore 70 stay.
        Assert.Equal(new object[] { 0L, 0L, 0L, 0L, 1L, 70L }, Table("SELECT (SELECT COUNT(*) FROM Students), (SELECT COUNT(*) FROM Groups), (SELECT COUNT(*) FROM Weeks), (SELECT COUNT(*) FROM Weekly_Scores), (SELECT COUNT(*) FROM Behaviors), (SELECT BaseScore FROM Settings)").Single());
        Exec("INSERT INTO Groups (Name) VALUES ('Grup 1')");
        // The new group gets Id 1, so the reset also restarted the id counter.
        Assert.Equal(1L, Scalar("SELECT Id FROM Groups"));
        Assert.False(main.Visible);
        Assert.Equal("Başla", OpenForm<FrmSetup>().Text);
    }
}
