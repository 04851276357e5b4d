/*
 * Drives the setup form: it pastes a student list, deletes entries and starts a league, checking
 * warnings, list contents and the database it creates. Each test gets a fresh form, shown in the
 * constructor. StartLeague fills the league fields and clicks save inside Run. When the save opens
 * the main panel, the handler captures it and hides it to end its modal loop.
 */
using Xunit;

namespace BilisimLigi.Tests;

public class FrmSetupTests : UiTest
{
    private readonly FrmSetup setup = new FrmSetup();

    public FrmSetupTests() => setup.Show();

    /// <summary>
    /// Reads the names currently shown in the list box.
    /// </summary>
    private List<string> Listed => Find<ListBox>(setup, "lstStudents").Items.Cast<string>().ToList();

    private void Import(string text)
    {
        // Each import replaces the list instead of appending, as the second import in the first
        // test shows.
        Find<RichTextBox>(setup, "rtbStudentList").Text = text;
        Click(setup, "btnImport");
    }

    /// <summary>Fills in the league and clicks "Ligi Başlat"; returns the main panel it opens, if any.</summary>
    private FrmMain? StartLeague(string className, int groups, string mode = "rbSequentialGroup")
    {
        Find<TextBox>(setup, "txtClassName").Text = className;
        Find<NumericUpDown>(setup, "nudGroupCount").Value = groups;
        Find<RadioButton>(setup, mode).Checked = true;
        FrmMain? main = null;
        // A refused start opens no dialog, so main stays null.
        Run(() => Click(setup, "btnSave"), dialog => { main = (FrmMain)dialog; dialog.Hide(); });
        return main;
    }

    [Fact]
    public void ImportTurnsAPastedListIntoNames()
    {
        // Leading and trailing bare numbers are stripped and inner spaces collapsed. Blank lines
        // and a line that is only a number are dropped, while "12." is kept as part of the name.
        Import("12\tAli  Veli 345\r\n\r\n7 Ayşe Kaya\n12. Can\n99\n");
        Assert.Equal(new[] { "Ali Veli", "Ayşe Kaya", "12. Can" }, Listed);

        Import("Deniz");
        Assert.Equal(new[] { "Deniz" }, Listed);
    }

    [Fact]
    public void DeleteRemovesTheSelectedStudentAndWarnsWithNoneSelected()
    {
        Import("Ali\nVeli");
        // With no item selected, only a warning appears and both names remain.
        Run(() => Click(setup, "btnDeleteStudent"));
        Assert.Equal("Lütfen silmek istediğiniz öğrenciyi listeden seçin.", Messages.Single());
        Assert.Equal(2, Listed.Count);

        Find<ListBox>(setup, "lstStudents").SelectedIndex = 0;
        Click(setup, "btnDeleteStudent");
        Assert.Equal(new[] { "Veli" }, Listed);
    }

    [Theory]
    [InlineData(" ", "Ali\nVeli", 0, "Lütfen ligi başlatmadan önce bir Sınıf Adı")]
    [InlineData("Var", "Ali\nVeli", 0, "'Var' adında bir lig zaten mevcut.")]
    [InlineData("6-A", "", 0, "Lütfen önce öğrenci listesini ekleyin.")]
    [InlineData("6-A", "Ali\nVeli", 1, "Gruplar arası rekabet olabilmesi için en az 2 grup")]
    [InlineData("6-A", "Ali\nVeli", 3, "Grup sayısı öğrenci sayısından fazla olamaz.")]
    public void StartIsRefusedWithAWarningAndNoLeague(string className, string list, int groups, string warning)
    {
        // An empty Var.db makes the class name "Var" already taken.
        File.WriteAllText(Path.Combine(AppFolder, "Var.db"), "");
        Import(list);

        Assert.Null(StartLeague(className, groups));
        Assert.StartsWith(warning, Messages.Single());
        // Only the pre-made file exists, so no refused start created a league file.
        Assert.Equal(new[] { "Var.db" }, Directory.GetFiles(AppFolder, "*.db").Select(Path.GetFileName));
    }

    [Fact]
    public void IndividualLeagueHasNoGroups()
    {
        Import("Ali\nVeli");

        // A group count of 0 starts an individual league with no groups.
        Assert.NotNull(StartLeague("6-A", 0));
        Assert.Equal("Bireysel lig başarıyla oluşturuldu!", Messages.Single());
        Assert.False(setup.Visible);
        Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM Groups"));
        Assert.Equal(new[] { "Ali", "Veli" }, Table("SELECT Name FROM Students WHERE CurrentGroupId IS NULL ORDER BY Id").Select(r => r[0]));
    }

    [Theory]
    [InlineData("rbSequentialGroup")]
    [InlineData("rbRandomGroup")]
    public void TenStudentsInThreeGroupsMakeGroupsOfFourThreeAndThree(string mode)
    {
        // For i from 1 to 10, the names run from "Öğrenci B" to "Öğrenci K".
        string[] names = Enumerable.Range(1, 10).Select(i => "Öğrenci " + (char)('A' + i)).ToArray();
        Import(string.Join("\r\n", names));

        Assert.NotNull(StartLeague("6-A", 3, mode));
        var rows = Table("SELECT s.Name, g.Name FROM Students s JOIN Groups g ON s.CurrentGroupId = g.Id ORDER BY s.Id");
        // Ten students in three groups give sizes 4, 3 and 3, with the first group taking the
        // remainder.
        Assert.Equal(new[] { "Grup 1", "Grup 1", "Grup 1", "Grup 1", "Grup 2", "Grup 2", "Grup 2", "Grup 3", "Grup 3", "Grup 3" }, rows.Select(r => r[1]));
        // Sequential mode keeps the list order. Random mode only keeps the same set of names, so
        // both sides are sorted before comparing.
        if (mode == "rbSequentialGroup") Assert.Equal(names, rows.Select(r => r[0]));
        else Assert.Equal(names.OrderBy(n => n), rows.Select(r => (string)r[0]).OrderBy(n => n));
    }
}
