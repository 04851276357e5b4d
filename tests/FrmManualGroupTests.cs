/*
 * Imports three students in setup, asks for two groups chosen by hand and checks the dialog offers
 * Grup 1 and Grup 2. Saving with one student unchosen warns; saving after all are chosen stores
 * each student in the chosen group and opens the main panel with setup hidden.
 */
using Xunit;

namespace BilisimLigi.Tests;

public class FrmManualGroupTests : UiTest
{
    [Fact]
    public void SavesTheGroupsChosenByHandAfterWarningAboutAStudentWithoutOne()
    {
        var setup = new FrmSetup();
        setup.Show();
        Find<RichTextBox>(setup, "rtbStudentList").Text = "Ali\nAyşe\nCan";
        Click(setup, "btnImport");
        Find<TextBox>(setup, "txtClassName").Text = "6-A";
        Find<NumericUpDown>(setup, "nudGroupCount").Value = 2;
        Find<RadioButton>(setup, "rbManualGroup").Checked = true;

        Run(() => Click(setup, "btnSave"), manual =>
        {
            var choices = AllControls(manual).OfType<ComboBox>().ToList();
            Assert.Equal(new[] { "Grup 1", "Grup 2" }, choices[0].Items.Cast<string>());
            choices[0].SelectedIndex = 1;
            choices[1].SelectedIndex = 0;
            Run(() => Click(manual, "btnSaveGroups"));
            // The check runs before any insert, so the refused save writes no student.
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM Students"));

            choices[2].SelectedIndex = 1;
            Run(() => Click(manual, "btnSaveGroups"));
        });

        Assert.Equal(new[] { "Lütfen her öğrenciye bir grup seçin.", "Öğrenciler seçtiğiniz gruplara kaydedildi!" }, Messages);
        Assert.Equal(new[] { new object[] { "Ali", "Grup 2" }, new object[] { "Ayşe", "Grup 1" }, new object[] { "Can", "Grup 2" } },
            Table("SELECT s.Name, g.Name FROM Students s JOIN Groups g ON s.CurrentGroupId = g.Id ORDER BY s.Id"));
        Assert.False(setup.Visible);
        // The panel's Grup column follows the same choices.
        Assert.Equal(new[] { "Grup 2", "Grup 1", "Grup 2" }, Rows(Find<DataGridView>(OpenForm<FrmMain>(), "dgvStudents"), "Grup").Select(r => r[0]));
    }
}
