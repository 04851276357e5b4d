/*
 * Shows one past week's results in three tabs and prints the tab that is selected. The constructor
 * swaps the designer's controls for a button panel and three read-only grids. The Load event finds
 * the week by name and fills each grid from its own query over one SQLite connection. The print
 * button stores the selected tab's grid in a field and opens a preview. The page handler reads
 * that field and a shared row counter to lay out one page per call until every row is drawn.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Microsoft.Data.Sqlite;
using System.Drawing;
using System.Drawing.Printing;

namespace BilisimLigi
{
    public partial class FrmPastWeek : Form
    {
        /// <summary>
        /// Matched against Weeks.CustomName and shown in the window caption and the printed title.
        /// </summary>
        private string targetWeekName;
        
        // "Panoya As" (Yazdırma) işlemi için gerekli değişkenler
        private TabControl tabControl;
        private DataGridView dgvDetails;
        private DataGridView dgvIndividual;
        private DataGridView dgvGroup;
        /// <summary>
        /// Index of the next grid row to print, kept between PrintPage calls. A value of zero also
        /// marks the first page, which is the only page that gets the title block.
        /// </summary>
        private int printRowIndex = 0;
        /// <summary>
        /// Set by BtnPrint_Click before the preview opens. PrintPage reads it with the
        /// null-forgiving operator because it only runs after the click has checked that the grid
        /// has rows and columns.
        /// </summary>
        private DataGridView? activeGridForPrinting;

        public FrmPastWeek(string weekName)
        {
            // Must run before SetupTabs because it wires the Load handler, which survives the
            // Controls.Clear call. The grids stay empty until Load.
            InitializeComponent();
            targetWeekName = weekName;
            SetupTabs(); // 3 sekmeyi arayüze gömer
        }

        private void SetupTabs()
        {
            // Removes the grid and label that InitializeComponent placed, so only the tab layout
            // below remains.
            this.Controls.Clear();
            this.Size = new Size(800, 550);

            // 1. Üst Panel (Yazdırma Butonu İçin)
            Panel topPanel = new Panel { Dock = DockStyle.Top, Height = 60, Padding = new Padding(10) };
            Button btnPrint = new Button
            {
                Text = "Panoya As (Yazdır)",
                Dock = DockStyle.Right,
                Width = 180,
                FlatStyle = FlatStyle.Flat,
                BackColor = Color.FromArgb(52, 152, 219),
                ForeColor = Color.White,
                Font = new Font("Arial", 11, FontStyle.Bold),
                Cursor = Cursors.Hand
            };
            btnPrint.FlatAppearance.BorderSize = 0;
            btnPrint.Click += BtnPrint_Click;
            topPanel.Controls.Add(btnPrint);

            // 2. Sekmeli Yapı
            tabControl = new TabControl { Dock = DockStyle.Fill, Font = new Font("Arial", 11) };

            TabPage tp1 = new TabPage("Detaylı Öğrenci Listesi");
            dgvDetails = CreateStandardGrid();
            tp1.Controls.Add(dgvDetails);

            TabPage tp2 = new TabPage("Bireysel Sıralama");
            dgvIndividual = CreateStandardGrid();
            tp2.Controls.Add(dgvIndividual);

            TabPage tp3 = new TabPage("Grup Ortalamaları");
            dgvGroup = CreateStandardGrid();
            tp3.Controls.Add(dgvGroup);

            tabControl.TabPages.Add(tp1);
            tabControl.TabPages.Add(tp2);
            tabControl.TabPages.Add(tp3);

            // Docking is laid out from the back of the z-order forward. The Fill tab control
            // therefore has to be frontmost, so the Top panel claims its 60 pixels first.
            this.Controls.Add(tabControl);
            this.Controls.Add(topPanel);
            tabControl.BringToFront(); // Sekmelerin üst panelin altındaki alanı doldurmasını sağla
        }

        private DataGridView CreateStandardGrid()
        {
            // No blank new row is allowed, so Rows.Count in the print code counts only data rows.
            return new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = Color.White,
                AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle { BackColor = Color.WhiteSmoke }
            };
        }

        private void FrmPastWeek_Load(object? sender, EventArgs e)
        {
            // For example, week "5. Hafta" gives the caption "5. Hafta - Geçmiş Puan Durumu".
            this.Text = $"{targetWeekName} - Geçmiş Puan Durumu";
            LoadAllData();
        }

        private void LoadAllData()
        {
            using (SqliteConnection conn = new SqliteConnection(DatabaseHelper.ConnectionString))
            {
                conn.Open();
                long weekId = 0;
                using (var cmd = new SqliteCommand("SELECT Id FROM Weeks WHERE CustomName = @Name LIMIT 1", conn))
                {
                    cmd.Parameters.AddWithValue("@Name", targetWeekName);
                    // ExecuteScalar gives null when no week has this name. If names repeat, LIMIT
                    // 1 takes the first match. On a miss the error box shows, the form closes and
                    // no grid is filled.
                    object? res = cmd.ExecuteScalar();
                    if (res != null && res != DBNull.Value) weekId = Convert.ToInt64(res);
                    else { MessageBox.Show("Hafta bulunamadı.", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error); this.Close(); return; }
                }

                // 1. Detaylı Liste: Öğrenci adı, O anki Grup adı ve Puanı
                using (var cmd = new SqliteCommand(@"
                    SELECT s.Name AS 'Öğrenci Adı', 
                           IFNULL(g.Name, 'Grup Yok') AS 'O Haftaki Grubu', 
                           ws.TotalScore AS 'Puan',
                           CASE WHEN ws.HasHOH = 1 THEN 'Evet' ELSE 'Hayır' END AS 'HÖH',
                           CASE WHEN ws.IsAbsent = 1 THEN 'Evet' ELSE 'Hayır' END AS 'Devamsız'
                    FROM Weekly_Scores ws
                    INNER JOIN Students s ON ws.StudentId = s.Id
                    LEFT JOIN Groups g ON ws.GroupIdAtTheTime = g.Id
                    WHERE ws.WeekId = @WeekId
                    ORDER BY ws.TotalScore DESC", conn))
                {
                    // The LEFT JOIN keeps scores whose GroupIdAtTheTime is null or has no matching
                    // group, and labels them 'Grup Yok'. The SQL aliases become the grid header
                    // texts that PrintDocument_PrintPage matches when it weights columns.
                    cmd.Parameters.AddWithValue("@WeekId", weekId);
                    using (var r = cmd.ExecuteReader())
                    {
                        DataTable dt = new DataTable();
                        dt.Load(r);
                        dgvDetails.DataSource = dt;
                    }
                }

                // 2. Bireysel Sıralama: Başarı durumuna göre öğrenciler
                using (var cmd = new SqliteCommand(@"
                    SELECT s.Name AS 'Öğrenci Adı', 
                           IFNULL(g.Name, 'Grup Yok') AS 'Grup', 
                           ws.TotalScore AS 'Puan'
                    FROM Weekly_Scores ws
                    INNER JOIN Students s ON ws.StudentId = s.Id
                    LEFT JOIN Groups g ON ws.GroupIdAtTheTime = g.Id
                    WHERE ws.WeekId = @WeekId
                    ORDER BY ws.TotalScore DESC", conn))
                {
                    // Returns the same rows and order as the detail list but only the name, group
                    // and score columns.
                    cmd.Parameters.AddWithValue("@WeekId", weekId);
                    using (var r = cmd.ExecuteReader())
                    {
                        DataTable dt = new DataTable();
                        dt.Load(r);
                        dgvIndividual.DataSource = dt;
                    }
                }

                // 3. Grup Ortalamaları: Ortalama puana göre gruplar
                using (var cmd = new SqliteCommand(@"
                    SELECT g.Name AS 'Grup Adı', 
                           ROUND(AVG(ws.TotalScore), 2) AS 'Ortalama Puan'
                    FROM Weekly_Scores ws
                    INNER JOIN Groups g ON ws.GroupIdAtTheTime = g.Id
                    WHERE ws.WeekId = @WeekId AND ws.GroupIdAtTheTime IS NOT NULL
                    GROUP BY g.Name
                    ORDER BY AVG(ws.TotalScore) DESC", conn))
                {
                    // The INNER JOIN and the IS NOT NULL filter leave out ungrouped scores. Rows
                    // are grouped by group name, so groups that share a name are averaged
                    // together. Sorting uses the unrounded average, and only the displayed value
                    // is rounded: scores 10, 15 and 16 show as 13.67.
                    cmd.Parameters.AddWithValue("@WeekId", weekId);
                    using (var r = cmd.ExecuteReader())
                    {
                        DataTable dt = new DataTable();
                        dt.Load(r);
                        dgvGroup.DataSource = dt;
                    }
                }
            }
        }

        // ==========================================
        // AKTİF SEKMEYİ PANOYA (YAZDIRMA ÖNİZLEMESİNE) GÖNDERME İŞLEMİ
        // ==========================================
        private void BtnPrint_Click(object? sender, EventArgs e)
        {
            // Hangi sekme aktifse onun tablosunu yazdırmaya hazırla
            if (tabControl.SelectedIndex == 0) activeGridForPrinting = dgvDetails;
            else if (tabControl.SelectedIndex == 1) activeGridForPrinting = dgvIndividual;
            else if (tabControl.SelectedIndex == 2) activeGridForPrinting = dgvGroup;

            // null koruması
            if (activeGridForPrinting == null || activeGridForPrinting.Rows.Count == 0 || activeGridForPrinting.Columns.Count == 0)
            {
                // Also reached when no tab is selected and no grid was stored on an earlier click.
                MessageBox.Show("Yazdırılacak veri bulunamadı.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // YAZICI KONTROLÜ
                if (PrinterSettings.InstalledPrinters.Count == 0)
                {
                    // The preview needs at least one installed printer, so the dialog is not
                    // opened without one.
                    MessageBox.Show("Sistemde yüklü bir yazıcı bulunamadı!\n\nÖnizleme yapabilmek veya yazdırmak için akıllı tahtaya fiziksel veya sanal bir yazıcı (örn. CUPS-PDF) kurmanız gerekmektedir.", "Yazıcı Yok", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Reset so the title is drawn and output starts at row zero, even if an earlier
                // preview stopped partway through.
                printRowIndex = 0;
                using PrintDocument pd = new PrintDocument();
                pd.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);
                pd.DefaultPageSettings.Landscape = false;

                using PrintPreviewDialog ppd = new PrintPreviewDialog { Document = pd, Width = 800, Height = 600 };
                // The dialog raises PrintPage once per page until HasMorePages is false. Any
                // exception raised while it runs lands in the catch below.
                ppd.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Yazdırma işlemi başlatılırken bir hata oluştu: " + ex.Message, "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PrintDocument_PrintPage(object? sender, PrintPageEventArgs e)
        {
            Graphics? g = e.Graphics;
            // With no Graphics nothing is drawn, and HasMorePages keeps its false default, so the
            // document ends.
            if (g == null) return;

            using Font fontTitle = new Font("Arial", 18, FontStyle.Bold);
            using Font fontSubTitle = new Font("Arial", 12, FontStyle.Italic);
            using Font fontHeader = new Font("Arial", 11, FontStyle.Bold);
            using Font fontCell = new Font("Arial", 11, FontStyle.Regular);
            Brush brush = Brushes.Black;
            using Pen pen = new Pen(Color.Black, 1);

            // Page units with a 50-unit top and left margin. The table spans the page width minus
            // 100, leaving 50 units on each side.
            int yPos = 50;
            int xPos = 50;

            // 1. Sadece ilk sayfada en üstteki Başlık ve Tarih yazısını çiz
            if (printRowIndex == 0)
            {
                // Sınıfın adını veritabanı dosyasının adından çek
                string className = "";
                try
                {
                    // The class name is the database file name without its extension. If the
                    // connection string cannot be parsed, the name stays empty and the plain
                    // "SINIF LİGİ" title is used.
                    var builder = new SqliteConnectionStringBuilder(DatabaseHelper.ConnectionString);
                    className = Path.GetFileNameWithoutExtension(builder.DataSource);
                }
                catch { }

                // Sınıf adını BÜYÜK HARFE çevirip başlığın başına ekliyoruz
                string title = string.IsNullOrEmpty(className) ? "SINIF LİGİ" : className.ToUpper() + " SINIF LİGİ";

                // Başlığı ekrana/panoya bas
                g.DrawString(title + " - " + targetWeekName, fontTitle, brush, xPos, yPos);
                // Moves the cursor below the 18-point title before the subtitle is drawn.
                yPos += 35;
                
                // The subtitle names the tab that is selected when the page is drawn, not when the
                // button was clicked.
                string currentTabName = tabControl.SelectedTab?.Text ?? "";
                g.DrawString($"Geçmiş Hafta Dökümü ({currentTabName})  -  Tarih: {DateTime.Now:dd.MM.yyyy}", fontSubTitle, brush, xPos, yPos);
                yPos += 50;
            }

            // Printer Tablo ölçüleri
            int totalTableWidth = e.PageBounds.Width - 100;
            // Widths are recomputed on every page from the same weights, so every page has the
            // same columns.
            int[] colWidths = new int[activeGridForPrinting!.Columns.Count];
            float[] weights = new float[activeGridForPrinting.Columns.Count];
            float totalWeight = 0;
            
            // Sütun genişlik ağırlıkları
            for(int i = 0; i < activeGridForPrinting.Columns.Count; i++)
            {
                string h = activeGridForPrinting.Columns[i].HeaderText;
                // Headers are matched by substring, so "O Haftaki Grubu" and "Grup Adı" both take
                // 2.5. The detail tab then weighs 4 + 2.5 + 1 + 1 + 1.5 = 10, and the group tab
                // weighs 2.5 + 1 = 3.5.
                if(h.Contains("Öğrenci Adı")) weights[i] = 4.0f;
                else if(h.Contains("Grup")) weights[i] = 2.5f;
                else if(h.Contains("Devamsız")) weights[i] = 1.5f;
                else weights[i] = 1.0f;
                totalWeight += weights[i];
            }

            using var sf = new StringFormat();
            // Text too wide for its column cell ends in an ellipsis instead of spilling into the
            // next column.
            sf.Trimming = StringTrimming.EllipsisCharacter;
            sf.FormatFlags = StringFormatFlags.NoClip;

            // 2. Tablo Başlıklarını Bas (Her sayfanın en üstüne)
            for (int i = 0; i < activeGridForPrinting.Columns.Count; i++)
            {
                // Each column gets its share of the table width, truncated. With a table width of
                // 750 on the detail tab, the widths are 300, 187, 75, 75 and 112, leaving a few
                // units unused at the right.
                colWidths[i] = (int)(totalTableWidth * (weights[i] / totalWeight));
                RectangleF rect = new RectangleF(xPos, yPos, colWidths[i], 30);
                g.DrawString(activeGridForPrinting.Columns[i].HeaderText, fontHeader, brush, rect, sf);
                xPos += colWidths[i];
            }
            // Header cells are 30 high, but the cursor moves only 25 before the rule line and then
            // 15 more. Rows therefore start 40 below the header top.
            yPos += 25;
            g.DrawLine(pen, 50, yPos, e.PageBounds.Width - 50, yPos);
            yPos += 15;

            // 3. Satırları Tek Tek Yaz
            while (printRowIndex < activeGridForPrinting.Rows.Count)
            {
                DataGridViewRow row = activeGridForPrinting.Rows[printRowIndex];
                if (row.IsNewRow) { printRowIndex++; continue; }

                xPos = 50;
                for (int i = 0; i < activeGridForPrinting.Columns.Count; i++)
                {
                    // An empty or null cell prints as an empty string.
                    string val = row.Cells[i].Value?.ToString() ?? "";
                    RectangleF rect = new RectangleF(xPos, yPos, colWidths[i], 30);
                    g.DrawString(val, fontCell, brush, rect, sf);
                    xPos += colWidths[i];
                }

                // Each row takes 30 units. With a page height of 1100, the break threshold is
                // 1000. The first page starts rows at 175 and fits 28 rows; later pages start at
                // 90 and fit 31.
                yPos += 30;
                printRowIndex++;

                // Sayfa sınırı aşıldıysa ve yazılacak satır kaldıysa sayfayı burada kes
                if (yPos > e.PageBounds.Height - 100 && printRowIndex < activeGridForPrinting.Rows.Count)
                {
                    // A break happens only while rows remain, so a table that ends exactly at the
                    // threshold does not produce an empty trailing page.
                    e.HasMorePages = true;
                    return; // Yazıcıya bu sayfanın burada bitmesini ve devamının yeni sayfada başlayacağını söyle
                }
            }

            e.HasMorePages = false; // Tüm satırlar bitti
            // Resetting to zero lets any later pass over the same document, such as printing from
            // the preview, start at the first row and draw the title again.
            printRowIndex = 0; // Değişkeni sıfırla ki tekrar yazdırabilsin
        }
    }
}
