/*
 * Shows one row per mark, with its icon and its payout multiplier. The rows start empty and are
 * filled by SetMarks calls, and closing the window sets Program.payoutsForm to null.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SloTray {
  public partial class frmPayouts : Form {
    public frmPayouts() {
      InitializeComponent();

      this.Icon = Properties.Resources.Dollar;
    }

    //--------------------
    // Form closed
    //--------------------
    private void frmPayouts_FormClosed(object sender, FormClosedEventArgs e) {
      Program.payoutsForm = null;
    }
    //--------------------
    // One row a mark: its icon and its payout multiplier
    //--------------------
    internal void SetMarks(Mark mark, Icon icon, int payout) {
      // Controls are found by name, so mark 3 fills pctMark3 and lblPayout3, and a payout of 5000
      // shows as x5,000.
      PictureBox pictureBox = (PictureBox)Controls["pctMark" + ((int)mark).ToString()];
      pictureBox.Image = icon.ToBitmap();
      Label label = (Label)Controls["lblPayout" + ((int)mark).ToString()];
      label.Text = "x" + payout.ToString("#,##0");
    }
  }
}
