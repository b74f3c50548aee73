namespace SloTray {
  //--------------------
  // The marks on a reel; each value indexes iconMark, PAYOUTS and a row of markNumberArray.
  //--------------------
  enum Mark {
    One = 1,
    Two = 2,
    Three = 3,
    Four = 4,
    Five = 5,
    Six = 6,
    Seven = 7,
  }
}
