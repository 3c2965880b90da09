using System; 
using System.Drawing; 
using System.Windows.Forms;

namespace RalvaTo
{
	/// <summary>
	/// The three delegate types carry growing sets of arguments. Each extends the previous one with
	/// tank details, and then with state and the alarm mask.
	/// </summary>
	public delegate void TankStatusEventHandler(EZTank sender,
												double GaugeVolume,
												double GaugeTCVolume,
												double GaugeUllage,
												double GaugeTemperature,
												double GaugeLevel,
												double GaugeWaterVolume,
												double GaugeWaterLevel);
	public delegate void TankStatusEventExHandler(EZTank Sender, 
												  double GaugeVolume, 
												  double GaugeTCVolume, 
												  double GaugeUllage, 
												  double GaugeTemperature, 
												  double GaugeLevel, 
												  double GaugeWaterVolume, 
												  double GaugeWaterLevel, 
												  int TankNumber, 
												  string TankName, 
												  int GradeID, 
												  string GradeName,
												  short Type,
												  double Capacity,
												  double Diameter,
												  int GaugeID,
												  short ProbeNo);
	public delegate void TankStatusEventEx2Handler(EZTank Sender, 
												  double GaugeVolume, 
												  double GaugeTCVolume, 
												  double GaugeUllage, 
												  double GaugeTemperature, 
												  double GaugeLevel, 
												  double GaugeWaterVolume, 
												  double GaugeWaterLevel, 
												  int TankNumber, 
												  string TankName, 
												  int GradeID, 
												  string GradeName,
												  short Type,
												  double Capacity,
												  double Diameter,
												  int GaugeID,
												  short ProbeNo,
												  short State,
												  int AlarmsMask);
	/// <summary>
	/// EZTank displays the tank data of a single NCU tank
	/// in a bitmap tank.
	/// </summary>
	[System.Drawing.ToolboxBitmap(typeof(EZTank))]
	public class EZTank : System.Windows.Forms.Control
	{
		// Events
        public event TankStatusEventHandler StatusEvent;
        public event TankStatusEventExHandler StatusEventEx;
        public event TankStatusEventEx2Handler StatusEventEx2;

