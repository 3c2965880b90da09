/*
 * Draws a button entirely from three embedded bitmaps, one each for disabled, enabled and pressed,
 * with optional centred text on top. The constructor loads the bitmaps, sizes the control to the
 * enabled image and builds the font, brush and format only when text is given. The mouse handlers
 * set and clear a pressed flag that OnPaint reads to pick the image and the text offset. The
 * control is not selectable and has no tab stop, so it does not take keyboard focus, and its
 * DialogResult lets a modal form close when it is clicked.
 */
namespace RalvaTo {
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

internal class EZButton : System.Windows.Forms.Button {
    private Bitmap _disabledBmp;
    private Bitmap _enabledBmp;
    private Bitmap _clickedBmp;
    public EZButton(String DisabledBmpName, String EnabledBmpName, String ClickedBmpName, DialogResult Result, String text, [MarshalAs(UnmanagedType.U2)] char HotKey) {
        // Each bitmap is read as a resource embedded in the assembly of EZPump, found by that
        // type's namespace and the given name; all three are loaded before the try block, so
        // Dispose can release them if a later step throws.
        _disabledBmp        = new Bitmap(typeof(EZPump), DisabledBmpName);
        _enabledBmp         = new Bitmap(typeof(EZPump), EnabledBmpName);
        _clickedBmp         = new Bitmap(typeof(EZPump), ClickedBmpName);
        _down               = false;
        _hotKey             = HotKey;
       bool mustdispose=true;
       try {
        // The control takes the enabled bitmap's size; the disabled and pressed images are drawn
        // at the origin without scaling.
        Size              = _enabledBmp.Size;
        this.DialogResult   = Result;
        this.Text           = text;
        this.SetStyle(ControlStyles.Selectable, false);
        TabStop             = false;
        if (this.Text!=null && this.Text.Length>0) {
            float            FontSize;
            // Text of up to four characters gets 14-point Arial and longer text 12-point, so "OK"
            // is drawn at 14 and "Cancel" at 12.
            if (this.Text.Length<=4) {
                FontSize        = 14;
            } else {
                FontSize        = 12;
            }
            _font           = new Font("Arial", FontSize);
            _brush         = new SolidBrush(Color.Black);
            _format         = new StringFormat();
            _format.Alignment        = StringAlignment.Center;
            _format.LineAlignment    = StringAlignment.Center;
            }
        mustdispose=false;
        } finally {
            // If any setup step throws, the partly built button is disposed before the exception
            // leaves the constructor.
            if (mustdispose) { this.Dispose(true); }
            }
        }
   private bool _down;
   public char HotKey() { 
        return _hotKey;
        }
    private char _hotKey;
    private Font _font;
    private SolidBrush _brush;
    private StringFormat _format;

   protected override void OnPaint(PaintEventArgs e) {
        if (!this.Visible) { return; }
        if (!this.Enabled) {
          // A disabled button shows only its bitmap; the text is not drawn.
          e.Graphics.DrawImage(_disabledBmp, 0, 0);
        } else {
            // While pressed, the text box starts at (2,2) instead of (1,1), so the label shifts
            // one pixel down and right with the pressed image.
            if (_down) {
                e.Graphics.DrawImage(_clickedBmp, 0, 0);
                if (this.Text!=null && this.Text.Length>0) {
                    RectangleF textRectangle = new RectangleF(2, 2, this.Size.Width-2, this.Size.Height-2);
                    e.Graphics.DrawString(this.Text, _font, _brush, textRectangle, _format);
                    }
                } else {
                e.Graphics.DrawImage(_enabledBmp, 0, 0);
                if (this.Text!=null && this.Text.Length>0) {
                    RectangleF textRectangle = new RectangleF(1, 1, this.Size.Width-2, this.Size.Height-2);
                    e.Graphics.DrawString(this.Text, _font, _brush, textRectangle, _format);
                    }
                }
            }
        }
   
   protected override void OnMouseUp(MouseEventArgs mevent) {
        // The flag is cleared on any mouse-up, wherever the pointer is released.
        _down = false;
        base.OnMouseUp(mevent);
        }
   protected override void OnMouseDown(MouseEventArgs mevent) {
        _down = true;
        base.OnMouseDown(mevent);
        }

   /// <summary>
   /// Releases the bitmaps, and the font, brush and format where there was text to draw.
   /// </summary>
   protected override void Dispose(bool disposing) {
        if (disposing) {
            _disabledBmp.Dispose();
            _enabledBmp.Dispose();
            _clickedBmp.Dispose();
            // Font, brush and format stay null when no text was given, hence the checks.
            if (_font!=null) { _font.Dispose(); }
            if (_brush!=null) { _brush.Dispose(); }
            if (_format!=null) { _format.Dispose(); }
            }
        base.Dispose(disposing);
        }
   }
}
