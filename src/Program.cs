/*
 * Starts the Windows Forms application on the Main form, with visual styles on and unhandled
 * exceptions routed to one shared handler.
 */
using System;
using System.Windows.Forms;

namespace SMTP_TestTool {
  static class Program {
    [STAThread]
    static void Main() {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
      AppDomain.CurrentDomain.UnhandledException += EVRIVIK_Tools.Globals.UEHandler;

      Application.Run(new Main());
    }
  }
}
