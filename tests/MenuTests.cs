/*
 * Tests the main window's File, Edit and Help menus and Clear Display, each starting from an empty
 * registry key. Saving writes every text field and the authentication checkbox to the key, and a
 * new Main reads them back. The Save item is enabled only while there are unsaved edits. A stored
 * value with the wrong number of fields raises an error box before the About box. Exit with
 * unsaved edits asks first, and answering Yes saves.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace SMTP_TestTool.Tests {
  /// <summary>
  /// The main window's menus and Clear Display, on an empty registry.
  /// </summary>
  public class MenuTests {
    const string AppKey = @"Software\Simple Com Tools";
    static readonly string[] Fields = { "txtTo", "txtAuthentication", "txtFrom", "txtSubject", "txtBody",
      "txtRemoteHost", "txtRemotePort", "txtAccountName", "txtPassword", "txtCC" };

    public MenuTests() {
      // xUnit builds a new instance for each test, so every test starts without the key; passing
      // false means no exception when the key is already absent.
      Registry.CurrentUser.DeleteSubKeyTree(AppKey, false);
    }

    [Fact]
    public void SaveWritesTheFieldsAndTheNextStartLoadsThem() {
      using (Main main = UI.NewMain()) {
        ToolStripItem save = UI.Get<ToolStripItem>(main, "saveToolStripMenuItem");
        // A fresh window has no edits, so Save stays disabled until a field changes.
        Assert.False(save.Enabled);
        foreach (string name in Fields) UI.Get<TextBox>(main, name).Text = name;
        Assert.True(save.Enabled);
        UI.Get<CheckBox>(main, "chbUse_Authentication").Checked = false;
        save.PerformClick();
        Assert.False(save.Enabled);
      }
      // A second Main can only see the values through the registry, because the first one has been
      // disposed.
      using (Main main = UI.NewMain()) {
        foreach (string name in Fields) Assert.Equal(name, UI.Get<TextBox>(main, name).Text);
        Assert.False(UI.Get<CheckBox>(main, "chbUse_Authentication").Checked);
      }
    }

    [Fact]
    public void AStoredValueWithTheWrongNumberOfFieldsIsReported() {
      // Only two fields, a and b, separated by \x01, where the window expects one per text box
      // plus the checkbox.
      using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AppKey)) key.SetValue("SMTP_ini2", "\"a\x01b\"");
      using (Main main = UI.NewMain()) {
        // The error box is answered before the About box, so it is raised while Main is being
        // built.
        Assert.Equal(new[] { "Configuration Error", "About SMTP Test Tool" }, UI.Seen);
      }
    }

    [Fact]
    public void ExitAsksToSaveUnsavedEditsAndYesSaves() {
      // No using block here, because Exit itself disposes the form.
      Main main = UI.NewMain();
      UI.Get<TextBox>(main, "txtSubject").Text = "Unsaved";
      UI.Reply = DialogResult.Yes;
      UI.Click(main, "exitToolStripMenuItem");
      Assert.True(main.IsDisposed);
      Assert.Equal("Warning, Changes may have been made.", UI.Seen.Last());
      using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AppKey)) {
        // The saved value keeps the subject between \x01 separators, which shows that Yes wrote
        // the edit.
        Assert.Contains("\x01Unsaved\x01", (string)key.GetValue("SMTP_ini2"));
      }
    }

    [Fact]
    public void CutCopyAndPasteGoThroughTheClipboard() {
      using (Main main = UI.NewMain()) {
        TextBox to = UI.Get<TextBox>(main, "txtTo"), subject = UI.Get<TextBox>(main, "txtSubject");
        ToolStripItem paste = UI.Get<ToolStripItem>(main, "pasteToolStripMenuItem");
        Assert.False(paste.Enabled);
        to.Text = "copied text";
        main.ActiveControl = to;
        // Selects the first 6 characters, "copied", as the text to copy.
        to.Select(0, 6);
        UI.Click(main, "copyToolStripMenuItem");
        Assert.True(paste.Enabled);

        subject.Text = "x";
        main.ActiveControl = subject;
        // Puts the caret after "x" with nothing selected, so pasting inserts "copied" to give
        // "xcopied".
        subject.Select(1, 0);
        UI.Click(main, "pasteToolStripMenuItem");
        Assert.Equal("xcopied", subject.Text);
        // Paste is disabled again once it has been used.
        Assert.False(paste.Enabled);

        main.ActiveControl = to;
        // Selects 7 characters, "copied " with its space, so the cut leaves "text".
        to.Select(0, 7);
        UI.Click(main, "cutToolStripMenuItem");
        Assert.Equal("text", to.Text);
        Assert.Equal("copied ", Clipboard.GetText());
      }
    }

    [Fact]
    public void ClearDisplayEmptiesTheTransactionBox() {
      using (Main main = UI.NewMain()) {
        TextBox display = UI.Get<TextBox>(main, "txtDisplay");
        display.Text = "220 hi\r\n";
        UI.Click(main, "cmdClear");
        Assert.Equal("", display.Text);
      }
    }

    [Fact]
    public void HelpAboutShowsTheAboutDialogAgain() {
      using (Main main = UI.NewMain()) {
        UI.Click(main, "aboutToolStripMenuItem");
        // The first entry comes from startup and the second from the menu click.
        Assert.Equal(new[] { "About SMTP Test Tool", "About SMTP Test Tool" }, UI.Seen);
      }
    }

    [Fact]
    public void TheUserGuideShipsBesideTheProgram() {
      string guide = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "SMTP Test Tool.pdf");
      Assert.StartsWith("%PDF-", File.ReadAllText(guide));
    }
  }
}
