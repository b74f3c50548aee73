namespace SloTray {
  //--------------------
  // Each value indexes Program.records and the items of the Play Mode menu.
  //--------------------
  enum PlayMode {
    Normal = 0,
    MinutesTimeTrial = 1,
    LimitedTimesTrial = 2,
  }
}
