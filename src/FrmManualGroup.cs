using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BilisimLigi
{
    /// <summary>
    /// Lets the teacher put every student into "Grup 1" … "Grup N" by hand. FrmSetup has already
    /// created the league's database; the groups and students are inserted here on save.
    /// </summary>
    public class FrmManualGroup : Form
    {
        private DataGridView dgvAssignments;
        private int groupCount;

        public FrmManualGroup(List<string> students, int groupCount)
        {
            this.groupCount = groupCount;
            Name = "FrmManualGroup";
            Text = "Grupları Kendin Belirle";
            Size = new Size(520, 600);

            dgvAssignments = new DataGridView
            {
                Name = "dgvAssignments",
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = Color.White
            };
            dgvAssignments.Columns.Add(new DataGridViewTextBoxColumn { Name = "Student", HeaderText = "Öğrenci Adı", ReadOnly = true });
            DataGridViewComboBoxColumn groupColumn = new DataGridViewComboBoxColumn { Name = "Group", HeaderText = "Grup" };
            for (int i = 1; i <= groupCount; i++)
            {
                groupColumn.Items.Add("Grup " + i);
            }
            dgvAssignments.Columns.Add(groupColumn);
            foreach (string student in students)
            {
                dgvAssignments.Rows.Add(student, null);
            }

            Button btnSaveGroups = new Button { Name = "btnSaveGroups", Text = "Grupları Kaydet ve Ligi Başlat", Dock = DockStyle.Bottom, Height = 50, BackColor = Color.LimeGreen, FlatStyle = FlatStyle.Flat, Font = new Font("Segoe UI", 9F, FontStyle.Bold) };
            btnSaveGroups.FlatAppearance.BorderSize = 0;
            btnSaveGroups.Click += btnSaveGroups_Click;

            Controls.Add(dgvAssignments);
            Controls.Add(btnSaveGroups);
        }

        private void btnSaveGroups_Click(object? sender, EventArgs e)
        {
            dgvAssignments.EndEdit();
            if (dgvAssignments.Rows.Cast<DataGridViewRow>().Any(r => r.Cells["Group"].Value == null))
            {
                MessageBox.Show("Lütfen her öğrenciye bir grup seçin.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (var connection = new SqliteConnection(DatabaseHelper.ConnectionString))
            {
                connection.Open();
                Dictionary<string, long> groupIds = new Dictionary<string, long>();
                for (int i = 1; i <= groupCount; i++)
                {
                    using var command = new SqliteCommand("INSERT INTO Groups (Name) VALUES (@Name); SELECT last_insert_rowid();", connection);
                    command.Parameters.AddWithValue("@Name", "Grup " + i);
                    groupIds["Grup " + i] = Convert.ToInt64(command.ExecuteScalar());
                }

                foreach (DataGridViewRow row in dgvAssignments.Rows)
                {
                    using var command = new SqliteCommand("INSERT INTO Students (Name, CurrentGroupId) VALUES (@Name, @GroupId)", connection);
                    command.Parameters.AddWithValue("@Name", row.Cells["Student"].Value);
                    command.Parameters.AddWithValue("@GroupId", groupIds[(string)row.Cells["Group"].Value]);
                    command.ExecuteNonQuery();
                }
            }

            MessageBox.Show("Öğrenciler seçtiğiniz gruplara kaydedildi!", "Başarılı", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Setup and this dialog are hidden, not closed, as FrmSetup does before the main panel.
            Application.OpenForms["FrmSetup"]?.Hide();
            this.Hide();
            new FrmMain().ShowDialog();
        }
    }
}
