/*
 * Tests drive the tray slot game through the App helper, which starts it, clicks tray icons, picks
 * menu items and reads or sets its fields by name. Most tests start a fresh game, and xUnit calls
 * Dispose after each test so the game is exited. Tests put the game in a known state by setting
 * reel contents, credit or counters directly. They then check credit, tray text, status and the
 * lists in Program.records. One test instead launches the built executable twice.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SloTray.Tests {
  //--------------------
  // The rules, branches and error paths that the jobs rest on
  //--------------------
  public class Rules : IDisposable {
    public void Dispose() {
      App.Exit();
    }

    private static List<Reel> Reels {
      get { return App.Get<List<Reel>>("reels"); }
    }

    //--------------------
    // Fills each reel with marks of one kind
    //--------------------
    private static void FillReels(params Mark[] marks) {
      // Each of the first three marks fills one reel. The mark's enum value minus one picks the
      // count slot, so Mark.Three sets counts[2] to 3 and leaves the other six slots at zero.
      // Whatever index the reel stops on then shows that mark.
      for (int i = 0; i < 3; i++) {
        int[] counts = new int[7];
        counts[(int)marks[i] - 1] = 3;
        Reels[i].CreateMarks(counts);
        Reels[i].CurrentIndex = 0;
      }
    }

    [Fact]
    public void SecondInstanceEndsAtOnce() {
      // The executable runs under mono. Both processes share the same HOME folder, kept apart from
      // the user's own.
      ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SloTray.exe") + "\"");
      info.UseShellExecute = false;
      info.EnvironmentVariables["HOME"] = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "instances");
      using (Process first = Process.Start(info)) {
        try {
          // Gives the first instance time to be running before the second one starts.
          System.Threading.Thread.Sleep(3000);
          using (Process second = Process.Start(info)) {
            // The second process is killed if it is still running after ten seconds, so a failing
            // test leaves no stray process.
            bool ended = second.WaitForExit(10000);
            if (!ended) {
              second.Kill();
            }
            Assert.True(ended);
          }
          Assert.False(first.HasExited);
        } finally {
          // The first instance is killed whether or not the asserts pass.
          first.Kill();
        }
      }
    }

    [Fact]
    public void ThreeAlikePayBetTimesPayoutAndAReachAloneNothing() {
      App.Start();
      App.Click("trayBet");
      FillReels(Mark.Three, Mark.Three, Mark.Three);
      App.Spin();
      // One click on trayBet makes the bet 5. From 500, the game takes the 5 bet and pays 5 times
      // 50 for three alike, giving 745.
      Assert.Equal(500 - 5 + 5 * 50, App.Get<decimal>("credit"));
      FillReels(Mark.One, Mark.One, Mark.Two);
      App.Click("trayConsole");
      App.Click("trayConsole");
      Icon[] reach = { App.Get<Icon>("iconReach1"), App.Get<Icon>("iconReach2") };
      // Waits until the console shows either reach icon.
      App.WaitFor(() => reach.Contains(App.Get<NotifyIcon>("trayConsole").Icon));
      App.WaitFor(() => App.Status == "Waiting");
      // The reach spin only takes the bet: 745 minus 5.
      Assert.Equal(745 - 5, App.Get<decimal>("credit"));
    }

    [Fact]
    public void BetAndSpinIgnoreOtherButtonsAndBetHoldsWhileTurning() {
      App.Start();
      App.Click("trayBet", MouseButtons.Right);
      App.Click("trayConsole", MouseButtons.Right);
      Assert.Equal("Bet:$1", App.Get<NotifyIcon>("trayBet").Text);
      Assert.Equal("Waiting", App.Status);
      // A left click starts turning, so the bet click that follows must leave the bet at $1.
      App.Click("trayConsole");
      App.Click("trayBet");
      Assert.Equal("Bet:$1", App.Get<NotifyIcon>("trayBet").Text);
    }

    [Fact]
    public void RecordsKeepTheTenBestRankedAndATieRanksBelow() {
      App.Start();
      App.Menu("Options", "Silent Mode");
      // Eleven retries record 600 through 1600, and the second 1600 makes twelve records. Only ten
      // are kept, so 600 and 700 drop out.
      for (int credit = 600; credit <= 1600; credit += 100) {
        App.Set("credit", (decimal)credit);
        App.Menu("Retry...");
      }
      App.Set("credit", 1600m);
      App.Menu("Retry...");
      List<Record> records = Program.records[(int)PlayMode.Normal];
      Assert.Equal(new decimal[] { 1600, 1600, 1500, 1400, 1300, 1200, 1100, 1000, 900, 800 }, records.Select(r => r.Credit));
      Assert.Equal(Enumerable.Range(1, 10), records.Select(r => r.Rank));
      // The earlier of the two 1600 records keeps first place.
      Assert.True(records[0].RecordDateTime < records[1].RecordDateTime);
    }

    [Fact]
    public void RecordsNeedMoreThanTheStartingCreditAndAFinishedTrial() {
      App.Start();
      // Credit equal to the starting 500 is not recorded.
      App.Set("credit", 500m);
      App.Menu("Retry...");
      App.Menu("Options", "Play Mode...", "LimitedTimesTrial");
      App.Set("credit", 900m);
      App.Set("rotateCounter", 99);
      App.Menu("Retry...");
      Assert.All(Program.records, list => Assert.Empty(list));
    }

    [Fact]
    public void TrialsEndTheGameAfterHundredSpinsOrTenMinutes() {
      App.Start();
      App.Menu("Options", "Play Mode...", "LimitedTimesTrial");
      // At 99 spins, one more spin reaches 100 and ends the game.
      App.Set("rotateCounter", 99);
      App.Spin();
      Assert.Equal("End", App.Status);
      App.Click("trayConsole");
      Assert.Equal("End", App.Status);

      App.Menu("Options", "Play Mode...", "MinutesTimeTrial");
      App.Click("trayConsole");
      App.WaitFor(() => App.Get<NotifyIcon>("trayConsole").Text.EndsWith("Rest:10min."), 5);
      // Moving the start eleven minutes back passes the ten-minute limit.
      App.Set("timeTrialStart", DateTime.Now.AddMinutes(-11));
      App.WaitFor(() => App.Status == "End");
    }

    [Fact]
    public void DamagedFilesLeaveDefaultsAndNoRecords() {
      App.Start(prepare: dir => {
        File.WriteAllText(Path.Combine(dir, "SloTray.config"), "<Config><Bet>x</Bet><SilentMode>yes</SilentMode></Config>");
        File.WriteAllText(Path.Combine(dir, "SloTray.dat"), "not a record file");
      });
      Assert.Equal("Bet:$1", App.Get<NotifyIcon>("trayBet").Text);
      Assert.False(App.Get<bool>("silentMode"));
      Assert.All(Program.records, list => Assert.Empty(list));
      Assert.Equal("Waiting", App.Status);
    }
  }
}