		/// <summary>
		/// Raise an event with the given properties 
		/// </summary>
		/// <param name="sender">Sending tank</param>
		/// <param name="GaugeVolume">Gauge volume</param>
		/// <param name="GaugeTCVolume">Temperature compensated volume</param>
		/// <param name="GaugeUllage">Ullage</param>
		/// <param name="GaugeTemperature">Temperature</param>
		/// <param name="GaugeLevel">Liquid Level</param>
		/// <param name="GaugeWaterVolume">Water volume</param>
		/// <param name="GaugeWaterLevel">Water level</param>
		protected void raise_StatusEvent(EZTank sender,
			double GaugeVolume,
			double GaugeTCVolume,
			double GaugeUllage,
			double GaugeTemperature,
  			double GaugeLevel,
  			double GaugeWaterVolume,
  			double GaugeWaterLevel)
		{
			
			// When there are no subscribers, nothing is raised.
			if (this.StatusEvent != null) 
				this.StatusEvent  (sender,
									GaugeVolume,
									GaugeTCVolume,
									GaugeUllage,
									GaugeTemperature,
					 				GaugeLevel,
					 				GaugeWaterVolume,
					 				GaugeWaterLevel);
		}
		/// <summary>
		/// Raise an event with the given properties and additional EZTank info
		/// </summary>
		/// <param name="Sender">Sending tank</param>
		/// <param name="GaugeVolume">Gauge volume</param>
		/// <param name="GaugeTCVolume">Temperature compensated volume</param>
		/// <param name="GaugeUllage">Ullage</param>
		/// <param name="GaugeTemperature">Temperature</param>
		/// <param name="GaugeLevel">Liquid Level</param>
		/// <param name="GaugeWaterVolume">Water volume</param>
		/// <param name="GaugeWaterLevel">Water level</param>
		/// <param name="TankNumber">Tank Number</param>
		/// <param name="TankName">Tank Name</param>
		/// <param name="GradeID">Grade used in tank located in tank structure</param>
		/// <param name="GradeName">Grade Name</param>
		/// <param name="Type">Tank Type (1 = UG, 2 = AG)</param>
		/// <param name="Capacity">Tank Capacity</param>
		/// <param name="Diameter">Tank Diameter</param>
		/// <param name="GaugeID">Tank GaugeID</param>
		/// <param name="ProbeNo">Tank ProbeNo</param>
		protected void raise_StatusEventEx(EZTank Sender,
			double GaugeVolume,
			double GaugeTCVolume,
			double GaugeUllage,
			double GaugeTemperature,
			double GaugeLevel,
			double GaugeWaterVolume,
			double GaugeWaterLevel,
			int TankNumber,
			string TankName,
			int GradeID,
			string GradeName,
			short Type,
			double Capacity,
			double Diameter,
			int GaugeID,
			short ProbeNo)
		{
			
			if (this.StatusEventEx != null) 
				this.StatusEventEx (Sender,
									GaugeVolume,
									GaugeTCVolume,
									GaugeUllage,
									GaugeTemperature,
									GaugeLevel,
									GaugeWaterVolume,
									GaugeWaterLevel,
									TankNumber,
									TankName,
									GradeID,
									GradeName,
									Type,
									Capacity,
									Diameter,
									GaugeID,
									ProbeNo);
		}
		/// <summary>
		/// Raise an event with the given properties and additional EZTank info
		/// </summary>
		/// <param name="Sender">Sending tank</param>
		/// <param name="GaugeVolume">Gauge volume</param>
		/// <param name="GaugeTCVolume">Temperature compensated volume</param>
		/// <param name="GaugeUllage">Ullage</param>
		/// <param name="GaugeTemperature">Temperature</param>
		/// <param name="GaugeLevel">Liquid Level</param>
		/// <param name="GaugeWaterVolume">Water volume</param>
		/// <param name="GaugeWaterLevel">Water level</param>
		/// <param name="TankNumber">Tank Number</param>
		/// <param name="TankName">Tank Name</param>
		/// <param name="GradeID">Grade used in tank located in tank structure</param>
		/// <param name="GradeName">Grade Name</param>
		/// <param name="Type">Tank Type (1 = UG, 2 = AG)</param>
		/// <param name="Capacity">Tank Capacity</param>
		/// <param name="Diameter">Tank Diameter</param>
		/// <param name="GaugeID">Tank GaugeID</param>
		/// <param name="ProbeNo">Tank ProbeNo</param>
		/// <param name="State">Tank Status</param>
		/// <param name="AlarmsMask">Alarms Mask</param>
		protected void raise_StatusEventEx2(EZTank Sender,
			double GaugeVolume,
			double GaugeTCVolume,
			double GaugeUllage,
			double GaugeTemperature,
			double GaugeLevel,
			double GaugeWaterVolume,
			double GaugeWaterLevel,
			int TankNumber,
			string TankName,
			int GradeID,
			string GradeName,
			short Type,
			double Capacity,
			double Diameter,
			int GaugeID,
			short ProbeNo,
			short State,
			int AlarmsMask)
		{
			
			if (this.StatusEventEx2 != null) 
				this.StatusEventEx2 (Sender,
									GaugeVolume,
									GaugeTCVolume,
									GaugeUllage,
									GaugeTemperature,
									GaugeLevel,
									GaugeWaterVolume,
									GaugeWaterLevel,
									TankNumber,
									TankName,
									GradeID,
									GradeName,
									Type,
									Capacity,
									Diameter,
									GaugeID,
									ProbeNo,
									State,
									AlarmsMask);
		}

		//
		// Miscellaneous useful variables
		//

        private int		_ID;		// Database record ID

