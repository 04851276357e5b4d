using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BilisimLigi
{
    /// <summary>
    /// Lists the saved leagues, the .db files in the application folder, and opens one in the main
    /// panel.
    /// </summary>
    public class FrmLoadLeague : Form
    {
        private ListBox lstLeagues;

        public FrmLoadLeague()
        {
            Name = "FrmLoadLeague";
            Text = "Kayıtlı Lig Aç";
            Size = new Size(360, 420);

            lstLeagues = new ListBox { Name = "lstLeagues", Dock = DockStyle.Fill, Font = new Font("Segoe UI", 11F) };
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.db").OrderBy(f => f))
            {
                lstLeagues.Items.Add(Path.GetFileNameWithoutExtension(file));
            }

            Button btnOpen = FrmMain.CreateButton("btnOpen", "Seçili Ligi Aç", Color.SteelBlue, btnOpen_Click);
            btnOpen.Dock = DockStyle.Bottom;

            Controls.Add(lstLeagues);
            Controls.Add(btnOpen);
        }

        private void btnOpen_Click(object? sender, EventArgs e)
        {
            if (lstLeagues.SelectedItem == null)
            {
                MessageBox.Show("Lütfen açmak istediğiniz ligi listeden seçin.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DatabaseHelper.SetAndInitializeDatabase(lstLeagues.SelectedItem.ToString() ?? "");

            // Setup is hidden, as it hides itself before the main panel. This dialog ends, and the
            // panel runs in the program's own message loop, so that closing it ends the program.
            Application.OpenForms["FrmSetup"]?.Hide();
            Close();
            new FrmMain().Show();
        }
    }
}
