/*
 * Shows every reel's full strip as a vertical column of 16×16 mark icons, one PictureBox per reel,
 * found by the name pctReel plus its index. The window height fits the longest strip, capped at 30
 * rows. Closing the window clears Program.reelsForm.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SloTray {
  public partial class frmReels : Form {
    private const int MAXROWS = 30;

    private Size ICONSIZE = new Size(16, 16);

    public frmReels() {
      InitializeComponent();

      this.Icon = Properties.Resources.Dollar;
    }

    //--------------------
    // フォームの終了イベント
    //--------------------
    private void frmReels_FormClosed(object sender, FormClosedEventArgs e) {
      Program.reelsForm = null;
    }
    //--------------------
    // リールを見る
    //--------------------
    internal void ShowReels(List<Reel> reels) {
      // PictureBoxの最大行数を得る
      int maxRow = 0;

      // reels.Count must not exceed the number of pctReelN controls, or the lookup finds nothing.
      for (int i = 0; i < reels.Count; i++) {
        if (maxRow < reels[i].Marks.Length) {
          maxRow = reels[i].Marks.Length;
        }
        PictureBox pictureBox = (PictureBox)Controls["pctReel" + i.ToString()];
        pictureBox.Height = ICONSIZE.Height * reels[i].Marks.Length;

        // Bitmapに描画してPictureBoxの背景にする
        Bitmap p = new Bitmap(ICONSIZE.Width, ICONSIZE.Height * reels[i].Marks.Length);
        Graphics g = Graphics.FromImage(p);
        int t = 0;
        // Mark index t is drawn at y = t*16, so index 0 is the top row.
        foreach (Mark m in reels[i].Marks) {
          Bitmap b = Program.MarkIcon((int)m).ToBitmap();
          g.DrawImage(b, 0, (t++) * ICONSIZE.Height,
              ICONSIZE.Width, ICONSIZE.Height);
          b.Dispose();
        }
        pictureBox.BackgroundImageLayout = ImageLayout.None;
        // Frees the previous strip image so repeated calls do not keep old bitmaps.
        if (pictureBox.BackgroundImage != null) {
          pictureBox.BackgroundImage.Dispose();
        }
        pictureBox.BackgroundImage = p;
        g.Dispose();

        pictureBox.Refresh();
      }
      // フォーム高さ設定
      if (maxRow > MAXROWS) {
        ClientSize = new Size(this.ClientSize.Width, MAXROWS * ICONSIZE.Height);
      }
      else {
        ClientSize = new Size(this.ClientSize.Width, maxRow * ICONSIZE.Height);
      }
    }
  }
}
