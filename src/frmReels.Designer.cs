namespace SloTray {
  partial class frmReels {
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.PictureBox pctReel0;
    private System.Windows.Forms.PictureBox pctReel1;
    private System.Windows.Forms.PictureBox pctReel2;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.pctReel0 = new System.Windows.Forms.PictureBox();
      this.pctReel1 = new System.Windows.Forms.PictureBox();
      this.pctReel2 = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.pctReel0)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pctReel1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pctReel2)).BeginInit();
      this.SuspendLayout();
      //
      // pctReel0
      //
      this.pctReel0.Location = new System.Drawing.Point(19, 0);
      this.pctReel0.Name = "pctReel0";
      this.pctReel0.Size = new System.Drawing.Size(16, 16);
      this.pctReel0.TabIndex = 0;
      this.pctReel0.TabStop = false;
      //
      // pctReel1
      //
      this.pctReel1.Location = new System.Drawing.Point(43, 0);
      this.pctReel1.Name = "pctReel1";
      this.pctReel1.Size = new System.Drawing.Size(16, 16);
      this.pctReel1.TabIndex = 1;
      this.pctReel1.TabStop = false;
      //
      // pctReel2
      //
      this.pctReel2.Location = new System.Drawing.Point(67, 0);
      this.pctReel2.Name = "pctReel2";
      this.pctReel2.Size = new System.Drawing.Size(16, 16);
      this.pctReel2.TabIndex = 2;
      this.pctReel2.TabStop = false;
      //
      // frmReels
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(106, 176);
      this.Controls.Add(this.pctReel2);
      this.Controls.Add(this.pctReel1);
      this.Controls.Add(this.pctReel0);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmReels";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Reels";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmReels_FormClosed);
      ((System.ComponentModel.ISupportInitialize)(this.pctReel0)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pctReel1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pctReel2)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
