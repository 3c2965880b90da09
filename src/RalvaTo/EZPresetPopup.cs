/*
 * Shows a borderless keypad dialog, sized to its background bitmap, where the operator enters a
 * preset or authorize limit for one pump, picks which hoses it covers and chooses between a money
 * value and a volume. The constructor builds every control, lays them out from the bottom of the
 * bitmap upward, and wires the digit, CLR and decimal buttons to ButtonClick. ButtonClick and
 * OnKeyPress both pass a character to ProcessKeyPress. The entered number lives in _limit; OnPaint
 * draws it with _decimals places, and RedrawLimit repaints just that area. After the dialog
 * closes, the caller reads the DialogResult (Yes for Auth, No for Preset, Cancel) and then Limit,
 * ValueLimit and HoseMask.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace RalvaTo
{
    /// <summary>
    /// Popup form for entering Pump Preset / Authorize values.
    /// </summary>
    partial class EZPresetPopup : Form
    {
        private EZButton    _cancelButton;
        private EZButton    _presetButton;
        private EZButton    _authButton;

        private EZButton    _0Button;
        private EZButton    _1Button;
        private EZButton    _2Button;
        private EZButton    _3Button;
        private EZButton    _4Button;
        private EZButton    _5Button;
        private EZButton    _6Button;
        private EZButton    _7Button;
        private EZButton    _8Button;
        private EZButton    _9Button;
        private EZButton    _CLRButton;
        private EZButton    _decimalButton;

        private EZCheckBox  _hose1Button;
        private EZCheckBox  _hose2Button;
        private EZCheckBox  _hose3Button;
        private EZCheckBox  _hose4Button;

        private EZCheckBox  _valueButton;
        private EZCheckBox  _volumeButton;

        /// <summary>
        /// Serves as both the painted backdrop and the size source: the form size, the limit text's
        /// ClientSize and the bottom-up layout all come from this bitmap's dimensions.
        /// </summary>
        private Bitmap      _backGroundBmp;
        private EZPump      _pEZPump;
        /// <summary>
        /// The number the operator has entered. It starts at 0.0, which OnPaint shows as zero with
        /// _decimals places.
        /// </summary>
        private double      _limit;
        /// <summary>
        /// Sets how many fractional digits OnPaint draws, taken from the pump's value display
        /// format.
        /// </summary>
        private int         _decimals;
        private int         _decimalsEntered;
        private bool        _decimalPressed;
        private Label       _titleLabel;

        private Font        _font;
        private SolidBrush  _brush;
        private StringFormat _format;

        /// <summary>
        /// Create an instance of a popup form for entering Pump Preset / Authorize values.
        /// </summary>
		/// <param name="pEZPump">The EZPump object being Preset/Authorized</param>
        public EZPresetPopup(EZPump pEZPump)
        {
            // Each command button carries the DialogResult it closes the form with, so the caller
            // tells Auth (Yes) from Preset (No) and Cancel by that result alone.
            _cancelButton       = new EZButton("CancelEnabled.bmp",   "CancelEnabled.bmp",   "CancelPressed.bmp",       DialogResult.Cancel,   null, '\0');
            _presetButton       = new EZButton("PresetDisabled.bmp",  "PresetEnabled.bmp",   "PresetPressed.bmp",       DialogResult.No,       null, '\0');
            _authButton         = new EZButton("AuthDisabled.bmp",    "AuthEnabled.bmp",     "AuthPressed.bmp",         DialogResult.Yes,      null, '\0');

            _0Button            = new EZButton("Button.bmp",          "Button.bmp",          "ButtonPressed.bmp",       DialogResult.None,      "0",      '0');
            _1Button            = new EZButton("Button.bmp",          "Button.bmp",          "ButtonPressed.bmp",       DialogResult.None,      "1",      '1');
            _2Button            = new EZButton("Button.bmp",          "Button.bmp",          "ButtonPressed.bmp",       DialogResult.None,      "2",      '2');
            _3Button            = new EZButton("Button.bmp",          "Button.bmp",          "ButtonPressed.bmp",       DialogResult.None,      "3",      '3');
            _4Button            = new EZButton("Button.bmp",          "Button.bmp",          "ButtonPressed.bmp",       DialogResult.None,      "4",      '4');
            _5Button            = new EZButton("Button.bmp",          "Button.bmp",          "ButtonPressed.bmp",       DialogResult.None,      "5",      '5');
            _6Button            = new EZButton("Button.bmp",          "Button.bmp",          "ButtonPressed.bmp",       DialogResult.None,      "6",      '6');
            _7Button            = new EZButton("Button.bmp",          "Button.bmp",          "ButtonPressed.bmp",       DialogResult.None,      "7",      '7');
            _8Button            = new EZButton("Button.bmp",          "Button.bmp",          "ButtonPressed.bmp",       DialogResult.None,      "8",      '8');
            _9Button            = new EZButton("Button.bmp",          "Button.bmp",          "ButtonPressed.bmp",       DialogResult.None,      "9",      '9');
            // CLR goes through the same ButtonClick path as the digits; only the character it
            // hands to ProcessKeyPress differs.
            _CLRButton          = new EZButton("Button.bmp",          "Button.bmp",          "ButtonPressed.bmp",       DialogResult.None,      "CLR",    '\x01');
            _decimalButton      = new EZButton("Button.bmp",          "Button.bmp",          "ButtonPressed.bmp",       DialogResult.None,      ".",      '.');

            // The money choice is captioned with the current region's currency symbol.
            _valueButton        = new EZCheckBox("ButtonType.bmp","ButtonTypePressed.bmp",RegionInfo.CurrentRegion.CurrencySymbol, "T$");

            // The volume choice is captioned L in metric regions and G otherwise.
            _volumeButton       = new EZCheckBox("ButtonType.bmp","ButtonTypePressed.bmp",RegionInfo.CurrentRegion.IsMetric ? "L":"G","TL");

            // Loaded as a resource that sits beside the EZPump type, not beside this form.
            _backGroundBmp      = new Bitmap(typeof(EZPump), "PresetPopup.bmp");
            _pEZPump            = pEZPump;
            _limit              = 0.0;
            _decimalsEntered    = 0;
            _decimalPressed     = false;
            _titleLabel         = new Label();

            // The font, brush and format are made once here and reused on every paint. Dispose
            // releases them.
            _font               = new Font("Arial", 28.0f);
            _brush              = new SolidBrush(Color.Black);
            _format             = new StringFormat();
            // Everything from here on is guarded, so that a failure during setup disposes the
            // bitmap, font, brush and format created above before the exception goes back to the
            // caller.
            try
            {
                // Draws the limit right-aligned and vertically centred inside the display
                // rectangle, like a calculator readout.
                _format.Alignment       = StringAlignment.Far;
                _format.LineAlignment   = StringAlignment.Center;

                FormBorderStyle = FormBorderStyle.None;

                Size = _backGroundBmp.Size;

                MaximizeBox = false;
                MinimizeBox = false;

                _titleLabel.BorderStyle = BorderStyle.Fixed3D;
                _titleLabel.TextAlign   = ContentAlignment.MiddleCenter;
                _titleLabel.Text        = _pEZPump.PumpName;
                _titleLabel.Size        = new System.Drawing.Size(200, 18);
                _titleLabel.Location    = new System.Drawing.Point(6, 5);

                // For example, a format that maps to 2 makes OnPaint show a _limit of 12.5 as
                // "12.50".
                _decimals   = _pEZPump.FormatToDecimals((TDisplayFormat)_pEZPump.ValueDspFormat);

                string      hoseGrade = null;
                EZCheckBox  hoseButton = null;

                for (int hoseIdx = 1; hoseIdx <= 4; hoseIdx += 1)
                {
                    // The grade is reset on each pass so that, if GetHoseGrade leaves the ref
                    // argument alone, one hose never shows the previous hose's grade.
                    hoseGrade   = null;
				    int err     = _pEZPump.GetHoseGrade(hoseIdx, ref hoseGrade);

                    switch (hoseIdx)
                    {
                    case 1:
                        _hose1Button = new EZCheckBox("ButtonHose.bmp","ButtonHosePressed.bmp", hoseGrade, "H1");
                        hoseButton = _hose1Button;
                        break;
                    case 2:
                        _hose2Button = new EZCheckBox("ButtonHose.bmp","ButtonHosePressed.bmp", hoseGrade, "H2");
                        hoseButton = _hose2Button;
                        break;
                    case 3:
                        _hose3Button = new EZCheckBox("ButtonHose.bmp", "ButtonHosePressed.bmp", hoseGrade, "H3");
                        hoseButton = _hose3Button;
                        break;
                    case 4:
                        _hose4Button = new EZCheckBox("ButtonHose.bmp", "ButtonHosePressed.bmp", hoseGrade, "H4");
                        hoseButton = _hose4Button;
                        break;
                    }
                    Controls.Add(hoseButton);
                    // A hose whose grade lookup fails is disabled and unchecked, so the operator
                    // cannot add it to HoseMask. Only hoses that report 0 start enabled and
                    // checked.
                    hoseButton.Enabled   = err == 0;
                    hoseButton.Checked   = err == 0;
                }

                // Assigning CancelButton makes the Escape key activate _cancelButton and close the
                // form with DialogResult.Cancel.
                CancelButton    = _cancelButton;
                StartPosition   = FormStartPosition.CenterParent;

                // Buttons in a row sit one button width plus ButtonOffset - 1 apart, so they
                // overlap by a pixel less than the gap. With a 60-pixel button, the pitch is 67
                // and the columns start at x = 8, 75 and 142.
                int columnPitch = _cancelButton.Width + ButtonOffset - 1;
                int rowPitch    = _cancelButton.Height + ButtonOffset - 1;

                // Layout starts at the bottom row, one button height plus ButtonOffset above the
                // bitmap's lower edge, and moves y0 upward row by row.
                int y0          = _backGroundBmp.Height - _cancelButton.Height - ButtonOffset;

                _authButton.Location     = new Point(columnPitch * 0 + ButtonOffset, y0);
                _presetButton.Location   = new Point(columnPitch   + ButtonOffset, y0);
                _cancelButton.Location   = new Point(columnPitch * 2 + ButtonOffset, y0);

                // The extra 3 pixels set the command row a little apart from the keypad.
                y0 -= rowPitch + 3;

                _CLRButton.Location      = new Point(columnPitch * 0 + ButtonOffset, y0);
                _0Button.Location        = new Point(columnPitch   + ButtonOffset, y0);
                _decimalButton.Location  = new Point(columnPitch * 2 + ButtonOffset, y0);

                y0 -= rowPitch;

                _7Button.Location        = new Point(columnPitch * 0 + ButtonOffset, y0);
                _8Button.Location        = new Point(columnPitch   + ButtonOffset, y0);
                _9Button.Location        = new Point(columnPitch * 2 + ButtonOffset, y0);

                y0 -= rowPitch;

                _4Button.Location        = new Point(columnPitch * 0 + ButtonOffset, y0);
                _5Button.Location        = new Point(columnPitch   + ButtonOffset, y0);
                _6Button.Location        = new Point(columnPitch * 2 + ButtonOffset, y0);

                y0 -= rowPitch;

                _1Button.Location        = new Point(columnPitch * 0 + ButtonOffset, y0);
                _2Button.Location        = new Point(columnPitch   + ButtonOffset, y0);
                _3Button.Location        = new Point(columnPitch * 2 + ButtonOffset, y0);

                // Hose buttons are stacked by their own height, which can differ from the keypad
                // buttons, plus 3 pixels to separate them from the keypad.
                y0 -= _hose3Button.Height + ButtonOffset - 1 + 3;

                _hose3Button.Location    = new Point(columnPitch * 0 + ButtonOffset, y0);
                // The second hose in each pair is placed from the first hose's width, not from
                // columnPitch. For a hose width of 90, it starts at x = 105.
                _hose4Button.Location    = new Point(_hose3Button.Width + 16 - 1, y0);

                y0 -= _hose1Button.Height + ButtonOffset - 1;

                _hose1Button.Location    = new Point(8, y0);
                _hose2Button.Location    = new Point(_hose1Button.Width + 16 - 1, y0);

                // The value and volume choices stack above the hoses, volume lower and value on
                // top.
                y0 -= _valueButton.Height + ButtonOffset - 1 + 3;

                _volumeButton.Location    = new Point(8, y0);

                y0 -= _volumeButton.Height + ButtonOffset - 1;

                _valueButton.Location    = new Point(8, y0);

                _valueButton.Click       += new EventHandler(CheckBoxClick);
                _volumeButton.Click      += new EventHandler(CheckBoxClick);

                // Value (money) is the default limit type, so ValueLimit returns true unless the
                // operator switches to volume.
                _valueButton.Checked     = true;

                _CLRButton.Click         += new EventHandler(ButtonClick);
                _decimalButton.Click     += new EventHandler(ButtonClick);
                _0Button.Click           += new EventHandler(ButtonClick);
                _1Button.Click           += new EventHandler(ButtonClick);
                _2Button.Click           += new EventHandler(ButtonClick);
                _3Button.Click           += new EventHandler(ButtonClick);
                _4Button.Click           += new EventHandler(ButtonClick);
                _5Button.Click           += new EventHandler(ButtonClick);
                _6Button.Click           += new EventHandler(ButtonClick);
                _7Button.Click           += new EventHandler(ButtonClick);
                _8Button.Click           += new EventHandler(ButtonClick);
                _9Button.Click           += new EventHandler(ButtonClick);

                Controls.Add(_authButton);
                Controls.Add(_presetButton);
                Controls.Add(_cancelButton);

                Controls.Add(_CLRButton);
                Controls.Add(_decimalButton);
                Controls.Add(_0Button);
                Controls.Add(_1Button);
                Controls.Add(_2Button);
                Controls.Add(_3Button);
                Controls.Add(_4Button);
                Controls.Add(_5Button);
                Controls.Add(_6Button);
                Controls.Add(_7Button);
                Controls.Add(_8Button);
                Controls.Add(_9Button);

                Controls.Add(_valueButton);
                Controls.Add(_volumeButton);

                // The title is added last. The hose buttons were added inside the loop, so every
                // control is on the form before it is shown.
                Controls.Add(_titleLabel);
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Skips drawing while the form is hidden.
            if (Visible == false)
            {
                return;
            }

            // Pins the client area back to the bitmap size on each paint, so the background and
            // the readout rectangle stay aligned.
            ClientSize      = _backGroundBmp.Size;

            e.Graphics.DrawImage(_backGroundBmp, 0, 0);

            // This rectangle must match the one that RedrawLimit invalidates, or parts of an old
            // value would stay on screen.
            RectangleF rect = new RectangleF(54.0f, 32.0f, 154.0f, 53.0f);

            e.Graphics.DrawString(_limit.ToString("F" + _decimals), _font, _brush, rect, _format);
        }

        /// <summary>
        /// Each digit, CLR and decimal button is wired here, so a click takes the same path as
        /// typing the button's hot key character.
        /// </summary>
        public void ButtonClick(Object Sender, EventArgs Args)
        {
            ProcessKeyPress(((EZButton) Sender).HotKey());
        }

        public double Limit()
        {
            return _limit;
        }

        /// <summary>
        /// True means the limit is a money value, false means a volume.
        /// </summary>
        public bool ValueLimit()
        {
            return _valueButton.Checked;
        }

		/// <summary>
		/// Builds one bit per checked hose: hose 1 is bit 0 through hose 4 is bit 3. With hoses 1
		/// and 3 checked the result is 0x05. With none checked it is 0.
		/// </summary>
		public byte HoseMask()
		{
			byte	mask = 0;

			mask |= (byte) ((_hose1Button.Checked) ? 0x01 : 0);
			mask |= (byte) ((_hose2Button.Checked) ? 0x02 : 0);
			mask |= (byte) ((_hose3Button.Checked) ? 0x04 : 0);
			mask |= (byte) ((_hose4Button.Checked) ? 0x08 : 0);

			return mask;
		}

        /// <summary>
        /// Invalidates only the readout area, so a new _limit is repainted without redrawing the
        /// keypad.
        /// </summary>
        public void RedrawLimit()
        {
            Rectangle rect = new Rectangle(54, 32, 154, 53);

            this.Invalidate(rect);
        }

        /// <summary>
        /// The buttons go with the form's controls; the background, font, brush and format are
        /// the form's own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _backGroundBmp.Dispose();
                _font.Dispose();
                _brush.Dispose();
                _format.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnActivated(EventArgs e)
        {
            // Focus the window
            Focus();

            base.OnActivated(e);
        }

        /// <summary>
        /// Typed characters go to ProcessKeyPress, the same entry point the on-screen buttons use.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            ProcessKeyPress(e.KeyChar);
        }

        /// <summary>
        /// Used both as the margin from the bitmap's edges and, minus one, as the gap between
        /// adjacent buttons.
        /// </summary>
        private static int ButtonOffset = 8;
    }
}
