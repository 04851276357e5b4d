using System;

namespace BilisimLigi
{
    public partial class FrmPastWeek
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

        private System.Windows.Forms.DataGridView dgvPastScores;
        private System.Windows.Forms.Label label1;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPastWeek));
            this.dgvPastScores = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)this.dgvPastScores).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPastScores
            // 
            this.dgvPastScores.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPastScores.Location = new System.Drawing.Point(14, 39);
            this.dgvPastScores.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvPastScores.Name = "dgvPastScores";
            this.dgvPastScores.RowHeadersWidth = 51;
            this.dgvPastScores.Size = new System.Drawing.Size(1247, 812);
            this.dgvPastScores.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "www.brisator.example";
            // 
            // FrmPastWeek
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 855);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvPastScores);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmPastWeek";
            this.Text = "Puan Tabloları ve Sonuçlar";
            this.Load += new System.EventHandler(this.FrmPastWeek_Load);
            ((System.ComponentModel.ISupportInitialize)this.dgvPastScores).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
