/*
 * Shows a pump's deliveries as owner-drawn rows of fixed height and reports the one a user picks.
 * InitializeControl loads the status bitmaps and fonts and switches the list to owner drawing,
 * which makes OnDrawItem paint each row: a status icon, a two-digit position, the grade name, and
 * volume and value formatted by the EZPump passed to the constructor. Enter, a digit key from 1 to
 * 9 or a click all raise DeliverySelected with the selected delivery. The list only reads the
 * EZDelivery objects its owner places in Items.
 */
namespace RalvaTo {
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

internal class EZDelListBox : System.Windows.Forms.ListBox {
    private Font _valuesFont;
    private Font _textFont;
    private Font _numberFont;
    private Bitmap _warningBMP;
    private Bitmap _currentBMP;
    private Bitmap _lockedBMP;
    private Bitmap _refundBMP;
    private EZPump _pEZPump;
    /// <summary>
    /// Shared by every row; OnDrawItem switches its Alignment between columns, so each draw sets it
    /// before use.
    /// </summary>
    private StringFormat _drawFormat;

    protected override void OnDrawItem(DrawItemEventArgs e) {
        EZDelivery eZDelivery;
        SolidBrush brush;
        eZDelivery = null;
        brush = null;

        Bitmap graphic = null;
        String volText = null;
        String valText = null;
        Font font;
        // Index is -1 when there is no item to draw, which leaves the delivery null.
        if (e.Index>=0) {
            eZDelivery = (EZDelivery)Items[e.Index];
            }
        brush = new SolidBrush(this.BackColor);

        // Selected rows get a grey background; the same brush is reused later for the text colour.
        if ((e.State & DrawItemState.Selected)==DrawItemState.Selected) {
            brush.Color = Color.FromArgb(160, 160, 160);
			}

		e.Graphics.FillRectangle(brush, e.Bounds);

        // With no delivery only the background is painted, and the brush is released before the
        // early return.
        if (eZDelivery==null) { brush.Dispose(); return; }

		// Columns sit side by side with fixed widths of 19, 24, 79 and 59 pixels, the value column
		// taking the rest; for a row at x 0 the number starts at 19, the grade at 43, the volume
		// at 122 and the value at 181.
		RectangleF pointRect = new RectangleF(e.Bounds.Left,            e.Bounds.Top, 19, e.Bounds.Height);
		RectangleF  NumRect  = new RectangleF(pointRect.Right,          pointRect.Top+7, 24, pointRect.Height);
		RectangleF  GradeRect= new RectangleF( NumRect .Right,          pointRect.Top+9, 79, pointRect.Height);
		RectangleF volumeRect= new RectangleF( GradeRect.Right,         pointRect.Top+7, 59, pointRect.Height);
		RectangleF valueRect = new RectangleF(volumeRect.Right,         pointRect.Top+7, e.Bounds.Right-volumeRect.Right+1, pointRect.Height);

        graphic = null;
        brush.Color = Color.FromArgb(0, 0, 0);
        // The checks run in order, so only the first match sets icon and colour: locked wins over
        // timed out, which wins over in-pump and then delivery type 3; in-pump keeps black text.
        if (eZDelivery._lockedBy!=-1) {
            graphic = _lockedBMP;
		    brush.Color = Color.FromArgb(192, 192, 192);
        } else if (eZDelivery.TimedOut()) {
            graphic = _warningBMP;
		    brush.Color = Color.FromArgb(192, 0, 0);
        } else if (eZDelivery._deliveryState==(short)ETransactionState.tsInPump) {
            graphic = _currentBMP;
        } else if (eZDelivery._deliveryType==3) {
            graphic = _refundBMP;
		    brush.Color = Color.FromArgb(192, 0, 0);
        }

		if (graphic!=null) {
			e.Graphics.DrawImage(graphic, pointRect.Left, pointRect.Top);
		}
		_drawFormat.Alignment = StringAlignment.Near;

		// Positions are one-based with two digits, so the first row shows 01 and the tenth 10.
		e.Graphics.DrawString((e.Index+1).ToString("00"), _numberFont, brush, NumRect, _drawFormat);
        font = _valuesFont;
        // Grade names longer than eight characters drop to the 12-pixel regular font.
        if (eZDelivery._shortGradeName.Length>8) {
            font = _textFont;
		}
		e.Graphics.DrawString(eZDelivery._shortGradeName, font, brush, GradeRect, _drawFormat);
		_drawFormat.Alignment = StringAlignment.Far;
		volText = _pEZPump.DoubleToString(eZDelivery._volume, "F", 7, (TDisplayFormat)_pEZPump.VolumeDspFormat);
        // A unit letter is appended only when the formatted volume is under seven characters: L in
        // a metric region, G otherwise, so 12.34 becomes 12.34L.
        if (volText.Length<7) {
            String unitLetter;
            if (RegionInfo.CurrentRegion.IsMetric) {
                unitLetter = "L";
            } else {
                unitLetter = "G";
            }
            volText = volText + unitLetter;
		}
		valText = _pEZPump.DoubleToString(eZDelivery._value, "C", 7, (TDisplayFormat)_pEZPump.ValueDspFormat);

        // When both strings are six characters or fewer they use the 16-pixel font; if either is
        // longer, both use the 14-pixel font so the two columns match.
        if (volText.Length<=6 && valText.Length<=6) {
            font = _numberFont;
            } else {
            font = _valuesFont;
            }

		e.Graphics.DrawString(volText,  font, brush, volumeRect, _drawFormat);
		e.Graphics.DrawString(valText,  font, brush,  valueRect, _drawFormat);
		brush.Dispose();

		base.OnDrawItem(e);
		}

