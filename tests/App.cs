using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SloTray.Tests {
  //--------------------
  // Runs Program.Main on a thread of its own, as the program runs it, and reaches its icons and
  // menu the way a user's clicks do. HOME must be a temporary folder: ~/SloTray is wiped.
  //--------------------
  static class App {
    private const BindingFlags STATIC = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    private static Control ui;
    private static AutoResetEvent go = new AutoResetEvent(false);
    private static ManualResetEvent ended = new ManualResetEvent(true);

    //--------------------
    // Every game runs on this one thread, as Mono's message queue belongs to the first thread
    // that runs a message loop.
    //--------------------
    private static void StartThread() {
      Thread thread = new Thread(delegate () {
        ui = new Control();
        ui.CreateControl();
        ended.Set();
        while (go.WaitOne()) {
          try {
            typeof(Program).GetMethod("Main", STATIC).Invoke(null, null);
          } finally {
            ended.Set();
          }
        }
      });
      thread.IsBackground = true;
      thread.SetApartmentState(ApartmentState.STA);
      ended.Reset();
      thread.Start();
      ended.WaitOne();
    }

    internal static string Dir {
      get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SloTray"); }
    }
    //--------------------
    // Starts a new game as a new process would: settings back to their defaults, then Main reads
    // the files that prepare leaves in ~/SloTray.
    //--------------------
    internal static void Start(bool keepFiles = false, Action<string> prepare = null) {
      Assert.StartsWith(Path.GetTempPath(), Dir);
      if (ui == null) {
        StartThread();
      }
      Exit();
      if (!keepFiles && Directory.Exists(Dir)) {
        Directory.Delete(Dir, true);
      }
      Directory.CreateDirectory(Dir);
      if (prepare != null) {
        prepare(Dir);
      }
      Set("playMode", 0);
      Set("bet", 1);
      Set("silentMode", false);
      Set("autoMode", false);
      Set("reelsForm", null);
      Set("payoutsForm", null);
      Set("highScoresForm", null);
      ended.Reset();
      go.Set();
      // Returns once Main's message loop runs.
      OnUi(delegate { });
    }
    //--------------------
    // Ends a game left running by a test; Quit is the menu's own way.
    //--------------------
    internal static void Exit() {
      if (Running) {
        ui.BeginInvoke((MethodInvoker)delegate { Application.Exit(); });
        Assert.True(ended.WaitOne(30000), "the program did not end");
      }
    }

    internal static bool Running {
      get { return !ended.WaitOne(0); }
    }

    internal static void OnUi(Action action) {
      IAsyncResult result = ui.BeginInvoke(action);
      Assert.True(result.AsyncWaitHandle.WaitOne(60000), "the program did not answer");
      ui.EndInvoke(result);
    }

    internal static void Later(Action action) {
      ui.BeginInvoke(action);
    }

    internal static T Get<T>(string name) {
      return (T)typeof(Program).GetField(name, STATIC).GetValue(null);
    }

    internal static void Set(string name, object value) {
      FieldInfo field = typeof(Program).GetField(name, STATIC);
      field.SetValue(null, field.FieldType.IsEnum ? Enum.ToObject(field.FieldType, value) : value);
    }

    internal static string Status {
      get { return Get<object>("rotateStatus").ToString(); }
    }
    //--------------------
    // A mouse click on one of the program's notification icons
    //--------------------
    internal static void Click(string icon, MouseButtons button = MouseButtons.Left) {
      NotifyIcon notifyIcon = Get<NotifyIcon>(icon);
      MethodInfo onMouseClick = typeof(NotifyIcon).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
      OnUi(delegate { onMouseClick.Invoke(notifyIcon, new object[] { new MouseEventArgs(button, 1, 0, 0, 0) }); });
    }
    //--------------------
    // Context menu items by their text, e.g. Item("Options", "Payouts...")
    //--------------------
    internal static ToolStripMenuItem Item(params string[] path) {
      ToolStripItemCollection items = Get<ContextMenuStrip>("mnuMain").Items;
      ToolStripMenuItem item = null;
      foreach (string text in path) {
        item = items.OfType<ToolStripMenuItem>().First(i => i.Text == text);
        items = item.DropDownItems;
      }
      return item;
    }

    internal static void Menu(params string[] path) {
      ToolStripMenuItem item = Item(path);
      OnUi(delegate { item.PerformClick(); });
    }
    //--------------------
    // Opens the context menu and the submenus on path, as hovering does, so their DropDownOpening
    // handlers run, then closes it.
    //--------------------
    internal static void Open(params string[] path) {
      ContextMenuStrip menu = Get<ContextMenuStrip>("mnuMain");
      OnUi(delegate {
        menu.Show(new System.Drawing.Point(600, 20));
        for (int i = 1; i <= path.Length; i++) {
          Item(path.Take(i).ToArray()).ShowDropDown();
        }
        menu.Close();
      });
    }

    internal static void WaitFor(Func<bool> condition, int seconds = 40) {
      DateTime end = DateTime.Now.AddSeconds(seconds);
      while (!condition()) {
        Assert.True(DateTime.Now < end, "timed out");
        Thread.Sleep(100);
      }
    }
    //--------------------
    // Clicks Go, clicks Stop, and waits until the spin has settled.
    //--------------------
    internal static void Spin() {
      Click("trayConsole");
      Assert.Equal("Rotating", Status);
      Click("trayConsole");
      WaitFor(() => Status == "Waiting" || Status == "End");
    }
  }
}
