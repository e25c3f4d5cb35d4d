using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SMTP_TestTool.Tests {
  /// <summary>
  /// Drives the real Main form on the test's thread: modal forms are answered by a timer, and
  /// private members are reached by reflection.
  /// </summary>
  static class UI {
    /// <summary>Captions of the modal forms answered, in order.</summary>
    public static List<string> Seen = new List<string>();
    /// <summary>The answer given to the next modal forms.</summary>
    public static DialogResult Reply;

    static UI() {
      // Mono keeps HKCU under $HOME, so a new folder gives an empty registry.
      string home = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Environment.SetEnvironmentVariable("HOME", Directory.CreateDirectory(home).FullName);
      // A zone away from UTC, so that a local time passed off as UTC shows.
      Environment.SetEnvironmentVariable("TZ", "America/New_York");
      TimeZoneInfo.ClearCachedData();
    }

    /// <summary>Creates Main as Program.Main does, answering the modal forms it shows.</summary>
    public static Main NewMain() {
      Seen.Clear();
      Reply = DialogResult.OK;
      System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100, Enabled = true };
      answer.Tick += delegate {
        foreach (Form f in Application.OpenForms) {
          if (f.Modal && f.Visible) {
            Seen.Add(f.Text);
            f.DialogResult = Reply;
            break;
          }
        }
      };
      Main main = new Main();
      main.Disposed += delegate { answer.Dispose(); };
      main.Show();
      return main;
    }

    /// <summary>Runs the message loop until done() or the timeout.</summary>
    public static bool Pump(Func<bool> done, int ms = 10000) {
      DateTime end = DateTime.Now.AddMilliseconds(ms);
      while (!done() && DateTime.Now < end) {
        Application.DoEvents();
        Thread.Sleep(10);
      }
      return done();
    }

    public static T Get<T>(object o, string name) {
      return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
    }

    public static void Set(object o, string name, object value) {
      o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
    }

    public static void Click(Main main, string name) {
      object item = Get<object>(main, name);
      if (item is Button) ((Button)item).PerformClick(); else ((ToolStripItem)item).PerformClick();
    }
  }
}
