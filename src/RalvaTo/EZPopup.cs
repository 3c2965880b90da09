/*
 * A borderless modal form that lists a pump's deliveries and offers Stop, Authorise, Stack and
 * Cancel buttons over a background bitmap. Each button closes the form through its DialogResult
 * (No, Yes, Retry and Cancel), while choosing a delivery in the list stores it in SelectedDelivery
 * and closes with OK. The list stays empty until Refresh runs; it enables the buttons from pump
 * state, stack mode and whether any delivery is in the pump, then refills the list from the pump's
 * delivery collection in reverse order.
 */
namespace RalvaTo {
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

internal class EZPopup : System.Windows.Forms.Form {
    public EZPopup(EZPump pEZPump) {
        // The cancel button uses its enabled image for the disabled state too, and none of the
        // buttons has text or a hot key.
        _cancelButton = new EZButton("CancelEnabled.bmp", "CancelEnabled.bmp", "CancelPressed.bmp", DialogResult.Cancel, null, '\0');
        _delList = new EZDelListBox(pEZPump);
        _authButton = new EZButton("AuthDisabled.bmp", "AuthEnabled.bmp", "AuthPressed.bmp", DialogResult.Yes, null, '\0');
        _stackButton = new EZButton("StackDisabled.bmp", "StackEnabled.bmp", "StackPressed.bmp", DialogResult.Retry, null, '\0');
        _stopButton = new EZButton("StopDisabled.bmp", "StopEnabled.bmp", "StopPressed.bmp", DialogResult.No, null, '\0');
        _backGroundBmp = new Bitmap(typeof(EZPump), "Popup.bmp");
        _pEZPump = pEZPump;
        _descLabel = new Label();
        _volumeLabel = new Label();
        _valueLabel = new Label();
       bool mustdispose=true;
       try {
        FormBorderStyle = FormBorderStyle.None;
        Size = _backGroundBmp.Size;

        MaximizeBox = false;
        MinimizeBox = false;

        // Setting CancelButton lets the Escape key close the form with DialogResult.Cancel.
        this.CancelButton = _cancelButton;

        this.StartPosition = FormStartPosition.CenterParent;

     // Locate Buttons
        int buttonTop = _backGroundBmp.Height - _cancelButton.Height - 8; // 8 pixel margin bottom
        // Buttons sit in one row, spaced by the cancel button's width plus 7; a width of 60 gives
        // x positions 8, 75, 142 and 209.
        int EZButtonWidth = _cancelButton.Width + (ButtonOffset - 1);
        _stopButton.Location        = new Point(EZButtonWidth * 0 + ButtonOffset, buttonTop);
        _authButton.Location        = new Point(EZButtonWidth * 1 + ButtonOffset, buttonTop);
        _stackButton.Location       = new Point(EZButtonWidth * 2 + ButtonOffset, buttonTop);
        _cancelButton.Location      = new Point(EZButtonWidth * 3 + ButtonOffset, buttonTop);

        _delList.Location           = new Point(8, 28);
        // The list fills the area below the header labels, 15 pixels narrower and 80 pixels
        // shorter than the background, leaving room for the button row.
        _delList.Size               = new Size(_backGroundBmp.Size.Width-15, _backGroundBmp.Size.Height-80);
        _delList.ScrollAlwaysVisible = true;

        _descLabel.BorderStyle      = BorderStyle.Fixed3D;
        _descLabel.TextAlign        = ContentAlignment.MiddleCenter;
        _descLabel.Text             = _pEZPump.PumpName;
        _descLabel.Size             = new Size(120, 18);
        _descLabel.Location         = new Point(6, 5);

        _volumeLabel.BorderStyle    = BorderStyle.Fixed3D;
        _volumeLabel.TextAlign      = ContentAlignment.MiddleRight;
        _volumeLabel.Text           = Utils.LoadStr(EZString.EZ_STR_VOLUME);
        _volumeLabel.Size           = new Size(62, 18);
        _volumeLabel.Location       = new Point(127, 5);

        _valueLabel.BorderStyle     = BorderStyle.Fixed3D;
        _valueLabel.TextAlign       = ContentAlignment.MiddleRight;
        _valueLabel.Text            = Utils.LoadStr(EZString.EZ_STR_VALUE);
        _valueLabel.Size            = new Size(65, 18);
        _valueLabel.Location        = new Point(190, 5);

        this.Controls.Add(_cancelButton);
        this.Controls.Add(_authButton);
        this.Controls.Add(_stackButton);
        this.Controls.Add(_stopButton);

        this.Controls.Add(_descLabel);
        this.Controls.Add(_volumeLabel);
        this.Controls.Add(_valueLabel);

        this.Controls.Add(_delList);
        // A selection made inside the list reaches OnDeliverySelected through this subscription,
        // which closes the form.
        _delList.DeliverySelected += new DeliverySelectedHandler(OnDeliverySelected);
        mustdispose=false;
        } finally {
            if (mustdispose) { this.Dispose(true); }
        }
    }
  private static int ButtonOffset = 8;
  private EZButton _cancelButton;
  private EZDelListBox _delList;
  private EZButton _authButton;        
  private EZButton _stackButton;       
  private EZButton _stopButton;
  private Bitmap _backGroundBmp;
  private EZPump _pEZPump;
  private Label _descLabel;
  private Label _volumeLabel;
  private Label _valueLabel;

