/*
 * Builds a new league from pasted text. Import turns each line into a name by dropping numeric
 * tokens, and the user can delete entries from the list. Save checks the class name, duplicate
 * league file, student count and group count, then calls DatabaseHelper.SetAndInitializeDatabase
 * so that later connections through DatabaseHelper.ConnectionString reach the new league. With 0
 * groups, students are stored without a group. In manual mode, names and count go to
 * FrmManualGroup. Otherwise students are split into contiguous slices in list or shuffled order.
 * Existing leagues are opened through FrmLoadLeague.
 */
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BilisimLigi
{
    public partial class FrmSetup : Form
    {
        public FrmSetup()
        {
            InitializeComponent();
        }

        // "Listeyi Çevir" butonuna tıklandığında
        private void btnImport_Click(object sender, EventArgs e)
        {
            // Each import rebuilds the list from scratch, so earlier deletions are lost when the
            // text is imported again.
            lstStudents.Items.Clear();
            // Splitting on both '\r' and '\n' with RemoveEmptyEntries handles either line ending
            // and skips blank lines.
            string[] lines = rtbStudentList.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string line in lines)
            {
                string[] parts = line.Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string nameOnly = "";

                foreach (string part in parts)
                {
                    // Tokens that parse as integers are dropped, so "12 Ali Veli 345" becomes "Ali
                    // Veli".
                    if (!int.TryParse(part, out _))
                    {
                        nameOnly += part + " ";
                    }
                }

                nameOnly = nameOnly.Trim();

                // A line made only of numbers leaves an empty name and adds nothing.
                if (!string.IsNullOrEmpty(nameOnly))
                {
                    lstStudents.Items.Add(nameOnly);
                }
            }
        }

        // Ligi Başlat butonuna tıklandığında
        private void btnSave_Click(object sender, EventArgs e)
        {
            string className = txtClassName.Text.Trim();
            int groupCount = Convert.ToInt32(nudGroupCount.Value);
            int studentCount = lstStudents.Items.Count;

            if (string.IsNullOrEmpty(className))
            {
                MessageBox.Show("Lütfen ligi başlatmadan önce bir Sınıf Adı (Örn: 6-A) girin.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Aynı isimli veritabanı var mı kontrolü
            string dbPath = className + ".db";
            // The existence check looks for "<className>.db" in the application's base directory,
            // and it runs before anything is written.
            if (System.IO.File.Exists(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dbPath)))
            {
                MessageBox.Show($"'{className}' adında bir lig zaten mevcut. Lütfen farklı bir Sınıf Adı girin veya mevcut ligi açın.", "İsim Çakışması", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (studentCount == 0)
            {
                MessageBox.Show("Lütfen önce öğrenci listesini ekleyin.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // KURAL: Grup Sayısı 1 olamaz, 0 ise Bireysel Mod
            if (groupCount == 1)
            {
                MessageBox.Show("Gruplar arası rekabet olabilmesi için en az 2 grup oluşturmalısınız. Sadece bireysel yarışılacaksa grup sayısını 0 girin.", "Geçersiz Grup Sayısı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Every validation runs before SetAndInitializeDatabase, so rejected input never
            // reaches the database setup.
            if (groupCount > studentCount)
            {
                MessageBox.Show("Grup sayısı öğrenci sayısından fazla olamaz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Önce yeni veritabanını global hale getir ve başlat
            DatabaseHelper.SetAndInitializeDatabase(className);

            List<string> students = new List<string>();
            foreach (var item in lstStudents.Items)
            {
                // ToString can return null, so an empty name is stored instead.
                students.Add(item.ToString() ?? "");
            }

            // A group count of 0 selects individual mode, where each student row gets a NULL
            // CurrentGroupId and no Groups rows are made.
            if (groupCount == 0)
            {
                // Bireysel Mod -> Grupları olmayan öğrenciler
                using (var connection = new SqliteConnection(DatabaseHelper.ConnectionString))
                {
                    connection.Open();
                    foreach (var studName in students)
                    {
                        string sqlInsert = "INSERT INTO Students (Name, CurrentGroupId) VALUES (@Name, NULL)";
                        using (var command = new SqliteCommand(sqlInsert, connection))
                        {
                            command.Parameters.AddWithValue("@Name", studName);
                            command.ExecuteNonQuery();
                        }
                    }
                }
                MessageBox.Show("Bireysel lig başarıyla oluşturuldu!", "Başarılı", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The setup form is hidden rather than closed, and ShowDialog blocks here until
                // FrmMain closes.
                this.Hide();
                new FrmMain().ShowDialog();
                return;
            }

            // Grup Modu
            if (rbManualGroup.Checked)
            {
                // Manual mode inserts nothing here. The return skips the distribution below,
                // leaving group and student rows to FrmManualGroup.
                FrmManualGroup frmManual = new FrmManualGroup(students, groupCount);
                frmManual.ShowDialog();
                return;
            }
            else if (rbRandomGroup.Checked)
            {
                Random rng = new Random();
                // The shuffle orders by a random key per name. In sequential mode, or if no option
                // is checked, the list order is kept.
                students = students.OrderBy(a => rng.Next()).ToList();
            }

            // Gruplara dağıtım algoritması (liste sırasına göre ardışık bölme)
            using (var connection = new SqliteConnection(DatabaseHelper.ConnectionString))
            {
                connection.Open();
                List<int> groupIds = new List<int>();
                for (int i = 1; i <= groupCount; i++)
                {
                    // last_insert_rowid returns the id of the group just inserted on this
                    // connection, so groupIds[i] matches "Grup i+1".
                    string sqlGroup = "INSERT INTO Groups (Name) VALUES (@Name); SELECT last_insert_rowid();";
                    using (var command = new SqliteCommand(sqlGroup, connection))
                    {
                        command.Parameters.AddWithValue("@Name", "Grup " + i);
                        groupIds.Add(Convert.ToInt32(command.ExecuteScalar()));
                    }
                }

                // For example, 10 students in 3 groups gives baseCount 3 and remainder 1, so the
                // sizes are 4, 3 and 3. The first `remainder` groups each take one extra student,
                // so the sizes add up to studentCount exactly.
                int baseCount = studentCount / groupCount;
                int remainder = studentCount % groupCount;
                int studentIndex = 0;

                for (int i = 0; i < groupCount; i++)
                {
                    int currentGroupCount = baseCount + (i < remainder ? 1 : 0);
                    for (int j = 0; j < currentGroupCount; j++)
                    {
                        // studentIndex keeps running across groups, so each group takes the next
                        // contiguous slice of the ordered list.
                        string studName = students[studentIndex];
                        int currentGroupId = groupIds[i];

                        string sqlInsert = "INSERT INTO Students (Name, CurrentGroupId) VALUES (@Name, @GroupId)";
                        using (var command = new SqliteCommand(sqlInsert, connection))
                        {
                            command.Parameters.AddWithValue("@Name", studName);
                            command.Parameters.AddWithValue("@GroupId", currentGroupId);
                            command.ExecuteNonQuery();
                        }
                        studentIndex++;
                    }
                }
            }

            MessageBox.Show("Öğrenciler gruplara başarıyla dağıtıldı ve veritabanına kaydedildi!", "Başarılı", MessageBoxButtons.OK, MessageBoxIcon.Information);

            this.Hide();
            new FrmMain().ShowDialog();
        }

        // Seçili öğrenciyi silme fonksiyonu
        private void btnDeleteStudent_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected.
            if (lstStudents.SelectedIndex != -1)
            {
                lstStudents.Items.RemoveAt(lstStudents.SelectedIndex);
            }
            else
            {
                MessageBox.Show("Lütfen silmek istediğiniz öğrenciyi listeden seçin.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // Kayıtlı ligi açma butonu
        private void btnLoadLeague_Click(object sender, EventArgs e)
        {
            FrmLoadLeague frmLoad = new FrmLoadLeague();
            frmLoad.ShowDialog();
        }
    }
}