		// These are set in LoadProperties
		private int		_number;		// Physical Tank Number (1-99) 0 = unconfigured
		/// <summary>
		/// The name is empty after a failed or skipped load.
		/// </summary>
		private string	_name;			// Tank Name
		private short	_type;			// Tank Type: 1 = UG, 2 = AG
		private int		_gradeID;		// Record ID of the product which is stored in the tank
		private int		_gradeNumber;	// Grade number
		private string	_gradeName;		// Grade Full Name
		private string	_gradeShortName; // Grade Short Name
		private string	_gradeCode;		// Grade Code
		private double	_capacity;		// Tank Capacity (liters)
		private double	_diameter;		// Tank diameter (meters)
		private double	_theoVolume;	// Theoretical Volume (liters)
		private double	_gaugeVolume;	// Gauge Volume (liters)
		private double	_gaugeTCVolume;	// Temperature Compensated Volume (Liters)
		private double	_gaugeUllage;	// Ullage (meters)
		private double	_gaugeTemperature;// Temperature (Celcius)
		private double	_gaugeLevel;	// Level (meters)
		private double	_gaugeWaterVolume;	// Water Volume (Liters)
		private double	_gaugeWaterLevel;	// Water Level (meters)
		private int		_gaugeID;		// Tank Gauge: -1 -> not specified, 1-255 ID in gauge group
		private short	_probeNo;		// Probe Number -1 -> not specified, 0-15
		/// <summary>
		/// States 0 and 4 are drawn as not responding.
		/// </summary>
		private short	_state;			// Tank Status:	0	-	Offline
										//				1	-	Idle
										//				2	-	Delivery
										//				3	-	Leak Test
										//				4	-	Calibration Test
		private int		_alarmsMask;	// Alarms Mask:	0	-	No Alarms
		
		// Bitmaps
		private System.Drawing.Bitmap	_tankBMP;
		private System.Drawing.Bitmap	_errorBMP;
		private System.Drawing.Bitmap   _risingBMP;
		private System.Drawing.Bitmap   _fallingBMP;
		private System.Drawing.Font		_textFont;
		private System.Drawing.Font		_numberFont;
		private System.Drawing.Font		_valuesFont;
		
	
		private EZClient	_EZClient;	// EZClient control linked to this Control

		// Objects used during painting
		private System.Drawing.StringFormat _drawFormat;

		private bool				_isResponding;
		/// <summary>
		/// Set by StatusEventSink when the last reading lowered the gauge volume.
		/// </summary>
		private bool				_falling;

		private void InitializeControl() 
		{
            // ResizeRedraw repaints the whole control on resize. UserPaint, DoubleBuffer and
            // AllPaintingInWmPaint together draw everything in one buffered paint, which avoids
            // flicker on frequent updates.
            SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw , true);
			SetStyle (System.Windows.Forms.ControlStyles.StandardClick , true);
			SetStyle (System.Windows.Forms.ControlStyles.UserPaint , true);
			SetStyle (System.Windows.Forms.ControlStyles.DoubleBuffer , true);
			SetStyle (System.Windows.Forms.ControlStyles.AllPaintingInWmPaint , true);

			// The bitmaps are embedded resources resolved relative to the namespace of EZTank.
			// Renaming or moving a resource makes this constructor throw.
			_tankBMP	= new Bitmap(typeof(EZTank),"Tank.bmp");
			_errorBMP   = new Bitmap(typeof(EZTank),"error1.bmp");
			_fallingBMP = new Bitmap(typeof(EZTank),"Falling.bmp");
			_risingBMP	= new Bitmap(typeof(EZTank),"Rising.bmp");
			
			// The sizes are in pixels, so the text does not scale with the system font settings.
			_numberFont = new Font ("Arial",16,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Pixel); 
			_valuesFont = new Font ("Arial",13,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Pixel); 
			_textFont	= new Font ("Arial",11,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Pixel);
			
			_drawFormat = new StringFormat();

			// Pixels of this colour in every bitmap become transparent, so the images must use it
			// for their background.
			Color	ColorKey = System.Drawing.Color.FromArgb(128,0,128);
			_tankBMP.MakeTransparent  (ColorKey);
			_errorBMP.MakeTransparent (ColorKey);
			_fallingBMP.MakeTransparent(ColorKey);
			_risingBMP.MakeTransparent(ColorKey);
			
			// Text is neither wrapped nor clipped to its layout rectangle, so long values may draw
			// beyond it.
			_drawFormat.FormatFlags = System.Drawing.StringFormatFlags.NoWrap | System.Drawing.StringFormatFlags.NoClip;

			// The default size that the drawing layout is arranged for.
			this.Size = new System.Drawing.Size (160,160);
		}
		
