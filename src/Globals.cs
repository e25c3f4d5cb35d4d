using System;
using System.Windows.Forms;

namespace EVRIVIK_Tools {
  /// <summary>
  /// Application-wide handlers.
  /// </summary>
  public static class Globals {
    /// <summary>
    /// AppDomain UnhandledException handler: reports the exception to the user.
    /// </summary>
    public static void UEHandler(object sender, UnhandledExceptionEventArgs e) {
      MessageBox.Show(e.ExceptionObject.ToString(), "Unhandled Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
  }
}
