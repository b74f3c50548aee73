/*
 * A notification-area slot machine with no main window. Main allows one running instance, reads
 * settings from an XML file and high scores from a deflated, DES-encrypted file, loads optional
 * replacement icons, builds the context menu, and creates a console icon, a bet icon and one icon
 * per reel before running a message loop. A left click on the console icon takes the bet and
 * starts every reel; the next stop request halts reel 0, and each reel's Stopped handler halts the
 * next, until the last reel settles and the handler pays out and either returns to Waiting or
 * calls GameOver. Helper threads (stop timer, reach and chance animations, time-trial clock, auto
 * play) read and write the same static fields as the UI thread, chiefly rotateStatus, targetIndex
 * and credit. WriteRecords ranks and saves scores per play mode, and Main reverses its encoding
 * steps on load.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Threading;
using System.Xml;
using SloTray.Properties;

namespace SloTray {
    /// <summary>
    /// All fields and methods are static, and the UI thread and the helper threads share them;
    /// every menu handler returns early while rotateStatus is Rotating or Stopping.
    /// </summary>
    static class Program {
        private const string APP_DIR = "SloTray";
        private const string CUSTOMICONS_DIR = "CustomIcons";
        private const string ICON_EXTENSION = "ico";
        private const string CONFIG_FILE = "SloTray.config";
        private const string DATA_FILE = "SloTray.dat";
        private const string LOCK_FILE = "SloTray.lock";
        private const string ENCRYPT_KEY = "ThisIsTheHighScoreRecords";
        /// <summary>
        /// ForceToStop sleeps this many milliseconds (15 s) and then stops the reels itself if they
        /// are still rotating.
        /// </summary>
        private const int MAX_ROTATION_TIME = 15000;
        private const int MINUTESTIMETRIAL_LIMIT = 10;
        /// <summary>
        /// 10 × 60 × 1000 = 600,000 ms, compared against the time elapsed since timeTrialStart.
        /// </summary>
        private const int MINUTESTIMETRIAL_LIFETIME = MINUTESTIMETRIAL_LIMIT * 60 * 1000;
        /// <summary>
        /// A LimitedTimesTrial game ends once rotateCounter reaches 100, and only then does
        /// WriteRecords count its credit.
        /// </summary>
        private const int LIMITED_TIMES = 100;
        /// <summary>
        /// AutoMode waits this long (5 s) after a spin has finished before starting the next one.
        /// </summary>
        private const int WAITTIME_ON_AUTOMODE = 5000;
        /// <summary>
        /// Each play mode keeps at most 10 ranked records; WriteRecords removes any that sort below
        /// tenth place.
        /// </summary>
        private const int numberOfRecords = 10;

        /// <summary>
        /// Indexed by the Mark value and multiplied by betMoney when every reel shows the same
        /// mark; for example a $5 bet with three of mark 3 adds 5 × 50 = 250.
        /// </summary>
        static int[] PAYOUTS = { 0, 5, 10, 50, 100, 500, 1000, 5000 };
        /// <summary>
        /// Indexed by the Bet value (1 to 4): the percent chance that a reach which misses on the
        /// last reel starts chance mode, so a $1 bet gets 85 and a $50 bet gets 40.
        /// </summary>
        static int[] CHANCE_RATE = { 0, 85, 70, 55, 40 };

        /// <summary>
        /// Credit returns to this amount at every new game, and a score is only ranked when it ends
        /// above it.
        /// </summary>
        static readonly decimal INITIAL_CREDIT = 500;

        /// <summary>
        /// Indexed by the Bet value, so slot 0 is never read; DisplayBet copies the chosen entry
        /// into betMoney.
        /// </summary>
        static decimal[] BETMONEY = { 0, 1, 5, 10, 50 };

        /// <summary>
        /// One list per PlayMode, indexed by the enum's integer value, so PlayMode values must run
        /// from 0 to its member count minus 1; Main fills every slot before any record is read or
        /// written.
        /// </summary>
        internal static List<Record>[] records = new List<Record>[Enum.GetValues(typeof(PlayMode)).Length];

        /// <summary>
        /// Each form field is checked for null before a second copy is opened, and while any of
        /// them is set trayConsole_Click refuses to spin.
        /// </summary>
        internal static frmHighScores highScoresForm = null;
        internal static frmReels reelsForm = null;
        internal static frmPayouts payoutsForm = null;

        static ContextMenuStrip mnuMain = null;
        /// <summary>
        /// trayBet cycles the stake when clicked; trayConsole starts and stops spins, shows credit
        /// in its tooltip and carries the context menu.
        /// </summary>
        static NotifyIcon trayBet = null;
        static NotifyIcon trayConsole = null;

        /// <summary>
        /// NewRecord and GameOver address reels 0 to 2 directly and InitializeReels reads one
        /// markNumberArray row per reel, so this count must agree with both.
        /// </summary>
        static int numberOfReels = 3;
        /// <summary>
        /// Row i is passed to CreateMarks of reels[i] in InitializeReels; there must be at least
        /// numberOfReels rows.
        /// </summary>
        static int[][] markNumberArray = {
        new int[] { 5, 4, 4, 3, 3, 2, 2 },   //Left
		new int[] { 5, 5, 4, 3, 2, 2, 2 },  //Center
		new int[] { 6, 4, 4, 3, 3, 2, 1 }   //Right
    };

        static List<Reel> reels = null;
        /// <summary>
        /// Moves from Waiting to Rotating on a click, to Stopping when a stop is requested, and
        /// back to Waiting when the last reel stops, or to End through GameOver or NewRecord, which
        /// only InitializeReels clears.
        /// </summary>
        static RotateStatus rotateStatus = RotateStatus.Waiting;
        /// <summary>
        /// Index of the next reel to stop; each stop request uses and then increments it, so after
        /// the last reel is told to stop it equals numberOfReels.
        /// </summary>
        static int targetIndex = 0;
        /// <summary>
        /// Every helper thread below is replaced by aborting the old one first, and AbortThread
        /// ignores null or finished threads.
        /// </summary>
        static Thread forceToStopThread = null;
        static Thread reachThread = null;
        static Thread chanceModeThread = null;
        static Thread timeTrialThread = null;
        static Thread autoModeThread = null;

        static Bet bet = Bet.OneDollar;
        static decimal credit = INITIAL_CREDIT;
        /// <summary>
        /// Always derived from bet through DisplayBet, not set on its own.
        /// </summary>
        static decimal betMoney = 1;
        //Resources
        static Icon[] iconCoin = { null, Resources.Bet1, Resources.Bet2, Resources.Bet3, Resources.Bet4 };
        static Icon iconGo = Resources.Go;
        static Icon iconStop1 = Resources.Stop1;
        static Icon iconStop2 = Resources.Stop2;
        static Icon iconReach1 = Resources.Reach1;
        static Icon iconReach2 = Resources.Reach2;
        static Icon[] iconChance = { null, Resources.Chance1, Resources.Chance2, Resources.Chance3, Resources.Chance4, Resources.Chance5, Resources.Chance6, Resources.Chance7, Resources.Chance8 };
        /// <summary>
        /// Slot 0 is the idle icon each reel gets when created, and GameOver also uses it to blank
        /// reels between animation frames.
        /// </summary>
        static Icon[] iconQuit = { Resources.Quit0, Resources.Quit1, Resources.Quit2, Resources.Quit3, Resources.Quit4, Resources.Quit5, Resources.Quit6 };
        static Icon[] iconNewRecord = { null, Resources.NewRecord1, Resources.NewRecord2, Resources.NewRecord3, Resources.NewRecord4, Resources.NewRecord5, Resources.NewRecord6 };
        static Icon[] iconMark = { null, Resources.Mark1, Resources.Mark2, Resources.Mark3, Resources.Mark4, Resources.Mark5, Resources.Mark6, Resources.Mark7 };
        /// <summary>
        /// Gives other classes the mark icons, including any replaced from the custom icon folder.
        /// </summary>
        internal static Icon MarkIcon(int index) {
            return iconMark[index];
        }

        static PlayMode playMode = PlayMode.Normal;
        /// <summary>
        /// Set on the first spin of a time trial, when no time-trial thread is alive, not when the
        /// mode is chosen.
        /// </summary>
        static DateTime timeTrialStart;
        /// <summary>
        /// Counts spins in the current game and is reset by InitializeReels; AutoMode only spins
        /// when it is above zero, so the first spin of each game is always manual.
        /// </summary>
        static int rotateCounter = 0;
        static bool autoMode = false;
        internal static bool silentMode = false;
        /// <summary>
        /// Kept open for the life of the process so the one-byte lock taken in Main stays held.
        /// </summary>
        static FileStream instanceLock = null;


        [STAThread]
        static void Main() {
            // A second process with the same name exits at once, before any file is touched.
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1) {
                Application.Exit();
                return;
            }
            //Application Settings
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //Reading configurations...
            DirectoryInfo appDataRootDirectory = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            // Settings, scores, the lock file and custom icons all live in this folder under the
            // user's personal folder.
            string appDataDirectoryName = Path.Combine(appDataRootDirectory.FullName, APP_DIR);
            // Under Mono another instance is named after the runtime, so the check above misses
            // it; the first instance also holds a lock on a file until it ends. A folder that can't
            // be written leaves the lock out.
            try {
                Directory.CreateDirectory(appDataDirectoryName);
                instanceLock = new FileStream(Path.Combine(appDataDirectoryName, LOCK_FILE), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                instanceLock.Lock(0, 1);
            } catch (IOException) {
                // An IOException here is taken to mean another instance holds the lock, and this
                // one quits; CreateDirectory failing with an IOException ends up here too, while
                // other exceptions fall to the empty catch and startup goes on.
                Application.Exit();
                return;
            } catch {
            }
            // Each setting is parsed on its own, so a missing element or an unparsable value
            // leaves that field at its default while the others still load; an unreadable file
            // leaves all four defaults.
            try {
                string configFileFullPath = Path.Combine(appDataDirectoryName, CONFIG_FILE);
                FileInfo configFile = new FileInfo(configFileFullPath);
                if (configFile.Exists) {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external DTDs and entities in the file are not fetched.
                    doc.XmlResolver = null;
                    doc.Load(configFile.FullName);
                    XmlNode config = doc.DocumentElement;
                    XmlNode node;

                    // Expected layout is the one WriteConfigurations writes: a root with PlayMode
                    // and Bet as integers and SilentMode and AutoMode as booleans.
                    node = config.SelectSingleNode("PlayMode");
                    if (node != null) {
                        try {
                            playMode = (PlayMode)int.Parse(node.InnerText);
                        } catch {
                        }
                    }
                    node = config.SelectSingleNode("Bet");
                    if (node != null) {
                        try {
                            bet = (Bet)int.Parse(node.InnerText);
                        } catch {
                        }
                    }
                    node = config.SelectSingleNode("SilentMode");
                    if (node != null) {
                        try {
                            // bool.Parse accepts "True" or "False" in any case, which matches what
                            // bool.ToString writes on save.
                            silentMode = bool.Parse(node.InnerText);
                        } catch {
                        }
                    }
                    node = config.SelectSingleNode("AutoMode");
                    if (node != null) {
                        try {
                            autoMode = bool.Parse(node.InnerText);
                        } catch {
                        }
                    }
                }
            } catch {
            }

            //Initialization of records
            foreach (PlayMode mode in Enum.GetValues(typeof(PlayMode))) {
                // The lists must exist before records are read below and before WriteRecords,
                // which walks every mode.
                records[(int)mode] = new List<Record>();
            }

            //Reading records...
            try {
                string dataFile = Path.Combine(appDataDirectoryName, DATA_FILE);
                FileInfo recordsFile = new FileInfo(dataFile);
                // Loading reverses WriteRecords: inflate the file, read the bytes as UTF-8 Base64
                // text, decrypt that with DES, then parse the XML.
                if (recordsFile.Exists) {
                    //Decrypt and Decompress
                    string xmlMarkup = string.Empty;
                    FileStream fr = null;
                    DeflateStream ds = null;
                    MemoryStream ms = null;
                    try {
                        fr = new FileStream(recordsFile.FullName, FileMode.Open, FileAccess.Read);
                        ds = new DeflateStream(fr, CompressionMode.Decompress);
                        ms = new MemoryStream();
                        // Copies the inflated stream one byte at a time until ReadByte returns -1
                        // at the end.
                        while (true) {
                            int b = ds.ReadByte();
                            if (b.Equals(-1)) {
                                break;
                            }
                            ms.WriteByte((byte)b);
                        }
                        ds.Close();
                        // If decryption fails DecryptString returns an empty string; assigning
                        // that as InnerXml then throws, the catch below swallows it, and every
                        // score list stays empty.
                        xmlMarkup = DecryptString(Encoding.UTF8.GetString(ms.ToArray()), ENCRYPT_KEY);
                        ms.Close();
                        fr.Close();
                        fr = null;
                    } finally {
                        try {
                            if (fr != null)
                                fr.Close();
                            if (ms != null)
                                ms.Close();
                            if (ds != null)
                                ds.Close();
                        } catch {
                        }
                    }

                    try {
                        //Parse XmlDocument
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.InnerXml = xmlMarkup;
                        XmlNode root = doc.DocumentElement;
                        // Expected layout is HighScores, then one PlayMode element per mode with a
                        // Value attribute, each holding Record elements with Rank, RecordDateTime
                        // and Credit.
                        foreach (XmlNode playModeNode in root.ChildNodes) {
                            PlayMode mode = PlayMode.Normal;
                            try {
                                // A missing or non-numeric Value attribute leaves mode at Normal,
                                // so that element's records join the Normal list.
                                mode = (PlayMode)int.Parse(playModeNode.Attributes["Value"].Value);
                            } catch {
                            }
                            foreach (XmlNode node in playModeNode.ChildNodes) {
                                try {
                                    int rank = int.Parse(node.SelectSingleNode("Rank").InnerText);
                                    // The date was written with DateTime.ToString under the
                                    // current culture and is parsed the same way; any record with
                                    // a field that fails to parse is dropped without affecting the
                                    // rest.
                                    DateTime recordDateTime = DateTime.Parse(node.SelectSingleNode("RecordDateTime").InnerText);
                                    decimal creditTmp = decimal.Parse(node.SelectSingleNode("Credit").InnerText);
                                    // The stored rank is kept, which matters to WriteRecords: only
                                    // a record whose Rank is still 0 can raise the new-record
                                    // flag.
                                    Record record = new Record(recordDateTime, rank, creditTmp);
                                    records[(int)mode].Add(record);
                                } catch {
                                }
                            }
                        }
                    } catch {
                    }
                }
            } catch {
            }

            //Load custom icons
            {
                // Each icon is looked up by a fixed base name plus the ico extension, for example
                // "Bet" and 2 give CustomIcons/Bet2.ico; a missing or unreadable file keeps the
                // built-in icon.
                DirectoryInfo iconDirectory = new DirectoryInfo(Path.Combine(appDataDirectoryName, CUSTOMICONS_DIR));
                if (iconDirectory.Exists) {
                    String iconFileName = string.Empty;
                    // Bet values (1 to 4) are used directly as iconCoin indexes.
                    foreach (Bet _bet in Enum.GetValues(typeof(Bet))) {
                        int betIndex = (int)_bet;
                        iconFileName = Path.ChangeExtension(Path.Combine(iconDirectory.FullName, "Bet" + betIndex.ToString()), ICON_EXTENSION);
                        if (File.Exists(iconFileName)) {
                            try {
                                iconCoin[betIndex] = new Icon(iconFileName);
                            } catch {
                            }
                        }
                    }
                    iconFileName = Path.ChangeExtension(Path.Combine(iconDirectory.FullName, "Go"), ICON_EXTENSION);
                    if (File.Exists(iconFileName)) {
                        try {
                            iconGo = new Icon(iconFileName);
                        } catch {
                        }
                    }
                    iconFileName = Path.ChangeExtension(Path.Combine(iconDirectory.FullName, "Stop1"), ICON_EXTENSION);
                    if (File.Exists(iconFileName)) {
                        try {
                            iconStop1 = new Icon(iconFileName);
                        } catch {
                        }
                    }
                    iconFileName = Path.ChangeExtension(Path.Combine(iconDirectory.FullName, "Stop2"), ICON_EXTENSION);
                    if (File.Exists(iconFileName)) {
                        try {
                            iconStop2 = new Icon(iconFileName);
                        } catch {
                        }
                    }
                    iconFileName = Path.ChangeExtension(Path.Combine(iconDirectory.FullName, "Reach1"), ICON_EXTENSION);
                    if (File.Exists(iconFileName)) {
                        try {
                            iconReach1 = new Icon(iconFileName);
                        } catch {
                        }
                    }
                    iconFileName = Path.ChangeExtension(Path.Combine(iconDirectory.FullName, "Reach2"), ICON_EXTENSION);
                    if (File.Exists(iconFileName)) {
                        try {
                            iconReach2 = new Icon(iconFileName);
                        } catch {
                        }
                    }
                    // Only Chance1 to Chance7 are looked up, the range ChanceMode cycles through.
                    for (int i = 1; i <= 7; i++) {
                        iconFileName = Path.ChangeExtension(Path.Combine(iconDirectory.FullName, "Chance" + i.ToString()), ICON_EXTENSION);
                        if (File.Exists(iconFileName)) {
                            try {
                                iconChance[i] = new Icon(iconFileName);
                            } catch {
                            }
                        }
                    }
                    for (int i = 1; i <= 6; i++) {
                        iconFileName = Path.ChangeExtension(Path.Combine(iconDirectory.FullName, "NewRecord" + i.ToString()), ICON_EXTENSION);
                        if (File.Exists(iconFileName)) {
                            try {
                                iconNewRecord[i] = new Icon(iconFileName);
                            } catch {
                            }
                        }
                    }
                    // Starts at 0 because iconQuit, unlike the other arrays, uses its first slot.
                    for (int i = 0; i <= 6; i++) {
                        iconFileName = Path.ChangeExtension(Path.Combine(iconDirectory.FullName, "Quit" + i.ToString()), ICON_EXTENSION);
                        if (File.Exists(iconFileName)) {
                            try {
                                iconQuit[i] = new Icon(iconFileName);
                            } catch {
                            }
                        }
                    }
                    // Mark values index iconMark, so each must fall within its eight slots.
                    foreach (Mark mark in Enum.GetValues(typeof(Mark))) {
                        int markIndex = (int)mark;
                        iconFileName = Path.ChangeExtension(Path.Combine(iconDirectory.FullName, "Mark" + markIndex.ToString()), ICON_EXTENSION);
                        if (File.Exists(iconFileName)) {
                            try {
                                iconMark[markIndex] = new Icon(iconFileName);
                            } catch {
                            }
                        }
                    }
                }
            }

            //Context Menu
            mnuMain = new ContextMenuStrip();

            //Retry
            mnuMain.Items.Add(new ToolStripMenuItem("Retry...", null, delegate(object o, EventArgs e) {
                // Saves the current game, then in Normal mode plays the new-record animation when
                // one was set; the 2 s sleep keeps it visible before InitializeReels redraws the
                // reels.
                if (rotateStatus.Equals(RotateStatus.Rotating) || rotateStatus.Equals(RotateStatus.Stopping)) {
                    return;
                }
                // WriteRecords also resets credit to the starting amount, so the game is restarted
                // even when no record qualifies.
                bool newRecord = WriteRecords();
                if (playMode.Equals(PlayMode.Normal)) {
                    if (newRecord && (!silentMode)) {
                        NewRecord();
                        Thread.Sleep(2000);
                    }
                }
                InitializeReels();
            }));

            mnuMain.Items.Add(new ToolStripSeparator());

            //PlayMode
            ToolStripMenuItem mnuPlayMode = new ToolStripMenuItem("Play Mode...");
            // Checks the item whose position equals playMode, which only works while the items
            // below are added in the order of the PlayMode values.
            mnuPlayMode.DropDownOpening += delegate(object o, EventArgs e) {
                int i = 0;
                foreach (ToolStripMenuItem item in ((ToolStripMenuItem)o).DropDownItems) {
                    item.Checked = ((int)playMode).Equals(i++);
                }
            };
            mnuPlayMode.DropDownItems.AddRange(new ToolStripMenuItem[] {
            new ToolStripMenuItem(PlayMode.Normal.ToString(), null, delegate(object o, EventArgs e) {
                if (rotateStatus.Equals(RotateStatus.Rotating) || rotateStatus.Equals(RotateStatus.Stopping)) {
                    return;
                }
                if (playMode.Equals(PlayMode.Normal)) {
                    return;
                }
                // Switching to Normal saves a trial's score only if that trial has finished; no
                // animation is played because the mode being left is never Normal here.
                WriteRecords();
                playMode = PlayMode.Normal;
                InitializeReels();
            }),
            new ToolStripMenuItem(PlayMode.MinutesTimeTrial.ToString(), null, delegate(object o, EventArgs e) {
                if (rotateStatus.Equals(RotateStatus.Rotating) || rotateStatus.Equals(RotateStatus.Stopping)) {
                    return;
                }
                if (playMode.Equals(PlayMode.MinutesTimeTrial)) {
                    return;
                }
                // Leaving Normal ranks the current credit if it beats the starting amount, and the
                // animation follows only when it took first place.
                bool newRecord = WriteRecords();
                if (playMode.Equals(PlayMode.Normal)) {
                    if (newRecord && (!silentMode)) {
                        NewRecord();
                        Thread.Sleep(2000);
                    }
                }
                playMode = PlayMode.MinutesTimeTrial;
                InitializeReels();
            }),
            new ToolStripMenuItem(PlayMode.LimitedTimesTrial.ToString(), null, delegate(object o, EventArgs e) {
                if (rotateStatus.Equals(RotateStatus.Rotating) || rotateStatus.Equals(RotateStatus.Stopping)) {
                    return;
                }
                if (playMode.Equals(PlayMode.LimitedTimesTrial)) {
                    return;
                }
                // Same steps as the time-trial item: save, animate only when leaving Normal with a
                // new top record, then switch mode and reset.
                bool newRecord = WriteRecords();
                if (playMode.Equals(PlayMode.Normal)) {
                    if (newRecord && (!silentMode)) {
                        NewRecord();
                        Thread.Sleep(2000);
                    }
                }
                playMode = PlayMode.LimitedTimesTrial;
                InitializeReels();
            })});

            //Reels
            ToolStripMenuItem mnuShowReels = new ToolStripMenuItem("Reels...", null, delegate(object o, EventArgs e) {
                if (rotateStatus.Equals(RotateStatus.Rotating) || rotateStatus.Equals(RotateStatus.Stopping)) {
                    return;
                }
                // Only one reels window at a time; the Options submenu also hides this item while
                // one is open.
                if (reelsForm != null) {
                    return;
                }
                reelsForm = new frmReels();
                reelsForm.ShowReels(reels);
                reelsForm.Show();
            });

            //SilentMode
            ToolStripMenuItem mnuSilentMode = new ToolStripMenuItem("Silent Mode", null, delegate(object o, EventArgs e) {
                if (rotateStatus.Equals(RotateStatus.Rotating) || rotateStatus.Equals(RotateStatus.Stopping)) {
                    return;
                }
                silentMode = !silentMode;
            });

            //AutoMode
            ToolStripMenuItem mnuAutoMode = new ToolStripMenuItem("Auto Mode", null, delegate(object o, EventArgs e) {
                if (rotateStatus.Equals(RotateStatus.Rotating) || rotateStatus.Equals(RotateStatus.Stopping)) {
                    return;
                }
                autoMode = !autoMode;
            });

            //Payouts
            ToolStripMenuItem mnuPayouts = new ToolStripMenuItem("Payouts...", null, delegate(object o, EventArgs e) {
                if (rotateStatus.Equals(RotateStatus.Rotating) || rotateStatus.Equals(RotateStatus.Stopping)) {
                    return;
                }
                if (payoutsForm != null) {
                    return;
                }
                payoutsForm = new frmPayouts();
                foreach (Mark mark in Enum.GetValues(typeof(Mark))) {
                    // Passes every mark's icon and payout multiplier so the window shows the same
                    // table RecalcCredit uses.
                    payoutsForm.SetMarks(mark, iconMark[(int)mark], PAYOUTS[(int)mark]);
                }
                payoutsForm.Show();
            });

            //High Scores
            ToolStripMenuItem mnuHighScores = new ToolStripMenuItem("High Scores...", null, delegate(object o, EventArgs e) {
                if (rotateStatus.Equals(RotateStatus.Rotating) || rotateStatus.Equals(RotateStatus.Stopping)) {
                    return;
                }
                if (highScoresForm != null) {
                    return;
                }
                highScoresForm = new frmHighScores();
                // Opens on the tab whose index equals the current play mode, and titles each tab
                // with its mode name.
                highScoresForm.TabPage = (int)playMode;
                foreach (PlayMode mode in Enum.GetValues(typeof(PlayMode))) {
                    highScoresForm.SetTabPageText((int)mode, mode.ToString());
                }
                highScoresForm.Show();
            });

            //Version
            ToolStripMenuItem mnuVersion = new ToolStripMenuItem("Version...", null, delegate(object o, EventArgs e) {
                if (rotateStatus.Equals(RotateStatus.Rotating) || rotateStatus.Equals(RotateStatus.Stopping)) {
                    return;
                }
                // Product name and version are read from the assembly's attributes.
                MessageBox.Show(
                    Application.ProductName + Environment.NewLine +
                    "Version:" + Application.ProductVersion + Environment.NewLine +
                    "Presented by Sample Studio",
                    "Version Info",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            });

            //Options
            ToolStripMenuItem mnuOptions = new ToolStripMenuItem();
            mnuOptions.Text = "Options";
            mnuOptions.DropDownItems.Add(mnuPlayMode);
            mnuOptions.DropDownItems.Add(mnuShowReels);
            mnuOptions.DropDownItems.Add(new ToolStripSeparator());
            mnuOptions.DropDownItems.Add(mnuSilentMode);
            mnuOptions.DropDownItems.Add(mnuAutoMode);
            mnuOptions.DropDownItems.Add(new ToolStripSeparator());
            mnuOptions.DropDownItems.Add(mnuPayouts);
            mnuOptions.DropDownItems.Add(mnuHighScores);
            mnuOptions.DropDownItems.Add(mnuVersion);
            // Refreshes the check marks and hides the items for windows already open every time
            // the submenu is about to show.
            mnuOptions.DropDownOpening += delegate(object o, EventArgs e) {
                mnuSilentMode.Checked = silentMode;
                mnuAutoMode.Checked = autoMode;
                mnuShowReels.Visible = reelsForm == null;
                mnuPayouts.Visible = payoutsForm == null;
                mnuHighScores.Visible = highScoresForm == null;
            };
            mnuMain.Items.Add(mnuOptions);

            mnuMain.Items.Add(new ToolStripSeparator());

            //Exit
            mnuMain.Items.Add(new ToolStripMenuItem("Quit...", null, delegate(object o, EventArgs e) {
                if (rotateStatus.Equals(RotateStatus.Rotating) || rotateStatus.Equals(RotateStatus.Stopping)) {
                    return;
                }
                // Exiting raises ApplicationExit, whose handler saves scores and settings.
                Application.Exit();
            }));

            //Start Game
            trayConsole = new NotifyIcon();
            trayConsole.Icon = iconGo;
            // The menu is attached only while not spinning; a spin detaches it and the end of the
            // spin or GameOver attaches it again.
            trayConsole.ContextMenuStrip = mnuMain;
            trayConsole.MouseClick += new MouseEventHandler(trayConsole_Click);
            trayConsole.Visible = true;

            trayBet = new NotifyIcon();
            trayBet.MouseClick += new MouseEventHandler(trayBet_Click);
            // Must follow the creation of trayBet, since DisplayBet sets its icon and tooltip, and
            // it also sets betMoney from the loaded bet.
            DisplayBet();
            trayBet.Visible = true;

            //Reels
            reels = new List<Reel>();
            {
                // Reel ids start just past the tick count and wrap from int.MaxValue to 0 instead
                // of overflowing: a count of int.MaxValue − 1 gives the ids int.MaxValue, 0 and 1.
                int reelId = Environment.TickCount;
                for (int i = 0; i < numberOfReels; i++) {
                    if (reelId.Equals(int.MaxValue)) {
                        reelId = 0;
                    } else {
                        reelId++;
                    }
                    Reel reel = new Reel(reelId);
                    // Each reel shows the idle icon until InitializeReels draws its first mark.
                    reel.TrayIcon.Icon = iconQuit[0];
                    reel.MarkChanged += new Reel.ReelEventHandler(reel_MarkChanged);
                    // One handler serves every reel and decides by targetIndex: with three reels,
                    // the stops of reels 0 and 1 find targetIndex at 1 and 2 and stop the next
                    // reel, and the stop of reel 2 finds it at 3 and finishes the spin.
                    reel.Stopped += new Reel.ReelEventHandler(delegate(Reel o, EventArgs e) {
                        if (targetIndex > numberOfReels - 1) {
                            // The stop timer and reach animation end first so neither changes the
                            // console icon while the result is settled.
                            AbortThread(forceToStopThread);
                            AbortThread(reachThread);
                            if (IsReach()) {
                                // A reach whose last reel already matches needs no second chance.
                                if (!reels[0].CurrentMark.Equals(reels[(numberOfReels - 1)].CurrentMark)) {
                                    Random rand = new Random(Environment.TickCount);
                                    // Next(1, 101) returns 1 to 100, so a roll at or below the
                                    // rate wins; at $1 the rate is 85, giving an 85% chance.
                                    if (rand.Next(1, 101) <= CHANCE_RATE[(int)bet]) {
                                        AbortThread(chanceModeThread);
                                        chanceModeThread = new Thread(new ThreadStart(ChanceMode));
                                        chanceModeThread.Start();
                                        // Moves the last reel one step each second and stops as
                                        // soon as it matches reel 0, while ChanceMode animates the
                                        // console icon.
                                        for (int j = 1; j <= rand.Next(3, 8); j++) {
                                            Thread.Sleep(1000);
                                            reels[numberOfReels - 1].MoveNext();
                                            if (reels[0].CurrentMark.Equals(reels[numberOfReels - 1].CurrentMark)) {
                                                break;
                                            }
                                        }
                                        AbortThread(chanceModeThread);
                                    }
                                }
                            }
                            // Silent mode froze the reel icons during the spin, so the final marks
                            // are drawn here all at once.
                            if (silentMode) {
                                reels.ForEach(delegate(Reel _reel) {
                                    _reel.TrayIcon.Icon = iconMark[(int)_reel.CurrentMark];
                                });
                            }
                            trayConsole.Icon = iconStop2;
                            // Pays only when every reel matches; the bet was already taken when
                            // the spin started.
                            RecalcCredit();

                            bool gameover = false;
                            if (credit <= 0) {
                                gameover = true;
                            }
                            if (playMode.Equals(PlayMode.MinutesTimeTrial)) {
                                // A time trial that ran out during this spin ends here rather than
                                // in TimeTrial.
                                if ((DateTime.Now - timeTrialStart).TotalMilliseconds > MINUTESTIMETRIAL_LIFETIME) {
                                    gameover = true;
                                }
                            }
                            if (playMode.Equals(PlayMode.LimitedTimesTrial) && rotateCounter >= LIMITED_TIMES) {
                                gameover = true;
                            }

                            if (gameover) {
                                GameOver();
                            } else {
                                // Back to Waiting so the next click can spin, with the menu
                                // restored.
                                rotateStatus = RotateStatus.Waiting;
                                trayConsole.Icon = iconGo;
                                trayConsole.ContextMenuStrip = mnuMain;
                                // Auto play is scheduled again after each finished spin, as long
                                // as it stays switched on.
                                if (autoMode) {
                                    AbortThread(autoModeThread);
                                    autoModeThread = new Thread(new ThreadStart(AutoMode));
                                    autoModeThread.Start();
                                }
                            }
                            return;
                        }
                        // When every reel but the last already matches, the reach animation runs
                        // while the last reel stops.
                        if (targetIndex.Equals(numberOfReels - 1) && IsReach()) {
                            AbortThread(reachThread);
                            reachThread = new Thread(new ThreadStart(NowReach));
                            reachThread.Start();
                        }
                        // Stops the next reel and advances targetIndex; that reel's Stopped event
                        // brings control back into this handler.
                        reels[targetIndex++].Stop();
                    });
                    reels.Add(reel);
                }
                for (int i = (numberOfReels - 1); i >= 0; i--) {
                    reels[i].TrayIcon.Visible = true;
                }
            }

            //Things to do when application exit.
            Application.ApplicationExit += delegate(object o, EventArgs e) {
                AbortThread(reachThread);
                AbortThread(chanceModeThread);
                AbortThread(forceToStopThread);
                AbortThread(timeTrialThread);
                AbortThread(autoModeThread);
                // Whether the current credit is ranked depends on the mode and on whether a trial
                // has finished.
                WriteRecords();
                WriteConfigurations();
                reels.ForEach(delegate(Reel reel) {
                    Application.DoEvents();
                    if (reel != null) {
                        reel.Dispose();
                    }
                });
                Application.DoEvents();
                if (trayBet != null) {
                    trayBet.Dispose();
                }
                Application.DoEvents();
                if (trayConsole != null) {
                    trayConsole.Dispose();
                }
            };

            //Game start
            InitializeReels();

            //Run!
            Application.Run();
        }

        /// <summary>
        /// Writes the four settings Main reads back, enums as integers and booleans as "True" or
        /// "False"; a failed save is ignored and the next start uses defaults.
        /// </summary>
        private static void WriteConfigurations() {
            DirectoryInfo appDataRootDirectory = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            String appDataDirectoryName = Path.Combine(appDataRootDirectory.FullName, APP_DIR);
            if (!Directory.Exists(appDataDirectoryName)) {
                appDataRootDirectory.CreateSubdirectory(APP_DIR);
            }
            XmlDocument doc = new XmlDocument();
            XmlDeclaration decl = doc.CreateXmlDeclaration("1.0", "utf-8", "yes");
            doc.AppendChild(decl);
            XmlNode config = doc.CreateElement("Config");
            doc.AppendChild(config);
            XmlNode node;
            node = doc.CreateElement("PlayMode");
            node.InnerText = ((int)playMode).ToString();
            config.AppendChild(node);
            node = doc.CreateElement("Bet");
            node.InnerText = ((int)bet).ToString();
            config.AppendChild(node);
            node = doc.CreateElement("SilentMode");
            node.InnerText = silentMode.ToString();
            config.AppendChild(node);
            node = doc.CreateElement("AutoMode");
            node.InnerText = autoMode.ToString();
            config.AppendChild(node);
            try {
                doc.Save(Path.Combine(appDataDirectoryName, CONFIG_FILE));
            } catch {
            }
        }

        /// <summary>
        /// False for null or finished threads, so callers need no null check.
        /// </summary>
        internal static bool IsAliveThread(Thread targetThread) {
            if (targetThread != null) {
                if (targetThread.IsAlive) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Safe to call unconditionally before starting a replacement thread; when a helper thread
        /// passes itself in, the abort ends that thread.
        /// </summary>
        internal static void AbortThread(Thread targetThread) {
            if (IsAliveThread(targetThread) == true) {
                targetThread.Abort();
            }
        }

        /// <summary>
        /// Sets End before drawing so clicks are ignored; draws two frames across the three reels
        /// 700 ms apart, and callers that reset the game sleep afterwards to keep the last frame
        /// visible.
        /// </summary>
        private static void NewRecord() {
            rotateStatus = RotateStatus.End;
            trayConsole.Icon = iconStop2;
            reels[0].TrayIcon.Icon = iconNewRecord[1];
            reels[1].TrayIcon.Icon = iconNewRecord[2];
            reels[2].TrayIcon.Icon = iconNewRecord[3];
            Thread.Sleep(700);
            reels[0].TrayIcon.Icon = iconNewRecord[4];
            reels[1].TrayIcon.Icon = iconNewRecord[5];
            reels[2].TrayIcon.Icon = iconNewRecord[6];
        }

        /// <summary>
        /// Ends the game for good: status End means trayConsole_Click ignores clicks until Retry or
        /// a mode change calls InitializeReels.
        /// </summary>
        private static void GameOver() {
            rotateStatus = RotateStatus.End;
            trayConsole.Icon = iconStop2;
            // Shows the final credit before WriteRecords resets credit to the starting amount; a
            // final credit of 1234 reads "$1,234".
            trayConsole.Text = "$" + credit.ToString("#,##0");
            bool newRecord = WriteRecords();
            // Silent mode skips straight to the final game-over frame.
            if (silentMode) {
                reels[0].TrayIcon.Icon = iconQuit[4];
                reels[1].TrayIcon.Icon = iconQuit[5];
                reels[2].TrayIcon.Icon = iconQuit[6];
            } else {
                if (newRecord) {
                    NewRecord();
                } else {
                    reels[0].TrayIcon.Icon = iconQuit[1];
                    reels[1].TrayIcon.Icon = iconQuit[2];
                    reels[2].TrayIcon.Icon = iconQuit[3];
                    Thread.Sleep(700);
                    reels[0].TrayIcon.Icon = iconQuit[4];
                    reels[1].TrayIcon.Icon = iconQuit[0];
                    reels[2].TrayIcon.Icon = iconQuit[0];
                    Thread.Sleep(400);
                    reels[1].TrayIcon.Icon = iconQuit[5];
                    Thread.Sleep(400);
                    reels[2].TrayIcon.Icon = iconQuit[6];
                }
            }
            // The helper threads are stopped after the animation; autoModeThread is left, and it
            // does nothing while status is End.
            AbortThread(reachThread);
            AbortThread(chanceModeThread);
            AbortThread(forceToStopThread);
            AbortThread(timeTrialThread);
            trayConsole.ContextMenuStrip = mnuMain;
        }

        /// <summary>
        /// Updates the tooltip once a second until the time limit passes; then a running spin is
        /// stopped like a click and its Stopped handler ends the game, a waiting game ends here,
        /// and a game already stopping is left to that handler.
        /// </summary>
        private static void TimeTrial() {
            while (true) {
                TimeSpan ts = DateTime.Now - timeTrialStart;
                if (ts.TotalMilliseconds > MINUTESTIMETRIAL_LIFETIME) {
                    if (rotateStatus.Equals(RotateStatus.Rotating)) {
                        rotateStatus = RotateStatus.Stopping;
                        trayConsole.Icon = iconStop2;
                        targetIndex = 0;
                        reels[targetIndex++].Stop();
                    } else if (rotateStatus.Equals(RotateStatus.Waiting)) {
                        GameOver();
                    }
                    AbortThread(timeTrialThread);
                    break;
                }
                trayConsole.Text = "$" + credit.ToString("#,##0");
                // Remaining minutes use whole elapsed minutes: after 125 s, 10 − 2 gives
                // "Rest:8min.", and the tooltip reads 1 during the last minute.
                int limitMinute = MINUTESTIMETRIAL_LIMIT - (int)Math.Truncate(ts.TotalSeconds / 60);
                trayConsole.Text += Environment.NewLine + "Rest:" + limitMinute.ToString() + "min.";
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Stops the reels after MAX_ROTATION_TIME the same way a click would; if they were already
        /// stopped, it just ends, and each new spin replaces this thread.
        /// </summary>
        private static void ForceToStop() {
            Thread.Sleep(MAX_ROTATION_TIME);
            if (rotateStatus.Equals(RotateStatus.Rotating)) {
                rotateStatus = RotateStatus.Stopping;
                trayConsole.Icon = iconStop2;
                targetIndex = 0;
                reels[targetIndex++].Stop();
            }
            AbortThread(forceToStopThread);
        }

        /// <summary>
        /// Flashes between the two reach icons every 200 ms until aborted; in silent mode the loop
        /// still runs but changes no icon.
        /// </summary>
        private static void NowReach() {
            if (!silentMode) {
                trayConsole.Icon = iconReach1;
            }
            while (true) {
                Thread.Sleep(200);
                if (!silentMode) {
                    if (trayConsole.Icon.Equals(iconReach1)) {
                        trayConsole.Icon = iconReach2;
                    } else {
                        trayConsole.Icon = iconReach1;
                    }
                }
            }
        }

        /// <summary>
        /// Cycles the chance icons 1 to 7 every 100 ms, wrapping from 7 back to 1, until the
        /// Stopped handler aborts it.
        /// </summary>
        private static void ChanceMode() {
            int chanceIndex = 1;
            if (!silentMode) {
                trayConsole.Icon = iconChance[chanceIndex];
            }
            while (true) {
                Thread.Sleep(100);
                if (!silentMode) {
                    chanceIndex++;
                    if (chanceIndex > 7) {
                        chanceIndex = 1;
                    }
                    trayConsole.Icon = iconChance[chanceIndex];
                }
            }
        }

        /// <summary>
        /// Waits, then spins only if auto play is still on, the game is Waiting and at least one
        /// spin has been made, and finally ends its own thread.
        /// </summary>
        private static void AutoMode() {
            Thread.Sleep(WAITTIME_ON_AUTOMODE);
            if (autoMode && rotateStatus.Equals(RotateStatus.Waiting) && rotateCounter > 0) {
                // Left-button args are built so the button check in trayConsole_Click lets the
                // automatic spin through.
                trayConsole_Click(null, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
            }
            autoModeThread.Abort();
        }

        /// <summary>
        /// Compares reels 1 to numberOfReels − 2 with reel 0 and ignores the last reel; with three
        /// reels that is just reels 0 and 1.
        /// </summary>
        private static bool IsReach() {
            Mark mark = reels[0].CurrentMark;
            for (int i = 1; i < numberOfReels - 1; i++) {
                if (!reels[i].CurrentMark.Equals(mark)) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Restarts the game: helper threads stop, every reel gets fresh marks and shows its first
        /// one, and counter, credit, tooltip and icon return to their start values before status
        /// goes back to Waiting.
        /// </summary>
        private static void InitializeReels() {
            AbortThread(reachThread);
            AbortThread(chanceModeThread);
            AbortThread(timeTrialThread);
            AbortThread(forceToStopThread);
            {
                int i = 0;
                reels.ForEach(delegate(Reel reel) {
                    // The captured counter i advances once per reel, so reels[k] gets row k of
                    // markNumberArray.
                    reel.CreateMarks(markNumberArray[i++]);
                    reel.CurrentIndex = 0;
                    // Called directly so the icon shows the reset mark; status is not Rotating or
                    // Stopping here, so silent mode doesn't block it.
                    reel_MarkChanged(reel, EventArgs.Empty);
                });
            }
            rotateCounter = 0;
            credit = INITIAL_CREDIT;
            SetConsoleText();
            trayConsole.Icon = iconGo;
            rotateStatus = RotateStatus.Waiting;
        }

        /// <summary>
        /// Ranks the current credit when it counts and beats the starting amount, saves every
        /// mode's list to disk, resets credit, and returns true only when a never-ranked record
        /// landed in first place.
        /// </summary>
        private static bool WriteRecords() {
            bool newRecordFlag = false;
            bool willWrite = false;
            // Trials count only once finished (100 spins, or more than 10 minutes); Normal always
            // counts.
            if (playMode.Equals(PlayMode.LimitedTimesTrial)) {
                if (rotateCounter >= LIMITED_TIMES) {
                    willWrite = true;
                }
            } else if (playMode.Equals(PlayMode.MinutesTimeTrial)) {
                TimeSpan ts = DateTime.Now - timeTrialStart;
                if (ts.TotalMilliseconds > MINUTESTIMETRIAL_LIFETIME) {
                    willWrite = true;
                }
            } else {
                willWrite = true;
            }
            if (willWrite && credit > INITIAL_CREDIT) {
                records[(int)playMode].Add(new Record(DateTime.Now, credit));
                records[(int)playMode].Sort();
                int rank = 0;
                // Walks a copy so Remove changes only the real list; after Sort, entries past
                // tenth place are dropped, so with ten saved records a new eleventh-sorted one is
                // removed at once.
                new List<Record>(records[(int)playMode]).ForEach(delegate(Record record) {
                    rank++;
                    if (rank > numberOfRecords) {
                        records[(int)playMode].Remove(record);
                    } else {
                        // A new record has Rank 0 until ranked here, so the flag is set only when
                        // the new score sorts first; one placed third sets no flag.
                        if (record.Rank.Equals(0) && (rank.Equals(1))) {
                            newRecordFlag = true;
                        }
                        record.Rank = rank;
                    }
                });
            }
            //Write records...
            try {
                DirectoryInfo appDataRootDirectory = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                String appDataDirectoryName = Path.Combine(appDataRootDirectory.FullName, APP_DIR);
                if (!Directory.Exists(appDataDirectoryName)) {
                    appDataRootDirectory.CreateSubdirectory(APP_DIR);
                }
                XmlDocument doc = new XmlDocument();
                XmlDeclaration decl = doc.CreateXmlDeclaration("1.0", "utf-8", "yes");
                doc.AppendChild(decl);
                XmlNode root = doc.CreateElement("HighScores");
                doc.AppendChild(root);
                // The whole file is rewritten on each call, with every mode's list, even when
                // nothing new was ranked.
                foreach (PlayMode mode in Enum.GetValues(typeof(PlayMode))) {
                    XmlNode playModeNode = doc.CreateElement("PlayMode");
                    XmlAttribute attribute = doc.CreateAttribute("Value");
                    attribute.Value = ((int)mode).ToString();
                    playModeNode.Attributes.Append(attribute);
                    root.AppendChild(playModeNode);
                    records[(int)mode].ForEach(delegate(Record record) {
                        XmlNode rec = doc.CreateElement("Record");
                        playModeNode.AppendChild(rec);
                        XmlNode elem;
                        elem = doc.CreateElement("RecordDateTime");
                        elem.InnerText = record.RecordDateTime.ToString();
                        rec.AppendChild(elem);
                        elem = doc.CreateElement("Rank");
                        elem.InnerText = record.Rank.ToString();
                        rec.AppendChild(elem);
                        elem = doc.CreateElement("Credit");
                        elem.InnerText = record.Credit.ToString();
                        rec.AppendChild(elem);
                    });
                }
                //Compress and Encrypt
                MemoryStream ms = null;
                DeflateStream df = null;
                FileStream fw = null;
                try {
                    // Saving is the reverse of loading: encrypt the XML to Base64 text, take its
                    // UTF-8 bytes, deflate them and write the file.
                    byte[] data = Encoding.UTF8.GetBytes(EncryptString(doc.InnerXml, ENCRYPT_KEY));
                    ms = new MemoryStream();
                    // df must be closed before ms.ToArray so its final compressed block is in the
                    // buffer; leaveOpen true keeps ms from closing along with it.
                    df = new DeflateStream(ms, CompressionMode.Compress, true);
                    df.Write(data, 0, data.Length);
                    df.Close();
                    df = null;
                    byte[] compressData = ms.ToArray();
                    ms.Close();
                    ms = null;
                    // FileMode.Create replaces any existing file.
                    fw = new FileStream(Path.Combine(appDataDirectoryName, DATA_FILE), FileMode.Create, FileAccess.Write);
                    fw.Write(compressData, 0, compressData.Length);
                    fw.Close();
                    fw = null;
                } finally {
                    try {
                        if (df != null)
                            df.Close();
                        if (ms != null)
                            ms.Close();
                        if (fw != null)
                            fw.Close();
                    } catch {
                    }
                }
            } catch {
            }
            // Credit is reset whether or not a record was written, and callers rely on it: each
            // then either resets the reels or ends the game.
            credit = INITIAL_CREDIT;
            return newRecordFlag;
        }

        static void trayConsole_Click(object o, MouseEventArgs e) {
            // Only the left button spins or stops.
            if (!e.Button.Equals(MouseButtons.Left)) {
                return;
            }
            // No spin or stop while any of the three windows is open.
            if (reelsForm != null || payoutsForm != null || highScoresForm != null) {
                return;
            }
            // A click while rotating requests the stop chain from reel 0, the same steps
            // ForceToStop and TimeTrial use.
            if (rotateStatus.Equals(RotateStatus.Rotating)) {//Stop
                trayConsole.Icon = iconStop2;
                rotateStatus = RotateStatus.Stopping;
                targetIndex = 0;
                reels[targetIndex++].Stop();
                SetConsoleText();
            } else if (rotateStatus.Equals(RotateStatus.Waiting)) {
                // A bet larger than the credit is refused: with $30 left and a $50 bet the click
                // does nothing.
                if (credit < betMoney) {
                    return;
                }
                credit -= betMoney;
                SetConsoleText();
                // The menu is removed for the length of the spin so no menu action runs mid-spin.
                trayConsole.ContextMenuStrip = null;
                trayConsole.Icon = iconStop1;
                targetIndex = 0;
                rotateStatus = RotateStatus.Rotating;
                reels.ForEach(delegate(Reel reel) {
                    reel.Rotate();
                });
                // Restarts the stop timer so a timer left from a previous spin cannot stop this
                // one early.
                AbortThread(forceToStopThread);
                forceToStopThread = new Thread(new ThreadStart(ForceToStop));
                forceToStopThread.Start();
                rotateCounter++;
                if (playMode.Equals(PlayMode.LimitedTimesTrial)) {
                    SetConsoleText();
                } else if (playMode.Equals(PlayMode.MinutesTimeTrial)) {
                    // The time-trial clock starts on the first spin of the game and keeps running
                    // through later spins.
                    if (IsAliveThread(timeTrialThread) == false) {
                        timeTrialStart = DateTime.Now;
                        timeTrialThread = new Thread(new ThreadStart(TimeTrial));
                        timeTrialThread.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Credit is shown without decimals and with thousands separators, so 12345 reads
        /// "$12,345"; in LimitedTimesTrial a second line shows spins left, and with 99 spins made
        /// it reads "Rest:Last time".
        /// </summary>
        static void SetConsoleText() {
            trayConsole.Text = "$" + credit.ToString("#,##0");
            if (playMode.Equals(PlayMode.LimitedTimesTrial)) {
                int limitRotate = LIMITED_TIMES - rotateCounter;
                if (limitRotate.Equals(0)) {
                    trayConsole.Text += Environment.NewLine + "Rest:None";
                } else if (limitRotate.Equals(1)) {
                    trayConsole.Text += Environment.NewLine + "Rest:Last time";
                } else {
                    trayConsole.Text += Environment.NewLine + "Rest:" + limitRotate.ToString() + "times";
                }
            }
        }

        /// <summary>
        /// Cycles the stake $1, $5, $10, $50 and back to $1, only while Waiting, so the stake
        /// cannot change mid-spin or after game over.
        /// </summary>
        static void trayBet_Click(object o, MouseEventArgs e) {
            if (!e.Button.Equals(MouseButtons.Left)) {
                return;
            }
            if (!rotateStatus.Equals(RotateStatus.Waiting)) {
                return;
            }
            if (bet.Equals(Bet.FiftyDollar)) {
                bet = Bet.OneDollar;
            } else {
                bet = (Bet)((int)bet + 1);
            }
            DisplayBet();
        }

        /// <summary>
        /// Keeps betMoney, the icon and the tooltip in step; a $10 bet shows "Bet:$10".
        /// </summary>
        static void DisplayBet() {
            betMoney = BETMONEY[(int)bet];
            trayBet.Icon = iconCoin[(int)bet];
            trayBet.Text = "Bet:$" + betMoney;
        }

        /// <summary>
        /// Returns without paying unless every reel shows reel 0's mark; a $10 bet on three of mark
        /// 4 adds 10 × 100 = 1000.
        /// </summary>
        static void RecalcCredit() {
            Mark mark = reels[0].CurrentMark;
            for (int i = 1; i < numberOfReels; i++) {
                if (!reels[i].CurrentMark.Equals(mark)) {
                    return;
                }
            }
            credit += (betMoney * PAYOUTS[(int)reels[0].CurrentMark]);
            SetConsoleText();
        }

        /// <summary>
        /// During a spin in silent mode the reel icon keeps its last image; otherwise it follows
        /// the current mark.
        /// </summary>
        static void reel_MarkChanged(Reel reel, EventArgs e) {
            if (rotateStatus.Equals(RotateStatus.Rotating) || rotateStatus.Equals(RotateStatus.Stopping)) {
                if (silentMode) {
                    return;
                }
            }
            reel.TrayIcon.Icon = iconMark[(int)reel.CurrentMark];
        }

        /// <summary>
        /// Encodes text as UTF-8, encrypts it with DES using key and IV both derived from cryptKey,
        /// and returns Base64; empty input or any failure gives an empty string.
        /// </summary>
        public static string EncryptString(string targetString, string cryptKey) {
            MemoryStream ms = null;
            CryptoStream cst = null;
            try {
                if (targetString.Length.Equals(0)) {
                    return string.Empty;
                }
                byte[] src = Encoding.UTF8.GetBytes(targetString);
                DESCryptoServiceProvider sDes = new DESCryptoServiceProvider();
                byte[] key = Encoding.UTF8.GetBytes(cryptKey);
                // DES wants 8-byte Key and IV, so ResizeBytesArray folds the key bytes down to
                // that length.
                sDes.Key = ResizeBytesArray(key, sDes.Key.Length);
                sDes.IV = ResizeBytesArray(key, sDes.IV.Length);
                ms = new MemoryStream();
                ICryptoTransform desencrypt = sDes.CreateEncryptor();
                cst = new CryptoStream(ms, desencrypt, CryptoStreamMode.Write);
                cst.Write(src, 0, src.Length);
                cst.FlushFinalBlock();
                byte[] dst = ms.ToArray();
                return Convert.ToBase64String(dst);
            } catch {
                return string.Empty;
            } finally {
                try {
                    if (cst != null) {
                        cst.Close();
                    }
                    if (ms != null) {
                        ms.Close();
                    }
                } catch {
                }
            }
        }

        /// <summary>
        /// Reverses EncryptString: Base64 decode, DES decrypt with the same derived key and IV,
        /// read as UTF-8; empty input, bad Base64 or failed decryption all give an empty string.
        /// </summary>
        public static string DecryptString(string targetString, string cryptKey) {
            StreamReader sr = null;
            MemoryStream ms = null;
            CryptoStream cst = null;
            try {
                DESCryptoServiceProvider sDes = new DESCryptoServiceProvider();
                byte[] key = Encoding.UTF8.GetBytes(cryptKey);
                sDes.Key = ResizeBytesArray(key, sDes.Key.Length);
                sDes.IV = ResizeBytesArray(key, sDes.IV.Length);
                byte[] src = Convert.FromBase64String(targetString);
                ms = new MemoryStream(src);
                if (ms.Length.Equals(0)) {
                    return string.Empty;
                }
                ICryptoTransform desencrypt = sDes.CreateDecryptor();
                cst = new CryptoStream(ms, desencrypt, CryptoStreamMode.Read);
                sr = new StreamReader(cst, Encoding.UTF8);
                return sr.ReadToEnd();
            } catch {
                return string.Empty;
            } finally {
                try {
                    if (sr != null) {
                        sr.Close();
                    }
                    if (cst != null) {
                        cst.Close();
                    }
                    if (ms != null) {
                        ms.Close();
                    }
                } catch {
                }
            }
        }

        /// <summary>
        /// Fits bytes into newSize: shorter input is copied and padded with zeros, longer input is
        /// XOR-folded round the buffer, so 10 bytes into 8 leave bytes 8 and 9 XORed into positions
        /// 0 and 1.
        /// </summary>
        static byte[] ResizeBytesArray(byte[] bytArray, int newSize) {
            byte[] newArray = new byte[newSize];
            if (bytArray.Length <= newSize) {
                for (int i = 0; i < bytArray.Length; i++) {
                    newArray[i] = bytArray[i];
                }
            } else {
                int j = 0;
                for (int i = 0; i < bytArray.Length; i++) {
                    newArray[j++] ^= bytArray[i];
                    if (j >= newArray.Length) {
                        j = 0;
                    }
                }
            }
            return newArray;
        }

        /// <summary>
        /// Values 1 to 4 index BETMONEY, CHANCE_RATE and iconCoin, and trayBet_Click steps through
        /// them by adding 1, so they must stay consecutive.
        /// </summary>
        private enum Bet {
            OneDollar = 1,
            FiveDollar = 2,
            TenDollar = 3,
            FiftyDollar = 4,
        }

        /// <summary>
        /// End is only left through InitializeReels, which sets Waiting.
        /// </summary>
        private enum RotateStatus {
            Waiting = 0,
            Rotating = 1,
            Stopping = 2,
            End = 3,
        }
    }
}
