/*
 * Draws a check box as one of two embedded bitmaps chosen by its Checked state, with optional
 * centred text, in the same way as the button control. The constructor loads the images, sizes the
 * control to the unchecked image and builds the font, brush and format only for non-empty text.
 * OnPaint then shows the checked image with shifted text when Checked is true. The disabled image
 * is loaded from the same resource name as the unchecked image.
 */
namespace RalvaTo {
using System;
using System.Drawing;
using System.Windows.Forms;

internal class EZCheckBox : System.Windows.Forms.CheckBox {
    private Bitmap _disabledBmp;
    private Bitmap _enabledBmp;
    private Bitmap _clickedBmp;
    public EZCheckBox(String EnabledBmpName, String ClickedBmpName, String text, String name) {
        _disabledBmp        = new Bitmap(typeof(EZPump), EnabledBmpName);
        _enabledBmp         = new Bitmap(typeof(EZPump), EnabledBmpName);
        _clickedBmp         = new Bitmap(typeof(EZPump), ClickedBmpName);
        _hotKey             = (sbyte)'\0';
        bool mustdispose=true;
        try {
        // Size comes from the unchecked image; every image is drawn at the origin unscaled.
        Size                = _enabledBmp.Size;
        this.Name = name;
        this.Text           = text;
        this.SetStyle(ControlStyles.Selectable, false);
        TabStop             = false;
        if (this.Text!=null && this.Text.Length>0) {
            float            FontSize;
            // Up to four characters uses 14-point Arial and longer text 12-point.
            if (this.Text.Length<=4) {
                FontSize        = 14;
            } else {
                FontSize        = 12;
            }
            //set the font
            _font           = new Font("Arial", FontSize);
            
            _brush         = new SolidBrush(Color.Black);
            _format         = new StringFormat();
            _format.Alignment        = StringAlignment.Center;
            _format.LineAlignment    = StringAlignment.Center;
            }
            mustdispose=false;
            } finally {
                // If any step after the bitmap loads throws, the partly built control is disposed
                // before the exception leaves the constructor.
                if (mustdispose) { this.Dispose(true); }
            }
        }
   private sbyte _hotKey;
   private Font _font;
   private SolidBrush _brush;
   private StringFormat _format;

    protected override void OnPaint(PaintEventArgs e) {
        if (!this.Visible) { return; }
        if (!this.Enabled) {
          // Disabled draws the image only, without text.
          e.Graphics.DrawImage(_disabledBmp, 0, 0);
        } else {
            // Checked text is offset to (2,2) instead of (1,1), giving the same pressed shift as
            // the button.
            if (Checked) {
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

   /// <summary>
   /// Releases the bitmaps, and the font, brush and format where there was text to draw.
   /// </summary>
   protected override void Dispose(bool disposing) {
        if (disposing) {
            _disabledBmp.Dispose();
            _enabledBmp.Dispose();
            _clickedBmp.Dispose();
            if (_font!=null) { _font.Dispose(); }
            if (_brush!=null) { _brush.Dispose(); }
            if (_format!=null) { _format.Dispose(); }
            }
        base.Dispose(disposing);
        }
    }
}
