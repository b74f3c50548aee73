/*
 * Builds a reel strip of marks shuffled by a seeded generator, then spins it on a background
 * thread. CreateMarks must run before Rotate, MoveNext or CurrentMark, since it sets aryMarks and
 * cycle. Each spin step advances the index cyclically and raises MarkChanged. The interval stays
 * at 100 ms until Stop is called, then grows 50 ms per step. Once it passes a random limit,
 * Stopped fires and the thread ends.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

namespace SloTray {
  class Reel : IDisposable {
    private const int INITIAL_INTERVAL = 100; //ms

    internal delegate void ReelEventHandler(Reel o, EventArgs e);
    internal event ReelEventHandler MarkChanged;

    internal event ReelEventHandler Stopped;

    private NotifyIcon trayIcon = new NotifyIcon();
    internal NotifyIcon TrayIcon {
      get { return trayIcon; }
    }

    internal Mark CurrentMark {
      get {
        return aryMarks[currentIndex];
      }
    }

    private int cycle;

    private Random rand;
    //--------------------
    internal Reel(int seed) {
      // The same seed gives the same mark layout and the same stop limits.
      this.rand = new Random(seed);
    }
    //--------------------
    // マークの配列
    //--------------------
    private Mark[] aryMarks;
    //--------------------
    // 現在停止しているマークのインデックス
    //--------------------
    private int currentIndex;
    /// <summary>
    /// No range check; the value must lie in 0..cycle-1 or CurrentMark throws.
    /// </summary>
    internal int CurrentIndex {
      set { this.currentIndex = value; }
    }
    //--------------------
    // マークの配置
    //--------------------
    public bool CreateMarks() {
      // Seven counts, one per mark in enum order, giving a 22-slot strip.
      return CreateMarks(new int[] { 5, 5, 3, 3, 2, 2, 2 });
    }

    /// <summary>
    /// The array needs at least seven entries, or the switch indexes past its end; cycle is the sum
    /// of every entry.
    /// </summary>
    public bool CreateMarks(int[] markNumbersArray) {
      // マークの総数
      cycle = 0;
      Array.ForEach<int>(markNumbersArray, val => { cycle += val; });
      aryMarks = new Mark[cycle];

      // シャッフルのため0…cycle-1の値を入れたリスト
      List<int> list = new List<int>();
      int i;
      for (i = 0; i < cycle; i++) {
        list.Add(i);
      }
      int count = 0;
      foreach (Mark mark in Enum.GetValues(typeof(Mark))) {
        switch (mark) {
          case Mark.One:
            count = markNumbersArray[0];
            break;
          case Mark.Two:
            count = markNumbersArray[1];
            break;
          case Mark.Three:
            count = markNumbersArray[2];
            break;
          case Mark.Four:
            count = markNumbersArray[3];
            break;
          case Mark.Five:
            count = markNumbersArray[4];
            break;
          case Mark.Six:
            count = markNumbersArray[5];
            break;
          case Mark.Seven:
            count = markNumbersArray[6];
            break;
        }
        // Each mark takes count random slots from the remaining free positions, so no slot is
        // filled twice; for example, 5 Ones claim 5 of the 22 free indices.
        for (int n = 1; n <= count; n++) {
          int j = rand.Next(list.Count);
          aryMarks[list[j]] = mark;
          list.RemoveAt(j);
        }
      }
      return true;
    }
    //--------------------
    // マークの配列を得る
    //--------------------
    internal Mark[] Marks {
      get { return this.aryMarks; }
    }
    //--------------------
    // リール回転
    //--------------------
    private Thread rotateThread = null;
    internal void Rotate() {
      // 強制停止はオフる
      stopMode = false;

      // チェック：スレッドの停止
      Program.AbortThread(rotateThread);

      // スレッドの開始
      this.rotateThread = new Thread(Rotating);
      this.rotateThread.Start();
    }
    //--------------------
    // 強制停止
    //--------------------
    private bool stopMode = false;
    internal void Stop() {
      stopMode = true;
    }
    //--------------------
    internal void MoveNext() {
      // Wraps around the strip, e.g. with cycle 22, index 21 goes to 0.
      currentIndex++;
      if (currentIndex > cycle - 1) {
        currentIndex = 0;
      }
      MarkChanged(this, EventArgs.Empty);
      Application.DoEvents();
    }
    //--------------------
    // 回転
    //--------------------
    private void Rotating() {
      // 回転速度
      int interval = INITIAL_INTERVAL;
      // 停止する間隔の上限（ms）
      int stopCount = 495 + rand.Next(11);
      while (true) {
        // 強制停止
        if (stopMode == true) {
          // After Stop, interval goes 150, 200 … 500; a limit of 495..499 halts at 500, and
          // 500..505 at 550.
          interval += 50;
        }
        // 間隔が上限を超えたら終了
        if (interval > stopCount) {
          // 停止
          Stopped(this, EventArgs.Empty);
          // チェック：スレッドの停止
          Program.AbortThread(rotateThread);
          // 終了
          return;
        }
        // 動かす
        MoveNext();

        // 待つ
        Thread.Sleep(interval);
      }
    }

    public void Dispose() {
      if (trayIcon != null) {
        trayIcon.Dispose();
      }
      // チェック：スレッドの停止
      Program.AbortThread(rotateThread);
    }
  }
}
