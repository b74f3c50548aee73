namespace SloTray {
  partial class frmHighScores {
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.TabControl tabHighScores;
    private System.Windows.Forms.TabPage tabPage0;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.TabPage tabPage2;
    private System.Windows.Forms.ListView lvwRecords0;
    private System.Windows.Forms.ListView lvwRecords1;
    private System.Windows.Forms.ListView lvwRecords2;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.tabHighScores = new System.Windows.Forms.TabControl();
      this.tabPage0 = new System.Windows.Forms.TabPage();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.lvwRecords0 = new System.Windows.Forms.ListView();
      this.lvwRecords1 = new System.Windows.Forms.ListView();
      this.lvwRecords2 = new System.Windows.Forms.ListView();
      this.tabHighScores.SuspendLayout();
      this.tabPage0.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.tabPage2.SuspendLayout();
      this.SuspendLayout();
      //
      // tabHighScores
      //
      this.tabHighScores.Controls.Add(this.tabPage0);
      this.tabHighScores.Controls.Add(this.tabPage1);
      this.tabHighScores.Controls.Add(this.tabPage2);
      this.tabHighScores.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabHighScores.Name = "tabHighScores";
      this.tabHighScores.SelectedIndex = 0;
      this.tabHighScores.TabIndex = 0;
      //
      // tabPage0
      //
      this.tabPage0.Controls.Add(this.lvwRecords0);
      this.tabPage0.Name = "tabPage0";
      this.tabPage0.TabIndex = 0;
      //
      // lvwRecords0
      //
      this.lvwRecords0.Columns.Add("Rank", 40);
      this.lvwRecords0.Columns.Add("Date", 150);
      this.lvwRecords0.Columns.Add("Credit", 80, System.Windows.Forms.HorizontalAlignment.Right);
      this.lvwRecords0.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lvwRecords0.FullRowSelect = true;
      this.lvwRecords0.Name = "lvwRecords0";
      this.lvwRecords0.View = System.Windows.Forms.View.Details;
      //
      // tabPage1
      //
      this.tabPage1.Controls.Add(this.lvwRecords1);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.TabIndex = 1;
      //
      // lvwRecords1
      //
      this.lvwRecords1.Columns.Add("Rank", 40);
      this.lvwRecords1.Columns.Add("Date", 150);
      this.lvwRecords1.Columns.Add("Credit", 80, System.Windows.Forms.HorizontalAlignment.Right);
      this.lvwRecords1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lvwRecords1.FullRowSelect = true;
      this.lvwRecords1.Name = "lvwRecords1";
      this.lvwRecords1.View = System.Windows.Forms.View.Details;
      //
      // tabPage2
      //
      this.tabPage2.Controls.Add(this.lvwRecords2);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.TabIndex = 2;
      //
      // lvwRecords2
      //
      this.lvwRecords2.Columns.Add("Rank", 40);
      this.lvwRecords2.Columns.Add("Date", 150);
      this.lvwRecords2.Columns.Add("Credit", 80, System.Windows.Forms.HorizontalAlignment.Right);
      this.lvwRecords2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lvwRecords2.FullRowSelect = true;
      this.lvwRecords2.Name = "lvwRecords2";
      this.lvwRecords2.View = System.Windows.Forms.View.Details;
      //
      // frmHighScores
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(300, 240);
      this.Controls.Add(this.tabHighScores);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmHighScores";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "High Scores";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmHighScores_FormClosed);
      this.tabHighScores.ResumeLayout(false);
      this.tabPage0.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tabPage2.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
