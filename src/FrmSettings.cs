/*
 * Edits league settings stored in a SQLite database and manages the list of behaviours that carry
 * points. On load, the Settings row with Id 1 is copied into the numeric boxes and the
 * absence-rule radio buttons, and the active behaviours are loaded into a grid. Every handler
 * opens its own short-lived connection from DatabaseHelper.ConnectionString. Adding or hiding a
 * behaviour writes to Behaviors and then calls LoadBehaviors, so the grid, which the add handler
 * also counts for its limit, matches the table. A separate reset empties the league tables in one
 * transaction and hands control to FrmSetup.
 */
using Microsoft.Data.Sqlite;

namespace BilisimLigi;

public class FrmSettings : Form
{
    private System.ComponentModel.IContainer? components = null;
    private NumericUpDown nudBaseScore;
    private GroupBox groupBox1;
    private NumericUpDown nudAbsPenalty;
    /// <summary>
    /// The three absence-rule buttons stand for stored AbsentRule codes: rbAbsNormal is 1,
    /// rbAbsPenalty is 2 and rbAbsZero is 3. Load and save both depend on this mapping.
    /// </summary>
    private RadioButton rbAbsZero;
    private RadioButton rbAbsPenalty;
    private RadioButton rbAbsNormal;
    private NumericUpDown nudBonusInd;
    private NumericUpDown nudBonusGroup;
    private Button btnSaveSettings;
    private DataGridView dgvBehaviors;
    private TextBox txtBehaviorName;
    private NumericUpDown nudBehaviorPoint;
    /// <summary>
    /// Saved into IsHOH as 1 when checked and 0 otherwise.
    /// </summary>
    private CheckBox chkIsHOH;
    private Button btnAddBehavior;
    private Button btnDeleteBehavior;
    private Label lblHamPuan;
    private Label lblBirincilikBonusu;
    private Label lblGrupBonusu;
    private Label lblDavranisAdi;
    private Label lblDavranisPuani;
    private Button btnResetLeague;
    private Label label1;

    public FrmSettings()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Copies the stored settings into the controls, or inserts defaults and shows them when no
    /// settings row exists, then fills the behaviour grid.
    /// </summary>
    private void FrmSettings_Load(object? sender, EventArgs e)
    {
        using var conn = new SqliteConnection(DatabaseHelper.ConnectionString);
        conn.Open();

        // Mevcut ayarları getir
        using var cmd = new SqliteCommand("SELECT * FROM Settings WHERE Id = 1", conn);
        using var reader = cmd.ExecuteReader();

        // Read returns false when there is no row with Id 1, and control then goes to the
        // default-insert branch.
        if (reader.Read())
        {
            // Ekrana yerleştir
            nudBaseScore.Value = Convert.ToInt32(reader["BaseScore"]);
            nudAbsPenalty.Value = Convert.ToInt32(reader["AbsentPenalty"]);
            nudBonusInd.Value = Convert.ToInt32(reader["BonusIndividual"]);
            nudBonusGroup.Value = Convert.ToInt32(reader["BonusGroup"]);

            // An AbsentRule outside 1–3 checks no button, because the designer leaves all three
            // unchecked.
            int absRule = Convert.ToInt32(reader["AbsentRule"]);
            if (absRule == 1) rbAbsNormal.Checked = true;
            else if (absRule == 2) rbAbsPenalty.Checked = true;
            else if (absRule == 3) rbAbsZero.Checked = true;
        }
        else
        {
            // Eğer ayar yoksa varsayılan ekle
            using var insertCmd = new SqliteCommand("INSERT INTO Settings (BaseScore, AbsentRule, AbsentPenalty, BonusIndividual, BonusGroup) VALUES (100, 1, 0, 10, 10)", conn);
            insertCmd.ExecuteNonQuery();
            nudBaseScore.Value = 100;
            rbAbsNormal.Checked = true;
            nudBonusInd.Value = 10;
            nudBonusGroup.Value = 10;
        }
        LoadBehaviors();
    }