    public override void Refresh() {
        bool anyCurrentDelivery;
        int cDel;
       IEnumerator enumerator = null;
        byte auth;
        byte stop;
        byte stack;
        EZDelivery pDel;
        EZDelivery thisDel = null;
        pDel = null;

        anyCurrentDelivery = false;
        // Stops at the first delivery in tsInPump, and all three button rules below rely on it.
        enumerator = _pEZPump._deliveries.GetEnumerator();
        while (enumerator.MoveNext()) { thisDel = (EZDelivery)enumerator.Current;
            if (thisDel._deliveryState == (short)ETransactionState.tsInPump) {
                anyCurrentDelivery = true;
                break;
                }
            }

        // Authorise is enabled while CALLING or LOCKEDBYOTHER, and while AUTHORISED in preset popup
        // mode only (where DoPopup opens the keypad), when no delivery is current; when STOPPED
        // always.
        if (( _pEZPump.PumpState!=(short)TPumpState.CALLING || anyCurrentDelivery)   &&
            ( _pEZPump.PumpState!=(short)TPumpState.LOCKEDBYOTHER || anyCurrentDelivery)   &&
            ( _pEZPump.PumpState!=(short)TPumpState.AUTHORISED || anyCurrentDelivery || _pEZPump.PopupMode!=EZPump.VPopupMode.POPUP_PRESET) &&
            ( _pEZPump.PumpState!=(short)TPumpState.STOPPED)) {
            auth = 0;
            } else {
            auth = 1;
            }
        _authButton.Enabled = auth!=0;

        // Stop is enabled while LOCKEDBYOTHER, AUTHORISED, CALLING, STARTING, DELIVERING or BUSY,
        // and while STOPPED only with a hose in use.
        if (( _pEZPump.PumpState!=(short)TPumpState.LOCKEDBYOTHER)      &&
            ( _pEZPump.PumpState!=(short)TPumpState.AUTHORISED)      &&
            ( _pEZPump.PumpState!=(short)TPumpState.CALLING)      &&
            ((_pEZPump.PumpState!=(short)TPumpState.STOPPED) || (_pEZPump.CurHoseID == -1))  &&
            ( _pEZPump.PumpState!=(short)TPumpState.STARTING)      &&
            ( _pEZPump.PumpState!=(short)TPumpState.DELIVERING)      &&
            ( _pEZPump.PumpState!=(short)TPumpState.BUSY)) {
            stop = 0;
            } else {
            stop = 1;
            }
        _stopButton.Enabled = stop!=0;

        // Stack is enabled only with a delivery in the pump and a stack mode of 2 or 3.
        if (anyCurrentDelivery && (_pEZPump.StackMode == 2 ||
                                   _pEZPump.StackMode == 3)) {
            stack = 1;
            } else {
            stack = 0;
            }
        _stackButton.Enabled = stack!=0;

        // BeginUpdate and EndUpdate hold off redrawing while the list is cleared and refilled.
        _delList.BeginUpdate();
        _delList.Items.Clear();
        // Items are added from the end of the pump's collection back to the start, so its last
        // delivery becomes row 01.
        for (cDel = (_pEZPump._deliveries.Count-1); cDel>=0; cDel--) {
            pDel = (EZDelivery)_pEZPump._deliveries[cDel];
            _delList.Items.Add(pDel);
            }
        _delList.EndUpdate();
        // The first row is preselected so Enter picks it at once; with no deliveries nothing is
        // selected.
        if (_delList.Items.Count>0) {
            _delList.SelectedIndex = 0;
            }
        _delList.Focus();
        }

    private EZDelivery _selectedDelivery;
    public EZDelivery SelectedDelivery {
        get {
            return _selectedDelivery;
            }
        }

    public void OnDeliverySelected(EZDelivery pDel) {
        _selectedDelivery = pDel;
        // Setting DialogResult on a form shown modally closes it; the caller then reads
        // SelectedDelivery.
        DialogResult = DialogResult.OK;
        }

    /** POPUP OVERRIDES **/
    protected override void OnPaint(PaintEventArgs e) {
        if (!this.Visible) { return; }
        // Each paint resets the client area to the background bitmap's size before drawing it at
        // the origin.
        this.ClientSize = _backGroundBmp.Size;
        e.Graphics.DrawImage(_backGroundBmp, 0, 0);
        }

    protected override void OnActivated(EventArgs e) {
        // Focusing the list on activation sends Enter and digit keys to its selection handling.
        _delList.Focus();
        base.OnActivated (e);
        }

}

}
