/*
 * Drives the main panel against a league built by CreateLeague: behaviour and absence clicks,
 * finishing weeks under each absence rule, tied bonuses, opening a past week and adding a
 * behaviour through settings. Expected totals are traced from base score 100 and the week points
 * each test sets.
 */
using Xunit;

namespace BilisimLigi.Tests;

public class FrmMainTests : UiTest
{
    private static FrmMain ShowMain()
    {
        var main = new FrmMain();
        main.Show();
        return main;
    }

    /// <summary>
    /// Selecting the row is enough, as the panel's actions read the grid's SelectedRows.
    /// </summary>
    private static void Select(FrmMain main, int row) => Find<DataGridView>(main, "dgvStudents").Rows[row].Selected = true;

    private void FinishWeek(FrmMain main, string name)
    {
        Find<TextBox>(main, "txtWeekName").Text = name;
        Run(() => Click(main, "btnFinishWeek"));
    }

    [Fact]
    public void ScoresTheClassFinishesTheWeekAndOpensItAsAPastWeek()
    {
        CreateLeague("6-A", ("Ali", "Grup 1"), ("Ayşe", "Grup 1"), ("Can", "Grup 2"));
        Exec("INSERT INTO Behaviors (Name, PointValue, IsHOH, IsActive) VALUES ('Ödev', 5, 0, 1), ('Yardım', 3, 1, 1), ('Eski', 9, 0, 0)");
        var main = ShowMain();

        Assert.Null(ButtonWithText(main, "Eski (+9)"));
        // The panel starts with no student selected, so this first click only warns.
        Run(() => ButtonWithText(main, "Ödev (+5)")!.PerformClick());
        Assert.Equal("Lütfen önce listeden bir öğrenci seçin.", Messages.Last());

        Select(main, 0);
        ButtonWithText(main, "Ödev (+5)")!.PerformClick();
        ButtonWithText(main, "Yardım (+3)")!.PerformClick();
        Select(main, 2);
        Click(main, "btnAbsent");

        // The running week is kept in the league, so a new panel shows it too.
        var grid = Find<DataGridView>(ShowMain(), "dgvStudents");
        // Ali: 100 + 5 + 3 = 108, HÖH from Yardım; Can is the absent one; the inactive Eski has no
        // button.
        Assert.Equal(new[] { new object[] { "Grup 1", 108L, "Evet", "Hayır" }, new object[] { "Grup 1", 100L, "Hayır", "Hayır" }, new object[] { "Grup 2", 100L, "Hayır", "Evet" } },
            Rows(grid, "Grup", "Puan", "HÖH", "Devamsız"));

        FinishWeek(main, " ");
        Assert.Equal("Lütfen haftayı bitirmeden önce bir Hafta Adı (Örn: 1. Hafta) girin.", Messages.Last());
        // The blank name is refused before any row is written.
        Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM Weeks"));

        // Default rules: absence changes nothing, 10 to the top student and to each member of the top group.
        FinishWeek(main, "1. Hafta");
        // Ali's 108 is top, +10; Grup 1 averages 104 against Grup 2's 100, so Ali and Ayşe get +10
        // more: 128 and 110; Can stays 100.
        Assert.Equal(new[] { new object[] { "Ali", 1L, 128L, 1L, 0L }, new object[] { "Ayşe", 1L, 110L, 0L, 0L }, new object[] { "Can", 2L, 100L, 0L, 1L } },
            Table("SELECT s.Name, ws.GroupIdAtTheTime, ws.TotalScore, ws.HasHOH, ws.IsAbsent FROM Weekly_Scores ws JOIN Students s ON s.Id = ws.StudentId JOIN Weeks w ON w.Id = ws.WeekId WHERE w.CustomName = '1. Hafta' ORDER BY s.Id"));
        // Finishing zeroes every running-week column for all students.
        Assert.Equal(new object[] { 0L, 0L, 0L }, Table("SELECT SUM(WeekPoints), SUM(HasHOH), SUM(IsAbsent) FROM Students").Single());

        var weeks = Find<ListBox>(main, "lstWeeks");
        Assert.Equal(new[] { "1. Hafta" }, weeks.Items.Cast<string>());
        Run(() => Click(main, "btnOpenWeek"));
        Assert.Equal("Lütfen açmak istediğiniz haftayı listeden seçin.", Messages.Last());
        weeks.SelectedIndex = 0;
        Click(main, "btnOpenWeek");
        var pastWeek = OpenForm<FrmPastWeek>();
        // The past week shows the saved totals, bonuses included.
        Assert.Equal(new object[] { 128L, 110L, 100L }, Rows(AllControls(pastWeek).OfType<DataGridView>().First(), "Puan").Select(r => r[0]));
    }

    /// <summary>
    /// Ali's 100 + 8 = 108 is top and gets 10, so 118 under every rule; Can's 105 is kept, cut by 4
    /// or set to 0; with no groups the 50 never applies.
    /// </summary>
    [Theory]
    [InlineData(1, 105)]
    [InlineData(2, 101)]
    [InlineData(3, 0)]
    public void AbsenceRuleSetsAnAbsentStudentsTotalAndALeagueWithoutGroupsGetsNoGroupBonus(int rule, long canTotal)
    {
        CreateLeague("6-A", ("Ali", null), ("Can", null));
        Exec("UPDATE Settings SET AbsentRule = @p0, AbsentPenalty = 4, BonusIndividual = 10, BonusGroup = 50", rule);
        Exec("UPDATE Students SET WeekPoints = CASE Name WHEN 'Ali' THEN 8 ELSE 5 END, IsAbsent = (Name = 'Can')");

        FinishWeek(ShowMain(), "1. Hafta");
        Assert.Equal(new object[] { 118L, canTotal }, Table("SELECT TotalScore FROM Weekly_Scores ORDER BY StudentId").Select(r => r[0]));
    }

    [Fact]
    public void BonusesGoToEveryTiedTopStudentAndGroupRankedBeforeAnyBonus()
    {
        CreateLeague("6-A", ("A", "Grup 1"), ("B", "Grup 1"), ("C", "Grup 2"), ("D", "Grup 2"), ("E", "Grup 3"));
        Exec("UPDATE Settings SET BonusIndividual = 10, BonusGroup = 20");
        // A and C top with 110; Grup 2 (110, 98) and Grup 3 (104) tie on 104 ahead of Grup 1 (110, 96),
        // which would lead if the individual bonus came first.
        Exec("UPDATE Students SET WeekPoints = CASE Name WHEN 'A' THEN 10 WHEN 'B' THEN -4 WHEN 'C' THEN 10 WHEN 'D' THEN -2 ELSE 4 END");

        FinishWeek(ShowMain(), "1. Hafta");
        Assert.Equal(new object[] { 120L, 96L, 140L, 118L, 124L }, Table("SELECT TotalScore FROM Weekly_Scores ORDER BY StudentId").Select(r => r[0]));
    }

    [Fact]
    public void SettingsOpenFromThePanelWhichThenShowsTheNewBehaviour()
    {
        CreateLeague("6-A", ("Ali", null));
        var main = ShowMain();

        // Closing the dialog returns from ShowDialog, and the panel reloads its behaviour buttons.
        Run(() => Click(main, "btnSettings"), settings =>
        {
            Find<TextBox>(settings, "txtBehaviorName").Text = "Kitap okudu";
            Find<NumericUpDown>(settings, "nudBehaviorPoint").Value = 4;
            Click(settings, "btnAddBehavior");
            settings.Close();
        });
        Assert.NotNull(ButtonWithText(main, "Kitap okudu (+4)"));
    }
}
