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
        private List<string> students;
        private int groupCount;
        private List<ComboBox> groupChoices = new List<ComboBox>();

        public FrmManualGroup(List<string> students, int groupCount)
        {
            this.students = students;
            this.groupCount = groupCount;
            Name = "FrmManualGroup";
            Text = "Grupları Kendin Belirle";
            Size = new Size(480, 600);

            // One row per student: the name and a choice of "Grup 1" … "Grup N".
            FlowLayoutPanel pnlStudents = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, Padding = new Padding(10) };
            foreach (string student in students)
            {
                ComboBox cmbGroup = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
                for (int i = 1; i <= groupCount; i++)
                {
                    cmbGroup.Items.Add("Grup " + i);
                }
                groupChoices.Add(cmbGroup);

                FlowLayoutPanel row = new FlowLayoutPanel { AutoSize = true };
                row.Controls.Add(new Label { Text = student, Width = 250 });
                row.Controls.Add(cmbGroup);
                pnlStudents.Controls.Add(row);
            }

            Button btnSaveGroups = FrmMain.CreateButton("btnSaveGroups", "Grupları Kaydet ve Ligi Başlat", Color.LimeGreen, btnSaveGroups_Click);
            btnSaveGroups.Dock = DockStyle.Bottom;

            Controls.Add(pnlStudents);
            Controls.Add(btnSaveGroups);
        }

        private void btnSaveGroups_Click(object? sender, EventArgs e)
        {
            if (groupChoices.Any(c => c.SelectedIndex == -1))
            {
                MessageBox.Show("Lütfen her öğrenciye bir grup seçin.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (var connection = new SqliteConnection(DatabaseHelper.ConnectionString))
            {
                connection.Open();
                // The groups are inserted in order, so group i's id is groupIds[i - 1].
                List<long> groupIds = new List<long>();
                for (int i = 1; i <= groupCount; i++)
                {
                    using var command = new SqliteCommand("INSERT INTO Groups (Name) VALUES (@Name); SELECT last_insert_rowid();", connection);
                    command.Parameters.AddWithValue("@Name", "Grup " + i);
                    groupIds.Add(Convert.ToInt64(command.ExecuteScalar()));
                }

                for (int i = 0; i < students.Count; i++)
                {
                    using var command = new SqliteCommand("INSERT INTO Students (Name, CurrentGroupId) VALUES (@Name, @GroupId)", connection);
                    command.Parameters.AddWithValue("@Name", students[i]);
                    command.Parameters.AddWithValue("@GroupId", groupIds[groupChoices[i].SelectedIndex]);
                    command.ExecuteNonQuery();
                }
            }

            MessageBox.Show("Öğrenciler seçtiğiniz gruplara kaydedildi!", "Başarılı", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Setup is hidden, as it hides itself before the main panel. This dialog ends, and the
            // panel runs in the program's own message loop, so that closing it ends the program.
            Application.OpenForms["FrmSetup"]?.Hide();
            Close();
            new FrmMain().Show();
        }
    }
}
