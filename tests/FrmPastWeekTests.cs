/*
 * Builds one finished week and checks the past-week form: its three tabbed grids, the message and
 * closing for an unknown week name, the warning when the tab to print is empty, and how rows split
 * across printed pages. The paging test calls the private print handler by reflection, page after
 * page, on a bitmap.
 */
using System.Drawing.Printing;
using System.Reflection;
using Xunit;

namespace BilisimLigi.Tests;

public class FrmPastWeekTests : UiTest
{
    private static List<DataGridView> Grids(FrmPastWeek form) => AllControls(form).OfType<DataGridView>().ToList();

    /// <summary>A finished week, "1. Hafta": Ali 120 and Ayşe 100 in Grup 1, Can 90 with no group.</summary>
    public FrmPastWeekTests()
    {
        CreateLeague("6-A", ("Ali", "Grup 1"), ("Ayşe", "Grup 1"), ("Can", null));
        Exec("INSERT INTO Weeks (CustomName) VALUES ('1. Hafta')");
        // Ayşe's row is inserted first, so the expected order in the grids is not insertion order.
        Exec("INSERT INTO Weekly_Scores (WeekId, StudentId, GroupIdAtTheTime, TotalScore, HasHOH, IsAbsent) VALUES (1, 2, 1, 100, 0, 1), (1, 1, 1, 120, 1, 0), (1, 3, NULL, 90, 0, 0)");
    }

    private static FrmPastWeek ShowWeek(string weekName)
    {
        var form = new FrmPastWeek(weekName);
        form.Show();
        return form;
    }

    [Fact]
    public void ShowsTheThreeTablesOfAFinishedWeek()
    {
        var grids = Grids(ShowWeek("1. Hafta"));

        Assert.Equal(new[] { "Detaylı Öğrenci Listesi", "Bireysel Sıralama", "Grup Ortalamaları" }, grids.Select(g => g.Parent!.Text));
        Assert.Equal(new[] { new object[] { "Ali", "Grup 1", 120L, "Evet", "Hayır" }, new object[] { "Ayşe", "Grup 1", 100L, "Hayır", "Evet" }, new object[] { "Can", "Grup Yok", 90L, "Hayır", "Hayır" } },
            Rows(grids[0], "Öğrenci Adı", "O Haftaki Grubu", "Puan", "HÖH", "Devamsız"));
        Assert.Equal(new object[] { "Ali", "Ayşe", "Can" }, Rows(grids[1], "Öğrenci Adı").Select(r => r[0]));
        // Grup 1 averages (120 + 100) / 2 = 110.0; Can, with no group, has no row here.
        Assert.Equal(new[] { new object[] { "Grup 1", 110.0 } }, Rows(grids[2], "Grup Adı", "Ortalama Puan"));
    }

    [Fact]
    public void AnUnknownWeekIsReportedAndTheFormCloses()
    {
        FrmPastWeek? form = null;
        Run(() => form = ShowWeek("Yok"));

        Assert.Equal("Hafta bulunamadı.", Messages.Single());
        Assert.False(form!.Visible);
    }

    [Fact]
    public void PrintingAnEmptyTabWarnsInsteadOfPrinting()
    {
        // With every group cleared the group averages tab, index 2, has no rows.
        Exec("UPDATE Weekly_Scores SET GroupIdAtTheTime = NULL");
        var form = ShowWeek("1. Hafta");
        AllControls(form).OfType<TabControl>().Single().SelectedIndex = 2;

        Run(() => ButtonWithText(form, "Panoya As (Yazdır)")!.PerformClick());
        Assert.Equal("Yazdırılacak veri bulunamadı.", Messages.Single());
    }

    [Fact]
    public void PagesCarryTheRowsOverWithTheTitleOnPageOneOnly()
    {
        for (int i = 0; i < 22; i++) Exec("INSERT INTO Weekly_Scores (WeekId, StudentId, GroupIdAtTheTime, TotalScore, HasHOH, IsAbsent) VALUES (1, 3, NULL, 10, 0, 0)");
        var form = ShowWeek("1. Hafta");
        // Three rows from the constructor plus 22 gives 25.
        Assert.Equal(25, Grids(form)[0].Rows.Count);

        // What the print button sets before the preview asks for pages.
        typeof(FrmPastWeek).GetField("activeGridForPrinting", BindingFlags.NonPublic | BindingFlags.Instance)!.SetValue(form, Grids(form)[0]);
        var printPage = typeof(FrmPastWeek).GetMethod("PrintDocument_PrintPage", BindingFlags.NonPublic | BindingFlags.Instance)!;
        var rowIndex = typeof(FrmPastWeek).GetField("printRowIndex", BindingFlags.NonPublic | BindingFlags.Instance)!;
        // Page one prints rows 0 to 7, page two rows 8 to 18, page three the last six; the index
        // then returns to 0 for a later print.
        using var page = new Bitmap(600, 500);
        using var graphics = Graphics.FromImage(page);
        var pages = new List<(bool More, int NextRow)>();
        // Calls the handler until it reports no more pages, recording where each page stops.
        do
        {
            var args = new PrintPageEventArgs(graphics, new Rectangle(50, 50, 500, 400), new Rectangle(0, 0, 600, 500), null);
            printPage.Invoke(form, new object?[] { null, args });
            pages.Add((args.HasMorePages, (int)rowIndex.GetValue(form)));
        } while (pages.Last().More);

        // Rows start at 175 under the title on page one and at 90 on the others; a page ends past 400.
        Assert.Equal(new[] { (true, 8), (true, 19), (false, 0) }, pages);
    }
}
