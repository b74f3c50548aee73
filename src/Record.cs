/*
 * Holds one finished game's credit, the time it was recorded and its place in a high-score list,
 * and orders records so a sort puts the best first. frmHighScores reads Rank, RecordDateTime and
 * Credit to fill one row per record.
 */
using System;

namespace SloTray {
  class Record : IComparable<Record> {
    private DateTime recordDateTime;
    internal DateTime RecordDateTime {
      get { return recordDateTime; }
    }

    private decimal credit;
    internal decimal Credit {
      get { return credit; }
    }

    //--------------------
    // 0 until WriteRecords ranks a new record
    //--------------------
    private int rank;
    internal int Rank {
      get { return rank; }
      set { rank = value; }
    }
    //--------------------
    internal Record(DateTime recordDateTime, int rank, decimal credit) {
      this.recordDateTime = recordDateTime;
      this.rank = rank;
      this.credit = credit;
    }
    //--------------------
    internal Record(DateTime recordDateTime, decimal credit) : this(recordDateTime, 0, credit) {
    }
    //--------------------
    // The highest credit sorts first; on equal credit the older record does.
    //--------------------
    public int CompareTo(Record other) {
      // The operands are reversed to sort by descending credit. With this at 800 and other at
      // 1,200, 1200.CompareTo(800) is 1, so this record sorts after other.
      int result = other.credit.CompareTo(credit);
      if (result == 0) {
        result = recordDateTime.CompareTo(other.recordDateTime);
      }
      return result;
    }
  }
}
