/*
 * Drives the running program through App the way a user would, then checks what each job leaves
 * behind: tray icon texts, credit, spin status, records, open windows, menu state and files in
 * ~/SloTray. Each test starts its own game with App.Start, which wipes earlier files unless
 * keepFiles is passed. Status strings such as Waiting, Rotating, Stopping and End come from
 * rotateStatus. Fields such as credit and rotateCounter are set by reflection to reach states that
 * real play would take long to reach.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SloTray.Tests {
  //--------------------
  // One test for each job the program offers
  //--------------------
  public class Jobs : IDisposable {
    /// <summary>
    /// Ends the game even when a test fails midway, so the last test also leaves no message loop
    /// running.
    /// </summary>
    public void Dispose() {
      App.Exit();
    }

    private static NotifyIcon Console {
      get { return App.Get<NotifyIcon>("trayConsole"); }
    }

    private static List<Reel> Reels {
      get { return App.Get<List<Reel>>("reels"); }
    }

    //--------------------
    // An open window refuses spins; once it is closed, its field is null and a click spins.
    //--------------------
    private static void AssertHoldsSpinsUntilClosed(Form form, Func<Form> field) {
      // With no window open this click would start a spin, so Waiting shows the click was refused.
      App.Click("trayConsole");
      Assert.Equal("Waiting", App.Status);
      // Close runs on the UI thread, where the form's FormClosed handler sets the field back to
      // null.
      App.OnUi(form.Close);
      Assert.Null(field());
      App.Click("trayConsole");
      Assert.Equal("Rotating", App.Status);
    }

    [Fact]
    public void StartShowsIconsWithSavedBet() {
      // The saved bet is a position in the cycle 1=$1, 2=$5, 3=$10, 4=$50, so 3 must show as $10.
      App.Start(prepare: dir => File.WriteAllText(Path.Combine(dir, "SloTray.config"), "<Config><Bet>3</Bet></Config>"));
      Assert.True(Console.Visible);
      Assert.True(App.Get<NotifyIcon>("trayBet").Visible);
      Assert.Equal("Bet:$10", App.Get<NotifyIcon>("trayBet").Text);
      // A fresh game starts with $500 credit, whatever the saved bet.
      Assert.Equal("$500", Console.Text);
      Assert.Equal(3, Reels.Count);
      Assert.All(Reels, reel => Assert.True(reel.TrayIcon.Visible));
    }

    [Fact]
    public void SpinTakesBetAndPaysThreeAlike() {
      App.Start();
      // Go takes the $1 bet at once, before the reels stop: 500 - 1 = 499.
      App.Click("trayConsole");
      Assert.Equal("$499", Console.Text);
      App.Click("trayConsole");
      App.WaitFor(() => App.Status == "Waiting");
      // Index 0 pads the table so that Mark values 1 to 7 index it directly. With the $1 bet,
      // three Ones give 499 + 5 = 504 and three Sevens give 499 + 5000 = 5499.
      int[] payouts = { 0, 5, 10, 50, 100, 500, 1000, 5000 };
      bool threeAlike = Reels[0].CurrentMark == Reels[1].CurrentMark && Reels[1].CurrentMark == Reels[2].CurrentMark;
      decimal expected = 499 + (threeAlike ? payouts[(int)Reels[0].CurrentMark] : 0);
      Assert.Equal(expected, App.Get<decimal>("credit"));
      Assert.Equal("$" + expected.ToString("#,##0"), Console.Text);
    }

    [Fact]
    public void BetCyclesOnLeftClick() {
      App.Start();
      // After four clicks the cycle wraps from $50 back to $1.
      foreach (string text in new[] { "Bet:$5", "Bet:$10", "Bet:$50", "Bet:$1" }) {
        App.Click("trayBet");
        Assert.Equal(text, App.Get<NotifyIcon>("trayBet").Text);
      }
    }

    [Fact]
    public void RetryRecordsGameAndResetsCredit() {
      App.Start();
      App.Set("credit", 1234m);
      App.Menu("Retry...");
      // Single proves that Retry added exactly one record, and to the Normal list, since Start set
      // playMode to 0.
      Record record = Program.records[(int)PlayMode.Normal].Single();
      Assert.Equal(1234m, record.Credit);
      // Rank 1 shows the record was ranked when written, not left at 0.
      Assert.Equal(1, record.Rank);
      Assert.Equal("$500", Console.Text);
      Assert.Equal("Waiting", App.Status);
    }

    [Fact]
    public void PlayModeMenuSwitchesAndChecksMode() {
      App.Start();
      App.Menu("Options", "Play Mode...", "LimitedTimesTrial");
      Assert.Equal(PlayMode.LimitedTimesTrial, App.Get<PlayMode>("playMode"));
      // LimitedTimesTrial adds a second line to the console tooltip, starting with 100 spins left.
      Assert.Equal("$500" + Environment.NewLine + "Rest:100times", Console.Text);
      // Open runs the submenu's DropDownOpening handlers before Checked is read.
      App.Open("Options", "Play Mode...");
      Assert.Equal(new[] { false, false, true }, App.Item("Options", "Play Mode...").DropDownItems.Cast<ToolStripMenuItem>().Select(i => i.Checked));
    }

    [Fact]
    public void ReelsWindowShowsStripsAndHoldsSpins() {
      App.Start();
      App.Menu("Options", "Reels...");
      frmReels form = Program.reelsForm;
      for (int i = 0; i < 3; i++) {
        // Each reel strip image is 16 pixels tall for every mark on that reel.
        Assert.Equal(16 * Reels[i].Marks.Length, ((PictureBox)form.Controls["pctReel" + i]).BackgroundImage.Height);
      }
      AssertHoldsSpinsUntilClosed(form, () => Program.reelsForm);
    }

    [Fact]
    public void SilentModeDrawsFinalMarksAtOnce() {
      App.Start();
      App.Menu("Options", "Silent Mode");
      Assert.True(App.Get<bool>("silentMode"));
      // The icons are kept from before the spin to show that silent mode leaves them untouched
      // while the reels turn.
      Icon[] before = Reels.Select(reel => reel.TrayIcon.Icon).ToArray();
      App.Click("trayConsole");
      System.Threading.Thread.Sleep(1000);
      Assert.Equal(before, Reels.Select(reel => reel.TrayIcon.Icon));
      App.Click("trayConsole");
      App.WaitFor(() => App.Status == "Waiting");
      Icon[] iconMark = App.Get<Icon[]>("iconMark");
      // Once stopped, each reel shows the icon in iconMark for its final mark.
      Assert.All(Reels, reel => Assert.Same(iconMark[(int)reel.CurrentMark], reel.TrayIcon.Icon));
    }

    [Fact]
    public void AutoModeSpinsAgainAfterFiveSeconds() {
      App.Start();
      App.Menu("Options", "Auto Mode");
      App.Spin();
      decimal settled = App.Get<decimal>("credit");
      DateTime stopped = DateTime.Now;
      // Auto mode starts the next spin by itself, and the 4 to 8 second range leaves slack around
      // its five-second wait.
      App.WaitFor(() => App.Status == "Rotating", 10);
      Assert.InRange((DateTime.Now - stopped).TotalSeconds, 4, 8);
      // The automatic spin takes the $1 bet just as a click does.
      Assert.Equal(settled - 1, App.Get<decimal>("credit"));
    }

    [Fact]
    public void PayoutsWindowListsMarksAndHoldsSpins() {
      App.Start();
      App.Menu("Options", "Payouts...");
      frmPayouts form = Program.payoutsForm;
      // These are the multipliers for marks 1 to 7, which SetMarks prefixes with an x.
      int[] payouts = { 5, 10, 50, 100, 500, 1000, 5000 };
      for (int mark = 1; mark <= 7; mark++) {
        Assert.Equal("x" + payouts[mark - 1].ToString("#,##0"), form.Controls["lblPayout" + mark].Text);
        Assert.NotNull(((PictureBox)form.Controls["pctMark" + mark]).Image);
      }
      App.Open("Options");
      // While the window is open its menu item is hidden, and Open lets the menu's opening
      // handlers run before Available is read.
      Assert.False(App.Item("Options", "Payouts...").Available);
      AssertHoldsSpinsUntilClosed(form, () => Program.payoutsForm);
      App.Open("Options");
      Assert.True(App.Item("Options", "Payouts...").Available);
    }

    [Fact]
    public void HighScoresWindowListsEachModeAndHoldsSpins() {
      App.Start();
      // Two retries in different modes leave one record in Normal and one in LimitedTimesTrial.
      App.Set("credit", 900m);
      App.Menu("Retry...");
      App.Menu("Options", "Play Mode...", "LimitedTimesTrial");
      App.Set("rotateCounter", 100);
      App.Set("credit", 1700m);
      App.Menu("Retry...");
      App.Menu("Options", "High Scores...");
      frmHighScores form = Program.highScoresForm;
      TabControl tabs = (TabControl)form.Controls["tabHighScores"];
      Assert.Equal(new[] { "Normal", "MinutesTimeTrial", "LimitedTimesTrial" }, tabs.TabPages.Cast<TabPage>().Select(page => page.Text));
      // The window opens on the page of the current play mode, LimitedTimesTrial at index 2.
      Assert.Equal(2, tabs.SelectedIndex);
      string[] credits = new string[3];
      for (int i = 0; i < 3; i++) {
        ListView list = (ListView)tabs.TabPages[i].Controls["lvwRecords" + i];
        credits[i] = string.Join(",", list.Items.Cast<ListViewItem>().Select(item => item.SubItems[0].Text + ":" + item.SubItems[2].Text));
      }
      // MinutesTimeTrial has no records, so its list joins to an empty string.
      Assert.Equal(new[] { "1:$900", "", "1:$1,700" }, credits);
      AssertHoldsSpinsUntilClosed(form, () => Program.highScoresForm);
    }

    [Fact]
    public void VersionShowsProductAndVersion() {
      App.Start();
      // Later is used because the message box blocks the UI thread until it is closed, so OnUi
      // would wait on it.
      App.Later(() => App.Item("Options", "Version...").PerformClick());
      Form box = null;
      App.WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Version Info")) != null, 10);
      // Mono's message box keeps its text in this field.
      string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
      // Clicking the box's first button closes it, so the game carries on.
      App.OnUi(() => box.Controls.OfType<Button>().First().PerformClick());
      App.WaitFor(() => !Application.OpenForms.Cast<Form>().Contains(box), 10);
      // ToString(3) keeps only major, minor and build.
      Assert.StartsWith("SloTray" + Environment.NewLine + "Version:" + typeof(Program).Assembly.GetName().Version.ToString(3), text);
    }

    [Fact]
    public void QuitSavesFilesAndEnds() {
      App.Start();
      // One click moves the bet from 1 to 2, which Quit must write to SloTray.config.
      App.Click("trayBet");
      App.Menu("Quit...");
      // Quit ends Main, so Running turns false once the files have been written.
      App.WaitFor(() => !App.Running, 10);
      Assert.Contains("<Bet>2</Bet>", File.ReadAllText(Path.Combine(App.Dir, "SloTray.config")));
      Assert.True(File.Exists(Path.Combine(App.Dir, "SloTray.dat")));
    }

    [Fact]
    public void CustomIconsReplaceBuiltInOnes() {
      App.Start(prepare: dir => {
        Directory.CreateDirectory(Path.Combine(dir, "CustomIcons"));
        using (Bitmap red = new Bitmap(16, 16)) {
          using (Graphics g = Graphics.FromImage(red)) {
            g.Clear(Color.Red);
          }
          // Go is the console icon and Mark1 to Mark7 are the reel marks, so every icon checked
          // below comes from these files.
          foreach (string name in new[] { "Go", "Mark1", "Mark2", "Mark3", "Mark4", "Mark5", "Mark6", "Mark7" }) {
            using (FileStream file = File.Create(Path.Combine(dir, "CustomIcons", name + ".ico"))) {
              Icon.FromHandle(red.GetHicon()).Save(file);
            }
          }
        }
      });
      // Pixel 8,8 lies in the middle of a 16x16 icon.
      Assert.Equal(Color.Red.ToArgb(), Console.Icon.ToBitmap().GetPixel(8, 8).ToArgb());
      Assert.All(Reels, reel => Assert.Equal(Color.Red.ToArgb(), reel.TrayIcon.Icon.ToBitmap().GetPixel(8, 8).ToArgb()));
    }

    [Fact]
    public void SavedStateComesBackAfterRestart() {
      App.Start();
      App.Click("trayBet");
      App.Menu("Options", "Silent Mode");
      App.Menu("Options", "Auto Mode");
      App.Set("credit", 800m);
      App.Menu("Retry...");
      App.Menu("Options", "Play Mode...", "MinutesTimeTrial");
      App.Menu("Quit...");
      App.WaitFor(() => !App.Running, 10);
      string data = File.ReadAllText(Path.Combine(App.Dir, "SloTray.dat"));
      Assert.DoesNotContain("Record", data);
      // Start resets playMode, bet and both modes before Main runs, so each value checked below
      // must have been read back from the kept files.
      App.Start(keepFiles: true);
      Assert.Equal(PlayMode.MinutesTimeTrial, App.Get<PlayMode>("playMode"));
      Assert.Equal("Bet:$5", App.Get<NotifyIcon>("trayBet").Text);
      Assert.True(App.Get<bool>("silentMode"));
      Assert.True(App.Get<bool>("autoMode"));
      Record record = Program.records[(int)PlayMode.Normal].Single();
      Assert.Equal(800m, record.Credit);
      Assert.Equal(1, record.Rank);
    }

    [Fact]
    public void ReelsLeftTurningStopAfterFifteenSeconds() {
      App.Start();
      DateTime started = DateTime.Now;
      App.Click("trayConsole");
      App.WaitFor(() => App.Status == "Stopping", 20);
      // Left alone, the reels begin stopping about fifteen seconds after Go, and the range allows
      // for timer and thread delays.
      Assert.InRange((DateTime.Now - started).TotalSeconds, 14.5, 17);
      App.WaitFor(() => App.Status == "Waiting");
    }
  }
}
