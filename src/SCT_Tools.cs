using System;
using System.Drawing;
using System.Windows.Forms;

namespace SCT_Tools {
  /// <summary>
  /// What an application gives its About dialog.
  /// </summary>
  public interface SCTApp {
    string AppCaption { get; }
    Icon AppIcon { get; }
    Image AppPicture { get; }
  }

  /// <summary>
  /// Modal About dialog showing the application's caption, icon and picture; OK closes it.
  /// </summary>
  public class About : Form {
    public About(SCTApp app) {
      PictureBox picture = new PictureBox();
      picture.Image = app.AppPicture;
      picture.SizeMode = PictureBoxSizeMode.Zoom;
      picture.SetBounds(12, 12, 64, 64);
      Label caption = new Label();
      caption.Text = app.AppCaption;
      caption.SetBounds(88, 12, 200, 64);
      Button ok = new Button();
      ok.Text = "OK";
      ok.DialogResult = DialogResult.OK;
      ok.SetBounds(213, 88, 75, 23);
      Controls.AddRange(new Control[] { picture, caption, ok });

      AcceptButton = ok;
      Text = "About " + app.AppCaption;
      Icon = app.AppIcon;
      ClientSize = new Size(300, 123);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
    }
  }

  /// <summary>
  /// Art for menu strips. No art is shipped, so the background is a blank placeholder.
  /// </summary>
  public static class CustMenu {
    public static readonly Image MenuBackground = new Bitmap(1, 1);
  }

  /// <summary>
  /// Shared Paint handler for group boxes: draws the frame and the caption over the box.
  /// </summary>
  public static class CustGroupBox {
    public static void Paint(object sender, PaintEventArgs e) {
      GroupBox box = (GroupBox)sender;
      Size text = TextRenderer.MeasureText(box.Text, box.Font);
      int top = text.Height / 2;
      e.Graphics.Clear(box.BackColor);
      e.Graphics.DrawRectangle(SystemPens.ActiveCaption, 0, top, box.Width - 1, box.Height - top - 1);
      Rectangle caption = new Rectangle(6, 0, text.Width, text.Height);
      using (Brush back = new SolidBrush(box.BackColor)) e.Graphics.FillRectangle(back, caption);
      TextRenderer.DrawText(e.Graphics, box.Text, box.Font, caption, box.ForeColor);
    }
  }
}
