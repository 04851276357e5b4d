namespace BilisimLigi
{
    partial class FrmSetup
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSetup));
            rtbStudentList = new System.Windows.Forms.RichTextBox();
            btnImport = new System.Windows.Forms.Button();
            lstStudents = new System.Windows.Forms.ListBox();
            nudGroupCount = new System.Windows.Forms.NumericUpDown();
            btnSave = new System.Windows.Forms.Button();
            lblGrupSayisi = new System.Windows.Forms.Label();
            lblSinifAdi = new System.Windows.Forms.Label();
            btnDeleteStudent = new System.Windows.Forms.Button();
            groupBox1 = new System.Windows.Forms.GroupBox();
            rbManualGroup = new System.Windows.Forms.RadioButton();
            rbSequentialGroup = new System.Windows.Forms.RadioButton();
            rbRandomGroup = new System.Windows.Forms.RadioButton();
            txtClassName = new System.Windows.Forms.TextBox();
            btnLoadLeague = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)nudGroupCount).BeginInit();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // rtbStudentList
            // 
            rtbStudentList.BackColor = System.Drawing.SystemColors.InactiveCaption;
            rtbStudentList.Location = new System.Drawing.Point(14, 33);
            rtbStudentList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            rtbStudentList.Name = "rtbStudentList";
            rtbStudentList.Size = new System.Drawing.Size(307, 504);
            rtbStudentList.TabIndex = 0;
            rtbStudentList.Text = "";
            // 
            // btnImport
            // 
            btnImport.BackColor = System.Drawing.SystemColors.InactiveCaption;
            btnImport.FlatAppearance.BorderSize = 0;
            btnImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnImport.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnImport.Location = new System.Drawing.Point(343, 388);
            btnImport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnImport.Name = "btnImport";
            btnImport.Size = new System.Drawing.Size(228, 52);
            btnImport.TabIndex = 1;
            btnImport.Text = "<<Listeyi Çevir>>";
            btnImport.UseVisualStyleBackColor = false;
            btnImport.Click += btnImport_Click;
            // 
            // lstStudents
            // 
            lstStudents.BackColor = System.Drawing.SystemColors.InactiveCaption;
            lstStudents.FormattingEnabled = true;
            lstStudents.Location = new System.Drawing.Point(601, 33);
            lstStudents.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            lstStudents.Name = "lstStudents";
            lstStudents.Size = new System.Drawing.Size(298, 504);
            lstStudents.TabIndex = 2;
            // 
            // nudGroupCount
            // 
            nudGroupCount.Location = new System.Drawing.Point(393, 95);
            nudGroupCount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            nudGroupCount.Name = "nudGroupCount";
            nudGroupCount.Size = new System.Drawing.Size(137, 27);
            nudGroupCount.TabIndex = 3;
            // 
            // btnSave
            // 
            btnSave.BackColor = System.Drawing.Color.LimeGreen;
            btnSave.FlatAppearance.BorderSize = 0;
            btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSave.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnSave.Location = new System.Drawing.Point(343, 448);
            btnSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(228, 52);
            btnSave.TabIndex = 4;
            btnSave.Text = "Ligi Başlat";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // lblGrupSayisi
            // 
            lblGrupSayisi.AutoSize = true;
            lblGrupSayisi.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblGrupSayisi.Location = new System.Drawing.Point(393, 71);
            lblGrupSayisi.Name = "lblGrupSayisi";
            lblGrupSayisi.Size = new System.Drawing.Size(142, 20);
            lblGrupSayisi.TabIndex = 5;
            lblGrupSayisi.Text = "Grup Sayısını Girin:";
            // 
            // lblSinifAdi
            // 
            lblSinifAdi.AutoSize = true;
            lblSinifAdi.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblSinifAdi.Location = new System.Drawing.Point(393, 143);
            lblSinifAdi.Name = "lblSinifAdi";
            lblSinifAdi.Size = new System.Drawing.Size(123, 20);
            lblSinifAdi.TabIndex = 6;
            lblSinifAdi.Text = "Sınıf Adını Girin:";
            // 
            // btnDeleteStudent
            // 
            btnDeleteStudent.BackColor = System.Drawing.Color.IndianRed;
            btnDeleteStudent.FlatAppearance.BorderSize = 0;
            btnDeleteStudent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnDeleteStudent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnDeleteStudent.Location = new System.Drawing.Point(637, 541);
            btnDeleteStudent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnDeleteStudent.Name = "btnDeleteStudent";
            btnDeleteStudent.Size = new System.Drawing.Size(211, 50);
            btnDeleteStudent.TabIndex = 7;
            btnDeleteStudent.Text = "Seçili Öğrenciyi Sil";
            btnDeleteStudent.UseVisualStyleBackColor = false;
            btnDeleteStudent.Click += btnDeleteStudent_Click;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(rbManualGroup);
            groupBox1.Controls.Add(rbSequentialGroup);
            groupBox1.Controls.Add(rbRandomGroup);
            groupBox1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            groupBox1.Location = new System.Drawing.Point(327, 223);
            groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            groupBox1.Size = new System.Drawing.Size(268, 133);
            groupBox1.TabIndex = 8;
            groupBox1.TabStop = false;
            groupBox1.Text = "Grup Dağıtım Yöntemi";
            // 
            // rbManualGroup
            // 
            rbManualGroup.AutoSize = true;
            rbManualGroup.Location = new System.Drawing.Point(7, 96);
            rbManualGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            rbManualGroup.Name = "rbManualGroup";
            rbManualGroup.Size = new System.Drawing.Size(188, 24);
            rbManualGroup.TabIndex = 2;
            rbManualGroup.TabStop = true;
            rbManualGroup.Text = "Grupları Kendin Belirle";
            rbManualGroup.UseVisualStyleBackColor = true;
            // 
            // rbSequentialGroup
            // 
            rbSequentialGroup.AutoSize = true;
            rbSequentialGroup.Location = new System.Drawing.Point(7, 63);
            rbSequentialGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            rbSequentialGroup.Name = "rbSequentialGroup";
            rbSequentialGroup.Size = new System.Drawing.Size(208, 24);
            rbSequentialGroup.TabIndex = 1;
            rbSequentialGroup.TabStop = true;
            rbSequentialGroup.Text = "Liste Sırasına Göre Ayarla";
            rbSequentialGroup.UseVisualStyleBackColor = true;
            // 
            // rbRandomGroup
            // 
            rbRandomGroup.AutoSize = true;
            rbRandomGroup.Location = new System.Drawing.Point(8, 29);
            rbRandomGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            rbRandomGroup.Name = "rbRandomGroup";
            rbRandomGroup.Size = new System.Drawing.Size(208, 24);
            rbRandomGroup.TabIndex = 0;
            rbRandomGroup.TabStop = true;
            rbRandomGroup.Text = "Otomatik (Karışık) Ayarla";
            rbRandomGroup.UseVisualStyleBackColor = true;
            // 
            // txtClassName
            // 
            txtClassName.Location = new System.Drawing.Point(393, 167);
            txtClassName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            txtClassName.Name = "txtClassName";
            txtClassName.Size = new System.Drawing.Size(137, 27);
            txtClassName.TabIndex = 9;
            // 
            // btnLoadLeague
            // 
            btnLoadLeague.BackColor = System.Drawing.Color.SteelBlue;
            btnLoadLeague.FlatAppearance.BorderSize = 0;
            btnLoadLeague.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnLoadLeague.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            btnLoadLeague.Location = new System.Drawing.Point(343, 541);
            btnLoadLeague.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnLoadLeague.Name = "btnLoadLeague";
            btnLoadLeague.Size = new System.Drawing.Size(228, 50);
            btnLoadLeague.TabIndex = 10;
            btnLoadLeague.Text = "Kayıtlı Lig Aç";
            btnLoadLeague.UseVisualStyleBackColor = false;
            btnLoadLeague.Click += btnLoadLeague_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(14, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(136, 20);
            label1.TabIndex = 11;
            label1.Text = "www.ornek-site.example";
            // 
            // FrmSetup
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(914, 600);
            Controls.Add(label1);
            Controls.Add(btnLoadLeague);
            Controls.Add(txtClassName);
            Controls.Add(groupBox1);
            Controls.Add(btnDeleteStudent);
            Controls.Add(lblSinifAdi);
            Controls.Add(lblGrupSayisi);
            Controls.Add(btnSave);
            Controls.Add(nudGroupCount);
            Controls.Add(lstStudents);
            Controls.Add(btnImport);
            Controls.Add(rtbStudentList);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            Name = "FrmSetup";
            Text = "Başla";
            ((System.ComponentModel.ISupportInitialize)nudGroupCount).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.RichTextBox rtbStudentList;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.ListBox lstStudents;
        private System.Windows.Forms.NumericUpDown nudGroupCount;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblGrupSayisi;
        private System.Windows.Forms.Label lblSinifAdi;
        private System.Windows.Forms.Button btnDeleteStudent;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbRandomGroup;
        private System.Windows.Forms.RadioButton rbManualGroup;
        private System.Windows.Forms.RadioButton rbSequentialGroup;
        private System.Windows.Forms.TextBox txtClassName;
        private System.Windows.Forms.Button btnLoadLeague;
        private System.Windows.Forms.Label label1;
    }
}