		/// <summary>
		/// Creates a new tank record with the given parameters.
		/// </summary>
		/// <param name="ID">Database record ID</param>
		/// <param name="Number">Identifier</param>
		/// <param name="Name">Name</param>
		/// <param name="Type">Type</param>
		/// <param name="GradeID">GradeID</param>
		/// <param name="GradeName">Grade Name</param>
		/// <param name="GaugeVolume">Gauge Volume</param>
		/// <param name="GaugeTCVolume">Temperature Compensated Volume</param>
		/// <param name="GaugeUllage">Ullage</param>
		/// <param name="GaugeTemperature">Temperature</param>
		/// <param name="GaugeLevel">Level</param>
		/// <param name="GaugeWaterVolume">Water Volume</param>
		/// <param name="GaugeWaterLevel">Water Level</param>
		/// <param name="Capacity">Tank Capacity</param>
		/// <param name="Diameter">Tank Diameter</param>
		/// <param name="GaugeID">Tank Gauge</param>
		/// <param name="ProbeNo">Tank ProbeNo</param>
		/// <param name="State">Tank Status</param>
		/// <param name="AlarmsMask">Alarms Mask</param>
		public EZTank( int ID,int Number,string Name,short Type,int GradeID,string GradeName,double GaugeVolume,double GaugeTCVolume,double GaugeUllage,double GaugeTemperature,double GaugeLevel,double GaugeWaterVolume,double GaugeWaterLevel,double Capacity,double Diameter,int GaugeID,short ProbeNo,short State, int AlarmsMask)
		{
            _ID                 = ID;
			_number				= Number;
			_name				= Name;
			_type				= Type;
			_gradeID			= GradeID;
			_capacity			= Capacity;
			_diameter			= Diameter;
			_theoVolume			= 0;
			_gaugeVolume		= GaugeVolume;
			_gaugeTCVolume		= GaugeTCVolume;
			_gaugeUllage		= GaugeUllage;
			_gaugeTemperature	= GaugeTemperature;
			_gaugeLevel			= GaugeLevel;
			_gaugeWaterVolume	= GaugeWaterVolume;
			_gaugeWaterLevel	= GaugeWaterLevel;
			_gaugeID			= GaugeID;
			_probeNo			= ProbeNo;
			_state				= State;
			_alarmsMask			= AlarmsMask;
			_EZClient			= null;
			// In this constructor only State 0 counts as not responding. LoadProperties and
			// StatusEventSink also treat state 4 that way.
			_isResponding		= State != 0;
			// InitializeControl loads the bitmaps and fonts. If any of them fails, the partly
			// built control is disposed before the exception is passed on.
			try
			{
				InitializeControl();
			}
			catch
			{
				// Free up any resources that were allocated
				// for this control before there was a failure.
				Dispose(true);
				// The original exception is rethrown with its stack intact.
				throw;
			}	
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public EZTank()
		{
            // The defaults mark the control as unlinked: ID -1 and tank number 0. LoadProperties
            // clears the fields to the same values.
            _ID                 = -1;
			_number				= 0;
			_type				= 0;
			_gradeID			= -1;
			_capacity			= 0.0;
			_diameter			= 0.0;
			_theoVolume			= 0.0;
			_gaugeVolume		= 0.0;
			_gaugeTCVolume		= 0.0;
			_gaugeUllage		= 0.0;
			_gaugeTemperature	= 0.0;
			_gaugeLevel			= 0.0;
			_gaugeWaterVolume	= 0.0;
			_gaugeWaterLevel	= 0.0;
			_gaugeID			= -1;
			_probeNo			= -1;
			_state				= 0;
			_alarmsMask			= 0;
			_EZClient			= null;
			_isResponding		= false;

			try
			{
				InitializeControl();
			}
			catch
			{
				// Free up any resources that were allocated
				// for this control before there was a failure.
				Dispose(true);
				throw;
			}	
		}


		/// <summary>
		/// The Database ID of the tank being represented by this control.
		/// </summary>
		public int ID
		{
			get
			{
				return _ID;
			}
			set 
			{ 
				// Setting the same ID again is ignored, so it does not cause a reload or
				// re-registration.
				if (_ID == value)
					return;

				// Unlinking from the client only happens when the ID is set to -1. The following
				// LoadProperties then clears the fields, because the ID is -1.
				if (value == -1 && _EZClient != null)
				{
					_EZClient.RemoveEZTank(this);
				}
				// The ID must be stored before LoadProperties, which reads _ID to decide whether
				// to query. The old number is dropped so the new tank is queried, not taken as
				// loaded.
				_ID = value ;
				_number = 0;
				LoadProperties();
			}
		}

		/// <summary>
		/// Load the properties from the database.
		/// </summary>
		public void LoadProperties()
		{
			if ((_EZClient != null) && (_ID != -1))
			{
				// The control registers with the client on every load, including reloads triggered
				// by status events.
				_EZClient.AddEZTank(this);
				// A tank that already has a number (1 or more) is treated as loaded, so only a
				// repaint is done and no query is made. Note that a capacity of 0 passes the
				// second test.
				if ((this._number >= 1) && (this._capacity >= 0))
				{
					Invalidate ();
				}
				else
				{
					// A return value of 0 means the client filled every ref field. Any other value
					// falls through to the reset below.
					if (_EZClient.GetTankSummaryEx(_ID,ref _number, 
												 	   ref _name,
                                                       ref _gradeID, 
                                                       ref _gradeNumber,
                                                       ref _gradeName,
                                                       ref _gradeShortName,
                                                       ref _gradeCode,
                                                       ref _type,
                                                       ref _capacity, 
                                                       ref _diameter,
                                                       ref _theoVolume,
                                                       ref _gaugeVolume,
                                                       ref _gaugeTCVolume,
                                                       ref _gaugeUllage,
                                                       ref _gaugeTemperature,
                                                       ref _gaugeLevel,
                                                       ref _gaugeWaterVolume,
                                                       ref _gaugeWaterLevel,
                                                       ref _gaugeID,
                                                       ref _probeNo,
													   ref _state,
													   ref _alarmsMask) == 0)
					{
						// The name is trimmed because the value returned may carry padding.
						_name = _name.Trim();
						// States 0 and 4 both mean the tank is drawn as not responding; every
						// other state counts as responding.
						_isResponding  = (_state != 0) && (_state != 4);
						Invalidate ();
					}
					else
					{
						// On a failed query the control falls back to the unconfigured state
						// (number 0, grade -1). A later status event then triggers another load
						// attempt.
						_name 				= "";
						_number				= 0;
						_gradeID			= -1;
						_type				= 0;
						_capacity			= 0.0;
						_diameter			= 0.0;
						_theoVolume			= 0.0;
						_gaugeVolume		= 0.0;
						_gaugeTCVolume		= 0.0;
						_gaugeUllage		= 0.0;
						_gaugeTemperature	= 0.0;
						_gaugeLevel			= 0.0;
						_gaugeWaterVolume	= 0.0;
						_gaugeWaterLevel	= 0.0;
						_gaugeID			= -1;
						_probeNo			= 0;
						_state				= 0;
						_alarmsMask			= 0;
						_isResponding  		= false;
						Invalidate ();
					}
				}
			}
			else
			{
				// Without a linked client or with ID -1, all tank data is cleared so nothing stale
				// is shown.
				_name = "";
				_number				= 0;
				_gradeID			= -1;
				_type				= 0;
				_capacity			= 0.0;
				_diameter			= 0.0;
				_theoVolume			= 0.0;
				_gaugeVolume		= 0.0;
				_gaugeTCVolume		= 0.0;
				_gaugeUllage		= 0.0;
				_gaugeTemperature	= 0.0;
				_gaugeLevel			= 0.0;
				_gaugeWaterVolume	= 0.0;
				_gaugeWaterLevel	= 0.0;
				_gaugeID			= -1;
				_probeNo			= 0;
				_state				= 0;
				_alarmsMask			= 0;
				_isResponding  		= false;
				Invalidate ();
			}
		}

		/// <summary>
		/// Get the Tank Number of the tank which presently
		/// resides in the database at the Tank ID 
		/// assigned to this control. 
		/// </summary>
		public int Number
		{
			get
			{
				return  _number;
			}
		}

		/// <summary>
		/// Get the Tank Name of the tank which presently
		/// resides in the database at the Tank ID 
		/// assigned to this control. 
		/// </summary>
		public string TankName 
		{
			get 
			{
				return  _name;
			}
		}

		/// <summary>
		/// Get the ID of the grade which presently
		/// resides in the database at the tank ID
		/// assigned to this control
		/// </summary>
		public short GradeID
		{
			get
			{
				// Narrowing the int to short drops the high bits of values outside the short
				// range. The value -1 is kept as -1.
				return (short) _gradeID;
			}
		}
		/// <summary>
		/// Get the Tank Type of the tank which presently
		/// resides in the database at the Tank ID 
		/// assigned to this control. 
		/// </summary>
		public short Type
		{
			get
			{
				return _type;
			}
		}
		/// <summary>
		/// Get the tank capacity of the tank which presently
		/// resides in the database at the Tank ID 
		/// assigned to this control. 
		/// </summary>
		public double Capacity
		{
			get
			{
				return  _capacity;
			}
		}
		/// <summary>
		/// Get the tank diameter of the tank which presently
		/// resides in the database at the Tank ID 
		/// assigned to this control. 
		/// </summary>
		public double Diameter
		{
			get
			{
				return  _diameter;
			}
		}
		/// <summary>
		/// Get the theoretical volume of the tank which presently
		/// resides in the database at the Tank ID 
		/// assigned to this control. 
		/// </summary>
		public double TheoVolume
		{
			get
			{
				return  _theoVolume;
			}
		}
		/// <summary>
		/// Get the guage volume of the tank which presently
		/// resides in the database at the Tank ID 
		/// assigned to this control. 
		/// </summary>
		public double GaugeVolume 
		{
			get 
			{
				return _gaugeVolume;
			}
		}
		/// <summary>
		/// Get the guage temperature-compensated volume of the tank which presently
		/// resides in the database at the Tank ID 
		/// assigned to this control. 
		/// </summary>
		public double GaugeTCVolume 
		{
			get 
			{
				return _gaugeTCVolume;
			}
		}
		/// <summary>
		/// Get the guage ullage of the tank which presently
		/// resides in the database at the Tank ID 
		/// assigned to this control. 
		/// </summary>
		public double GaugeUllage 
		{
			get 
			{
				return _gaugeUllage;
			}
		}
		/// <summary>
		/// Get the guage temperature of the tank which presently
		/// resides in the database at the Tank ID 
		/// assigned to this control. 
		/// </summary>
		public double GaugeTemperature 
		{
			get 
			{
				return _gaugeTemperature;
			}
		}
		/// <summary>
		/// Get the guage level of the tank which presently
		/// resides in the database at the Tank ID 
		/// assigned to this control. 
		/// </summary>
		public double GaugeLevel 
		{
			get
			{
				return _gaugeLevel;
			}
		}
		/// <summary>
		/// Get the guage water volume of the tank which presently
		/// resides in the database at the Tank ID 
		/// assigned to this control. 
		/// </summary>
		public double GaugeWaterVolume 
		{
			get 
			{
				return _gaugeWaterVolume;
			}
		}
		/// <summary>
		/// Get the guage water level of the tank which presently
		/// resides in the database at the Tank ID 
		/// assigned to this control. 
		/// </summary>
		public double GaugeWaterLevel 
		{
			get 
			{
				return _gaugeWaterLevel;
			}
		}
		/// <summary>
		/// Get the tank gauge ID of the tank which presently
		/// resides in the database at the Tank ID 
		/// assigned to this control. 
		/// </summary>
		public short	GaugeID
		{
			get
			{
				// Same narrowing as GradeID. The documented range of -1 to 255 fits in a short.
				return (short) _gaugeID;
			}
		}
		/// <summary>
		/// Get the tank probe NO. of the tank which presently
		/// resides in the database at the Tank ID 
		/// assigned to this control. 
		/// </summary>
		public short ProbeNo
		{
			get
			{
				return  _probeNo;
			}
		}
		/// <summary>
		/// Get the tank status of the tank which presently
		/// resides in the database at the Tank ID 
		/// assigned to this control. 
		/// </summary>
		public short State
		{
			get
			{
				return  _state;
			}
		}

		/// <summary>
		/// Get the tank alarm mask of the tank which presently
		/// resides in the database at the Tank ID 
		/// assigned to this control. 
		/// </summary>
		public int AlarmsMask
		{
			get
			{
				return  _alarmsMask;
			}
		}

		/// <summary>
		/// Signals the control that the tank status has changed - new values are available. 
		/// </summary>
		/// <param name="GaugeVolume">Gauge Volume</param>
		/// <param name="GaugeTCVolume">Temperature Compensated Volume</param>
		/// <param name="GaugeUllage">Ullage</param>
		/// <param name="GaugeTemperature">Temperature</param>
		/// <param name="GaugeLevel">Level</param>
		/// <param name="GaugeWaterVolume">Water Volume</param>
		/// <param name="GaugeWaterLevel">Water Level</param>
		/// <param name="TankNumber">Tank Number</param>
		/// <param name="TankName">Tank Name</param>
		/// <param name="GradeID">Grade used in corresponding tank entry</param>
		/// <param name="GradeName">Tank Grade Name</param>
		/// <param name="Type">Tank Type</param>
		/// <param name="Capacity">Tank Capacity</param>
		/// <param name="Diameter">Tank Diameter</param>
		/// <param name="GaugeID">Tank GaugeID</param>
		/// <param name="ProbeNo">Tank Probe No.</param>
		/// <param name="State">Tank Status</param>
		/// <param name="AlarmsMask">Alarms Mask</param>
		public int StatusEventSink(double GaugeVolume, 
							  double GaugeTCVolume,
							  double GaugeUllage,
							  double GaugeTemperature,
							  double GaugeLevel,
							  double GaugeWaterVolume,
							  double GaugeWaterLevel,
							  int TankNumber,
							  string TankName,
							  int GradeID,
							  string GradeName,
							  short Type,
							  double Capacity,
							  double Diameter,
							  int GaugeID,
							  short ProbeNo,
							  short State,
							  int AlarmsMask)
		{
			bool changed;

			// A tank number of 0 means unconfigured. This retries the full load through the client
			// before the readings are applied, for example when the control was linked before the
			// tank details were available.
			if (_number == 0)
			{
				LoadProperties();
			}

			// Computed before the fields below are overwritten, so it compares the new readings
			// against the previous ones. It includes the responding flag as derived from the new
			// State (0 and 4 count as not responding), so a state change alone also triggers a
			// repaint. Exact double equality is used, so any change in a reading, however small,
			// counts.
			changed =!( (_gaugeVolume == GaugeVolume) &&
					  (_gaugeTCVolume == GaugeTCVolume) &&
					  (_gaugeUllage == GaugeUllage) &&
					  (_gaugeTemperature == GaugeTemperature) &&
					  (_gaugeLevel == GaugeLevel) &&
					  (_gaugeWaterVolume == GaugeWaterVolume) &&
					  (_gaugeWaterLevel == GaugeWaterLevel) &&
					  (_state == State) &&
					  (_alarmsMask == AlarmsMask) &&
					 (_isResponding == ((State != 0) && (State != 4)) ) );


			// Repaint only on a real change. The field updates that follow still happen either
			// way, and the control repaints later with the stored values.
			if (changed)
			{
				Invalidate ();
			}

			_falling = (GaugeVolume < _gaugeVolume);
			_gaugeVolume = GaugeVolume;
			_gaugeTCVolume = GaugeTCVolume;
			_gaugeUllage = GaugeUllage;
			_gaugeTemperature = GaugeTemperature;
			_gaugeLevel = GaugeLevel;
			_gaugeWaterVolume = GaugeWaterVolume;
			_gaugeWaterLevel = GaugeWaterLevel;
			_state = State;
			_alarmsMask = AlarmsMask;
			// Identity fields are taken from the event only when it carries a real tank number. An
			// event with TankNumber 0 updates the readings but keeps the loaded name, grade,
			// capacity and diameter. The responding flag is also updated only in this case.
			if (TankNumber >= 1)
			{
				_number = TankNumber;
				_name = TankName;
				_gradeID = GradeID;
				_gradeName = GradeName;
				_capacity = Capacity;
				_diameter = Diameter;
				_isResponding = (State != 0) && (State != 4);
			}
			// The three events are raised in this order: Ex2 when State is not negative, Ex only
			// for a configured tank number, and the basic event always. Subscribers to several
			// events get them in this sequence.
			if (State >= 0)
			{
				raise_StatusEventEx2 (this,
								  GaugeVolume,
								  GaugeTCVolume,
								  GaugeUllage,
								  GaugeTemperature,
								  GaugeLevel,
								  GaugeWaterVolume,
								  GaugeWaterLevel,
								  TankNumber,
								  TankName,
								  GradeID,
								  GradeName,
								  Type,
								  Capacity,
								  Diameter,
								  GaugeID,
								  ProbeNo,
								  State,
								  AlarmsMask);
			}
			// The Ex event receives the caller's values, not the stored fields. So with TankNumber
			// 0 it is skipped rather than sending a number and name of 0.
			if (TankNumber >= 1)
			{
				raise_StatusEventEx (this,
								  GaugeVolume,
								  GaugeTCVolume,
								  GaugeUllage,
								  GaugeTemperature,
								  GaugeLevel,
								  GaugeWaterVolume,
								  GaugeWaterLevel,
								  TankNumber,
								  TankName,
								  GradeID,
								  GradeName,
								  Type,
								  Capacity,
								  Diameter,
								  GaugeID,
								  ProbeNo);
			}


			raise_StatusEvent(this,
							  GaugeVolume,
							  GaugeTCVolume,
							  GaugeUllage,
							  GaugeTemperature,
							  GaugeLevel,
							  GaugeWaterVolume,
							  GaugeWaterLevel);


			// Always returns 0; the caller cannot learn anything from the result.
			return 0;
		}
		/// <summary>
		/// Draws the 160 by 160 layout: number and name at the top, the tank with its product
		/// filled in proportion to GaugeVolume / Capacity and the water below it, the trend icon at
		/// the top right, then the grade, the gauge volume and the ullage at the bottom. A tank that
		/// does not respond shows the error image instead of its contents.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if(!Visible) return;

			RectangleF numberRect = new RectangleF(2, 2, 30, 18);
			RectangleF nameRect = new RectangleF(32, 4, 126, 16);
			Rectangle tankRect = new Rectangle(30, 22, _tankBMP.Width, _tankBMP.Height);
			RectangleF gradeRect = new RectangleF(0, 133, 160, 13);
			RectangleF volumeRect = new RectangleF(0, 145, 80, 15);
			RectangleF ullageRect = new RectangleF(80, 145, 80, 15);
			SolidBrush brush = new SolidBrush(Color.Black);

			_drawFormat.Alignment = StringAlignment.Near;
			if (_number > 0)
				e.Graphics.DrawString(_number.ToString("00"), _numberFont, brush, numberRect, _drawFormat);
			e.Graphics.DrawString(_name, _textFont, brush, nameRect, _drawFormat);

			if (_isResponding)
			{
				e.Graphics.DrawImage(_tankBMP, tankRect.Left, tankRect.Top);
				// The contents fill the inside of the tank image from its bottom up.
				Rectangle inside = Rectangle.Inflate(tankRect, -4, -4);
				if (_capacity > 0)
				{
					int product = (int)(inside.Height * Math.Min(1.0, Math.Max(0.0, _gaugeVolume / _capacity)));
					int water = (int)(inside.Height * Math.Min(1.0, Math.Max(0.0, _gaugeWaterVolume / _capacity)));
					brush.Color = Color.FromArgb(240, 170, 0);
					e.Graphics.FillRectangle(brush, inside.Left, inside.Bottom - product, inside.Width, product);
					brush.Color = Color.FromArgb(0, 90, 200);
					e.Graphics.FillRectangle(brush, inside.Left, inside.Bottom - water, inside.Width, water);
				}
				if (_state == 2)
					e.Graphics.DrawImage(_risingBMP, 140, 24);
				else if (_falling)
					e.Graphics.DrawImage(_fallingBMP, 140, 24);
			}
			else
			{
				e.Graphics.DrawImage(_errorBMP, tankRect.Left, tankRect.Top);
			}

			brush.Color = Color.Black;
			_drawFormat.Alignment = StringAlignment.Center;
			e.Graphics.DrawString(_gradeName, _textFont, brush, gradeRect, _drawFormat);
			e.Graphics.DrawString(_gaugeVolume.ToString("F0"), _valuesFont, brush, volumeRect, _drawFormat);
			e.Graphics.DrawString(_gaugeUllage.ToString("F0"), _valuesFont, brush, ullageRect, _drawFormat);
			brush.Dispose();
		}

		public EZClient EZClient
		{
			set
			{
					_EZClient = value;
					// Assigning a client reloads at once. Assigning null clears all tank data.
					LoadProperties();
			}
		}
		public int GetNETVersion(ref string pVersionStr)
		{
			pVersionStr = "RalvaTo .NET package Version(2,4,0,1:B1) Built(Jan  8 2018 at 10:53:34)";
			return 0;
		}

	}
}
