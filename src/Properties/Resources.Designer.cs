namespace SloTray.Properties {
  //--------------------
  // Typed access to Resources.resx
  //--------------------
  internal class Resources {
    private static System.Resources.ResourceManager resourceMan;

    internal static System.Resources.ResourceManager ResourceManager {
      get {
        if (resourceMan == null) {
          resourceMan = new System.Resources.ResourceManager("SloTray.Properties.Resources", typeof(Resources).Assembly);
        }
        return resourceMan;
      }
    }

    internal static System.Drawing.Icon Bet1 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Bet1"); }
    }

    internal static System.Drawing.Icon Bet2 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Bet2"); }
    }

    internal static System.Drawing.Icon Bet3 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Bet3"); }
    }

    internal static System.Drawing.Icon Bet4 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Bet4"); }
    }

    internal static System.Drawing.Icon Go {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Go"); }
    }

    internal static System.Drawing.Icon Stop1 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Stop1"); }
    }

    internal static System.Drawing.Icon Stop2 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Stop2"); }
    }

    internal static System.Drawing.Icon Reach1 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Reach1"); }
    }

    internal static System.Drawing.Icon Reach2 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Reach2"); }
    }

    internal static System.Drawing.Icon Chance1 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Chance1"); }
    }

    internal static System.Drawing.Icon Chance2 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Chance2"); }
    }

    internal static System.Drawing.Icon Chance3 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Chance3"); }
    }

    internal static System.Drawing.Icon Chance4 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Chance4"); }
    }

    internal static System.Drawing.Icon Chance5 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Chance5"); }
    }

    internal static System.Drawing.Icon Chance6 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Chance6"); }
    }

    internal static System.Drawing.Icon Chance7 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Chance7"); }
    }

    internal static System.Drawing.Icon Chance8 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Chance8"); }
    }

    internal static System.Drawing.Icon Quit0 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Quit0"); }
    }

    internal static System.Drawing.Icon Quit1 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Quit1"); }
    }

    internal static System.Drawing.Icon Quit2 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Quit2"); }
    }

    internal static System.Drawing.Icon Quit3 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Quit3"); }
    }

    internal static System.Drawing.Icon Quit4 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Quit4"); }
    }

    internal static System.Drawing.Icon Quit5 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Quit5"); }
    }

    internal static System.Drawing.Icon Quit6 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Quit6"); }
    }

    internal static System.Drawing.Icon NewRecord1 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("NewRecord1"); }
    }

    internal static System.Drawing.Icon NewRecord2 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("NewRecord2"); }
    }

    internal static System.Drawing.Icon NewRecord3 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("NewRecord3"); }
    }

    internal static System.Drawing.Icon NewRecord4 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("NewRecord4"); }
    }

    internal static System.Drawing.Icon NewRecord5 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("NewRecord5"); }
    }

    internal static System.Drawing.Icon NewRecord6 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("NewRecord6"); }
    }

    internal static System.Drawing.Icon Mark1 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Mark1"); }
    }

    internal static System.Drawing.Icon Mark2 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Mark2"); }
    }

    internal static System.Drawing.Icon Mark3 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Mark3"); }
    }

    internal static System.Drawing.Icon Mark4 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Mark4"); }
    }

    internal static System.Drawing.Icon Mark5 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Mark5"); }
    }

    internal static System.Drawing.Icon Mark6 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Mark6"); }
    }

    internal static System.Drawing.Icon Mark7 {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Mark7"); }
    }

    internal static System.Drawing.Icon Dollar {
      get { return (System.Drawing.Icon)ResourceManager.GetObject("Dollar"); }
    }
  }
}
