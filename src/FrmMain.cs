/*
 * Runs a league's classroom week against the SQLite file DatabaseHelper points at. Each handler
 * opens its own connection from DatabaseHelper.ConnectionString, changes rows, then rebuilds the
 * grid, behaviour buttons or week list from the database rather than editing controls in place. A
 * behaviour or absence click updates the selected student's Students row and reloads the grid with
 * that student still selected. Finishing a week reads settings row 1, works out each total with
 * the absence rule and both bonuses, writes a Weeks row and one Weekly_Scores row per student,
 * then zeroes the running week, all in one transaction.
 */
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BilisimLigi
{
    /// <summary>
    /// Main panel: the running week's scores, one button per active behaviour, absences, finishing
    /// the week, the finished weeks and the settings. The running week lives in the Students
    /// table (WeekPoints, HasHOH, IsAbsent), so it survives a restart.
    /// </summary>
    public class FrmMain : Form
    {
        private DataGridView dgvStudents;
        private FlowLayoutPanel pnlBehaviors;
        private TextBox txtWeekName;
        private ListBox lstWeeks;

        public FrmMain()
        {
            Name = "FrmMain";
            Text = "Sınıf Ligi - Ana Panel";
            Size = new Size(1000, 650);

            // Read-only, full-row and single selection keep SelectedRows to at most one row, the
            // one UpdateSelectedStudent takes as the student to change.
            dgvStudents = new DataGridView
            {
                Name = "dgvStudents",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                MultiSelect = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = Color.White
            };

            // Top-down without wrapping, so the controls below stack in the order they are added,
            // and the panel scrolls when the behaviour buttons make it taller than the window.
            FlowLayoutPanel pnlRight = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 340, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, Padding = new Padding(10) };
            // AutoSize lets this panel grow with however many behaviour buttons LoadBehaviors puts
            // in it.
            pnlBehaviors = new FlowLayoutPanel { Name = "pnlBehaviors", Width = 310, AutoSize = true };
            txtWeekName = new TextBox { Name = "txtWeekName", Width = 310 };
            lstWeeks = new ListBox { Name = "lstWeeks", Width = 310, Height = 120 };

            pnlRight.Controls.Add(new Label { Text = "Davranışlar (önce öğrenciyi seçin)", AutoSize = true });
            pnlRight.Controls.Add(pnlBehaviors);
            // The toggle flips IsAbsent between 0 and 1 with 1 - IsAbsent, so a second click marks
            // the student present again; the points and HÖH arguments keep their defaults of 0.
            pnlRight.Controls.Add(CreateButton("btnAbsent", "Devamsız / Geldi", Color.IndianRed, (s, e) => UpdateSelectedStudent("UPDATE Students SET IsAbsent = 1 - IsAbsent WHERE Id = @Id")));
            pnlRight.Controls.Add(new Label { Text = "Hafta Adı (Örn: 1. Hafta):", AutoSize = true });
            pnlRight.Controls.Add(txtWeekName);
            pnlRight.Controls.Add(CreateButton("btnFinishWeek", "Haftayı Bitir", Color.LimeGreen, btnFinishWeek_Click));
            pnlRight.Controls.Add(new Label { Text = "Geçmiş Haftalar:", AutoSize = true });
            pnlRight.Controls.Add(lstWeeks);
            pnlRight.Controls.Add(CreateButton("btnOpenWeek", "Seçili Haftayı Aç", Color.SteelBlue, btnOpenWeek_Click));
            pnlRight.Controls.Add(CreateButton("btnSettings", "Ayarlar", SystemColors.ActiveCaption, btnSettings_Click));

            // The grid is added before the right panel; WinForms docks the later-added panel
            // first, so the grid fills the space left of it.
            Controls.Add(dgvStudents);
            Controls.Add(pnlRight);

            // Loading on Load rather than in the constructor reads the data when the form is first
            // shown.
            Load += (s, e) => LoadAll();
            // The setup form that opened this panel is only hidden, so closing the panel ends the
            // program.
            FormClosed += (s, e) => Application.Exit();
        }

        // The panel's button style, also used by the dialogs that open the panel.
        internal static Button CreateButton(string name, string text, Color color, EventHandler click)
        {
            Button button = new Button { Name = name, Text = text, Width = 310, Height = 45, BackColor = color, FlatStyle = FlatStyle.Flat, Font = new Font("Segoe UI", 9F, FontStyle.Bold) };
            button.FlatAppearance.BorderSize = 0;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Rebuilds all three views from the database, leaving no student selected in the grid.
        /// </summary>
        private void LoadAll()
        {
            LoadBehaviors();
            LoadStudents(null);
            LoadWeeks();
        }

        // One button per active behaviour (FrmSettings allows at most 15).
        private void LoadBehaviors()
        {
            pnlBehaviors.Controls.Clear();
            using var conn = new SqliteConnection(DatabaseHelper.ConnectionString);
            conn.Open();
            using var cmd = new SqliteCommand("SELECT Name, PointValue, IsHOH FROM Behaviors WHERE IsActive = 1", conn);
            using var reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // points and isHoh are declared inside the loop, so each button's handler keeps
                // its own behaviour's values rather than those of the last row read.
                int points = reader.GetInt32(1);
                int isHoh = reader.GetInt32(2);
                // The format +0;-0;0 signs non-zero values: 5 shows as "Ödev (+5)", -3 as "(-3)",
                // 0 as "(0)"; negative behaviours get a pink button, the rest green. With MAX in
                // the handler's update, HasHOH once 1 stays 1 for the week, since a behaviour with
                // IsHOH 0 cannot lower it.
                Button button = new Button { Text = $"{reader.GetString(0)} ({points:+0;-0;0})", Width = 150, Height = 45, BackColor = points < 0 ? Color.MistyRose : Color.Honeydew };
                // A HÖH behaviour also marks the student HÖH for the week.
                button.Click += (s, e) => UpdateSelectedStudent("UPDATE Students SET WeekPoints = WeekPoints + @Points, HasHOH = MAX(HasHOH, @IsHoh) WHERE Id = @Id", points, isHoh);
                pnlBehaviors.Controls.Add(button);
            }
        }

        /// <summary>
        /// Binds the grid to a fresh query of all students and reselects selectedId when it is
        /// given.
        /// </summary>
        private void LoadStudents(long? selectedId)
        {
            using var conn = new SqliteConnection(DatabaseHelper.ConnectionString);
            conn.Open();
            // Puan is the settings row's BaseScore plus WeekPoints, e.g. 100 + 8 = 108, before any
            // absence rule or bonus; the LEFT JOIN keeps students without a group, shown as "Grup
            // Yok".
            using var cmd = new SqliteCommand(@"
                SELECT s.Id,
                       s.Name AS 'Öğrenci Adı',
                       IFNULL(g.Name, 'Grup Yok') AS 'Grup',
                       (SELECT BaseScore FROM Settings WHERE Id = 1) + s.WeekPoints AS 'Puan',
                       CASE WHEN s.HasHOH = 1 THEN 'Evet' ELSE 'Hayır' END AS 'HÖH',
                       CASE WHEN s.IsAbsent = 1 THEN 'Evet' ELSE 'Hayır' END AS 'Devamsız'
                FROM Students s
                LEFT JOIN Groups g ON s.CurrentGroupId = g.Id
                ORDER BY s.Id", conn);
            using var reader = cmd.ExecuteReader();
            DataTable dt = new DataTable();
            dt.Load(reader);
            dgvStudents.DataSource = dt;
            // Id stays in the bound table, hidden, because selection and updates find a student
            // through it.
            dgvStudents.Columns["Id"].Visible = false;

            // Nothing is selected until the teacher picks a student; after a change the same
            // student stays selected.
            dgvStudents.CurrentCell = null;
            dgvStudents.ClearSelection();
            foreach (DataGridViewRow row in dgvStudents.Rows)
            {
                // With selectedId null the lifted comparison is false for every row, so nothing is
                // selected.
                if (Convert.ToInt64(row.Cells["Id"].Value) == selectedId) row.Selected = true;
            }
        }

        private void LoadWeeks()
        {
            // Weeks are listed in the order they were finished, by Id; only the name is shown, and
            // FrmPastWeek is opened by that name.
            lstWeeks.Items.Clear();
            using var conn = new SqliteConnection(DatabaseHelper.ConnectionString);
            conn.Open();
            using var cmd = new SqliteCommand("SELECT CustomName FROM Weeks ORDER BY Id", conn);
            using var reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                lstWeeks.Items.Add(reader.GetString(0));
            }
        }

        private void UpdateSelectedStudent(string query, int points = 0, int isHoh = 0)
        {
            if (dgvStudents.SelectedRows.Count == 0)
            {
                MessageBox.Show("Lütfen önce listeden bir öğrenci seçin.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            long id = Convert.ToInt64(dgvStudents.SelectedRows[0].Cells["Id"].Value);

            // The connection is closed at the end of this block, before LoadStudents opens its
            // own.
            using (var conn = new SqliteConnection(DatabaseHelper.ConnectionString))
            {
                conn.Open();
                using var cmd = new SqliteCommand(query, conn);
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@Points", points);
                cmd.Parameters.AddWithValue("@IsHoh", isHoh);
                cmd.ExecuteNonQuery();
            }
            LoadStudents(id);
        }

        // Haftayı Bitir: saves every student's total for the week in one transaction and clears
        // the running week.
        private void btnFinishWeek_Click(object? sender, EventArgs e)
        {
            // Trim makes a name of only spaces count as empty.
            string weekName = txtWeekName.Text.Trim();
            if (string.IsNullOrEmpty(weekName))
            {
                MessageBox.Show("Lütfen haftayı bitirmeden önce bir Hafta Adı (Örn: 1. Hafta) girin.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using var conn = new SqliteConnection(DatabaseHelper.ConnectionString);
            conn.Open();
            // Nothing is committed until the end: if any step throws, disposing the uncommitted
            // transaction rolls it back, so no half-saved week exists and the running week is
            // kept.
            using var transaction = conn.BeginTransaction();

            int baseScore, absentRule, absentPenalty, bonusIndividual, bonusGroup;
            using (var cmd = new SqliteCommand("SELECT * FROM Settings WHERE Id = 1", conn, transaction))
            using (var reader = cmd.ExecuteReader())
            {
                // Reads the settings row that DatabaseHelper seeds with 100, 1, 0, 10, 10 when the
                // table is empty.
                reader.Read();
                baseScore = Convert.ToInt32(reader["BaseScore"]);
                absentRule = Convert.ToInt32(reader["AbsentRule"]);
                absentPenalty = Convert.ToInt32(reader["AbsentPenalty"]);
                bonusIndividual = Convert.ToInt32(reader["BonusIndividual"]);
                bonusGroup = Convert.ToInt32(reader["BonusGroup"]);
            }

            // Score here is the total before bonuses, which the ranking below needs.
            var scores = new List<(long StudentId, long? GroupId, int Score, int HasHoh, int IsAbsent)>();
            using (var cmd = new SqliteCommand("SELECT Id, CurrentGroupId, WeekPoints, HasHOH, IsAbsent FROM Students", conn, transaction))
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Example with base 100, WeekPoints 5, absent, penalty 4: rule 1 keeps 105,
                    // rule 2 gives 101, rule 3 gives 0.
                    int score = baseScore + reader.GetInt32(2);
                    int isAbsent = reader.GetInt32(4);
                    // Devamsızlık kuralı: 1 puanı etkilemez, 2 ceza puanını düşer, 3 puanı sıfırlar.
                    if (isAbsent == 1 && absentRule == 2) score -= absentPenalty;
                    else if (isAbsent == 1 && absentRule == 3) score = 0;
                    // A NULL group becomes null, and such students are left out of the group
                    // averages.
                    scores.Add((reader.GetInt64(0), reader.IsDBNull(1) ? null : reader.GetInt64(1), score, reader.GetInt32(3), isAbsent));
                }
            }

            // Both bonuses are ranked on the scores before any bonus, and ties share them.
            int topScore = scores.Select(x => x.Score).DefaultIfEmpty().Max();
            // Averages per group id, e.g. scores 110 and 98 give 104.0.
            var groupAverages = scores.Where(x => x.GroupId != null).GroupBy(x => x.GroupId!.Value).ToDictionary(g => g.Key, g => g.Average(x => x.Score));
            // DefaultIfEmpty makes both maxima 0 instead of throwing when there are no students or
            // no grouped students.
            double topAverage = groupAverages.Values.DefaultIfEmpty().Max();

            long weekId;
            // last_insert_rowid on the same connection returns the new week's Id, which every
            // score row below refers to.
            using (var cmd = new SqliteCommand("INSERT INTO Weeks (CustomName) VALUES (@Name); SELECT last_insert_rowid();", conn, transaction))
            {
                cmd.Parameters.AddWithValue("@Name", weekName);
                weekId = Convert.ToInt64(cmd.ExecuteScalar());
            }

            foreach (var s in scores)
            {
                int total = s.Score;
                // Example with bonuses 10 and 20: A with 110 ties the top 110 and gets 120; C with
                // 110 in a group averaging the top 104 gets 140; B with 96 in a group averaging
                // 103 gets nothing.
                if (s.Score == topScore) total += bonusIndividual;
                // Every grouped student's group id is a key of groupAverages, since the dictionary
                // was built from these same rows.
                if (s.GroupId != null && groupAverages[s.GroupId.Value] == topAverage) total += bonusGroup;

                using var cmd = new SqliteCommand("INSERT INTO Weekly_Scores (WeekId, StudentId, GroupIdAtTheTime, TotalScore, HasHOH, IsAbsent) VALUES (@WeekId, @StudentId, @GroupId, @TotalScore, @HasHoh, @IsAbsent)", conn, transaction);
                cmd.Parameters.AddWithValue("@WeekId", weekId);
                cmd.Parameters.AddWithValue("@StudentId", s.StudentId);
                // An ungrouped student's group is stored as NULL through DBNull.Value.
                cmd.Parameters.AddWithValue("@GroupId", (object?)s.GroupId ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@TotalScore", total);
                cmd.Parameters.AddWithValue("@HasHoh", s.HasHoh);
                cmd.Parameters.AddWithValue("@IsAbsent", s.IsAbsent);
                cmd.ExecuteNonQuery();
            }

            // Zeroing the running week inside the same transaction clears it only together with
            // the saved scores.
            using (var cmd = new SqliteCommand("UPDATE Students SET WeekPoints = 0, HasHOH = 0, IsAbsent = 0", conn, transaction))
            {
                cmd.ExecuteNonQuery();
            }
            transaction.Commit();

            // After the commit the panel shows the new week: name box empty, no student selected,
            // the finished week at the end of the list.
            txtWeekName.Clear();
            LoadStudents(null);
            LoadWeeks();
            MessageBox.Show($"'{weekName}' kaydedildi. Yeni hafta başladı.", "Başarılı", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnOpenWeek_Click(object? sender, EventArgs e)
        {
            if (lstWeeks.SelectedItem == null)
            {
                MessageBox.Show("Lütfen açmak istediğiniz haftayı listeden seçin.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Show opens the past week modeless, beside the panel.
            new FrmPastWeek(lstWeeks.SelectedItem.ToString() ?? "").Show();
        }

        private void btnSettings_Click(object? sender, EventArgs e)
        {
            // ShowDialog blocks until the settings dialog closes, so the reload below sees its
            // changes; using disposes the dialog afterwards.
            using (FrmSettings frmSettings = new FrmSettings())
            {
                frmSettings.ShowDialog();
            }
            // Behaviours and the base score may have changed.
            LoadAll();
        }
    }
}
