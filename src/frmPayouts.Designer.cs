namespace SloTray {
  partial class frmPayouts {
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.PictureBox pctMark1;
    private System.Windows.Forms.PictureBox pctMark2;
    private System.Windows.Forms.PictureBox pctMark3;
    private System.Windows.Forms.PictureBox pctMark4;
    private System.Windows.Forms.PictureBox pctMark5;
    private System.Windows.Forms.PictureBox pctMark6;
    private System.Windows.Forms.PictureBox pctMark7;
    private System.Windows.Forms.Label lblPayout1;
    private System.Windows.Forms.Label lblPayout2;
    private System.Windows.Forms.Label lblPayout3;
    private System.Windows.Forms.Label lblPayout4;
    private System.Windows.Forms.Label lblPayout5;
    private System.Windows.Forms.Label lblPayout6;
    private System.Windows.Forms.Label lblPayout7;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.pctMark1 = new System.Windows.Forms.PictureBox();
      this.pctMark2 = new System.Windows.Forms.PictureBox();
      this.pctMark3 = new System.Windows.Forms.PictureBox();
      this.pctMark4 = new System.Windows.Forms.PictureBox();
      this.pctMark5 = new System.Windows.Forms.PictureBox();
      this.pctMark6 = new System.Windows.Forms.PictureBox();
      this.pctMark7 = new System.Windows.Forms.PictureBox();
      this.lblPayout1 = new System.Windows.Forms.Label();
      this.lblPayout2 = new System.Windows.Forms.Label();
      this.lblPayout3 = new System.Windows.Forms.Label();
      this.lblPayout4 = new System.Windows.Forms.Label();
      this.lblPayout5 = new System.Windows.Forms.Label();
      this.lblPayout6 = new System.Windows.Forms.Label();
      this.lblPayout7 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.pctMark1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pctMark2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pctMark3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pctMark4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pctMark5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pctMark6)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pctMark7)).BeginInit();
      this.SuspendLayout();
      //
      // pctMark1
      //
      this.pctMark1.Location = new System.Drawing.Point(12, 8);
      this.pctMark1.Name = "pctMark1";
      this.pctMark1.Size = new System.Drawing.Size(16, 16);
      this.pctMark1.TabStop = false;
      //
      // lblPayout1
      //
      this.lblPayout1.Location = new System.Drawing.Point(36, 8);
      this.lblPayout1.Name = "lblPayout1";
      this.lblPayout1.Size = new System.Drawing.Size(64, 16);
      this.lblPayout1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // pctMark2
      //
      this.pctMark2.Location = new System.Drawing.Point(12, 28);
      this.pctMark2.Name = "pctMark2";
      this.pctMark2.Size = new System.Drawing.Size(16, 16);
      this.pctMark2.TabStop = false;
      //
      // lblPayout2
      //
      this.lblPayout2.Location = new System.Drawing.Point(36, 28);
      this.lblPayout2.Name = "lblPayout2";
      this.lblPayout2.Size = new System.Drawing.Size(64, 16);
      this.lblPayout2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // pctMark3
      //
      this.pctMark3.Location = new System.Drawing.Point(12, 48);
      this.pctMark3.Name = "pctMark3";
      this.pctMark3.Size = new System.Drawing.Size(16, 16);
      this.pctMark3.TabStop = false;
      //
      // lblPayout3
      //
      this.lblPayout3.Location = new System.Drawing.Point(36, 48);
      this.lblPayout3.Name = "lblPayout3";
      this.lblPayout3.Size = new System.Drawing.Size(64, 16);
      this.lblPayout3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // pctMark4
      //
      this.pctMark4.Location = new System.Drawing.Point(12, 68);
      this.pctMark4.Name = "pctMark4";
      this.pctMark4.Size = new System.Drawing.Size(16, 16);
      this.pctMark4.TabStop = false;
      //
      // lblPayout4
      //
      this.lblPayout4.Location = new System.Drawing.Point(36, 68);
      this.lblPayout4.Name = "lblPayout4";
      this.lblPayout4.Size = new System.Drawing.Size(64, 16);
      this.lblPayout4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // pctMark5
      //
      this.pctMark5.Location = new System.Drawing.Point(12, 88);
      this.pctMark5.Name = "pctMark5";
      this.pctMark5.Size = new System.Drawing.Size(16, 16);
      this.pctMark5.TabStop = false;
      //
      // lblPayout5
      //
      this.lblPayout5.Location = new System.Drawing.Point(36, 88);
      this.lblPayout5.Name = "lblPayout5";
      this.lblPayout5.Size = new System.Drawing.Size(64, 16);
      this.lblPayout5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // pctMark6
      //
      this.pctMark6.Location = new System.Drawing.Point(12, 108);
      this.pctMark6.Name = "pctMark6";
      this.pctMark6.Size = new System.Drawing.Size(16, 16);
      this.pctMark6.TabStop = false;
      //
      // lblPayout6
      //
      this.lblPayout6.Location = new System.Drawing.Point(36, 108);
      this.lblPayout6.Name = "lblPayout6";
      this.lblPayout6.Size = new System.Drawing.Size(64, 16);
      this.lblPayout6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // pctMark7
      //
      this.pctMark7.Location = new System.Drawing.Point(12, 128);
      this.pctMark7.Name = "pctMark7";
      this.pctMark7.Size = new System.Drawing.Size(16, 16);
      this.pctMark7.TabStop = false;
      //
      // lblPayout7
      //
      this.lblPayout7.Location = new System.Drawing.Point(36, 128);
      this.lblPayout7.Name = "lblPayout7";
      this.lblPayout7.Size = new System.Drawing.Size(64, 16);
      this.lblPayout7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // frmPayouts
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(112, 152);
      this.Controls.Add(this.lblPayout1);
      this.Controls.Add(this.lblPayout2);
      this.Controls.Add(this.lblPayout3);
      this.Controls.Add(this.lblPayout4);
      this.Controls.Add(this.lblPayout5);
      this.Controls.Add(this.lblPayout6);
      this.Controls.Add(this.lblPayout7);
      this.Controls.Add(this.pctMark1);
      this.Controls.Add(this.pctMark2);
      this.Controls.Add(this.pctMark3);
      this.Controls.Add(this.pctMark4);
      this.Controls.Add(this.pctMark5);
      this.Controls.Add(this.pctMark6);
      this.Controls.Add(this.pctMark7);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmPayouts";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Payouts";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPayouts_FormClosed);
      ((System.ComponentModel.ISupportInitialize)(this.pctMark1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pctMark2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pctMark3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pctMark4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pctMark5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pctMark6)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pctMark7)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
