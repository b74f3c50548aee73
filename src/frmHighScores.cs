/*
 * Shows the high-score lists in one window of tab pages, one page for each play mode, filled once
 * when the window is built from Program.records. SetTabPageText names the pages and TabPage picks
 * the one shown first. Closing the window sets Program.highScoresForm back to null, which the
 * tests read to tell an open window from a closed one.
 */
using System.Windows.Forms;

namespace SloTray {
  public partial class frmHighScores : Form {
    public frmHighScores() {
      InitializeComponent();

      this.Icon = Properties.Resources.Dollar;

      // One page a PlayMode, in value order: page i lists Program.records[i] in rank order
      for (int i = 0; i < Program.records.Length; i++) {
        // Finding the list by name needs the designer's names lvwRecords0 to lvwRecords2, and at
        // least as many tab pages as Program.records has entries.
        ListView listView = (ListView)tabHighScores.TabPages[i].Controls["lvwRecords" + i.ToString()];
        foreach (Record record in Program.records[i]) {
          listView.Items.Add(new ListViewItem(new string[] {
              record.Rank.ToString(),
              record.RecordDateTime.ToString(),
              "$" + record.Credit.ToString("#,##0") }));
        }
      }
    }

    //--------------------
    // Form closed
    //--------------------
    private void frmHighScores_FormClosed(object sender, FormClosedEventArgs e) {
      // A null field is what marks the window as closed; once it is null, a click on the console
      // spins again.
      Program.highScoresForm = null;
    }
    //--------------------
    // The page shown first
    //--------------------
    internal int TabPage {
      set { tabHighScores.SelectedIndex = value; }
    }
    //--------------------
    // Page name
    //--------------------
    internal void SetTabPageText(int index, string text) {
      tabHighScores.TabPages[index].Text = text;
    }
  }
}