    protected override void OnKeyPress(KeyPressEventArgs e) {
        base.OnKeyPress (e);
        switch(e.KeyChar) {
            case '\r':
                EZDelivery pDel = null;
                if (this.SelectedIndex>=0) {
                    pDel = (EZDelivery)Items[this.SelectedIndex];
                    }
                if (pDel!=null) {
                    raise_DeliverySelected(pDel);
                    }
                break;

            case '1':
            case '2':
            case '3':
            case '4':
            case '5':
            case '6':
            case '7':
            case '8':
            case '9':
                // Keys 1 to 9 map to indexes 0 to 8; a key past the last row, such as 5 with three
                // rows, changes nothing.
                short pos = (short)(e.KeyChar-'1');
                if (pos<this.Items.Count) {
                    this.SelectedIndex = pos;
                    pDel = null;
                    if (this.SelectedIndex>=0) {
                        pDel = (EZDelivery)Items[this.SelectedIndex];
                        }
                    if (pDel!=null) {
                        raise_DeliverySelected(pDel);
                        }
                    }
                break;

            default:
                break;
            }
        }

    protected override void OnClick(EventArgs e) {
        // The event is raised for whatever row is selected once the base click handling has run.
        base.OnClick (e);
        EZDelivery pDel = null;
        if (this.SelectedIndex>=0) {
            pDel = (EZDelivery)Items[this.SelectedIndex];
            }
        if (pDel!=null) {
            raise_DeliverySelected(pDel);
            }
        }

    protected void InitializeControl() {
        _warningBMP = new Bitmap(typeof(EZPump), "DelWarning.bmp");
        _currentBMP = new Bitmap(typeof(EZPump), "DelCurrent.bmp");
        _lockedBMP = new Bitmap(typeof(EZPump), "DelLocked.bmp");
        _refundBMP = new Bitmap(typeof(EZPump), "DelRefund.bmp");

        _numberFont = new Font("Arial", 16, FontStyle.Bold, GraphicsUnit.Pixel);
        _valuesFont = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
        _textFont = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);

        _drawFormat = new StringFormat();

		 {
		    // Pixels of this colour in the four status bitmaps become transparent, so the row
		    // background shows around the icons.
		    Color ColorKey = Color.FromArgb(128, 0, 128);
            _warningBMP.MakeTransparent(ColorKey);
            _currentBMP.MakeTransparent(ColorKey);
            _lockedBMP.MakeTransparent(ColorKey);
            _refundBMP.MakeTransparent(ColorKey);
        }
		_drawFormat.FormatFlags = StringFormatFlags.NoWrap;

        // OwnerDrawFixed is what makes the list call OnDrawItem, with every row 34 pixels high.
        this.DrawMode = DrawMode.OwnerDrawFixed;
        this.ItemHeight = 34;
        }

    public event DeliverySelectedHandler DeliverySelected;
      protected void raise_DeliverySelected(EZDelivery pDel) {
        // The handler is copied to a local first so a subscriber removed between the null check
        // and the call cannot cause a null invocation.
        DeliverySelectedHandler handler  = DeliverySelected;
        if (handler!=null) handler(pDel);
    }
public EZDelListBox(EZPump pEZPump) {
    // The pump is kept for formatting in OnDrawItem; if setup throws, the control is disposed
    // before the exception propagates.
    _pEZPump = pEZPump;
   bool mustdispose=true;
   try {
        this.InitializeControl();
       mustdispose=false;
       } finally {
           if (mustdispose) { this.Dispose(true); }
       }
}}
}