    private void btnSaveSettings_Click(object? sender, EventArgs e)
    {
        // Falls back to 1 when rbAbsNormal or no button is checked. For example, with rbAbsZero
        // checked the first test fails and the second one sets 3.
        int rule = 1;
        if (rbAbsPenalty.Checked) rule = 2;
        else if (rbAbsZero.Checked) rule = 3;

        using var conn = new SqliteConnection(DatabaseHelper.ConnectionString);
        conn.Open();

        string query = @"UPDATE Settings SET 
                           BaseScore = @BaseScore, 
                           AbsentRule = @AbsentRule, 
                           AbsentPenalty = @AbsentPenalty, 
                           BonusIndividual = @BonusIndividual, 
                           BonusGroup = @BonusGroup 
                           WHERE Id = 1";

        using var cmd = new SqliteCommand(query, conn);
        // AddWithValue binds the decimal Value of each box. The UPDATE matches only Id 1, so it
        // affects no rows when that row is absent.
        cmd.Parameters.AddWithValue("@BaseScore", nudBaseScore.Value);
        cmd.Parameters.AddWithValue("@AbsentRule", rule);
        cmd.Parameters.AddWithValue("@AbsentPenalty", nudAbsPenalty.Value);
        cmd.Parameters.AddWithValue("@BonusIndividual", nudBonusInd.Value);
        cmd.Parameters.AddWithValue("@BonusGroup", nudBonusGroup.Value);

        cmd.ExecuteNonQuery();
        MessageBox.Show("Genel ayarlar başarıyla güncellendi!", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
    private void LoadBehaviors()
    {
        using var conn = new SqliteConnection(DatabaseHelper.ConnectionString);
        conn.Open();

        // The aliases become the grid's column headers. Id keeps its name so the delete handler
        // can read Cells["Id"], and rows with IsActive 0 are left out.
        string query = "SELECT Id, Name AS 'Davranış Adı', PointValue AS 'Puan', IsHOH AS 'HÖH mü?' FROM Behaviors WHERE IsActive = 1";
        using var cmd = new SqliteCommand(query, conn);
        using var reader = cmd.ExecuteReader();

        System.Data.DataTable dt = new System.Data.DataTable();
        dt.Load(reader);

        // Rebinding replaces the previous table, so calling this method again is how the add and
        // delete handlers refresh the grid.
        dgvBehaviors.DataSource = dt;

        // ID kolonunu gizleyelim
        if (dgvBehaviors.Columns.Contains("Id"))
        {
            dgvBehaviors.Columns["Id"].Visible = false;
        }

        dgvBehaviors.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
    }

    private void btnAddBehavior_Click(object? sender, EventArgs e)
    {
        // Trimming means a name made only of spaces counts as empty and is rejected.
        string name = txtBehaviorName.Text.Trim();
        // The box allows -100 to 100, so a behaviour can add or subtract points.
        int point = Convert.ToInt32(nudBehaviorPoint.Value);
        int isHoh = chkIsHOH.Checked ? 1 : 0;

        if (string.IsNullOrEmpty(name))
        {
            MessageBox.Show("Lütfen davranış adını girin.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        // Sınır Kontrolü: En fazla 15 davranış sayabiliriz
        int behaviorCount = dgvBehaviors.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);
        if (behaviorCount >= 15)
        {
            MessageBox.Show("En fazla 15 adet davranış ekleyebilirsiniz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        using var conn = new SqliteConnection(DatabaseHelper.ConnectionString);
        conn.Open();

        string query = "INSERT INTO Behaviors (Name, PointValue, IsHOH, IsActive) VALUES (@Name, @Points, @IsHoh, 1)";
        using var cmd = new SqliteCommand(query, conn);
        cmd.Parameters.AddWithValue("@Name", name);
        cmd.Parameters.AddWithValue("@Points", point);
        cmd.Parameters.AddWithValue("@IsHoh", isHoh);
        cmd.ExecuteNonQuery();

        // Kutucukları temizle ve listeyi yenile
        txtBehaviorName.Clear();
        // Inputs are reset only after a successful insert, ready for the next entry.
        nudBehaviorPoint.Value = 0;
        chkIsHOH.Checked = false;

        LoadBehaviors();
    }

    private void btnDeleteBehavior_Click(object? sender, EventArgs e)
    {
        // Returns without action when nothing is selected or the placeholder row is current.
        if (dgvBehaviors.CurrentRow == null || dgvBehaviors.CurrentRow.IsNewRow) return;

        // Reads the hidden Id column that LoadBehaviors keeps in the bound table.
        int id = Convert.ToInt32(dgvBehaviors.CurrentRow.Cells["Id"].Value);

        using var conn = new SqliteConnection(DatabaseHelper.ConnectionString);
        conn.Open();

        // Veritabanından silmiyoruz, sadece gizliyoruz (IsActive = 0)
        // Böylece geçmiş haftalarda bu davranışa karşılık gelen puanlar bozulmaz.
        string query = "UPDATE Behaviors SET IsActive = 0 WHERE Id = @Id";
        using var cmd = new SqliteCommand(query, conn);
        cmd.Parameters.AddWithValue("@Id", id);
        cmd.ExecuteNonQuery();

        LoadBehaviors();
    }

    private void lblDavranisAdi_Click(object? sender, EventArgs e)
    {

    }

    private void btnResetLeague_Click(object? sender, EventArgs e)
    {
        // Hatalı tıklamayı engellemek için ekstra güvenlik soruyoruz
        DialogResult result = MessageBox.Show("Tüm öğrenciler, gruplar, haftalar ve puanlar KESİN OLARAK silinecektir! \n\nBu işlem yeni bir eğitim yılına başlarken kullanılır. Emin misiniz?",
                                              "Tam Sıfırlama Onayı", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);

        // Only Yes continues. Button2 makes No the default, so pressing Enter cancels.
        if (result == DialogResult.Yes)
        {
            using var conn = new SqliteConnection(DatabaseHelper.ConnectionString);
            conn.Open();
            // One transaction groups the table deletes and the counter reset, so they commit
            // together or are all undone.
            using var transaction = conn.BeginTransaction();

            try
            {
                // Tüm tablolardaki verileri temizle (Veritabanı yapısı kalır, sadece içi boşalır)
                string deleteQueries = @"
                    DELETE FROM Weekly_Scores; 
                    DELETE FROM Weeks; 
                    DELETE FROM Students; 
                    DELETE FROM Groups;
                ";

                // Scores, weeks, students and groups are emptied. Behaviors and Settings are not
                // in this batch and survive the reset.
                using var cmd = new SqliteCommand(deleteQueries, conn, transaction);
                cmd.ExecuteNonQuery();

                // AUTOINCREMENT sayaçlarını sıfırla (Yeni eklenen gruplar 1 numaradan başlasın diye)
                string resetAutoIncrement = "DELETE FROM sqlite_sequence";
                using var resetCmd = new SqliteCommand(resetAutoIncrement, conn, transaction);
                // sqlite_sequence holds the AUTOINCREMENT counter of every such table, so clearing
                // it resets them all, not only the four emptied above.
                resetCmd.ExecuteNonQuery();

                // The commit happens before any window changes, so the UI only moves on once the
                // data is gone.
                transaction.Commit();

                MessageBox.Show("Sistem tamamen temizlendi. Yeni sınıf listesini girmek üzere Kurulum ekranına yönlendiriliyorsunuz.", "Başarılı", MessageBoxButtons.OK, MessageBoxIcon.Information);

                this.Hide(); // Ayarı kapat

                // Looks the main window up by its Name; the result is null when no open form has
                // that name.
                Form? mainForm = Application.OpenForms["FrmMain"];
                if (mainForm != null)
                {
                    mainForm.Hide(); // Henüz Form yok etmiyoruz çünkü program bitecek
                }
                FrmSetup frmSetup = new FrmSetup();

                // Sadece Setup penceresi kapanırsa veya tamamlanırsa programı sonlandır
                frmSetup.FormClosed += (s, args) => Application.Exit();
                // The settings and main windows are only hidden, so they stay in memory until the
                // FormClosed handler ends the application.
                frmSetup.Show();
            }
            catch (Exception ex)
            {
                // Undoes every delete in the batch, leaving all tables as they were before the
                // click.
                transaction.Rollback();
                MessageBox.Show("Sıfırlama sırasında bir hata oluştu: " + ex.Message, "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    /// <summary>
    /// Disposes the designer's component container when called from Dispose(), and then releases
    /// the form's own resources.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds every control, sets its layout and wires the Click and Load handlers. The
    /// BeginInit/SuspendLayout calls hold back layout until all properties are set.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSettings));
        nudBaseScore = new NumericUpDown();
        groupBox1 = new GroupBox();
        nudAbsPenalty = new NumericUpDown();
        rbAbsZero = new RadioButton();
        rbAbsPenalty = new RadioButton();
        rbAbsNormal = new RadioButton();
        nudBonusInd = new NumericUpDown();
        nudBonusGroup = new NumericUpDown();
        btnSaveSettings = new Button();
        dgvBehaviors = new DataGridView();
        txtBehaviorName = new TextBox();
        nudBehaviorPoint = new NumericUpDown();
        chkIsHOH = new CheckBox();
        btnAddBehavior = new Button();
        btnDeleteBehavior = new Button();
        lblHamPuan = new Label();
        lblBirincilikBonusu = new Label();
        lblGrupBonusu = new Label();
        lblDavranisAdi = new Label();
        lblDavranisPuani = new Label();
        btnResetLeague = new Button();
        label1 = new Label();
        ((System.ComponentModel.ISupportInitialize)nudBaseScore).BeginInit();
        groupBox1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)nudAbsPenalty).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nudBonusInd).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nudBonusGroup).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dgvBehaviors).BeginInit();
        ((System.ComponentModel.ISupportInitialize)nudBehaviorPoint).BeginInit();
        SuspendLayout();
        // 
        // nudBaseScore
        // 
        nudBaseScore.Location = new Point(406, 51);
        nudBaseScore.Margin = new Padding(3, 4, 3, 4);
        nudBaseScore.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        nudBaseScore.Name = "nudBaseScore";
        nudBaseScore.Size = new Size(54, 27);
        nudBaseScore.TabIndex = 0;
        // 
        // groupBox1
        // 
        groupBox1.Controls.Add(nudAbsPenalty);
        groupBox1.Controls.Add(rbAbsZero);
        groupBox1.Controls.Add(rbAbsPenalty);
        groupBox1.Controls.Add(rbAbsNormal);
        groupBox1.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        groupBox1.Location = new Point(406, 233);
        groupBox1.Margin = new Padding(3, 4, 3, 4);
        groupBox1.Name = "groupBox1";
        groupBox1.Padding = new Padding(3, 4, 3, 4);
        groupBox1.Size = new Size(321, 168);
        groupBox1.TabIndex = 1;
        groupBox1.TabStop = false;
        groupBox1.Text = "Devamsızlık Kuralları";
        // 
        // nudAbsPenalty
        // 
        nudAbsPenalty.Location = new Point(14, 101);
        nudAbsPenalty.Margin = new Padding(3, 4, 3, 4);
        nudAbsPenalty.Name = "nudAbsPenalty";
        nudAbsPenalty.Size = new Size(137, 27);
        nudAbsPenalty.TabIndex = 3;
        // 
        // rbAbsZero
        // 
        rbAbsZero.AutoSize = true;
        rbAbsZero.Location = new Point(14, 140);
        rbAbsZero.Margin = new Padding(3, 4, 3, 4);
        rbAbsZero.Name = "rbAbsZero";
        rbAbsZero.Size = new Size(247, 24);
        rbAbsZero.TabIndex = 2;
        rbAbsZero.TabStop = true;
        rbAbsZero.Text = "Haftayı 0 (Sıfır) Puanla Bitirsin.";
        rbAbsZero.UseVisualStyleBackColor = true;
        // 
        // rbAbsPenalty
        // 
        rbAbsPenalty.AutoSize = true;
        rbAbsPenalty.Location = new Point(14, 68);
        rbAbsPenalty.Margin = new Padding(3, 4, 3, 4);
        rbAbsPenalty.Name = "rbAbsPenalty";
        rbAbsPenalty.Size = new Size(164, 24);
        rbAbsPenalty.TabIndex = 1;
        rbAbsPenalty.TabStop = true;
        rbAbsPenalty.Text = "Ceza Puanı Verilsin.";
        rbAbsPenalty.UseVisualStyleBackColor = true;
        // 
        // rbAbsNormal
        // 
        rbAbsNormal.AutoSize = true;
        rbAbsNormal.Location = new Point(14, 35);
        rbAbsNormal.Margin = new Padding(3, 4, 3, 4);
        rbAbsNormal.Name = "rbAbsNormal";
        rbAbsNormal.Size = new Size(225, 24);
        rbAbsNormal.TabIndex = 0;
        rbAbsNormal.TabStop = true;
        rbAbsNormal.Text = "Haftalık Puanı Etkilenmesin.";
        rbAbsNormal.UseVisualStyleBackColor = true;
        // 
        // nudBonusInd
        // 
        nudBonusInd.Location = new Point(406, 109);
        nudBonusInd.Margin = new Padding(3, 4, 3, 4);
        nudBonusInd.Name = "nudBonusInd";
        nudBonusInd.Size = new Size(54, 27);
        nudBonusInd.TabIndex = 2;
        // 
        // nudBonusGroup
        // 
        nudBonusGroup.Location = new Point(406, 168);
        nudBonusGroup.Margin = new Padding(3, 4, 3, 4);
        nudBonusGroup.Name = "nudBonusGroup";
        nudBonusGroup.Size = new Size(54, 27);
        nudBonusGroup.TabIndex = 3;
        // 
        // btnSaveSettings
        // 
        btnSaveSettings.BackColor = SystemColors.ActiveCaption;
        btnSaveSettings.FlatAppearance.BorderSize = 0;
        btnSaveSettings.FlatStyle = FlatStyle.Flat;
        btnSaveSettings.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        btnSaveSettings.Location = new Point(406, 409);
        btnSaveSettings.Margin = new Padding(3, 4, 3, 4);
        btnSaveSettings.Name = "btnSaveSettings";
        btnSaveSettings.Size = new Size(147, 75);
        btnSaveSettings.TabIndex = 4;
        btnSaveSettings.Text = "Genel Ayarları Kaydet";
        btnSaveSettings.UseVisualStyleBackColor = false;
        btnSaveSettings.Click += btnSaveSettings_Click;
        // 
        // dgvBehaviors
        // 
        dgvBehaviors.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dgvBehaviors.Location = new Point(14, 29);
        dgvBehaviors.Margin = new Padding(3, 4, 3, 4);
        dgvBehaviors.Name = "dgvBehaviors";
        dgvBehaviors.RowHeadersWidth = 51;
        dgvBehaviors.Size = new Size(386, 200);
        dgvBehaviors.TabIndex = 5;
        // 
        // txtBehaviorName
        // 
        txtBehaviorName.Location = new Point(14, 257);
        txtBehaviorName.Margin = new Padding(3, 4, 3, 4);
        txtBehaviorName.Name = "txtBehaviorName";
        txtBehaviorName.Size = new Size(386, 27);
        txtBehaviorName.TabIndex = 6;
        // 
        // nudBehaviorPoint
        // 
        nudBehaviorPoint.Location = new Point(14, 316);
        nudBehaviorPoint.Margin = new Padding(3, 4, 3, 4);
        nudBehaviorPoint.Minimum = new decimal(new int[] { 100, 0, 0, int.MinValue });
        nudBehaviorPoint.Name = "nudBehaviorPoint";
        nudBehaviorPoint.Size = new Size(62, 27);
        nudBehaviorPoint.TabIndex = 7;
        // 
        // chkIsHOH
        // 
        chkIsHOH.AutoSize = true;
        chkIsHOH.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        chkIsHOH.Location = new Point(14, 355);
        chkIsHOH.Margin = new Padding(3, 4, 3, 4);
        chkIsHOH.Name = "chkIsHOH";
        chkIsHOH.Size = new Size(304, 24);
        chkIsHOH.TabIndex = 8;
        chkIsHOH.Text = "Bu bir HÖH (Özel Hareket) davranışıdır.";
        chkIsHOH.UseVisualStyleBackColor = true;
        // 
        // btnAddBehavior
        // 
        btnAddBehavior.BackColor = Color.LimeGreen;
        btnAddBehavior.FlatAppearance.BorderSize = 0;
        btnAddBehavior.FlatStyle = FlatStyle.Flat;
        btnAddBehavior.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        btnAddBehavior.ForeColor = SystemColors.Window;
        btnAddBehavior.Location = new Point(12, 387);
        btnAddBehavior.Margin = new Padding(3, 4, 3, 4);
        btnAddBehavior.Name = "btnAddBehavior";
        btnAddBehavior.Size = new Size(168, 60);
        btnAddBehavior.TabIndex = 9;
        btnAddBehavior.Text = "Davranışı Ekle";
        btnAddBehavior.UseVisualStyleBackColor = false;
        btnAddBehavior.Click += btnAddBehavior_Click;
        // 
        // btnDeleteBehavior
        // 
        btnDeleteBehavior.BackColor = Color.Red;
        btnDeleteBehavior.FlatAppearance.BorderSize = 0;
        btnDeleteBehavior.FlatStyle = FlatStyle.Flat;
        btnDeleteBehavior.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        btnDeleteBehavior.ForeColor = SystemColors.Window;
        btnDeleteBehavior.Location = new Point(186, 387);
        btnDeleteBehavior.Margin = new Padding(3, 4, 3, 4);
        btnDeleteBehavior.Name = "btnDeleteBehavior";
        btnDeleteBehavior.Size = new Size(194, 60);
        btnDeleteBehavior.TabIndex = 10;
        btnDeleteBehavior.Text = "Seçili Davranışı Sil";
        btnDeleteBehavior.UseVisualStyleBackColor = false;
        btnDeleteBehavior.Click += btnDeleteBehavior_Click;
        // 
        // lblHamPuan
        // 
        lblHamPuan.AutoSize = true;
        lblHamPuan.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        lblHamPuan.Location = new Point(406, 29);
        lblHamPuan.Name = "lblHamPuan";
        lblHamPuan.Size = new Size(118, 20);
        lblHamPuan.TabIndex = 11;
        lblHamPuan.Text = "Başlangıç Puanı";
        // 
        // lblBirincilikBonusu
        // 
        lblBirincilikBonusu.AutoSize = true;
        lblBirincilikBonusu.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        lblBirincilikBonusu.Location = new Point(406, 85);
        lblBirincilikBonusu.Name = "lblBirincilikBonusu";
        lblBirincilikBonusu.Size = new Size(185, 20);
        lblBirincilikBonusu.TabIndex = 12;
        lblBirincilikBonusu.Text = "Bireysel Birincilik Bonusu";
        // 
        // lblGrupBonusu
        // 
        lblGrupBonusu.AutoSize = true;
        lblGrupBonusu.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        lblGrupBonusu.Location = new Point(406, 144);
        lblGrupBonusu.Name = "lblGrupBonusu";
        lblGrupBonusu.Size = new Size(165, 20);
        lblGrupBonusu.TabIndex = 13;
        lblGrupBonusu.Text = "Grup Birincilik Bonusu";
        // 
        // lblDavranisAdi
        // 
        lblDavranisAdi.AutoSize = true;
        lblDavranisAdi.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        lblDavranisAdi.Location = new Point(14, 233);
        lblDavranisAdi.Name = "lblDavranisAdi";
        lblDavranisAdi.Size = new Size(231, 20);
        lblDavranisAdi.TabIndex = 14;
        lblDavranisAdi.Text = "+/- Puan Davranış Adını Giriniz:";
        lblDavranisAdi.Click += lblDavranisAdi_Click;
        // 
        // lblDavranisPuani
        // 
        lblDavranisPuani.AutoSize = true;
        lblDavranisPuani.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        lblDavranisPuani.Location = new Point(14, 292);
        lblDavranisPuani.Name = "lblDavranisPuani";
        lblDavranisPuani.Size = new Size(192, 20);
        lblDavranisPuani.TabIndex = 15;
        lblDavranisPuani.Text = "Davranışın Puanını Giriniz:";
        // 
        // btnResetLeague
        // 
        btnResetLeague.BackColor = Color.IndianRed;
        btnResetLeague.FlatAppearance.BorderSize = 0;
        btnResetLeague.FlatStyle = FlatStyle.Flat;
        btnResetLeague.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        btnResetLeague.Location = new Point(563, 409);
        btnResetLeague.Margin = new Padding(3, 4, 3, 4);
        btnResetLeague.Name = "btnResetLeague";
        btnResetLeague.Size = new Size(147, 75);
        btnResetLeague.TabIndex = 16;
        btnResetLeague.Text = "Tüm Ligi Sıfırla";
        btnResetLeague.UseVisualStyleBackColor = false;
        btnResetLeague.Click += btnResetLeague_Click;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        label1.Location = new Point(15, 5);
        label1.Name = "label1";
        label1.Size = new Size(136, 20);
        label1.TabIndex = 17;
        label1.Text = "www.brisator.com";
        // 
        // FrmSettings
        // 
        AutoScaleDimensions = new SizeF(8F, 20F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(739, 488);
        Controls.Add(label1);
        Controls.Add(btnResetLeague);
        Controls.Add(lblDavranisPuani);
        Controls.Add(lblDavranisAdi);
        Controls.Add(lblGrupBonusu);
        Controls.Add(lblBirincilikBonusu);
        Controls.Add(lblHamPuan);
        Controls.Add(btnDeleteBehavior);
        Controls.Add(btnAddBehavior);
        Controls.Add(chkIsHOH);
        Controls.Add(nudBehaviorPoint);
        Controls.Add(txtBehaviorName);
        Controls.Add(dgvBehaviors);
        Controls.Add(btnSaveSettings);
        Controls.Add(nudBonusGroup);
        Controls.Add(nudBonusInd);
        Controls.Add(groupBox1);
        Controls.Add(nudBaseScore);
        Icon = (Icon)resources.GetObject("$this.Icon");
        Margin = new Padding(3, 4, 3, 4);
        Name = "FrmSettings";
        Text = "Hafta Ayarları";
        Load += FrmSettings_Load;
        ((System.ComponentModel.ISupportInitialize)nudBaseScore).EndInit();
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)nudAbsPenalty).EndInit();
        ((System.ComponentModel.ISupportInitialize)nudBonusInd).EndInit();
        ((System.ComponentModel.ISupportInitialize)nudBonusGroup).EndInit();
        ((System.ComponentModel.ISupportInitialize)dgvBehaviors).EndInit();
        ((System.ComponentModel.ISupportInitialize)nudBehaviorPoint).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
