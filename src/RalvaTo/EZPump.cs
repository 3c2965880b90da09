/*
 * Shows one pump as an 80x80 Windows Forms control and forwards the user's commands on that pump
 * to an attached EZClient. Each command wrapper sends the pump's _ID to the client and returns the
 * client's code, or the not-connected code when no client is attached. Assigning EZClient or ID
 * calls LoadProperties, which registers the control with the client and fills the cached fields
 * from the server. After that, the client pushes updates through StatusEventSink and
 * DeliveryEventSink, which update the cached state, keep the _deliveries list, choose what to
 * repaint and raise the public events. OnPaint draws only from those cached fields and the list.
 * OnClick and DoPopup turn clicks into authorise, stop, preset or delivery-selected actions.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace RalvaTo
{
	/// <summary>
	/// Summary description for EZPump.
	/// </summary>
	[ToolboxBitmap(typeof(EZPump))]
	public class EZPump: System.Windows.Forms.Control
	{
		#region Enums
		/// <summary>
		/// OnClick returns at once for POPUP_NEVER and acts directly for POPUP_SOMETIMES in some
		/// states. POPUP_ALWAYS and POPUP_PRESET go straight to DoPopup, and only POPUP_PRESET
		/// opens the extra preset dialog there.
		/// </summary>
		public enum VPopupMode: int
		{
			/// <summary>Never popup.</summary>
			POPUP_NEVER		= 1,
			/// <summary>Pop up only if the pums has transactions in it's stack</summary>
			POPUP_SOMETIMES	= 2,
			/// <summary>As far as possible - always</summary>
			POPUP_ALWAYS	= 3,
			/// <summary>Show it is possible select if the moneyflow is prepaid, preset or direct authorize</summary>
			POPUP_PRESET	= 4
		};
		#endregion //Enums

		#region Events
		/// <summary>
		/// This is the narrowest status event. StatusEventSink raises it last, after StatusEventEx2
		/// and StatusEventEx, with the hose number cast to short.
		/// </summary>
		public event StatusEventHandler StatusEvent;
		protected void raise_StatusEvent(EZPump  Sender, short State, short ReservedFor, int ReservedBy, int HoseID,
										short HoseNumber, int GradeID, string GradeName, string ShortGradeName, short PriceLevel,
										double Price, double Volume, double Value, short StackSize)
		{
			// The delegate is copied to a local first, so a handler that unsubscribes between the
			// null check and the call cannot cause a null reference.
			StatusEventHandler handler = StatusEvent;
			if(handler != null)
			{
				handler(	Sender, State, ReservedFor, ReservedBy, HoseID, HoseNumber, GradeID, GradeName, ShortGradeName, PriceLevel, Price, Volume, Value, StackSize);
			}
		}

		/// <summary>
		/// Adds the hose physical number, grade number, tag, attendant and card-client details to
		/// the StatusEvent data. StatusEventSink raises it second.
		/// </summary>
		public event StatusEventExHandler StatusEventEx;
		protected void raise_StatusEventEx(EZPump  Sender, short State, short ReservedFor, int ReservedBy, int HoseID,
									int HoseNumber, int HosePhysicalNumber, int GradeID, int GradeNumber, string GradeName, string ShortGradeName,
									short PriceLevel, double Price, double Volume, double Value, short StackSize,
									long Tag, int AttendantID, int AttendantNumber, string AttendantName, long AttendantTag,
									int CardClientID, int CardClientNumber, string CardClientName, long CardClientTag
									)
		{
			StatusEventExHandler handler = StatusEventEx;
			if(handler != null)
			{
				handler(	Sender, State, ReservedFor, ReservedBy, HoseID, HoseNumber, HosePhysicalNumber, GradeID, GradeNumber, GradeName, ShortGradeName, 
							PriceLevel, Price, Volume, Value, StackSize, Tag, AttendantID, AttendantNumber, AttendantName, AttendantTag, 
							CardClientID, CardClientNumber, CardClientName, CardClientTag
				);
			}
		}

		/// <summary>
		/// Carries the StatusEventEx data plus the current and peak flow rates. StatusEventSink
		/// raises it first.
		/// </summary>
		public event StatusEventEx2Handler StatusEventEx2;
		protected void raise_StatusEventEx2(EZPump  Sender, short State, short ReservedFor, int ReservedBy, int HoseID,
									int HoseNumber, int HosePhysicalNumber, int GradeID, int GradeNumber, string GradeName, string ShortGradeName,
									short PriceLevel, double Price, double Volume, double Value, short StackSize,
									long Tag, int AttendantID, int AttendantNumber, string AttendantName, long AttendantTag,
									int CardClientID, int CardClientNumber, string CardClientName, long CardClientTag,
									double CurFlowRate, double PeakFlowRate
									)
		{
			StatusEventEx2Handler handler = StatusEventEx2;
			if(handler != null)
			{
				handler(	Sender, State, ReservedFor, ReservedBy, HoseID, HoseNumber, HosePhysicalNumber, GradeID, GradeNumber, GradeName, ShortGradeName, 
							PriceLevel, Price, Volume, Value, StackSize, Tag, AttendantID, AttendantNumber, AttendantName, AttendantTag, 
							CardClientID, CardClientNumber, CardClientName, CardClientTag, CurFlowRate, PeakFlowRate
						);
			}
		}

		/// <summary>
		/// DeliveryEventSink raises this for every delivery update, after DeliveryEventEx3 and
		/// DeliveryEventEx, whatever the totals hold.
		/// </summary>
		public event PumpDeliveryEventHandler DeliveryEvent;
		protected void raise_DeliveryEvent( EZPump	Sender,  int DeliveryID, int HoseID, short HoseNumber, int GradeID, string GradeName, string ShortGradeName,
										short PriceLevel, double Price, double Volume, double Value, short DeliveryState, short DeliveryType, 
										int LockedBy, int ReservedBy, int Age, DateTime CompletedDT, int AttendantID                    )
		{
			PumpDeliveryEventHandler handler = DeliveryEvent;
			if(handler != null)
			{
				handler(	Sender, DeliveryID, HoseID, HoseNumber, GradeID, GradeName, ShortGradeName, PriceLevel, Price, Volume, 
							Value, DeliveryState, DeliveryType, LockedBy, ReservedBy, Age, CompletedDT, AttendantID
						);
			}
		}

		/// <summary>
		/// Raised only when NewVolumeETot is not negative. It carries the new electronic totals and
		/// the tag.
		/// </summary>
		public event PumpDeliveryEventExHandler DeliveryEventEx;
		protected void raise_DeliveryEventEx(	EZPump Sender, int DeliveryID, int HoseID, short HoseNumber, int GradeID,
										string GradeName, string ShortGradeName, short PriceLevel, double Price, double Volume, 
										double Value, short DeliveryState, short DeliveryType, int LockedBy, int ReservedBy, 
										int Age, DateTime CompletedDT, int AttendantID, double VolumeETot, double Volume2Etot, 
										double ValueETot, long Tag
									    )
		{
			PumpDeliveryEventExHandler handler = DeliveryEventEx;
			if(handler != null)
			{
				handler(	Sender, DeliveryID, HoseID, HoseNumber, GradeID, GradeName, ShortGradeName, PriceLevel, Price, Volume, 
							Value, DeliveryState, DeliveryType, LockedBy, ReservedBy, Age, CompletedDT, AttendantID, VolumeETot,
							Volume2Etot, ValueETot, Tag
						);
			}
		}

		/// <summary>
		/// This is the widest delivery event, raised only when OldVolumeETot is not negative. It
		/// carries pump, tank and grade-code details, the old and new totals and the duration.
		/// </summary>
		public event PumpDeliveryEventEx3Handler DeliveryEventEx3;
		protected void raise_DeliveryEventEx3(EZPump  Sender, int DeliveryID, int HoseID, int HoseNumber, int HosePhysicalNumber, int PumpID, int PumpNumber,
										string PumpName, int TankID, int TankNumber, string TankName, int GradeID, int GradeNumber, string GradeName,
										string GradeShortName, string GradeCode, short DeliveryState, short DeliveryType, double Volume, short PriceLevel,
										double Price, double Value, double Volume2, DateTime CompletedDT, int LockedBy, int ReservedBy,
										int AttendantID, int Age, DateTime ClearedDT, double OldVolumeETot, double OldVolume2ETot, double OldValueETot,
										double NewVolumeETot, double NewVolume2ETot, double NewValueETot, long Tag, int Duration, int AttendantNumber,
										string AttendantName, long AttendantTag, int CardClientID, int CardClientNumber, string CardClientName, long CardClientTag
									)
		{
			PumpDeliveryEventEx3Handler handler = DeliveryEventEx3;
			if(handler != null)
			{
				handler(	Sender, DeliveryID, HoseID, HoseNumber, HosePhysicalNumber, PumpID, PumpNumber, PumpName, TankID, TankNumber,
							TankName, GradeID, GradeNumber, GradeName, GradeShortName, GradeCode, DeliveryState, DeliveryType, Volume,
							PriceLevel, Price, Value, Volume2, CompletedDT, LockedBy, ReservedBy, AttendantID, Age,
							ClearedDT, OldVolumeETot, OldVolume2ETot, OldValueETot, NewVolumeETot, NewVolume2ETot, NewValueETot, Tag, Duration,
							AttendantNumber, AttendantName, AttendantTag, CardClientID, CardClientNumber, CardClientName, CardClientTag
						);
			}

		}

		/// <summary>
		/// Not raised by the sinks. OnClick and DoPopup raise it when the user picks a delivery,
		/// using the values stored in the local EZDelivery.
		/// </summary>
		public event DeliverySelectedEventHandler DeliverySelectedEvent;
		protected void raise_DeliverySelectedEvent( EZPump Sender, int DeliveryID, int HoseID, short HoseNumber, int GradeID,
										string GradeName, string ShortGradeName, short PriceLevel, double Price, double Volume,
										double Value, short DeliveryState, short DeliveryType, int LockedBy, int ReservedBy, 
										int Age, DateTime CompletedDT, int AttendantID                                   )
		{
			DeliverySelectedEventHandler handler = DeliverySelectedEvent;
			if(handler != null)
			{
				handler(	Sender, DeliveryID, HoseID, HoseNumber, GradeID, GradeName, ShortGradeName, PriceLevel, Price, Volume,
							Value, DeliveryState, DeliveryType, LockedBy, ReservedBy, Age, CompletedDT, AttendantID
						);
			}
		}
		#endregion

		#region Data members
		// General pump properties
		private int			_ID;
		/// <summary>
		/// A value of 0 means the pump's properties are not loaded yet. StatusEventSink calls
		/// LoadProperties when it sees 0, and the ID setter resets it to 0 to force a fresh query.
		/// </summary>
		private int			_number;
		private string		_name;
		private short		_physicalNumber;
		private short		_side;
		private short		_address;
		private short		_priceLevel1;
		private short		_priceLevel2;
		private short		_type;
		private int			_portID;
		private short		_authMode;
		private short		_stackMode;
		private short		_prepayAllowed;
		private short		_preauthAllowed;

		// "Current" or Most Recent Sales Record properties
		private TPumpState		_state;
		/// <summary>
		/// Together with _state, this chooses the reservation icon that OnPaint draws whenever the
		/// state has no icon of its own.
		/// </summary>
		private TPumpReserve	_reservedFor;
		private int				_reservedBy;
		private int				_curHoseID;
		private short			_curHose;
		private short			_curHosePhysicalNumber;
		private string			_curGradeName;
		private int				_curGradeNumber;
		private string			_curShortGradeName;
		private int				_curGradeID;
		private short			_curPriceLevel;
		private double			_curPrice;
		private double			_curVolume;
		private double			_curValue;
		private double			_curFlowRate;
		private double			_peakFlowRate;
		/// <summary>
		/// Stored as the server reports it. The stack icon in OnPaint instead counts tsClosedEx
		/// entries in _deliveries.
		/// </summary>
		private short			_stackSize;
		private long			_tag;
		private int  _attendantID;
		private int	 _attendantNumber;
		private string _attendantName;
		private long _attendantTag;
		private int _cardClientID;
		private int  _cardClientNumber;
		private string _cardClientName;
		private long _cardClientTag;

		/// <summary>
		/// FormatToDecimals maps each of these to a decimal count, which DoubleToString uses when
		/// building the text for the price, volume and value rows.
		/// </summary>
		private TDisplayFormat _priceDspFormat;
		private TDisplayFormat _volumeDspFormat;
		private TDisplayFormat _valueDspFormat;
		
		/// <summary>
		/// Loaded once in InitializeControl and reused on every paint. OnPaint chooses among them
		/// and never disposes them.
		/// </summary>
		private System.Drawing.Bitmap _pumpBMP;
		private System.Drawing.Bitmap _pumpOfflineBMP;
		private System.Drawing.Bitmap _stack0BMP;
		private System.Drawing.Bitmap _stack1BMP;
		private System.Drawing.Bitmap _stack2BMP;
		private System.Drawing.Bitmap _stack3BMP;
		private System.Drawing.Bitmap _stack4BMP;
		private System.Drawing.Bitmap _stack5BMP;
		private System.Drawing.Bitmap _lockedBMP;
		private System.Drawing.Bitmap _callingBMP;
		private System.Drawing.Bitmap _stoppedBMP;
		private System.Drawing.Bitmap _error1BMP;
		private System.Drawing.Bitmap _error2BMP;
		private System.Drawing.Bitmap _prepayBMP;
		private System.Drawing.Bitmap _prepayLockedBMP;
		private System.Drawing.Bitmap _prepayTimeoutBMP;
		private System.Drawing.Bitmap _preauthBMP;
		private System.Drawing.Bitmap _preauthLockedBMP;
		private System.Drawing.Bitmap _nozzleInBMP;
		private System.Drawing.Bitmap _nozzleOutBMP;
		private System.Drawing.Bitmap _nozzleLeftOutBMP;
		private System.Drawing.Bitmap _noNozzleBMP;
		
		private System.Drawing.Font	_textFontLG;
		private System.Drawing.Font	_textFontSM;
		private System.Drawing.Font	_numberFont;
		private System.Drawing.Font	_valuesFont;

		/// <summary>
		/// Holds EZDelivery objects. DeliveryEventSink keeps only deliveries in the tsInPump or
		/// tsClosedEx state here, and StatusEventSink clears the list when the pump goes OFFLINE.
		/// </summary>
		public ArrayList _deliveries;	// of local delivery objects
		private	EZClient	_EZClient;
		
		/// <summary>
		/// Draws the pump number in red instead of white. The IsCurrentPump setter repaints only
		/// when the value changes.
		/// </summary>
		private bool		_isCurrent;
		/// <summary>
		/// Created on the first DoPopup call and reused for every later popup on this pump.
		/// </summary>
		private EZPopup		_pPopup;
		/// <summary>
		/// The blink phase of the calling icon. OnTimer flips it on each tick and OnPaint draws the
		/// calling bitmap only while it is true.
		/// </summary>
		private bool		_callingOn;

		private System.Drawing.StringFormat _drawFormat;

		/// <summary>
		/// Created in InitializeControl but not started there. CheckForCallingState sets a 1000 ms
		/// interval and starts it when the pump enters CALLING.
		/// </summary>
		private System.Windows.Forms.Timer _callingTimer;

		private bool _beepEnabled;

        System.Windows.Forms.ToolTip _toolTip;
		private VPopupMode _popupMode;
		/// <summary>
		/// Read on each click, so a change takes effect at the next OnClick without any reset.
		/// </summary>
		public		EZPump.VPopupMode PopupMode 
		{
			get
			{
				return _popupMode;
			}
			set
			{
				_popupMode = value;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Both constructors call this last, after the fields are set. If it throws, the
		/// constructor disposes the control and rethrows.
		/// </summary>
		private void InitializeControl()
		{
			// DoubleBuffer with AllPaintingInWmPaint paints through an off-screen buffer and skips
			// the separate background erase, which stops flicker from the frequent Invalidate
			// calls. ResizeRedraw repaints the whole control on resize.
			SetStyle(ControlStyles.ResizeRedraw			,true);
			SetStyle(ControlStyles.StandardClick		,true);
			SetStyle(ControlStyles.UserPaint			,true);
			SetStyle(ControlStyles.DoubleBuffer			,true);
			SetStyle(ControlStyles.AllPaintingInWmPaint	,true);

			_deliveries = new ArrayList();

			// The Bitmap(Type, string) constructor loads each image from a resource embedded in
			// the assembly, in the namespace of EZPump. A missing resource throws here, which
			// triggers the Dispose and rethrow in the constructor.
			_pumpBMP		= new Bitmap( typeof(EZPump), "Pump.bmp" );
			_pumpOfflineBMP = new Bitmap( typeof(EZPump), "PumpOffline.bmp" );
			_stack0BMP		= new Bitmap( typeof(EZPump), "Stack0.bmp" );
			_stack1BMP		= new Bitmap( typeof(EZPump), "Stack1.bmp" );
			_stack2BMP		= new Bitmap( typeof(EZPump), "Stack2.bmp" );
			_stack3BMP		= new Bitmap( typeof(EZPump), "Stack3.bmp" );
			_stack4BMP		= new Bitmap( typeof(EZPump), "Stack4.bmp" );
			_stack5BMP		= new Bitmap( typeof(EZPump), "Stack5.bmp" );
			_lockedBMP		= new Bitmap( typeof(EZPump), "Locked.bmp" );
			_callingBMP		= new Bitmap( typeof(EZPump), "Calling.bmp" );
			_stoppedBMP		= new Bitmap( typeof(EZPump), "Stopped.bmp" );
			_error1BMP		= new Bitmap( typeof(EZPump), "error1.bmp" );
			_error2BMP		= new Bitmap( typeof(EZPump), "error2.bmp" );
			_prepayBMP		= new Bitmap( typeof(EZPump), "Prepay.bmp" );

			_prepayLockedBMP	= new Bitmap( typeof(EZPump), "PrepayLocked.bmp" );
			_prepayTimeoutBMP	= new Bitmap( typeof(EZPump), "PrepayTimeout.bmp" );
			_preauthBMP			= new Bitmap( typeof(EZPump), "Preauth.bmp" );
			_preauthLockedBMP	= new Bitmap( typeof(EZPump), "PreauthLocked.bmp" );
			_nozzleInBMP		= new Bitmap( typeof(EZPump), "NozzleIn.bmp" );
			_nozzleOutBMP		= new Bitmap( typeof(EZPump), "NozzleOut.bmp" );
			_nozzleLeftOutBMP	= new Bitmap( typeof(EZPump), "NozzleLeftOut.bmp" );
			_noNozzleBMP		= new Bitmap( typeof(EZPump), "NoNozzle.bmp" );

			// Sizes are in pixels, so the text keeps fitting the fixed 80x80 layout regardless of
			// the display's DPI.
			_numberFont		= new System.Drawing.Font( "Arial", 16, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
			_valuesFont		= new System.Drawing.Font( "Arial", 13, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
			_textFontLG		= new System.Drawing.Font( "Arial", 11, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
			_textFontSM		= new System.Drawing.Font( "Arial", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
			_drawFormat		= new System.Drawing.StringFormat();

			// Make transparent with ColorKey 128,0,128
			System.Drawing.Color ColorKey = System.Drawing.Color.FromArgb(128, 0,128);
			_pumpBMP.MakeTransparent(ColorKey);
			_pumpOfflineBMP.MakeTransparent(ColorKey);
			_stack0BMP.MakeTransparent(ColorKey);
			_stack1BMP.MakeTransparent(ColorKey);
			_stack2BMP.MakeTransparent(ColorKey);
			_stack3BMP.MakeTransparent(ColorKey);
			_stack4BMP.MakeTransparent(ColorKey);
			_stack5BMP.MakeTransparent(ColorKey);
			_lockedBMP.MakeTransparent(ColorKey);
			_callingBMP.MakeTransparent(ColorKey);
			_stoppedBMP.MakeTransparent(ColorKey);
			_error1BMP.MakeTransparent(ColorKey);
			_error2BMP.MakeTransparent(ColorKey);
			_prepayBMP.MakeTransparent(ColorKey);

			_prepayLockedBMP.MakeTransparent(ColorKey);
			_prepayTimeoutBMP.MakeTransparent(ColorKey);
			_preauthBMP.MakeTransparent(ColorKey);
			_preauthLockedBMP.MakeTransparent(ColorKey);
			_nozzleInBMP.MakeTransparent(ColorKey);
			_nozzleOutBMP.MakeTransparent(ColorKey);
			_nozzleLeftOutBMP.MakeTransparent(ColorKey);
			_noNozzleBMP.MakeTransparent(ColorKey);


			// NoWrap keeps each value on one line, and NoClip lets text run past its layout
			// rectangle rather than being cut off.
			_drawFormat.FormatFlags	= System.Drawing.StringFormatFlags.NoWrap | System.Drawing.StringFormatFlags.NoClip;

			// OnPaint also forces an 80x80 client size on every paint, so the layout rectangles
			// there always assume this size.
			Size = new Size(80,80);

			// The tooltip shows after 500 ms and stays for 10 seconds. Its text is rebuilt on each
			// StatusEventSink call.
			_toolTip = new System.Windows.Forms.ToolTip();
			_toolTip.AutoPopDelay	= 10000;
			_toolTip.InitialDelay	= 500;
			_toolTip.ReshowDelay	= 500;
			_toolTip.ShowAlways		= true;

			// Calling timer
			_callingTimer = new System.Windows.Forms.Timer();
			// Hooked up once here. Start and Stop are then driven only by CheckForCallingState and
			// by OnTimer itself.
			_callingTimer.Tick += new System.EventHandler(this.OnTimer);

		}

		/// <summary>
		/// While the pump is CALLING, each tick optionally beeps, flips the blink phase and
		/// repaints, so at the 1000 ms interval the icon toggles once per second. On any other
		/// state the timer stops itself, which also covers updates that never called
		/// CheckForCallingState.
		/// </summary>
		private void OnTimer(object sender, System.EventArgs e)
		{
			if(_state == TPumpState.CALLING)
			{
				// Module1.MessageBeep is called only when BeepEnabled is true, here and in the
				// other two places that beep.
				if(_beepEnabled) Module1.MessageBeep(0xFFFFFFFF);
				_callingOn = !_callingOn;
				Invalidate();
			}
			else
			{
				_callingTimer.Stop();
			}
		}
		#endregion

		#region Overloaded methods

		/// <summary>
		/// OnPaint controls response to paint message. 
		/// This method is called when the main window is created and in 
		/// response to invalidated areas within the UserControl.
		/// </summary>
		///
		/// <param name="e">PaintEventArgs contain graphics context information.</param>
		protected override void OnPaint(PaintEventArgs e) 
		{
			// Painting is skipped while hidden. Each region below is drawn only if it meets
			// e.ClipRectangle, so the partial Invalidate calls in the sinks redraw only the rows
			// they cover.
			if(!Visible) return;

			int stackedCount;
			string numberString = null;
			Bitmap bmp = null;
			System.Drawing.SolidBrush Brush = null;
			Bitmap nozzleBmp = null;
			Bitmap stackBmp = null;
			string priceString = null;

			RectangleF SizeRect;

			RectangleF pumpRect, gradeRect, priceRect, volumeRect, valueRect;
			RectangleF stackRect, numberRect;
			RectangleF nozzleRect, stateRect;

			float leftMargin, topMargin;

			EZDelivery delivery;
			System.Collections.IEnumerator enumerator = null;

			delivery = null;
			stackedCount = 0;

			System.Drawing.Font drawFont = null;

			// Forcing 80x80 here keeps the fixed offsets below correct. With a 61-wide pump area,
			// nozzleRect starts at x 62 and is 80-61-1 = 18 wide.
			ClientSize = new Size(80,80);

			SizeRect = ClientRectangle;

			Brush = new SolidBrush( System.Drawing.Color.FromArgb(255,255,255) );

			// The worked layout for 80x80 is: number (3,1,25,17), stack strip (29,0,51,10) and
			// nozzle (62,11,18,69).
			pumpRect = new RectangleF( SizeRect.Left, SizeRect.Top, 61, SizeRect.Height );

			numberRect = new RectangleF(	pumpRect.Left + 3, pumpRect.Top+1, 25, 17 );
			stackRect = new RectangleF( pumpRect.Left + 29, pumpRect.Top, SizeRect.Width - 29, 10 );
			nozzleRect = new RectangleF( pumpRect.Right+1, stackRect.Bottom+1, SizeRect.Width - pumpRect.Width - 1, SizeRect.Height - stackRect.Height-1 );

			// The text rows are measured up from the bottom (80): volume at y 18, value at y 30
			// and price at y 42, each 58 wide and 15 high. The state icon starts at y 45, and the
			// grade label sits at y 63.
			volumeRect = new RectangleF( pumpRect.Left, pumpRect.Bottom-62, pumpRect.Width-3, 15 );
			valueRect = new RectangleF( pumpRect.Left, pumpRect.Bottom-50, pumpRect.Width-3, 15 );
			priceRect = new RectangleF( pumpRect.Left, pumpRect.Bottom-38, pumpRect.Width-3, 15 );
			stateRect = new RectangleF( pumpRect.Left + 9, pumpRect.Bottom-35, pumpRect.Width-15, 35 );
			gradeRect = new RectangleF( pumpRect.Left+2, pumpRect.Bottom-17, pumpRect.Width-1, 17);

			// Main image
			if(pumpRect.IntersectsWith(e.ClipRectangle))
			{
				// The offline bitmap is used only for OFFLINE. Every other state, including
				// REMOVED, draws the normal pump image.
				if(_state == TPumpState.OFFLINE) bmp = _pumpOfflineBMP;
				else bmp = _pumpBMP;
				e.Graphics.DrawImage( bmp, pumpRect.Left, pumpRect.Top);
			}

			// Pump number
			if(numberRect.IntersectsWith(e.ClipRectangle) && (_number > 0) )
			{
				// The "00" format pads single digits, so 7 shows as "07". Numbers of 0 or below
				// are not drawn, which hides the number until properties are loaded.
				numberString = _number.ToString("00");
				if(_isCurrent)
				{
					Brush.Color = System.Drawing.Color.FromArgb(192,0,0);
				}
				else
				{
					Brush.Color = System.Drawing.Color.FromArgb(255,255,255);
				}
				_drawFormat.Alignment = StringAlignment.Center;
				e.Graphics.DrawString(numberString, _numberFont, Brush, numberRect, _drawFormat);
			}

			// Selected delivery
			// For signalling - if a delivery is selected - show other data
			double volume, price, value;
			// This pump info.
			volume = _curVolume;
			price = _curPrice;
			value = _curValue;
			priceString = _curShortGradeName;
			// By default the pump's own current values are shown in green. priceString holds the
			// short grade name that is drawn in the grade label.
			Brush.Color = System.Drawing.Color.FromArgb(0,128,0);
			// Only the first tsInPump delivery in the list replaces the pump values and colour.
			// The break below stops at it, even if several are in the pump.
			enumerator = _deliveries.GetEnumerator();
			while(enumerator.MoveNext())
			{
				delivery = (EZDelivery) enumerator.Current;
				if(delivery._deliveryState == (short)ETransactionState.tsInPump)
				{
					value		= delivery._value;
					volume		= delivery._volume;
					price		= delivery._price;
					priceString	= delivery._shortGradeName;

					// Colour priority is: locked (_lockedBy not -1) gives light grey, then a
					// negative value or TimedOut gives red, and otherwise black. A locked delivery
					// with a negative value therefore still shows grey.
					if(delivery._lockedBy != -1)
					{
						// LIGHT GREY if locked
						Brush.Color = System.Drawing.Color.FromArgb(192,192,192);
					}
					// RED if the prepaid has timed out
					else if( value < 0 || delivery.TimedOut() == true )
					{
						Brush.Color = System.Drawing.Color.FromArgb(192,0,0);
					}
					// BLACK if  normal delivery without red line @ side
					else
					{
						Brush.Color = System.Drawing.Color.FromArgb(0,0,0);
					}
					break;
				}
			}

			// Volume
			if(volumeRect.IntersectsWith(e.ClipRectangle) && volume != 0)
			{
				// A zero volume or value leaves its row blank. The price row below is drawn only
				// for prices above zero, so negative prices are hidden too.
				_drawFormat.Alignment = StringAlignment.Far;
				e.Graphics.DrawString(DoubleToString(volume,"F",7,_volumeDspFormat),_valuesFont,Brush,volumeRect,_drawFormat);
			}

			// Value
			if(valueRect.IntersectsWith(e.ClipRectangle) && value != 0)
			{
				_drawFormat.Alignment = StringAlignment.Far;
				e.Graphics.DrawString(DoubleToString(value,"C",7,_valueDspFormat),_valuesFont,Brush,valueRect,_drawFormat);
			}

			// Price
			if(priceRect.IntersectsWith(e.ClipRectangle) && price > 0)
			{
				string unitSuffix;
				_drawFormat.Alignment = StringAlignment.Far;
				// The suffix follows the current Windows region's metric setting, not the pump's
				// configuration. For example, a price of 1.459 with a three-decimal format shows
				// as the currency text followed by "/L" in a metric region.
				if (System.Globalization.RegionInfo.CurrentRegion.IsMetric == true) unitSuffix = "/L";
				else unitSuffix = "/G";
				e.Graphics.DrawString(DoubleToString(price,"C",5,_priceDspFormat) + unitSuffix,_valuesFont,Brush,priceRect,_drawFormat);
			}

			// Nozzle
			if(nozzleRect.IntersectsWith(e.ClipRectangle))
			{
				nozzleBmp = null;
				// Hose 0 always shows the nozzle hung up. Otherwise DELIVERING shows no nozzle,
				// CANCEL_PREPAID shows the nozzle left out, and any other state shows it lifted.
				if(_curHose == 0)
				{
					nozzleBmp = _nozzleInBMP;
				}
				else
				{
					if(_state == TPumpState.DELIVERING)
					{
						nozzleBmp = _noNozzleBMP;
					}
					else if(_state == TPumpState.CANCEL_PREPAID)
					{
						nozzleBmp = _nozzleLeftOutBMP;
					}
					else
					{
						nozzleBmp = _nozzleOutBMP;
					}
				}
				e.Graphics.DrawImage( nozzleBmp, nozzleRect.Left, nozzleRect.Top);
			}

			// Count stacked records
			if(stackRect.IntersectsWith(e.ClipRectangle))
			{
				// The count includes only tsClosedEx entries, so in-pump deliveries do not add to
				// the stack icon.
				stackedCount = 0;
				enumerator = _deliveries.GetEnumerator();
				while(enumerator.MoveNext())
				{
					delivery = (EZDelivery) enumerator.Current;
					if(delivery._deliveryState == (short)ETransactionState.tsClosedEx)
						stackedCount++;
				}

				// The count picks the icon directly for 0 to 4 stacked deliveries. Five or more
				// all share the Stack5 image.
				switch(stackedCount)
				{
					case 4	: stackBmp = _stack4BMP; break;
					case 3	: stackBmp = _stack3BMP; break;
					case 2	: stackBmp = _stack2BMP; break;
					case 1	: stackBmp = _stack1BMP; break;
					case 0	: stackBmp = _stack0BMP; break;
					default	: stackBmp = _stack5BMP; break;
				}
				e.Graphics.DrawImage( stackBmp, stackRect.Left, stackRect.Top);
			}

			// Price level and grade of hose
			if(gradeRect.IntersectsWith(e.ClipRectangle) && priceString != null && priceString.Length > 0)
			{
				System.Drawing.SizeF drawSize;
				// The label is white and centred. The _drawFormat alignment is reset before every
				// draw because the same StringFormat is shared by all the rows.
				Brush.Color = System.Drawing.Color.FromArgb(255,255,255);
				_drawFormat.Alignment = StringAlignment.Center;
				drawFont = _textFontLG;
				// The small font is used when the large-font text is wider than gradeRect (60 px).
				// Even then the text is not wrapped or clipped, because of NoWrap and NoClip.
				drawSize = e.Graphics.MeasureString(priceString, drawFont );
				if(drawSize.Width > gradeRect.Width)
					drawFont = _textFontSM;
				e.Graphics.DrawString(priceString, drawFont, Brush, gradeRect, _drawFormat);
				drawFont = null;
			}

			// Pump state image
			if(stateRect.IntersectsWith(e.ClipRectangle))
			{
				bmp = null;
				topMargin = stateRect.Top;
				leftMargin = stateRect.Left;

				// State-specific icons take priority. Only states without their own icon fall
				// through to the reservation icon, and then to the locked icon.
				switch(_state)
				{
					case TPumpState.REMOVED:
					case TPumpState.ERROR1:
					case TPumpState.POWERFAILURE:
						bmp = _error1BMP;
						break;
					case TPumpState.CALLING:
						// While calling, the icon appears only on the phase where _callingOn is
						// true, which makes it blink as OnTimer flips it.
						if(_callingOn == true)
							bmp = _callingBMP;
						break;
					case TPumpState.STOPPED:
					case TPumpState.UNAVAILABLE:
						bmp = _stoppedBMP;
						break;
					case TPumpState.PREPAID_WAIT:
						bmp = _prepayTimeoutBMP;
						break;
					case TPumpState.ERROR2:
						bmp = _error2BMP;
						break;
					default:
						// Show pump reserved icon
						switch(_reservedFor)
						{
							case TPumpReserve.PREPAYPUMP: bmp = _prepayLockedBMP; break;
							// The forecourt prepay and preauth icons are drawn 12 px lower than
							// the others within stateRect.
							case TPumpReserve.FCPREPAYPUMP: bmp = _prepayBMP; topMargin+=12; break;
							case TPumpReserve.PREAUTHPUMP:
							case TPumpReserve.PREAUTH: bmp = _preauthLockedBMP; break;
							case TPumpReserve.FCPREAUTHPUMP:
							case TPumpReserve.FORECOURT_PREAUTH: bmp = _preauthBMP; topMargin+=12; break;
							default:
								// This case is reached only when the state has no icon of its own
								// and no listed reservation applies.
								if(_state == TPumpState.LOCKEDBYOTHER)
									bmp = _lockedBMP;
								break;
						}
						break;
				}

				if(bmp != null)
					e.Graphics.DrawImage( bmp, leftMargin, topMargin);
			}
			// Only the brush is created per paint. The fonts, bitmaps and _drawFormat are fields
			// that live for the life of the control.
			Brush.Dispose();
		}
		#endregion

		#region Overloaded event methods
		/// <summary>
		/// OnClick makes this the current pump and, depending on the popup mode,
		/// acts on the pump directly or shows the popup.
		/// </summary>
		///
		/// <param name="e">Event arguments.</param>
		protected override void OnClick(System.EventArgs e) 
		{
			// base.OnClick runs first, so Click subscribers are notified even in POPUP_NEVER mode.
			EZDelivery delivery = null;
			base.OnClick(e);

			// In POPUP_NEVER a click neither selects the pump nor changes it.
			if(_popupMode == EZPump.VPopupMode.POPUP_NEVER)
			{
				return;
			}

			// Make this the current pump
			if(IsCurrentPump == false)
			{
				// The pump is made current through the client by its ID. The setter here is not
				// called directly. Without a client, nothing is selected.
				if(this._EZClient != null)
				{
					this._EZClient.CurrentPump = this._ID;
				}
			}

			// Any (touchscreen) clicks on the pump will cause the popup or something else to happen.
			if( _popupMode == EZPump.VPopupMode.POPUP_SOMETIMES )
			{
				// With an empty delivery list, POPUP_SOMETIMES maps the state to one command and
				// returns. A state not listed here falls through to the popup.
				if(_deliveries.Count == 0)
				{
					if(_state == TPumpState.CALLING)
					{
						Authorise();
						return;
					}
					if(_state == TPumpState.STOPPED)
					{
						ReAuthorise();
						return;
					}
					if(_state == TPumpState.STARTING || _state == TPumpState.DELIVERING || _state == TPumpState.BUSY || _state == TPumpState.CANCEL_AUTH)
					{
						TempStop();
						return;
					}
					if(_state == TPumpState.AUTHORISED)
					{
						// Cancelling the authorisation is tried first. If the server answers that
						// the pump is not authorised, a temporary stop is sent instead.
						if(CancelAuthorise() == (int)eServerCodes.er_PUMP_NOT_AUTHORISED)
							TempStop();
						return;
					}
					if(_state == TPumpState.LOCKEDBYOTHER)
					{
						Authorise();
						return;
					}
				}
				else if( _deliveries.Count == 1 )
				{
					// With exactly one delivery in these states, the click selects it. The
					// delivery is raised only if it is tsInPump; a stacked one falls through to
					// the popup, as do two or more deliveries.
					if(	_state == TPumpState.ERROR1 ||
						_state == TPumpState.ERROR2 ||
						_state == TPumpState.LOCKEDBYOTHER ||
						_state == TPumpState.AUTHORISED ||
						_state == TPumpState.UNAVAILABLE)
					{
						System.Collections.IEnumerator enumerator = null;
						// Send notification

						enumerator = _deliveries.GetEnumerator();
						while(enumerator.MoveNext())
						{
							delivery = (EZDelivery) enumerator.Current;
							if(delivery._deliveryState == (short)ETransactionState.tsInPump)
							{
								raise_DeliverySelectedEvent(this, delivery._deliveryID, delivery._hoseID, delivery._hoseNumber,
											delivery._gradeID, delivery._gradeName,delivery._shortGradeName,delivery._priceLevel,
											delivery._price, delivery._volume, delivery._value, delivery._deliveryState,
											delivery._deliveryType, delivery._lockedBy, delivery._reservedBy, delivery.Age,
											delivery._completedDT, delivery._attendantID);
								return;
							}
						}
					}
				}
			}
			// else fall through to show popup

			// Load the popup form and show it
			DoPopup();
		}
		#endregion

		#region Native Methods
		/// <summary>
		/// Formats d with Format plus the decimals of f, then shrinks the text to Width characters.
		/// It removes spaces first, then group separators, then one currency symbol, and finally
		/// keeps only the rightmost Width characters. For example, 1234.5 with "C", width 7 and two
		/// decimals in a "$" and "," culture gives "$1,234.50" (9 characters), then "$1234.50" (8),
		/// then "1234.50" (7).
		/// </summary>
		public String DoubleToString(double d, string Format, short Width, TDisplayFormat f)
		{
			string Buf = null;
			int i;
			string currencySymbol;
			string groupSeparator = null;

			currencySymbol = null;

			// With no decimals there is no decimal point, so one less character is allowed. With
			// "F" and width 7, 0 decimals gives at most 6 characters.
			short Dec = (short)(this.FormatToDecimals(f));
			if (Dec <= 0)
				Width--;
			// Formatting uses the current culture, and the separators below come from the same
			// culture, so the removals match what ToString produced.
			Buf = d.ToString(Format + Dec.ToString());
			i = -1;
			// Each pass removes the first space only. The loop stops once the text fits or no
			// spaces are left.
			while (Buf.Length > Width)
			{
				i = Buf.IndexOf(' ');
				if (i < 0)
					break;
					
				Buf = Buf.Remove(i, 1);
			}
			// The currency group separator is used even for "F" text, which contains no group
			// separators, so this pass changes nothing there.
			groupSeparator = System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator;
			while (Buf.Length > Width)
			{
			    i = Buf.IndexOf(groupSeparator );
				if (i < 0)
					break;

				Buf = Buf.Remove(i, groupSeparator.Length);
			}
			// At most one currency symbol is removed, and only if the text is still too long.
			currencySymbol = System.Globalization.NumberFormatInfo.CurrentInfo.CurrencySymbol;
			if (Buf.Length > Width)
			{
			   i = Buf.IndexOf(currencySymbol );
				if (i >= 0)
					Buf = Buf.Remove(i, currencySymbol.Length);
			}
			// Cutting from the left drops the leading characters. For example, "12345.678" at
			// width 7 becomes "345.678".
			if (Buf.Length > Width)
				Buf = Buf.Substring(Buf.Length - Width, Width);

			return Buf;
		}

		/// <summary>
		/// Shows the modal popup and turns its result into commands on this pump. OK selects a
		/// delivery, Yes authorises or presets, No stops or cancels, and Retry stacks the current
		/// delivery. Any other result does nothing. It always returns 0, and the command results
		/// are discarded.
		/// </summary>
		public int DoPopup()
		{
			EZDelivery delivery = null;
			DialogResult choice;
			EZPresetPopup preForm = null;

			delivery = null;

			// The popup is created lazily and kept. Refresh runs before each ShowDialog so the
			// reused form shows current data.
			if( _pPopup == null )
				_pPopup = new EZPopup( this );

			_pPopup.Refresh();

			switch( choice = _pPopup.ShowDialog( this ) )
			{
				case DialogResult.OK:
					delivery = _pPopup.SelectedDelivery;
					// The selection is raised only if it is still in _deliveries, because
					// DeliveryEventSink may have removed it while the dialog was open. A null
					// selection also fails this check.
					if (_deliveries.IndexOf(delivery) >= 0)
					{
						raise_DeliverySelectedEvent(this, delivery._deliveryID, delivery._hoseID, delivery._hoseNumber,
										delivery._gradeID, delivery._gradeName,delivery._shortGradeName,delivery._priceLevel,
										delivery._price, delivery._volume, delivery._value, delivery._deliveryState,
										delivery._deliveryType, delivery._lockedBy, delivery._reservedBy, delivery.Age,
										delivery._completedDT, delivery._attendantID);
					}
					break;
				case DialogResult.Yes:
					// Yes authorises only from AUTHORISED, LOCKEDBYOTHER or CALLING, and from
					// STOPPED it re-authorises. In any other state it does nothing.
					if(_state == TPumpState.AUTHORISED ||
						_state == TPumpState.LOCKEDBYOTHER ||
						_state == TPumpState.CALLING )
					{
						if( _popupMode == EZPump.VPopupMode.POPUP_PRESET )
						{
							preForm = new EZPresetPopup( this );

							switch( preForm.ShowDialog( this ) )
							{
								case DialogResult.Yes:
									Authorise();
									break;
								case DialogResult.No:
									// A zero hose mask or zero limit falls back to a value preset
									// of 0.0 with fixed hose and price-level arguments. Otherwise
									// the dialog's limit type, limit and mask are sent.
									if( preForm.HoseMask() == 0 || preForm.Limit() == 0.0 )
									{
										LoadPreset((short)TPresetType.VALUE_PRESET, 0.0, 0xFF, 1);
									}
									else
									{
										LoadPreset((short)((preForm.ValueLimit()?
											TPresetType.VALUE_PRESET:TPresetType.VOLUME_PRESET)),
											preForm.Limit(), preForm.HoseMask(), 1);
									}
									break;
							}
							preForm.Dispose();

						}
						else if(_state != TPumpState.AUTHORISED)
						{
							// Outside preset mode, an already AUTHORISED pump is left alone. Only
							// LOCKEDBYOTHER and CALLING are authorised.
							Authorise();
						}
					}
					else if(_state == TPumpState.STOPPED)
						ReAuthorise();
					break;
				// On a stopped pump, No ends the delivery. Otherwise it cancels the authorisation,
				// falling back to a temporary stop when the server reports the pump was not
				// authorised.
				case DialogResult.No:
					if(_state == TPumpState.STOPPED)
						TerminateDelivery();
					else if( CancelAuthorise() == (int)eServerCodes.er_PUMP_NOT_AUTHORISED )
						TempStop();
					break;
				case DialogResult.Retry:
					// Retry stacks the current delivery whatever the pump state, and the result
					// code is not checked.
					StackCurrentDelivery();
					break;
			};
			return 0;
		}

		/// <summary>
		/// Formats 23, 103 and UVOL1 give 3 decimals, formats 22, 102 and UVALUE1 give 2, and
		/// formats 21, UVOL2 and 101 give 1.
		/// </summary>
		public int FormatToDecimals( TDisplayFormat f )
		{
			int decimals;

			switch(f)
			{
			case TDisplayFormat.DISP_FORMAT_23:
			case TDisplayFormat.DISP_FORMAT_103:
			case TDisplayFormat.DISP_FORMAT_UVOL1:	decimals = 3; break;
			case TDisplayFormat.DISP_FORMAT_22:
			case TDisplayFormat.DISP_FORMAT_102:
			case TDisplayFormat.DISP_FORMAT_UVALUE1:	decimals = 2; break;
			case TDisplayFormat.DISP_FORMAT_21:
			case TDisplayFormat.DISP_FORMAT_UVOL2:
			case TDisplayFormat.DISP_FORMAT_101:		decimals = 1; break;
			// Any other value, including unknown ones cast from server shorts, gives 0 decimals.
			default:									decimals = 0; break;
			}
			return decimals;
		}

		#endregion

		#region Constructors
		/// <summary>
		/// Builds a pump from values already known to the caller. No EZClient is attached, so
		/// nothing is queried until EZClient is assigned.
		/// </summary>
		public EZPump( int PumpID,
						short PumpNumber,
						short State, short ReservedFor, int ReservedBy, int HoseID,
						short HoseNumber, int GradeID, string GradeName, string ShortGradeName,
						short PriceLevel, double Price, double Volume, double Value,
						short StackSize, string PumpName,
						short PhysicalNumber, short Side, short Address,
						short PriceLevel1, short PriceLevel2, short Type, int PortID,
						short AuthMode, short StackMode, short PrepayAllowed, short PreauthAllowed,
						short PriceFormat, short ValueFormat, short VolumeFormat )
		{
			_ID						= PumpID;
			_number					= PumpNumber;
			_name					= PumpName;
			_physicalNumber			= PhysicalNumber;
			_side					= Side;
			_address				= Address;
			_priceLevel1			= PriceLevel1;
			_priceLevel2			= PriceLevel2;
			_type					= Type;
			_portID					= PortID;
			_authMode				= AuthMode;
			_stackMode				= StackMode;
			_prepayAllowed			= PrepayAllowed;
			_preauthAllowed			= PreauthAllowed;

			// "Current" or Most Recent Sales Record properties
			_state					= (TPumpState) State;
			_reservedFor			= (TPumpReserve) ReservedFor;
			_reservedBy				= ReservedBy;
			_curHoseID				= HoseID;
			_curHose				= HoseNumber;
			_curGradeID				= GradeID;
			_curGradeName			= GradeName;
			_curShortGradeName		= ShortGradeName;
			_curPriceLevel			= PriceLevel;
			_curPrice				= Price;
			_curVolume				= Volume;
			_curValue				= Value;
			_stackSize				= StackSize;

			// -1 IDs and tags mean none, and StatusEventSink leaves these fields out of the
			// tooltip when they are -1.
			_tag					= -1;
			_attendantID			= -1;
			_attendantNumber		= 0;
			_attendantName			= "";
			_attendantTag			= -1;
			_cardClientID			= -1;
			_cardClientNumber		= 0;
			_cardClientName			= "";
			_cardClientTag			= -1;

			_priceDspFormat			= (TDisplayFormat)PriceFormat;
			_volumeDspFormat		= (TDisplayFormat)VolumeFormat;
			_valueDspFormat			= (TDisplayFormat)ValueFormat;
		
			_EZClient				= null;

			_isCurrent				= false;

			_pPopup					= null;

			_callingOn				= true;
			_beepEnabled			= false;

			_popupMode				= EZPump.VPopupMode.POPUP_NEVER;
			// A failure while loading bitmaps or fonts disposes the half-built control before
			// rethrowing, so its window and resources are not left behind.
			try
			{
				InitializeControl();
			}
			catch
			{
				Dispose();
				throw;
			}
		}

		/// <summary>
		/// Used by the Forms designer and plain construction. _ID -1 and state REMOVED stay in
		/// place until ID and EZClient are assigned, and LoadProperties then fills the rest.
		/// </summary>
		public EZPump()
		{			
			// Make up until we get it from the EZServer
			_ID						= -1;
			_number					= 0;
			_physicalNumber			= 0;
			_side					= 0;
			_address				= 0;
			_priceLevel1			= 0;
			_priceLevel2			= 0;
			_type					= 0;
			_portID					= -1;
			_authMode				= 0;
			_stackMode				= 0;
			_prepayAllowed			= 0;
			_preauthAllowed			= 0;

			// "Current" or Most Recent Sales Record properties
			_state					= TPumpState.REMOVED;
			// Fields not set here, such as the names and tags, keep the default values of their
			// types until LoadProperties or a status update sets them.
			_reservedFor			= 0;
			_reservedBy				= -1;
			_curHoseID				= -1;
			_curHose				= 0;
			_curGradeID				= -1;
			_curPriceLevel			= 1;
			_curPrice				= 0;
			_curVolume				= 0;
			_curValue				= 0;
			_stackSize				= 0;

			_attendantID			= -1;
			_priceDspFormat			= TDisplayFormat.DISP_FORMAT_23;
			_volumeDspFormat		= TDisplayFormat.DISP_FORMAT_UVOL1;
			_valueDspFormat			= TDisplayFormat.DISP_FORMAT_UVALUE1;
		
			_EZClient				= null;

			_isCurrent				= false;

			_pPopup					= null;

			_callingOn				= true;
			_beepEnabled			= false;

			_popupMode				= EZPump.VPopupMode.POPUP_NEVER;
			
			try
			{
				InitializeControl();
			}
			catch
			{
				Dispose();
				throw;
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Reading the ID has no side effects. Writing a new one triggers LoadProperties, as the
		/// setter's comment describes.
		/// </summary>
		public int ID 
		{
			set
			{
				// Setting the same ID again does nothing. Setting -1 unregisters from the client
				// first, and then LoadProperties, seeing -1, resets everything to the OFFLINE
				// defaults. The old number is dropped so a new pump is queried, not taken as
				// loaded.
				if(_ID != value)
				{
					if(value == -1)
					{
						if(_EZClient != null)
						{
							_EZClient.RemoveEZPump(this);
						}
					}
					_ID = value;
					_number = 0;
					LoadProperties();
				}
			}
			get
			{
				return _ID;
			}
		}

		/// <summary>
		/// Must be called before _state is overwritten, because it compares the incoming state with
		/// the cached one. Entering CALLING beeps, starts the 1 s blink timer and shows the icon at
		/// once. Any non-CALLING state stops the timer. Passing the current _state never starts it.
		/// </summary>
		public void CheckForCallingState(UInt16 State)
		{
			if((State == (UInt16)TPumpState.CALLING) && (_state != TPumpState.CALLING) )
			{
				if(_beepEnabled) Module1.MessageBeep(0xFFFFFFFF);
				// The interval is set on every entry into CALLING, since InitializeControl leaves
				// the timer at its default.
				_callingTimer.Interval = 1000;
				_callingTimer.Start();
				_callingOn = true;
			}
			else if(State != (UInt16)TPumpState.CALLING)
			{
				_callingTimer.Stop();
			}
		}

		/// <summary>
		/// Needs both a client and an ID other than -1. If the pump is already loaded, it only
		/// refreshes the calling timer and repaints. Otherwise it queries the properties, then the
		/// status, and both must return 0. Any missing precondition or non-zero result resets every
		/// cached field to the OFFLINE defaults.
		/// </summary>
		public void LoadProperties()
		{
			int curHosePhysicalNumber = 0;
			int curHoseNumber = 0;
			int physicalNumber = 0;
			short priceFormat;
			short valueFormat;
			short volumeFormat;

			priceFormat = 0;
			volumeFormat = 0;
			valueFormat = 0;

			if( (_EZClient != null) && (_ID != -1) )
			{
				// Registration with the client happens on every call that has a client and a valid
				// ID, including the cached path below.
				_EZClient.AddEZPump( this );

				// A pump counts as loaded when its number and physical number are at least 1 and
				// its state is above REMOVED. This comparison relies on the numeric order of
				// TPumpState.
				if( ( _number >= 1 ) && ( _physicalNumber >= 1 ) && ( _state > TPumpState.REMOVED ) )
				{
					CheckForCallingState((UInt16)_state);
					Invalidate();
					return;
				}

				// The ref arguments write into the fields directly, so a later failure leaves them
				// partly filled until the reset below overwrites them.
				if( _EZClient.GetPumpProperties( _ID, ref _number, ref _name,
					ref _physicalNumber, ref _side, ref _address, ref _priceLevel1, ref _priceLevel2, ref priceFormat, ref volumeFormat,
					ref valueFormat, ref _type, ref _portID, ref _attendantID,
					ref _authMode, ref _stackMode, ref _prepayAllowed, ref _preauthAllowed) == 0)
				{
					_valueDspFormat	= (TDisplayFormat)valueFormat;
					_volumeDspFormat	= (TDisplayFormat)volumeFormat;
					_priceDspFormat	= (TDisplayFormat)priceFormat;
					_name = _name.Trim();

					short state = 0;
					short reservedFor = 0;

					// The status call also returns a physical number, but it goes into a local
					// that is discarded. _physicalNumber keeps the value from the properties call.
					if( _EZClient.GetPumpStatusEx2( _ID, ref _number, ref _name, 
						ref physicalNumber,
						ref state, ref reservedFor, ref _reservedBy,
						ref _curHoseID, ref curHoseNumber, ref curHosePhysicalNumber,
						ref _curGradeID, ref _curGradeNumber, ref _curGradeName, ref _curShortGradeName,
						ref _curPriceLevel, ref _curPrice,
						ref _curVolume, ref _curValue, ref _stackSize, ref _tag,
						ref _attendantID, ref _attendantNumber, ref _attendantName, ref _attendantTag,
						ref _cardClientID, ref _cardClientNumber, ref _cardClientName, ref _cardClientTag,
						ref  _curFlowRate, ref _peakFlowRate                                  ) == 0 )
					{
						_curHose = (short)curHoseNumber;
						_curHosePhysicalNumber = (short)curHosePhysicalNumber;

						// The calling check runs before _state is assigned, so a pump that is
						// already calling when loaded starts blinking.
						CheckForCallingState((UInt16)state);
						_state = (TPumpState)state;
						_reservedFor = (TPumpReserve)reservedFor;
						_curGradeName = _curGradeName.Trim();
						_curShortGradeName = _curShortGradeName.Trim();
						Invalidate();
						return;
					}
				}
			}

			// This reset does not call CheckForCallingState, so a running blink timer stops at its
			// next tick, when OnTimer sees a non-CALLING state.
			_name						= "";
			_curGradeName				= "";
			_curShortGradeName			= "";
			_number						= 0;
			_physicalNumber				= 0;
			_side						= 0;
			_address					= 0;
			_priceLevel1				= 0;
			_priceLevel2				= 0;
			_type						= 0;
			_portID						= -1;
			_attendantID				= -1;
			_authMode					= 0;
			_stackMode					= 0;
			_prepayAllowed				= 0;
			_preauthAllowed				= 0;
			_state						= TPumpState.OFFLINE;
			_reservedFor				= 0;
			_reservedBy					= -1;
			_curHoseID					= -1;
			_curHose					= 0;
			_curHosePhysicalNumber		= 0;
			_curGradeID					= -1;
			_curGradeName				= "";
			_curShortGradeName			= "";
			_curGradeNumber				= 0;
			_curPriceLevel				= 1;
			_curPrice					= 0;
			_curVolume					= 0;
			_curValue					= 0;
			_stackSize					= 0;
			_isCurrent					= false;
			_priceDspFormat				= TDisplayFormat.DISP_FORMAT_23;
			_volumeDspFormat			= TDisplayFormat.DISP_FORMAT_UVOL1;
			_valueDspFormat				= TDisplayFormat.DISP_FORMAT_UVALUE1;

			_tag						= -1;
			_attendantID				= -1;
			_attendantNumber			= 0;
			_attendantName				= "";
			_attendantTag				= -1;
			_cardClientID				= -1;
			_cardClientNumber			= 0;
			_cardClientName				= "";
			_cardClientTag				= -1;
			_curFlowRate				= 0;
			_peakFlowRate				= 0.0;

			Invalidate();
		}

		/// <summary>
		/// 0 until LoadProperties has read the pump from the server.
		/// </summary>
		public int Number 
		{
			get
			{
				return _number;
			}
		}

		public string PumpName
		{
			get
			{
				return _name;
			}
		}

		public short PhysicalNumber
		{
			get
			{
				return _physicalNumber;
			}
		}

		public short Side
		{
			get
			{
				return _side;
			}
		}

		public short Address
		{
			get
			{
				return _address;
			}
		}

		public short PriceLevel1
		{
			get
			{
				return _priceLevel1;
			}
		}

		public short PriceLevel2
		{
			get
			{
				return _priceLevel2;
			}
		}

		/// <summary>
		/// Returns the raw format code. FormatToDecimals turns it into a decimal count.
		/// </summary>
		public short PriceDspFormat
		{
			get
			{
				return (short)_priceDspFormat;
			}
		}

		public short VolumeDspFormat 
		{
			get
			{
				return (short)_volumeDspFormat;
			}
		}

		public short ValueDspFormat 
		{
			get
			{
				return (short)_valueDspFormat;
			}
		}

		public short PumpType
		{
			get
			{
				return _type;
			}
		}

		public int PortID
		{
			get
			{
				return _portID;
			}
		}

		public int AttendantID
		{
			get
			{
				return _attendantID;
			}
		}

		public long Tag
		{
			get
			{
				return _tag;
			}
		}

		public int AttendantNumber
		{
			get
			{
				return _attendantNumber;
			}
		}

		public string AttendantName
		{
			get
			{
				return _attendantName;
			}
		}

		public long AttendantTag
		{
			get
			{
				return _attendantTag;
			}
		}

		public int CardClientID
		{
			get
			{
				return _cardClientID;
			}
		}

		public int CardClientNumber
		{
			get
			{
				return _cardClientNumber;
			}
		}

		public string CardClientName
		{
			get
			{
				return _cardClientName;
			}
		}

		public long CardClientTag
		{
			get
			{
				return _cardClientTag;
			}
		}

		public short AuthMode
		{
			get
			{
				return _authMode;
			}
		}

		public short StackMode
		{
			get
			{
				return _stackMode;
			}
		}

		public short PrepayAllowed
		{
			get
			{
				return _prepayAllowed;
			}
		}

		public short PreauthAllowed
		{
			get
			{
				return _preauthAllowed;
			}
		}

		/// <summary>
		/// Returns the TPumpState value as a short for callers.
		/// </summary>
		public short PumpState
		{
			get
			{
				return (short)_state;
			}
		}

		public short ReservedFor
		{
			get
			{
				return (short)_reservedFor;
			}
		}

		public int ReservedBy
		{
			get
			{
				return _reservedBy;
			}
		}

		public int CurHoseID
		{
			get 
			{
				return _curHoseID;
			}
		}

		public short CurHoseNumber
		{
			get
			{
				return _curHose;
			}
		}

		public string CurShortGradeName
		{
			get
			{
				return _curShortGradeName;
			}
		}

		public string CurGradeName
		{
			get
			{
				return _curGradeName;
			}
		}
		
		public short CurPriceLevel
		{
			get
			{
				return _curPriceLevel;
			}
		}

		public double CurPrice
		{
			get
			{
				return _curPrice;
			}
		}

		public double CurVolume
		{
			get
			{
				return _curVolume;
			}
		}

		public double CurValue
		{
			get
			{
				return _curValue;
			}
		}

		public double CurFlowRate
		{
			get
			{
				return _curFlowRate;
			}
		}
		
		public double PeakFlowRate
		{
			get
			{
				return _peakFlowRate;
			}
		}

		/// <summary>
		/// The server's figure, which may differ from the stacked count that OnPaint draws from
		/// _deliveries.
		/// </summary>
		public short StackSize
		{
			get
			{
				return _stackSize;
			}
		}

		public int CurGradeID
		{
			get
			{
				return _curGradeID;
			}
		}

		/// <summary>
		/// Like all the wrappers below, this returns the client's code, where 0 means success, or
		/// er_ERR_NET_NOT_CONNECTED without calling anything when no client is attached.
		/// </summary>
		public int GetHosesCount( ref int pCount )
		{
			int err;

			if(_EZClient != null)
			{
				err = _EZClient.GetPumpHosesCount(this._ID, ref pCount );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;

			return err;
		}

		public int GetHoseByNumber( int Number, ref int pID )
		{
			int err;

			if( _EZClient != null )
			{
				err = _EZClient.GetPumpHoseByNumber(this._ID,  Number, ref pID );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;

			return err;
		}

		/// <summary>
		/// Resolves the hose ID by number first and returns that error if it fails. It then reads
		/// the hose summary, where only the grade name is kept. The Number argument is also passed
		/// by ref, so the summary may overwrite it, and the other outputs go into throwaway
		/// variables.
		/// </summary>
		public int GetHoseGrade( int Number, ref string pGradeName )
		{
			int err;
			int HoseID = 0;
			int unusedInt = 0;
			string unusedString = null;
			double unusedDouble = 0;

			if( _EZClient != null )
			{
				err = _EZClient.GetPumpHoseByNumber(this._ID,  Number, ref HoseID );
				if( err != 0 ) return err;
				err = _EZClient.GetHoseSummary(	HoseID, ref Number, ref unusedInt, ref unusedInt, ref unusedInt,
					ref unusedString,
					ref unusedInt, ref unusedInt, ref unusedString, ref unusedInt, ref unusedInt, ref pGradeName,
					ref unusedString, ref unusedString, ref unusedDouble, ref unusedDouble, ref unusedDouble,
					ref unusedDouble );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;

			return err;
		}


		/// <summary>
		/// DelIndex selects a delivery in the server's stack for this pump. It is not a position in
		/// the local _deliveries list.
		/// </summary>
		public int GetDeliveryProperties(	short DelIndex, ref int pID, ref short pType, ref short pState,
											ref int pHoseID, ref short pHoseNum,
											ref int pGradeID, ref string pGradeName, ref string pShortGradeName,
											ref short pPriceLevel, ref double pPrice, ref double pVolume, ref double pValue,
											ref int pLockedBy, ref int pReservedBy, ref int pAge,
											ref DateTime pCompletedDT, ref int pAttendantID )
		{
			int err;

			if( _EZClient != null )
			{
				err = _EZClient.GetPumpDeliveryProperties(	_ID, DelIndex, ref pID, ref pType, ref pState,
															ref pHoseID, ref pHoseNum,
															ref pGradeID, ref pGradeName, ref pShortGradeName,
															ref pPriceLevel, ref pPrice, ref pVolume, ref pValue,
															ref pLockedBy, ref pReservedBy, ref pAge, ref pCompletedDT, ref pAttendantID			);
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;

			return err;
		}

		/// <summary>
		/// Returns the same data as GetDeliveryProperties plus the electronic totals and the tag.
		/// </summary>
		public int GetDeliveryPropertiesEx(	short DelIndex, ref int pID, ref short pType, ref short pState,
											ref int pHoseID, ref short pHoseNum,
											ref int pGradeID, ref string pGradeName, ref string pShortGradeName,
											ref short pPriceLevel, ref double pPrice, ref double pVolume, ref double pValue,
											ref int pLockedBy, ref int pReservedBy, ref int pAge,
											ref DateTime pCompletedDT, ref int pAttendantID,
											ref double pVolumeETot, ref double pVolume2ETot, ref double pValueETot,
											ref long pTag)
		{
			int err;

			if( _EZClient != null )
			{
				err = _EZClient.GetPumpDeliveryPropertiesEx(	_ID, DelIndex, ref pID, ref pType, ref pState,
																ref pHoseID, ref pHoseNum,
																ref pGradeID, ref pGradeName, ref pShortGradeName,
																ref pPriceLevel, ref pPrice, ref pVolume, ref pValue,
																ref pLockedBy, ref pReservedBy, ref pAge, ref pCompletedDT, ref pAttendantID,
																ref pVolumeETot, ref pVolume2ETot, ref pValueETot, ref pTag);
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;

			return err;
		}

		/// <summary>
		/// Only sends the request to the server. Any change in reservation comes back later through
		/// StatusEventSink.
		/// </summary>
		public int PrepayReserve()
		{
			int err;

			if(_EZClient != null)
			{
				err = this._EZClient.PrepayReserve( _ID );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;

			return err;
		}

		public int GetDensity( ref double pDensity )
		{
			int err;

			if(_EZClient != null)
			{
				err = this._EZClient.GetDensity( _ID, ref pDensity );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;
			return err;
		}

		public int EnablePump()
		{
			int err;

			if(_EZClient != null)
			{
				err = this._EZClient.EnablePump( _ID );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;
			return err;
		}

		public int DisablePump()
		{
			int err;

			if(_EZClient != null)
			{
				err = this._EZClient.DisablePump( _ID );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;
			return err;
		}

		public int PrepayCancel()
		{
			int err;

			if(_EZClient != null)
			{
				err = this._EZClient.PrepayCancel( _ID );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;

			return err;
		}
		
		/// <summary>
		/// LimitType, Value, Hose and PriceLevel are passed through unchanged. DoPopup shows the
		/// matching call shape for LoadPreset.
		/// </summary>
		public int PrepayAuthorise(short LimitType, double Value,
									short Hose, short PriceLevel)
		{
			int err;

			if(_EZClient != null)
			{
				err = this._EZClient.PrepayAuthorise( _ID, LimitType, Value, Hose, PriceLevel );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;

			return err;
		}

		public int PreauthReserve()
		{
			int err;

			if(_EZClient != null)
			{
				err = this._EZClient.PreauthReserve( _ID );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;

			return err;
		}

		public int PreauthCancel()
		{
			int err;

			if(_EZClient != null)
			{
				err = this._EZClient.PreauthCancel( _ID );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;

			return err;
		}

		public int PreauthAuthorise(short LimitType, double Value,
									short Hose, short PriceLevel)
		{
			int err;

			if(_EZClient != null)
			{
				err = this._EZClient.PreauthAuthorise( _ID, LimitType, Value, Hose, PriceLevel );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;

			return err;
		}

		/// <summary>
		/// DoPopup calls this with the preset dialog's values and ignores the returned code.
		/// </summary>
		public int LoadPreset(short LimitType, double Value,
									short Hose, short PriceLevel)
		{
			int err;

			if(_EZClient != null)
			{
				err = this._EZClient.LoadPreset( _ID, LimitType, Value, Hose, PriceLevel );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;

			return err;
		}
		
		/// <summary>
		/// Reserves the pump for the terminal identified by TermID and TermHash. PaymentCancel and
		/// PaymentAuthorise take the same pair.
		/// </summary>
		public int PaymentReserve(int TermID, String TermHash)
		{
			int err;

			if(_EZClient != null)
			{
				err = this._EZClient.PaymentReserve( _ID, TermID, TermHash );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;

			return err;
		}

		public int PaymentCancel(int TermID, String TermHash)
		{
			int err;
			if(_EZClient != null)
			{
				err = this._EZClient.PaymentCancel( _ID, TermID, TermHash );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;

			return err;
		}

		/// <summary>
		/// Every argument is forwarded in the same order, after the pump ID, and nothing is checked
		/// locally.
		/// </summary>
		public int PaymentAuthorise(int TermID, String TermHash,
								int AttendantID, long AttendantTag,
								int CardClientID, long CardClientTag,
								short AuthType, long ExtTag,
								short GradeType, short PriceType, short PriceLevel,
								double Price,
								short PresetType, double Value, short Hose,
								double Odometer, double Odometer2,
								String Plate, String ExtTransactionID,
								String DriverID, String AuthorisationID)
		{
			int err;
			if(_EZClient != null)
			{
				err = this._EZClient.PaymentAuthorise( _ID, TermID, TermHash,
								AttendantID, AttendantTag, CardClientID, CardClientTag,
								AuthType, ExtTag, GradeType, PriceType, PriceLevel,
								Price, PresetType, Value, Hose, Odometer,
								Odometer2, Plate, ExtTransactionID, DriverID,
								AuthorisationID);
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;
			return err;
		}

		public int AttendantAuthorise(int AttendantID)
		{
			int err;

			if(_EZClient != null)
			{
				err = this._EZClient.AttendantAuthorise( _ID, AttendantID );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;

			return err;
		}

		/// <summary>
		/// Called by OnClick and DoPopup without checking the result, so failures are not shown to
		/// the user there.
		/// </summary>
		public int Authorise()
		{
			int err;

			if(_EZClient != null)
			{
				err = this._EZClient.Authorise( _ID );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;

			return err;
		}

		/// <summary>
		/// Its return value is compared with er_PUMP_NOT_AUTHORISED by OnClick and DoPopup, which
		/// send a temporary stop when they match.
		/// </summary>
		public int CancelAuthorise()
		{
			int err;

			if(_EZClient != null)
			{
				err = this._EZClient.CancelAuthorise( _ID );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;
			return err;
		}

		public int TempStop()
		{
			int err;

			if(_EZClient != null)
			{
				err = this._EZClient.TempStop( _ID );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;
			return err;
		}

		public int ReAuthorise()
		{
			int err;

			if(_EZClient != null)
			{
				err = this._EZClient.ReAuthorise( _ID );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;
			return err;
		}

		public int TerminateDelivery()
		{
			int err;

			if(_EZClient != null)
			{
				err = this._EZClient.TerminateDelivery( _ID );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;
			return err;
		}

		/// <summary>
		/// Used by the popup's Retry result.
		/// </summary>
		public int StackCurrentDelivery()
		{
			int err;

			if(_EZClient != null)
			{
				err = this._EZClient.StackCurrentDelivery( _ID );
			}
			else
				err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;
			return err;
		}

		/// <summary>
		/// Entry point for status pushes from the client. It loads the pump if needed, chooses a
		/// repaint area from the differences with the cached values, updates the calling timer,
		/// stores the new values, rebuilds the tooltip, clears the deliveries when OFFLINE and
		/// raises the three status events. It always returns 0.
		/// </summary>
		public int StatusEventSink( 
			short State,
			short ReservedFor, 
			int ReservedBy, 
			int HoseID,
			int HoseNumber, 
			int HosePhysicalNumber, 
			int GradeID,
			int GradeNumber,
			string GradeName, 
			string ShortGradeName, 
			short PriceLevel,
			double Price, 
			double Volume, 
			double Value, 
			short StackSize, 
			string PumpName, 
			int PhysicalNumber, 
			short Side,
			short Address, 
			short PriceLevel1, 
			short PriceLevel2, 
			short Type, 
			int PortID, 
			short AuthMode, 
			short StackMode,
			short PrepayAllowed, 
			short PreauthAllowed, 
			short PriceFormat, 
			short ValueFormat,
			short VolumeFormat,
			long Tag,
			int AttendantID,
			int AttendantNumber,
			string AttendantName,
			long AttendantTag,
			int CardClientID,
			int CardClientNumber,
			string CardClientName,
			long CardClientTag,
			double CurFlowRate,
			double PeakFlowRate
		)
		{
			string toolTipText = null;

			// The first status push for an unloaded pump queries the server before the comparison
			// below.
			if(_number == 0)
			{
				LoadProperties();
			}

			// These comparisons must run before the fields are overwritten. A change in state,
			// reservation, grade or stack size repaints everything.
			if(
					(int)_state != State || 
					(int)_reservedFor !=ReservedFor ||
					_curGradeID !=GradeID ||
					_stackSize !=StackSize 
	  			)
			{
				Invalidate();
			}
			else if(_curPrice !=Price)
			{
				// A price change repaints x 6..56 and y 19..56, which covers the volume, value and
				// price rows traced in OnPaint.
				Invalidate(new System.Drawing.Rectangle(6,19,50,37));
			}
			else if(
						_curVolume !=Volume || 
						_curValue !=Value 
		    		)
			{
				// A volume or value change repaints only y 19..44, which holds the volume and
				// value rows.
				Invalidate(new System.Drawing.Rectangle(6,19,50,25));
			}
			
			// Called before _state is assigned, so the comparison inside sees the previous state.
			CheckForCallingState((UInt16)State);

			_state					= (TPumpState)State;
			_reservedFor			= (TPumpReserve)ReservedFor;
			_reservedBy				= ReservedBy;
			_curHoseID				= HoseID;
			_curHose				= (short)HoseNumber;
			_curGradeID				= GradeID;
			// Trim is called on the incoming names, so GradeName and ShortGradeName must not be
			// null.
			_curGradeName			= GradeName.Trim();
			_curShortGradeName		= ShortGradeName.Trim();
			_curPriceLevel			= PriceLevel;
			_curPrice				= Price;
			_curVolume				= Volume;
			_curValue				= Value;

			_tag					= Tag;
			_attendantID			= AttendantID;
			_attendantNumber		= AttendantNumber;
			_attendantName			= AttendantName;
			_attendantTag			= AttendantTag;
			_cardClientID			= CardClientID;
			_cardClientNumber		= CardClientNumber;
			_cardClientName			= CardClientName;
			_cardClientTag			= CardClientTag;
			_stackSize			= StackSize;
			_curFlowRate		= CurFlowRate;
			_peakFlowRate		= PeakFlowRate;

			// The tooltip starts with the pushed PumpName and adds one line per known item. Grade,
			// hose, attendant, card client, tag and flow rate are each skipped when they are
			// empty, zero or -1.
			toolTipText = PumpName;
			if(_curGradeName != "")
			{
				toolTipText += ( "\n" + Module1.fp(8) + "\t ");
				toolTipText += _curGradeName;
			}
			if(HosePhysicalNumber > 0)
			{
				toolTipText += ( "\n" + Module1.fp(11) + "\t ");
				toolTipText += HosePhysicalNumber.ToString();
			}
			if(AttendantID != -1)
			{
				toolTipText += ( "\n" + Module1.fp(9) + "\t ");
				toolTipText += AttendantNumber.ToString();
				toolTipText += " ";
				toolTipText += AttendantName;
				toolTipText += "  [";
				// Tags are shown in hexadecimal, so an AttendantTag of 255 appears as "[FF]".
				toolTipText += AttendantTag.ToString("X");
				toolTipText += "]";
			}
			if(CardClientID != -1)
			{
				toolTipText += ( "\n" + Module1.fp(10) + "\t ");
				toolTipText += CardClientNumber.ToString();
				toolTipText += " ";
				toolTipText += CardClientName;
				toolTipText += "  [";
				toolTipText += CardClientTag.ToString("X");
				toolTipText += "]";
			}
			if(Tag != -1)
			{
				toolTipText += ( "\n" + Module1.fp(12) + "\t[");
				toolTipText += Tag.ToString("X");
				toolTipText += "]";
			}
			if(CurFlowRate > 0.0)
			{
				toolTipText += ( "\n" + Module1.fp(13) + "\t ");
				toolTipText += CurFlowRate.ToString("N2");
			}

            _toolTip.SetToolTip(this, toolTipText);

			// The name and display formats are taken only when PriceFormat is at least 1.
			// Otherwise the earlier values are kept.
			if(PriceFormat >= 1)
			{
				_name						= PumpName;
				_priceDspFormat			= (TDisplayFormat)PriceFormat;
				_valueDspFormat			= (TDisplayFormat)ValueFormat;
				_volumeDspFormat		= (TDisplayFormat)VolumeFormat;
			}

			// Going OFFLINE drops every local delivery, so the stack icon and the delivery colours
			// reset on the next paint.
			if(_state == TPumpState.OFFLINE)
			{
				_deliveries.Clear();
			}

			// raise events
			raise_StatusEventEx2( this,  State, ReservedFor, ReservedBy,  HoseID,
					 HoseNumber, 
					 HosePhysicalNumber, 
					 GradeID,
					 GradeNumber,
					 GradeName, 
					 ShortGradeName, 
					 PriceLevel,
					 Price, 
					 Volume, 
					 Value, 
					 StackSize, 
					 Tag,
					 AttendantID,
					 AttendantNumber,
					 AttendantName,
					 AttendantTag,
					 CardClientID,
					 CardClientNumber,
					 CardClientName,
					 CardClientTag,
					 CurFlowRate,
					 PeakFlowRate
									);

			// Raised after StatusEventEx2 and before StatusEvent, all with the same values
			// narrowed to each signature.
			raise_StatusEventEx( this,  State, ReservedFor, ReservedBy,  HoseID,
					 HoseNumber, 
					 HosePhysicalNumber, 
					 GradeID,
					 GradeNumber,
					 GradeName, 
					 ShortGradeName, 
					 PriceLevel,
					 Price, 
					 Volume, 
					 Value, 
					 StackSize, 
					 Tag,
					 AttendantID,
					 AttendantNumber,
					 AttendantName,
					 AttendantTag,
					 CardClientID,
					 CardClientNumber,
					 CardClientName,
					 CardClientTag
									);

			raise_StatusEvent(this, State, ReservedFor, ReservedBy, HoseID, (short)HoseNumber, GradeID,
							GradeName, ShortGradeName, PriceLevel, Price, Volume, Value, StackSize);
			// Always 0. Nothing above reports a failure to the client.
			return 0;
		}

		/// <summary>
		/// Entry point for delivery pushes. It keeps _deliveries in step, repaints and raises up to
		/// three delivery events, and always returns 0. DeliveryID -1 clears the list. A known ID
		/// is updated while it is tsInPump or tsClosedEx and removed otherwise. An unknown ID is
		/// added only in those two states.
		/// </summary>
		public int DeliveryEventSink(
			int DeliveryID, 
			int HoseID, 
			int HoseNumber, 
			int HosePhysicalNumber, 
			int PumpID,
			int PumpNumber, 
			string PumpName, 
			int TankID, 
			int TankNumber, 
			string TankName,
			int GradeID, 
			int GradeNumber, 
			string GradeName,
			string GradeShortName,
			string GradeCode,
			short DeliveryState, 
			short DeliveryType, 
			double Volume, 
			short PriceLevel, 
			double Price, 
			double Value, 
			double Volume2, 
			DateTime CompletedDT, 
			int LockedBy, 
			int ReservedBy, 
			int AttendantID, 
			int Age, 
			DateTime ClearedDT,
			double OldVolumeETot, 
			double OldVolume2ETot, 
			double OldValueETot, 
			double NewVolumeETot, 
			double NewVolume2ETot, 
			double NewValueETot,
			long Tag, 
			int Duration, 
			int AttendantNumber, 
			string AttendantName,
			long AttendantTag, 
			int CardClientID, 
			int CardClientNumber, 
			string CardClientName,
			long CardClientTag
		)
		{
			EZDelivery delivery;
			short oldState;
			System.Collections.IEnumerator enumerator = null;

			delivery = null;
			// oldState decides the repaint. It stays tsInPump when nothing matches, which causes a
			// full repaint.
			oldState = (short)ETransactionState.tsInPump;

			// Clear first if -1;
			if(DeliveryID == -1 )
			{
				// Clearing the list still repaints the whole control and raises the events with
				// the pushed values.
				_deliveries.Clear();
			}
			else
			{
				// Update existing record if found.
				bool found = false;

				// The search is linear by ID, so IDs are expected to be unique in the list.
				enumerator = _deliveries.GetEnumerator();
				while(enumerator.MoveNext())
				{
					delivery = (EZDelivery) enumerator.Current;
					if( delivery._deliveryID == DeliveryID )
					{
						oldState		= delivery._deliveryState;
						// Only the state, type, lock, reservation and age are refreshed. The
						// amounts keep the values stored when the delivery was added.
						if( DeliveryState == (short)ETransactionState.tsInPump
							|| DeliveryState == (short)ETransactionState.tsClosedEx )
						{
							delivery._deliveryState	= DeliveryState;
							delivery._deliveryType	= DeliveryType;
							delivery._lockedBy		= LockedBy;
							delivery._reservedBy	= ReservedBy;
							delivery.Age			= Age;
						}
						else
						{
							// remove now invalidated.
							_deliveries.Remove(delivery);
						}

						found = true;
						// Leaving right after Remove matters, because calling MoveNext after the
						// ArrayList changed would throw InvalidOperationException.
						break;
					}
				}

				// Else add new delivery if clientstate.
				if( !found )
				{
					// Deliveries pushed in any other state are not stored, but the events below
					// are still raised for them.
					if(DeliveryState == (short)ETransactionState.tsInPump
					|| DeliveryState == (short)ETransactionState.tsClosedEx )
					{
						_deliveries.Add( new EZDelivery( DeliveryID, HoseID, (short)HoseNumber,
							GradeID, GradeName, GradeShortName, 
							PriceLevel,
							Price, Volume, Value, 
							DeliveryState, DeliveryType, 
							LockedBy,  ReservedBy, 
							Age, CompletedDT, AttendantID, OldVolumeETot, OldVolume2ETot, OldValueETot) );

						// A newly added stacked delivery sets oldState to tsClosedEx, so only the
						// stack strip is repainted.
						oldState = DeliveryState;

						// beep if new delivery
						if(DeliveryState == (short)ETransactionState.tsInPump && _beepEnabled)
							Module1.MessageBeep(0xFFFFFFFF);
					}
				}
			}

			// The rectangle (28,0,62,12) covers the stack strip at (29,0,51,10). Every other case
			// repaints the whole control.
			if(oldState == (short)ETransactionState.tsClosedEx)
			{
				Invalidate(new System.Drawing.Rectangle(28,0,62,12));
			}
			else
			{
				Invalidate();
			}

			// A negative OldVolumeETot suppresses DeliveryEventEx3, and a negative NewVolumeETot
			// suppresses DeliveryEventEx. DeliveryEvent is raised in every case.
			if(OldVolumeETot >= 0)
			{
				raise_DeliveryEventEx3( this, DeliveryID, HoseID, HoseNumber, HosePhysicalNumber, 
				PumpID, PumpNumber, PumpName, TankID, TankNumber, TankName,
				GradeID, GradeNumber, GradeName, GradeShortName, GradeCode,
				DeliveryState,  DeliveryType,  Volume,  PriceLevel,  Price,
				Value,  Volume2,  CompletedDT,  LockedBy,   ReservedBy, 
				AttendantID,  Age,  ClearedDT, OldVolumeETot,  OldVolume2ETot, 
				OldValueETot,  NewVolumeETot, NewVolume2ETot, NewValueETot, 
				Tag, Duration,  AttendantNumber,  AttendantName, AttendantTag, 
				CardClientID, CardClientNumber,  CardClientName,  CardClientTag);
			}

			if(NewVolumeETot >= 0)
			{
				raise_DeliveryEventEx( this, DeliveryID, HoseID, (short)HoseNumber,	GradeID, 
					GradeName, GradeShortName, 
					PriceLevel,	Price, Volume, Value, DeliveryState, DeliveryType, 
					LockedBy,  ReservedBy, 
					Age, CompletedDT, AttendantID, NewVolumeETot, NewVolume2ETot, NewValueETot, Tag );
			}

			raise_DeliveryEvent( this, DeliveryID, HoseID, (short)HoseNumber, GradeID, 
								GradeName, GradeShortName, PriceLevel,
								Price, Volume, Value, DeliveryState, DeliveryType, 
								LockedBy,  ReservedBy, Age, CompletedDT, AttendantID );
			return 0;
		}


		/// <summary>
		/// Changing the value repaints the number colour. Setting the same value again does
		/// nothing.
		/// </summary>
		public bool IsCurrentPump
		{
			set
			{
				if(value != _isCurrent)
				{
					_isCurrent = value;
					Invalidate();
				}
			}
			get
			{
				return _isCurrent;
			}
		}

		/// <summary>
		/// Write-only. Assigning a client triggers LoadProperties. Assigning null resets the fields
		/// to the OFFLINE defaults but does not call RemoveEZPump; only setting ID to -1 does that.
		/// </summary>
		public EZClient EZClient
		{
			set
			{
				_EZClient = value;
				LoadProperties();
			}
		}

		/// <summary>
		/// Fills pVersionStr with a fixed string and always returns 0. It does not contact the
		/// client.
		/// </summary>
		public int GetNETVersion( ref string pVersionStr  )
		{
			pVersionStr = "RalvaTo .NET package Version(2,4,0,1:B1) Built(Jan  8 2018 at 10:53:34)";
			return 0;
		}

		/// <summary>
		/// Controls every beep: entering CALLING, each blink tick and each new in-pump delivery.
		/// </summary>
		public bool BeepEnabled
		{
			get
			{
				return _beepEnabled;
			}
			set
			{
				_beepEnabled = value;
			}
		}

		/// <summary>
		/// The client receives the attendant ID first and the pump ID second, unlike the other
		/// wrappers, which pass the pump ID first.
		/// </summary>
		public int AttendantLogon(int ID)
		{
			int err;
			if(_EZClient != null)
			{
				err = this._EZClient.AttendantLogon(ID, this._ID);
			}
			else err = (int)eServerCodes.er_ERR_NET_NOT_CONNECTED;

			return err;
		}
		#endregion

	}// EZPump
} // namespace
