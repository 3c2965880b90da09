/*
 * A Windows Forms control that fronts the native client library reached through Module1 and turns
 * its notifications into .NET events. Public wrappers marshal their arguments (strings become
 * BSTRs that are freed after the call, DateTime values go through Module1.ToOADate), call the
 * Module1 function of the same name and mostly pass the result through CheckResult. Logging on
 * gives the native side this control's window handle and WM_USER, so notifications arrive in
 * WndProc, which either calls CheckEvents or treats a closed socket as a lost connection.
 * CheckResult and two WinForms timers share the connection state: a lost connection overwrites
 * every registered pump's status, logs off natively, stops the 5000 ms poll timer and starts the
 * 10000 ms retry timer. OnTimer then repeats the last successful logon with the stored ID, type
 * and server details until it succeeds or ClientLogoff sets the ID to -1, so a ClientLogon or
 * ClientLogonEx must succeed before any reconnection can happen.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Design;


namespace RalvaTo
{
    [ToolboxBitmapAttribute(typeof(EZClient))]
    public partial class EZClient : System.Windows.Forms.Control
    {
        #region Fields
        /// <summary>
        /// Message number given to the native side in every logon call in this class as the
        /// notification message for this control's window. WndProc handles this value itself and
        /// passes every other message on to the base class, so changing it here changes both ends
        /// at once.
        /// </summary>
        private const uint WM_USER = 0x0400;

        /// <summary>
        /// Logo bitmap loaded in InitializeControl from an embedded resource. OnPaint draws it at
        /// the origin and resets the client area to its size on each paint, so the bitmap's size is
        /// also the control's size.
        /// </summary>
        private Bitmap _logoBMP;
        /// <summary>
        /// Pumps registered through AddEZPump and compared by reference, so one object appears at
        /// most once. CurrentPump scans this list to move the IsCurrentPump flag, and CheckResult
        /// scans it to push a fixed status record into every pump when the connection is lost.
        /// Entries are cast to EZPump when read.
        /// </summary>
        private ArrayList _EZPumpsList;
        /// <summary>
        /// Tanks registered through AddEZTank, with the same reference-based duplicate rule as the
        /// pump list; in this class it is only added to and removed from.
        /// </summary>
        private ArrayList _EZTanksList;
        private bool _loggedOn;
        /// <summary>
        /// ID of the current pump; -1 from the constructor until CurrentPump is first set to
        /// another value. The setter compares it with EZPump.ID to find the pump whose flag must be
        /// cleared.
        /// </summary>
        private int _currentPumpID;
        /// <summary>
        /// Client ID of the last successful logon, or -1 before any logon and after ClientLogoff.
        /// OnTimer returns without retrying when it sees -1, which is how a logoff ends the
        /// reconnection cycle.
        /// </summary>
        private int _clientID;
        /// <summary>
        /// Client type stored together with _clientID on a successful logon and handed back to the
        /// native logon by OnTimer; ClientLogoff resets it to 0.
        /// </summary>
        private short _clientType;
        /// <summary>
        /// Server name stored only by a successful ClientLogonEx. While it is null, OnTimer
        /// reconnects with plain ClientLogon; once set, it reconnects with ClientLogonEx and the
        /// stored ports and timeout. ClientLogon does not clear it, so a reconnect after a later
        /// ClientLogon still uses the server saved by an earlier ClientLogonEx.
        /// </summary>
        private string _serverName;
        /// <summary>
        /// Calls port used when OnTimer reconnects through ClientLogonEx; 5123 from the constructor
        /// until a successful ClientLogonEx stores the caller's value. It is kept as short and
        /// reinterpreted as ushort at the native call.
        /// </summary>
        private short _callsPort;
        /// <summary>
        /// Events port, 5124 by default, stored and passed to the native side the same way as
        /// _callsPort.
        /// </summary>
        private short _eventsPort;
        /// <summary>
        /// Call timeout given to the native ClientLogonEx on reconnection; 10000 from the
        /// constructor and replaced by each successful ClientLogonEx.
        /// </summary>
        private int _callTimeout;
        /// <summary>
        /// Retry timer. CheckResult starts it when a lost-connection code appears; OnTimer stops it
        /// on entry and restarts it only after a failed logon, so each tick is exactly one
        /// reconnect attempt.
        /// </summary>
        private System.Windows.Forms.Timer _reLogonTimer;
        /// <summary>
        /// Poll timer, started with a 5000 ms interval after each successful logon. Each tick runs
        /// CheckEvents and a connection test; it is stopped by CheckResult on a lost connection and
        /// by ClientLogoff.
        /// </summary>
        private System.Windows.Forms.Timer _eventTimer;
        /// <summary>
        /// Client type last accepted by SetClientType, which OnTimer sends again after a reconnect.
        /// It starts at 3143 in InitializeControl, and OnTimer treats that starting value as
        /// meaning nothing needs re-sending.
        /// </summary>
        private int _clientEventType;
        #endregion Fields

        #region Delegates
        /// <summary>
        /// Pump status events in four widths, each raised by its own raise_ method. The Ex2 and Ex3
        /// forms widen several numbers from short to int and insert extra fields, so a subscriber
        /// written for one form cannot be attached to another.
        /// </summary>
        public event PumpStatusEventHandler PumpStatusEvent;
        public event PumpStatusEventExHandler PumpStatusEventEx;
        public event PumpStatusEventEx2Handler PumpStatusEventEx2;
        public event PumpStatusEventEx3Handler PumpStatusEventEx3;

        /// <summary>
        /// Delivery events in five widths. The Ex3 and Ex4 forms put the hose fields before the
        /// pump fields and add tank, grade, attendant and card client details.
        /// </summary>
        public event DeliveryEventHandler DeliveryEvent;
        public event DeliveryEventExHandler DeliveryEventEx;
        public event DeliveryEventEx2Handler DeliveryEventEx2;
        public event DeliveryEventEx3Handler DeliveryEventEx3;
        public event DeliveryEventEx4Handler DeliveryEventEx4;

        /// <summary>
        /// Carries a client ID, an event ID and a text; FireClientEvent passes the same kind of
        /// event ID and text pair to Module1.
        /// </summary>
        public event ClientEventHandler ClientEvent;

        /// <summary>
        /// Server-level notification with only an event ID and a text.
        /// </summary>
        public event ServerEventHandler ServerEvent;

        /// <summary>
        /// Database notifications; each has a raise_ method that copies the handler to a local
        /// variable and forwards its arguments unchanged.
        /// </summary>
        public event DBLogEventHandler DBLogEvent;
        public event DBLogDeliveryEventHandler DBLogDeliveryEvent;
        public event DBClearDeliveryEventHandler DBClearDeliveryEvent;
        public event DBStackDeliveryEventHandler DBStackDeliveryEvent;
        public event DBLogETotalsEventHandler DBLogETotalsEvent;
        public event DBLogETotalsEventExHandler DBLogETotalsEventEx;

        /// <summary>
        /// Table and row identifiers only, forwarded by raise_DBTriggerEvent.
        /// </summary>
        public event DBTriggerEventHandler DBTriggerEvent;

        /// <summary>
        /// Argument-free connection events: raise_ServerConnectionBroken is called from
        /// CheckResult, and only for the -14 code, and raise_ServerReconnected from OnTimer after a
        /// reconnect logon returns 0.
        /// </summary>
        public event ServerConnectionBrokenHandler ServerConnectionBroken;
        public event ServerReconnectedHandler ServerReconnected;

        /// <summary>
        /// Attendant logon carries the attendant ID and the pump ID; logoff carries the attendant
        /// ID alone.
        /// </summary>
        public event DBAttendantLogonEventHandler DBAttendantLogonEvent;
        public event DBAttendantLogoffEventHandler DBAttendantLogoffEvent;

        /// <summary>
        /// Raised by the CurrentPump setter with the new ID whenever the assigned value differs
        /// from the stored one.
        /// </summary>
        public event CurrentPumpEventHandler CurrentPumpEvent;

        /// <summary>
        /// Tank gauge events in three widths: the Ex form adds tank, grade, geometry, gauge and
        /// probe details, and the Ex2 form adds a State and an AlarmsMask on top.
        /// </summary>
        public event DBTankStatusEventHandler DBTankStatusEvent;
        public event DBTankStatusEventExHandler DBTankStatusEventEx;
        public event DBTankStatusEventEx2Handler DBTankStatusEventEx2;

        /// <summary>
        /// Serial port reply carrying port, ZBID, slot, result code and the received text.
        /// </summary>
        public event SerialPortEventHandler SerialPortEvent;

        /// <summary>
        /// ZB, UVE, ZB status and 2G status notifications; the PanID notification is exposed as
        /// PanIDEvent with the ZBPanIDEventHandler delegate type.
        /// </summary>
        public event ZBEventHandler ZBEvent;
        public event UVEEventHandler UVEEvent;
        public event ZBStatusEventHandler ZBStatusEvent;
        public event ZB2GStatusEventHandler ZB2GStatusEvent;
        public event ZBPanIDEventHandler PanIDEvent;

        /// <summary>
        /// Zero delivery notification with pump and hose IDs and numbers.
        /// </summary>
        public event ZeroDeliveryEventHandler ZeroDeliveryEvent;

        /// <summary>
        /// Card read notification whose fields match the arguments of SetCardReadProperties.
        /// </summary>
        public event CardReadEventHandler CardReadEvent;

        /// <summary>
        /// Log event and sale item notifications; their fields largely mirror the arguments of
        /// SetLogEventProperties and SetSaleItemProperties, with extra name and number fields on
        /// the sale item.
        /// </summary>
        public event LogEventEventHandler LogEventEvent;
        public event SaleItemEventHandler SaleItemEvent;
        #endregion Delegates

        #region Private Methods
        /// <summary>
        /// Sets up painting, creates both timers and wires their Tick handlers, loads the bitmap,
        /// creates the two registration lists and seeds _clientEventType. The constructor calls it
        /// after setting the connection defaults, and any exception here makes the constructor
        /// dispose the control.
        /// </summary>
        private void InitializeControl()
        {
            // UserPaint, AllPaintingInWmPaint and DoubleBuffer together make OnPaint draw the
            // whole control off screen in one pass; ResizeRedraw repaints after every size change,
            // which gives OnPaint the chance to restore the bitmap size.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.StandardClick, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // The timers are created but not started; ClientLogon, ClientLogonEx, OnTimer and
            // CheckResult start them. Both are WinForms timers, so their ticks run on the UI
            // thread, the same thread that runs WndProc.
            _reLogonTimer = new System.Windows.Forms.Timer();
            _reLogonTimer.Tick += new EventHandler(OnTimer);
            _eventTimer = new System.Windows.Forms.Timer();
            _eventTimer.Tick += new EventHandler(OnEventTimer);
            // Read from a resource located through the EZClient type; if it cannot be loaded the
            // exception leaves InitializeControl and the constructor's finally block disposes the
            // control.
            _logoBMP = new Bitmap(typeof(EZClient), "EZClientLG.bmp");
            this._EZPumpsList = new ArrayList();
            this._EZTanksList = new ArrayList();
            // Has to follow the bitmap load, because the initial size is taken from the bitmap.
            Size = _logoBMP.Size;
            // Starting value that OnTimer compares against; SetClientType replaces it only with a
            // nonzero key whose top four bits are clear.
            this._clientEventType = 3143;
        }
        /// <summary>
        /// Runs every _eventTimeout milliseconds while the poll timer is active, which is from a
        /// successful logon until a lost connection or a logoff.
        /// </summary>
        private void OnEventTimer(Object sender, System.EventArgs e)
        {
            // CheckEvents runs before the connection test, so notifications that are already
            // pending are handled even on the tick that finds the connection gone.
            CheckEvents();
            // The TestConnection result is used only for its effect in CheckResult: a
            // lost-connection code stops this timer and schedules OnTimer, and any other value is
            // ignored.
            CheckResult(Module1.TestConnection());
        }

        /// <summary>
        /// Reconnect attempt, run once per tick of _reLogonTimer after a connection loss. It repeats
        /// until a logon succeeds or the host logs off.
        /// </summary>
        private unsafe void OnTimer(Object sender, System.EventArgs e)
        {
            // Stopping first makes each tick a single attempt: no second tick can start while this
            // logon call is in progress, and when the method exits through the -1 check or a
            // success the timer stays stopped.
            _reLogonTimer.Stop();
            // -1 is the value before any successful logon and the value ClientLogoff leaves
            // behind; returning here without restarting the timer ends the cycle.
            if (_clientID == -1) return;
            int res = 0;
            // The logon form follows from whether a ClientLogonEx ever succeeded, since only that
            // call stores a server name.
            if (_serverName != null)
            {
                // A fresh BSTR is built from the stored managed string for each attempt, because
                // the one made by the public ClientLogonEx was freed straight after that call.
                char* pServerName = Module1.ToBSTR(_serverName);
                // Same arguments as the public ClientLogonEx, including the window handle and
                // WM_USER, so notifications go on arriving in WndProc. The stored short ports are
                // reinterpreted as ushort, so a stored -25536 reaches the native side as 40000.
                res = Module1.ClientLogonEx(_clientID, _clientType, pServerName, (ushort)_callsPort,
                                (ushort)_eventsPort, _callTimeout, (void*)(-1), (HWND__*)Handle.ToPointer(), WM_USER);
                // Each string obtained from ToBSTR is released with SysFreeString once the native call
                // has returned. The same pairing is kept in every wrapper below.
                Module1.SysFreeString(pServerName);
            }
            else
            {
                // Same call as the public ClientLogon, using the ID and type stored at the last
                // successful logon.
                res = Module1.ClientLogon(_clientID, _clientType, (void*)(-1), (HWND__*)Handle.ToPointer(), WM_USER);
            }
            // On success the stored ID, type and server details are already correct, so only the
            // poll timer, the host notification and the client type need attention.
            if (res == 0)
            {
                // Re-applies the 5000 ms interval and restarts the polling that CheckResult
                // stopped when the connection was lost.
                _eventTimer.Interval = _eventTimeout;
                _eventTimer.Start();
                // Raised before the client type is re-sent, so a subscriber that calls
                // SetClientType here has its key sent once by that call and again by the step
                // below.
                raise_ServerReconnected();
                // SetClientType stores only nonzero keys without high bits, so any value other
                // than the starting 3143 means the host chose a client type that the new session
                // has to be told about again.
                if (_clientEventType != 3143)
                {
                    Module1.SetClientType(_clientEventType); // Also capture ClientEvents again, as this is normally set when logging on.
                }
            }
            else
            {
                // On failure the 10000 ms wait is armed again and the next tick makes another
                // attempt; nothing else changes between attempts.
                _reLogonTimer.Interval = _reLogonTimeout;
                _reLogonTimer.Start();
            }
        }

        /// <summary>
        /// Returns its argument unchanged, but for er_ERR_NET_NOT_CONNECTED, -14 or 8 it first puts
        /// the control into reconnect mode. For example, if AllStop returns -14, every registered
        /// pump gets the fixed status record, ServerConnectionBroken is raised, the native session
        /// is logged off, the poll timer stops and OnTimer is due in 10000 ms; AllStop still
        /// returns -14 to its caller.
        /// </summary>
        private int CheckResult(int res)
        {
            if ((res == (int)eServerCodes.er_ERR_NET_NOT_CONNECTED)
                || (res == -14)
                || (res == 8))
            {
                // One empty string instance is reused for all string fields of the fixed status
                // record below.
                String emptyString = "";
                IEnumerator enumerator = this._EZPumpsList.GetEnumerator();
                EZPump ezPump;
                // Each registered pump receives the same fixed record: IDs of -1, zero volumes,
                // values and prices, and empty names, whatever status it held before.
                while (enumerator.MoveNext())
                {
                    // The cast throws InvalidCastException for anything that is not an EZPump;
                    // entries only get in through AddEZPump, whose parameter is typed EZPump.
                    ezPump = (EZPump)enumerator.Current;
                    ezPump.StatusEventSink(0, 1, -1, -1, 0, 0, -1, 0,
                        emptyString, emptyString, 1, 0.0, 0.0, 0.0, 0, emptyString, -1, -1,
                        -1, 1, 2, 0, -1, 0,
                        0, 0, 0, 0, 0, 0, -1L, -1, 0, emptyString, -1L, -1, 0, emptyString,
                        -1L, -1.0, -1.0);
                }
                // Only -14 raises ServerConnectionBroken; er_ERR_NET_NOT_CONNECTED and 8 go
                // through the same logoff and retry without that event.
                if (res == -14)
                    raise_ServerConnectionBroken();
                // Module1.ClientLogoff is called directly rather than this class's ClientLogoff,
                // so _clientID, _clientType and the server details survive for OnTimer; the public
                // method would set the ID to -1 and OnTimer would then stop at once.
                Module1.ClientLogoff(); // Otherwise connection will be bad when we come to reconnect.
                // Stopping the poll timer keeps OnEventTimer from running CheckEvents and
                // TestConnection against the closed session while the retry is pending.
                _eventTimer.Stop();
                // Every lost-connection result arms the retry timer with the 10000 ms interval,
                // whichever wrapper or timer produced it.
                _reLogonTimer.Interval = _reLogonTimeout;
                _reLogonTimer.Start();
            }
            // Callers always get the native code back, so they can still show or log the failure
            // themselves.
            return res;
        }

        /// <summary>
        /// Treats 0 as success and any other code as failure; the U1 attribute declares the result
        /// as a one-byte boolean for marshalling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool GoodResult([In, MarshalAs(UnmanagedType.I4)] int res)
        {
            return (0 == res);
        }
        #endregion Private Methods

        #region Protected Methods
        /// <summary>
        /// Declared short, so each interval can be at most 32767 ms; being static, both values are
        /// shared by every EZClient instance and are widened to int when assigned to
        /// Timer.Interval.
        /// </summary>
        private static short _reLogonTimeout = 10000;	/* ms to wait after losing server connection to try again. */
        /// <summary>
        /// Applied to the poll timer at each successful logon, both from the public logon methods
        /// and from OnTimer.
        /// </summary>
        private static short _eventTimeout = 5000;        /* every so often check there are still streams available. */

        /// <summary>
        /// Draws the logo at the origin and sets the client area to the bitmap's size on each
        /// paint, which undoes any resize made by a host or designer; a hidden control skips both
        /// steps.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (!Visible)
                return;
            // With ResizeRedraw set, a size change here causes one more paint, in which the size
            // already matches, so the control settles after a single extra pass.
            ClientSize = _logoBMP.Size;
            e.Graphics.DrawImage(_logoBMP, new Point(0, 0));
        }

        /// <summary>
        /// Receives the notification message the native side posts to this control's handle. The
        /// LParam is handed to CheckSocketClosed: a -14 answer goes through CheckResult(-14)
        /// exactly as a failed call would, and any other answer leads to CheckEvents. All other
        /// messages take the normal WinForms path.
        /// </summary>
        protected override unsafe void WndProc(ref Message m)
        {
            // The notification message is consumed here and is not passed to base.WndProc.
            if (m.Msg == WM_USER)
            {
                // LParam is widened to long for CheckSocketClosed; a -14 answer triggers the full
                // lost-connection path, including ServerConnectionBroken and the scheduled retry.
                if (Module1.CheckSocketClosed((long)m.LParam) == -14)
                    CheckResult(-14);
                else CheckEvents();
            }
            else base.WndProc(ref m);
        }

        /// <summary>
        /// Logs off before the window handle goes away, since the native side was given that handle
        /// at logon; ClientLogoff also sets _clientID to -1 and stops both timers, so no retry can
        /// run against a destroyed handle.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            ClientLogoff();
            base.OnHandleDestroyed(e);
        }
        #endregion Protected Methods

        #region Raise Events
        /// <summary>
        /// Copying the event into a local before the null test means a handler removed between the
        /// test and the call cannot cause a call on null; the raise_ methods in this class all
        /// follow this pattern and forward their arguments unchanged. The MarshalAs attributes
        /// declare the native widths used if these methods are called through interop.
        /// </summary>
        protected void raise_PumpStatusEvent([In, MarshalAs(UnmanagedType.I4)] int PumpID, [In, MarshalAs(UnmanagedType.I2)] short PumpNumber, [In, MarshalAs(UnmanagedType.I2)] short State, [In, MarshalAs(UnmanagedType.I2)] short ReservedFor, [In, MarshalAs(UnmanagedType.I4)] int ReservedBy, [In, MarshalAs(UnmanagedType.I4)] int HoseID, [In, MarshalAs(UnmanagedType.I2)] short HoseNumber, [In, MarshalAs(UnmanagedType.I4)] int GradeID, [In, MarshalAs(UnmanagedType.BStr)] string GradeName, [In, MarshalAs(UnmanagedType.BStr)] string ShortGradeName, [In, MarshalAs(UnmanagedType.I2)] short PriceLevel, [In, MarshalAs(UnmanagedType.R8)] double Price, [In, MarshalAs(UnmanagedType.R8)] double Volume, [In, MarshalAs(UnmanagedType.R8)] double Value, [In, MarshalAs(UnmanagedType.I2)] short StackSize)
        {
            PumpStatusEventHandler handler = this.PumpStatusEvent;
            if (handler != null)
                handler(PumpID, PumpNumber, State, ReservedFor, ReservedBy, HoseID, HoseNumber, GradeID, GradeName, ShortGradeName, PriceLevel, Price, Volume, Value, StackSize);
        }

        /// <summary>
        /// Adds pump configuration after the basic status: name, physical number, side, address,
        /// two price levels, type, port, auth and stack modes, prepay and preauth flags and three
        /// display formats. Its first fifteen parameters are the same as raise_PumpStatusEvent's.
        /// </summary>
        protected void raise_PumpStatusEventEx([In, MarshalAs(UnmanagedType.I4)] int PumpID, [In, MarshalAs(UnmanagedType.I2)] short PumpNumber, [In, MarshalAs(UnmanagedType.I2)] short State, [In, MarshalAs(UnmanagedType.I2)] short ReservedFor, [In, MarshalAs(UnmanagedType.I4)] int ReservedBy, [In, MarshalAs(UnmanagedType.I4)] int HoseID, [In, MarshalAs(UnmanagedType.I2)] short HoseNumber, [In, MarshalAs(UnmanagedType.I4)] int GradeID, [In, MarshalAs(UnmanagedType.BStr)] string GradeName, [In, MarshalAs(UnmanagedType.BStr)] string ShortGradeName, [In, MarshalAs(UnmanagedType.I2)] short PriceLevel, [In, MarshalAs(UnmanagedType.R8)] double Price, [In, MarshalAs(UnmanagedType.R8)] double Volume, [In, MarshalAs(UnmanagedType.R8)] double Value, [In, MarshalAs(UnmanagedType.I2)] short StackSize, [In, MarshalAs(UnmanagedType.BStr)] string PumpName, [In, MarshalAs(UnmanagedType.I2)] short PhysicalNumber, [In, MarshalAs(UnmanagedType.I2)] short Side, [In, MarshalAs(UnmanagedType.I2)] short Address, [In, MarshalAs(UnmanagedType.I2)] short PriceLevel1, [In, MarshalAs(UnmanagedType.I2)] short PriceLevel2, [In, MarshalAs(UnmanagedType.I2)] short Type, [In, MarshalAs(UnmanagedType.I4)] int PortID, [In, MarshalAs(UnmanagedType.I2)] short AuthMode, [In, MarshalAs(UnmanagedType.I2)] short StackMode, [In, MarshalAs(UnmanagedType.I2)] short PrepayAllowed, [In, MarshalAs(UnmanagedType.I2)] short PreauthAllowed, [In, MarshalAs(UnmanagedType.I2)] short PriceFormat, [In, MarshalAs(UnmanagedType.I2)] short ValueFormat, [In, MarshalAs(UnmanagedType.I2)] short VolumeFormat)
        {
            PumpStatusEventExHandler handler = this.PumpStatusEventEx;
            if (handler != null)
                handler(PumpID, PumpNumber, State, ReservedFor, ReservedBy, HoseID, HoseNumber, GradeID, GradeName, ShortGradeName, PriceLevel,
                    Price, Volume, Value, StackSize, PumpName, PhysicalNumber, Side, Address, PriceLevel1,
                    PriceLevel2, Type, PortID, AuthMode, StackMode, PrepayAllowed, PreauthAllowed, PriceFormat, ValueFormat, VolumeFormat);
        }

        /// <summary>
        /// Widens PumpNumber, HoseNumber and PhysicalNumber to int, inserts HosePhysicalNumber and
        /// GradeNumber, and appends Tag plus attendant and card client details, each with its own
        /// 64-bit tag.
        /// </summary>
        protected void raise_PumpStatusEventEx2([In, MarshalAs(UnmanagedType.I4)] int PumpID, [In, MarshalAs(UnmanagedType.I4)] int PumpNumber, [In, MarshalAs(UnmanagedType.I2)] short State, [In, MarshalAs(UnmanagedType.I2)] short ReservedFor, [In, MarshalAs(UnmanagedType.I4)] int ReservedBy, [In, MarshalAs(UnmanagedType.I4)] int HoseID, [In, MarshalAs(UnmanagedType.I4)] int HoseNumber, [In, MarshalAs(UnmanagedType.I4)] int HosePhysicalNumber, [In, MarshalAs(UnmanagedType.I4)] int GradeID, [In, MarshalAs(UnmanagedType.I4)] int GradeNumber, [In, MarshalAs(UnmanagedType.BStr)] string GradeName, [In, MarshalAs(UnmanagedType.BStr)] string ShortGradeName, [In, MarshalAs(UnmanagedType.I2)] short PriceLevel, [In, MarshalAs(UnmanagedType.R8)] double Price, [In, MarshalAs(UnmanagedType.R8)] double Volume, [In, MarshalAs(UnmanagedType.R8)] double Value, [In, MarshalAs(UnmanagedType.I2)] short StackSize, [In, MarshalAs(UnmanagedType.BStr)] string PumpName, [In, MarshalAs(UnmanagedType.I4)] int PhysicalNumber, [In, MarshalAs(UnmanagedType.I2)] short Side, [In, MarshalAs(UnmanagedType.I2)] short Address, [In, MarshalAs(UnmanagedType.I2)] short PriceLevel1, [In, MarshalAs(UnmanagedType.I2)] short PriceLevel2, [In, MarshalAs(UnmanagedType.I2)] short Type, [In, MarshalAs(UnmanagedType.I4)] int PortID, [In, MarshalAs(UnmanagedType.I2)] short AuthMode, [In, MarshalAs(UnmanagedType.I2)] short StackMode, [In, MarshalAs(UnmanagedType.I2)] short PrepayAllowed, [In, MarshalAs(UnmanagedType.I2)] short PreauthAllowed, [In, MarshalAs(UnmanagedType.I2)] short PriceFormat, [In, MarshalAs(UnmanagedType.I2)] short ValueFormat, [In, MarshalAs(UnmanagedType.I2)] short VolumeFormat, [In, MarshalAs(UnmanagedType.I8)] long Tag, [In, MarshalAs(UnmanagedType.I4)] int AttendantID, [In, MarshalAs(UnmanagedType.I4)] int AttendantNumber, [In, MarshalAs(UnmanagedType.BStr)] string AttendantName, [In, MarshalAs(UnmanagedType.I8)] long AttendantTag, [In, MarshalAs(UnmanagedType.I4)] int CardClientID, [In, MarshalAs(UnmanagedType.I4)] int CardClientNumber, [In, MarshalAs(UnmanagedType.BStr)] string CardClientName, [In, MarshalAs(UnmanagedType.I8)] long CardClientTag)
        {
            PumpStatusEventEx2Handler handler = this.PumpStatusEventEx2;
            if (handler != null)
                handler(PumpID, PumpNumber, State, ReservedFor, ReservedBy, HoseID, HoseNumber, HosePhysicalNumber, GradeID, GradeNumber,
                    GradeName, ShortGradeName, PriceLevel, Price, Volume, Value, StackSize, PumpName, PhysicalNumber, Side,
                    Address, PriceLevel1, PriceLevel2, Type, PortID, AuthMode, StackMode, PrepayAllowed, PreauthAllowed, PriceFormat,
                    ValueFormat, VolumeFormat, Tag, AttendantID, AttendantNumber, AttendantName, AttendantTag, CardClientID, CardClientNumber, CardClientName, CardClientTag);
        }

        /// <summary>
        /// The Ex2 record with two trailing rates, CurFlowRate and PeakFlowRate, appended.
        /// </summary>
        protected void raise_PumpStatusEventEx3([In, MarshalAs(UnmanagedType.I4)] int PumpID, [In, MarshalAs(UnmanagedType.I4)] int PumpNumber, [In, MarshalAs(UnmanagedType.I2)] short State, [In, MarshalAs(UnmanagedType.I2)] short ReservedFor, [In, MarshalAs(UnmanagedType.I4)] int ReservedBy, [In, MarshalAs(UnmanagedType.I4)] int HoseID, [In, MarshalAs(UnmanagedType.I4)] int HoseNumber, [In, MarshalAs(UnmanagedType.I4)] int HosePhysicalNumber, [In, MarshalAs(UnmanagedType.I4)] int GradeID, [In, MarshalAs(UnmanagedType.I4)] int GradeNumber, [In, MarshalAs(UnmanagedType.BStr)] string GradeName, [In, MarshalAs(UnmanagedType.BStr)] string ShortGradeName, [In, MarshalAs(UnmanagedType.I2)] short PriceLevel, [In, MarshalAs(UnmanagedType.R8)] double Price, [In, MarshalAs(UnmanagedType.R8)] double Volume, [In, MarshalAs(UnmanagedType.R8)] double Value, [In, MarshalAs(UnmanagedType.I2)] short StackSize, [In, MarshalAs(UnmanagedType.BStr)] string PumpName, [In, MarshalAs(UnmanagedType.I4)] int PhysicalNumber, [In, MarshalAs(UnmanagedType.I2)] short Side, [In, MarshalAs(UnmanagedType.I2)] short Address, [In, MarshalAs(UnmanagedType.I2)] short PriceLevel1, [In, MarshalAs(UnmanagedType.I2)] short PriceLevel2, [In, MarshalAs(UnmanagedType.I2)] short Type, [In, MarshalAs(UnmanagedType.I4)] int PortID, [In, MarshalAs(UnmanagedType.I2)] short AuthMode, [In, MarshalAs(UnmanagedType.I2)] short StackMode, [In, MarshalAs(UnmanagedType.I2)] short PrepayAllowed, [In, MarshalAs(UnmanagedType.I2)] short PreauthAllowed, [In, MarshalAs(UnmanagedType.I2)] short PriceFormat, [In, MarshalAs(UnmanagedType.I2)] short ValueFormat, [In, MarshalAs(UnmanagedType.I2)] short VolumeFormat, [In, MarshalAs(UnmanagedType.I8)] long Tag, [In, MarshalAs(UnmanagedType.I4)] int AttendantID, [In, MarshalAs(UnmanagedType.I4)] int AttendantNumber, [In, MarshalAs(UnmanagedType.BStr)] string AttendantName, [In, MarshalAs(UnmanagedType.I8)] long AttendantTag, [In, MarshalAs(UnmanagedType.I4)] int CardClientID, [In, MarshalAs(UnmanagedType.I4)] int CardClientNumber, [In, MarshalAs(UnmanagedType.BStr)] string CardClientName, [In, MarshalAs(UnmanagedType.I8)] long CardClientTag, [In, MarshalAs(UnmanagedType.R8)] double CurFlowRate, [In, MarshalAs(UnmanagedType.R8)] double PeakFlowRate)
        {
            PumpStatusEventEx3Handler handler = this.PumpStatusEventEx3;
            if (handler != null)
                handler(PumpID, PumpNumber, State, ReservedFor, ReservedBy, HoseID, HoseNumber, HosePhysicalNumber, GradeID, GradeNumber,
                    GradeName, ShortGradeName, PriceLevel, Price, Volume, Value, StackSize, PumpName, PhysicalNumber, Side,
                    Address, PriceLevel1, PriceLevel2, Type, PortID, AuthMode, StackMode, PrepayAllowed, PreauthAllowed, PriceFormat,
                    ValueFormat, VolumeFormat, Tag, AttendantID, AttendantNumber, AttendantName, AttendantTag, CardClientID, CardClientNumber, CardClientName, CardClientTag, CurFlowRate, PeakFlowRate);
        }

        /// <summary>
        /// Basic delivery record: pump, hose and grade, price level, price, volume and value,
        /// delivery state and type, lock and reserve owners, age, completion time and attendant;
        /// PumpNumber and HoseNumber are short here.
        /// </summary>
        protected void raise_DeliveryEvent([In, MarshalAs(UnmanagedType.I4)] int DeliveryID, [In, MarshalAs(UnmanagedType.I4)] int PumpID, [In, MarshalAs(UnmanagedType.I2)] short PumpNumber, [In, MarshalAs(UnmanagedType.I4)] int HoseID, [In, MarshalAs(UnmanagedType.I2)] short HoseNumber, [In, MarshalAs(UnmanagedType.I4)] int GradeID, [In, MarshalAs(UnmanagedType.BStr)] string GradeName, [In, MarshalAs(UnmanagedType.BStr)] string ShortGradeName, [In, MarshalAs(UnmanagedType.I2)] short PriceLevel, [In, MarshalAs(UnmanagedType.R8)] double Price, [In, MarshalAs(UnmanagedType.R8)] double Volume, [In, MarshalAs(UnmanagedType.R8)] double Value, [In, MarshalAs(UnmanagedType.I2)] short DeliveryState, [In, MarshalAs(UnmanagedType.I2)] short DeliveryType, [In, MarshalAs(UnmanagedType.I4)] int LockedBy, [In, MarshalAs(UnmanagedType.I4)] int ReservedBy, [In, MarshalAs(UnmanagedType.I4)] int Age, [In, MarshalAs(UnmanagedType.Struct)] DateTime CompletedDT, [In, MarshalAs(UnmanagedType.I4)] int AttendantID)
        {
            DeliveryEventHandler handler = this.DeliveryEvent;
            if (handler != null)
                handler(DeliveryID, PumpID, PumpNumber, HoseID, HoseNumber, GradeID, GradeName, ShortGradeName, PriceLevel, Price,
                        Volume, Value, DeliveryState, DeliveryType, LockedBy, ReservedBy, Age, CompletedDT, AttendantID);
        }

        /// <summary>
        /// The basic delivery fields followed by VolumeETot, Volume2Etot, ValueETot and a 64-bit
        /// Tag.
        /// </summary>
        protected void raise_DeliveryEventEx([In, MarshalAs(UnmanagedType.I4)] int DeliveryID, [In, MarshalAs(UnmanagedType.I4)] int PumpID, [In, MarshalAs(UnmanagedType.I2)] short PumpNumber, [In, MarshalAs(UnmanagedType.I4)] int HoseID, [In, MarshalAs(UnmanagedType.I2)] short HoseNumber, [In, MarshalAs(UnmanagedType.I4)] int GradeID, [In, MarshalAs(UnmanagedType.BStr)] string GradeName, [In, MarshalAs(UnmanagedType.BStr)] string ShortGradeName, [In, MarshalAs(UnmanagedType.I2)] short PriceLevel, [In, MarshalAs(UnmanagedType.R8)] double Price, [In, MarshalAs(UnmanagedType.R8)] double Volume, [In, MarshalAs(UnmanagedType.R8)] double Value, [In, MarshalAs(UnmanagedType.I2)] short DeliveryState, [In, MarshalAs(UnmanagedType.I2)] short DeliveryType, [In, MarshalAs(UnmanagedType.I4)] int LockedBy, [In, MarshalAs(UnmanagedType.I4)] int ReservedBy, [In, MarshalAs(UnmanagedType.I4)] int Age, [In, MarshalAs(UnmanagedType.Struct)] DateTime CompletedDT, [In, MarshalAs(UnmanagedType.I4)] int AttendantID, [In, MarshalAs(UnmanagedType.R8)] double VolumeETot, [In, MarshalAs(UnmanagedType.R8)] double Volume2Etot, [In, MarshalAs(UnmanagedType.R8)] double ValueETot, [In, MarshalAs(UnmanagedType.I8)] long Tag)
        {
            DeliveryEventExHandler handler = this.DeliveryEventEx;
            if (handler != null)
                handler(DeliveryID, PumpID, PumpNumber, HoseID, HoseNumber, GradeID, GradeName, ShortGradeName, PriceLevel, Price,
                        Volume, Value, DeliveryState, DeliveryType, LockedBy, ReservedBy, Age, CompletedDT, AttendantID,
                        VolumeETot, Volume2Etot, ValueETot, Tag);
        }

        /// <summary>
        /// Replaces the single set of totals with old and new values of each of the three totals,
        /// followed by Tag and Duration.
        /// </summary>
        protected void raise_DeliveryEventEx2([In, MarshalAs(UnmanagedType.I4)] int DeliveryID, [In, MarshalAs(UnmanagedType.I4)] int PumpID, [In, MarshalAs(UnmanagedType.I2)] short PumpNumber, [In, MarshalAs(UnmanagedType.I4)] int HoseID, [In, MarshalAs(UnmanagedType.I2)] short HoseNumber, [In, MarshalAs(UnmanagedType.I4)] int GradeID, [In, MarshalAs(UnmanagedType.BStr)] string GradeName, [In, MarshalAs(UnmanagedType.BStr)] string ShortGradeName, [In, MarshalAs(UnmanagedType.I2)] short PriceLevel, [In, MarshalAs(UnmanagedType.R8)] double Price, [In, MarshalAs(UnmanagedType.R8)] double Volume, [In, MarshalAs(UnmanagedType.R8)] double Value, [In, MarshalAs(UnmanagedType.I2)] short DeliveryState, [In, MarshalAs(UnmanagedType.I2)] short DeliveryType, [In, MarshalAs(UnmanagedType.I4)] int LockedBy, [In, MarshalAs(UnmanagedType.I4)] int ReservedBy, [In, MarshalAs(UnmanagedType.I4)] int Age, [In, MarshalAs(UnmanagedType.Struct)] DateTime CompletedDT, [In, MarshalAs(UnmanagedType.I4)] int AttendantID, [In, MarshalAs(UnmanagedType.R8)] double OldVolumeETot, [In, MarshalAs(UnmanagedType.R8)] double OldVolume2ETot, [In, MarshalAs(UnmanagedType.R8)] double OldValueETot, [In, MarshalAs(UnmanagedType.R8)] double NewVolumeETot, [In, MarshalAs(UnmanagedType.R8)] double NewVolume2ETot, [In, MarshalAs(UnmanagedType.R8)] double NewValueETot, [In, MarshalAs(UnmanagedType.I8)] long Tag, [In, MarshalAs(UnmanagedType.I4)] int Duration)
        {
            DeliveryEventEx2Handler handler = this.DeliveryEventEx2;
            if (handler != null)
                handler(DeliveryID, PumpID, PumpNumber, HoseID, HoseNumber, GradeID, GradeName, ShortGradeName, PriceLevel, Price,
                        Volume, Value, DeliveryState, DeliveryType, LockedBy, ReservedBy, Age, CompletedDT, AttendantID,
                        OldVolumeETot, OldVolume2ETot, OldValueETot, NewVolumeETot, NewVolume2ETot, NewValueETot, Tag, Duration);
        }

        /// <summary>
        /// Puts the hose fields before the pump fields, uses int for the numbers, and adds tank,
        /// grade number and code, Volume2, ClearedDT and attendant and card client details with
        /// their tags.
        /// </summary>
        protected void raise_DeliveryEventEx3([In, MarshalAs(UnmanagedType.I4)] int DeliveryID, [In, MarshalAs(UnmanagedType.I4)] int HoseID, [In, MarshalAs(UnmanagedType.I4)] int HoseNumber, [In, MarshalAs(UnmanagedType.I4)] int HosePhysicalNumber, [In, MarshalAs(UnmanagedType.I4)] int PumpID, [In, MarshalAs(UnmanagedType.I4)] int PumpNumber, [In, MarshalAs(UnmanagedType.BStr)] string PumpName, [In, MarshalAs(UnmanagedType.I4)] int TankID, [In, MarshalAs(UnmanagedType.I4)] int TankNumber, [In, MarshalAs(UnmanagedType.BStr)] string TankName, [In, MarshalAs(UnmanagedType.I4)] int GradeID, [In, MarshalAs(UnmanagedType.I4)] int GradeNumber, [In, MarshalAs(UnmanagedType.BStr)] string GradeName, [In, MarshalAs(UnmanagedType.BStr)] string GradeShortName, [In, MarshalAs(UnmanagedType.BStr)] string GradeCode, [In, MarshalAs(UnmanagedType.I2)] short DeliveryState, [In, MarshalAs(UnmanagedType.I2)] short DeliveryType, [In, MarshalAs(UnmanagedType.R8)] double Volume, [In, MarshalAs(UnmanagedType.I2)] short PriceLevel, [In, MarshalAs(UnmanagedType.R8)] double Price, [In, MarshalAs(UnmanagedType.R8)] double Value, [In, MarshalAs(UnmanagedType.R8)] double Volume2, [In, MarshalAs(UnmanagedType.Struct)] DateTime CompletedDT, [In, MarshalAs(UnmanagedType.I4)] int LockedBy, [In, MarshalAs(UnmanagedType.I4)] int ReservedBy, [In, MarshalAs(UnmanagedType.I4)] int AttendantID, [In, MarshalAs(UnmanagedType.I4)] int Age, [In, MarshalAs(UnmanagedType.Struct)] DateTime ClearedDT, [In, MarshalAs(UnmanagedType.R8)] double OldVolumeETot, [In, MarshalAs(UnmanagedType.R8)] double OldVolume2ETot, [In, MarshalAs(UnmanagedType.R8)] double OldValueETot, [In, MarshalAs(UnmanagedType.R8)] double NewVolumeETot, [In, MarshalAs(UnmanagedType.R8)] double NewVolume2ETot, [In, MarshalAs(UnmanagedType.R8)] double NewValueETot, [In, MarshalAs(UnmanagedType.I8)] long Tag, [In, MarshalAs(UnmanagedType.I4)] int Duration, [In, MarshalAs(UnmanagedType.I4)] int AttendantNumber, [In, MarshalAs(UnmanagedType.BStr)] string AttendantName, [In, MarshalAs(UnmanagedType.I8)] long AttendantTag, [In, MarshalAs(UnmanagedType.I4)] int CardClientID, [In, MarshalAs(UnmanagedType.I4)] int CardClientNumber, [In, MarshalAs(UnmanagedType.BStr)] string CardClientName, [In, MarshalAs(UnmanagedType.I8)] long CardClientTag)
        {
            DeliveryEventEx3Handler handler = this.DeliveryEventEx3;
            if (handler != null)
                handler(DeliveryID, HoseID, HoseNumber, HosePhysicalNumber, PumpID, PumpNumber, PumpName, TankID, TankNumber, TankName,
                        GradeID, GradeNumber, GradeName, GradeShortName, GradeCode, DeliveryState, DeliveryType, Volume, 
                        PriceLevel, Price, Value, Volume2, CompletedDT, LockedBy,
                        ReservedBy, AttendantID, Age, ClearedDT, OldVolumeETot, OldVolume2ETot, OldValueETot, NewVolumeETot, NewVolume2ETot, NewValueETot,
                        Tag, Duration, AttendantNumber, AttendantName, AttendantTag, CardClientID, CardClientNumber, CardClientName, CardClientTag);
        }

        /// <summary>
        /// The Ex3 record with a trailing PeakFlowRate.
        /// </summary>
        protected void raise_DeliveryEventEx4([In, MarshalAs(UnmanagedType.I4)] int DeliveryID, [In, MarshalAs(UnmanagedType.I4)] int HoseID, [In, MarshalAs(UnmanagedType.I4)] int HoseNumber, [In, MarshalAs(UnmanagedType.I4)] int HosePhysicalNumber, [In, MarshalAs(UnmanagedType.I4)] int PumpID, [In, MarshalAs(UnmanagedType.I4)] int PumpNumber, [In, MarshalAs(UnmanagedType.BStr)] string PumpName, [In, MarshalAs(UnmanagedType.I4)] int TankID, [In, MarshalAs(UnmanagedType.I4)] int TankNumber, [In, MarshalAs(UnmanagedType.BStr)] string TankName, [In, MarshalAs(UnmanagedType.I4)] int GradeID, [In, MarshalAs(UnmanagedType.I4)] int GradeNumber, [In, MarshalAs(UnmanagedType.BStr)] string GradeName, [In, MarshalAs(UnmanagedType.BStr)] string GradeShortName, [In, MarshalAs(UnmanagedType.BStr)] string GradeCode, [In, MarshalAs(UnmanagedType.I2)] short DeliveryState, [In, MarshalAs(UnmanagedType.I2)] short DeliveryType, [In, MarshalAs(UnmanagedType.R8)] double Volume, [In, MarshalAs(UnmanagedType.I2)] short PriceLevel, [In, MarshalAs(UnmanagedType.R8)] double Price, [In, MarshalAs(UnmanagedType.R8)] double Value, [In, MarshalAs(UnmanagedType.R8)] double Volume2, [In, MarshalAs(UnmanagedType.Struct)] DateTime CompletedDT, [In, MarshalAs(UnmanagedType.I4)] int LockedBy, [In, MarshalAs(UnmanagedType.I4)] int ReservedBy, [In, MarshalAs(UnmanagedType.I4)] int AttendantID, [In, MarshalAs(UnmanagedType.I4)] int Age, [In, MarshalAs(UnmanagedType.Struct)] DateTime ClearedDT, [In, MarshalAs(UnmanagedType.R8)] double OldVolumeETot, [In, MarshalAs(UnmanagedType.R8)] double OldVolume2ETot, [In, MarshalAs(UnmanagedType.R8)] double OldValueETot, [In, MarshalAs(UnmanagedType.R8)] double NewVolumeETot, [In, MarshalAs(UnmanagedType.R8)] double NewVolume2ETot, [In, MarshalAs(UnmanagedType.R8)] double NewValueETot, [In, MarshalAs(UnmanagedType.I8)] long Tag, [In, MarshalAs(UnmanagedType.I4)] int Duration, [In, MarshalAs(UnmanagedType.I4)] int AttendantNumber, [In, MarshalAs(UnmanagedType.BStr)] string AttendantName, [In, MarshalAs(UnmanagedType.I8)] long AttendantTag, [In, MarshalAs(UnmanagedType.I4)] int CardClientID, [In, MarshalAs(UnmanagedType.I4)] int CardClientNumber, [In, MarshalAs(UnmanagedType.BStr)] string CardClientName, [In, MarshalAs(UnmanagedType.I8)] long CardClientTag, [In, MarshalAs(UnmanagedType.R8)] double PeakFlowRate)
        {
            DeliveryEventEx4Handler handler = this.DeliveryEventEx4;
            if (handler != null)
                handler(DeliveryID, HoseID, HoseNumber, HosePhysicalNumber, PumpID, PumpNumber, PumpName, TankID, TankNumber, TankName,
                        GradeID, GradeNumber, GradeName, GradeShortName, GradeCode, DeliveryState, DeliveryType, Volume, 
                        PriceLevel, Price, Value, Volume2, CompletedDT, LockedBy,
                        ReservedBy, AttendantID, Age, ClearedDT, OldVolumeETot, OldVolume2ETot, OldValueETot, NewVolumeETot, NewVolume2ETot, NewValueETot,
                        Tag, Duration, AttendantNumber, AttendantName, AttendantTag, CardClientID, CardClientNumber, CardClientName, CardClientTag, PeakFlowRate);
        }

        /// <summary>
        /// Forwards a client event with the originating client ID.
        /// </summary>
        protected void raise_ClientEvent([In, MarshalAs(UnmanagedType.I4)] int ClientID, [In, MarshalAs(UnmanagedType.I4)] int EventID, [In, MarshalAs(UnmanagedType.BStr)] string EventText)
        {
            ClientEventHandler handler = this.ClientEvent;
            if (handler != null)
                handler(ClientID, EventID, EventText);
        }

        /// <summary>
        /// Forwards a server event with only an ID and a text.
        /// </summary>
        protected void raise_ServerEvent([In, MarshalAs(UnmanagedType.I4)] int EventID, [In, MarshalAs(UnmanagedType.BStr)] string EventText)
        {
            ServerEventHandler handler = this.ServerEvent;
            if (handler != null)
                handler(EventID, EventText);
        }

        /// <summary>
        /// Database log entry: event type, device ID, timestamp and text.
        /// </summary>
        protected void raise_DBLogEvent([In, MarshalAs(UnmanagedType.I4)] int EventType, [In, MarshalAs(UnmanagedType.I4)] int DeviceID, [In, MarshalAs(UnmanagedType.Struct)] DateTime EventDT, [In, MarshalAs(UnmanagedType.BStr)] string EventText)
        {
            DBLogEventHandler handler = this.DBLogEvent;
            if (handler != null)
                handler(EventType, DeviceID, EventDT, EventText);
        }

        /// <summary>
        /// Delivery as logged to the database, keyed by hose ID with no pump fields; DeliveryDT is
        /// the only timestamp.
        /// </summary>
        protected void raise_DBLogDeliveryEvent([In, MarshalAs(UnmanagedType.I4)] int DeliveryID, [In, MarshalAs(UnmanagedType.I4)] int HoseID, [In, MarshalAs(UnmanagedType.I2)] short DeliveryState, [In, MarshalAs(UnmanagedType.I2)] short DeliveryType, [In, MarshalAs(UnmanagedType.R8)] double Volume, [In, MarshalAs(UnmanagedType.I2)] short PriceLevel, [In, MarshalAs(UnmanagedType.R8)] double Price, [In, MarshalAs(UnmanagedType.R8)] double Value, [In, MarshalAs(UnmanagedType.R8)] double Volume2, [In, MarshalAs(UnmanagedType.I4)] int ReservedBy, [In, MarshalAs(UnmanagedType.I4)] int AttendantID, [In, MarshalAs(UnmanagedType.Struct)] DateTime DeliveryDT)
        {
            DBLogDeliveryEventHandler handler = this.DBLogDeliveryEvent;
            if (handler != null)
                handler(DeliveryID, HoseID, DeliveryState, DeliveryType, Volume, PriceLevel, Price, Value, Volume2, ReservedBy, AttendantID, DeliveryDT);
        }

        /// <summary>
        /// Reports a cleared delivery with its type, who cleared it, when, and the attendant.
        /// </summary>
        protected void raise_DBClearDeliveryEvent([In, MarshalAs(UnmanagedType.I4)] int DeliveryID, [In, MarshalAs(UnmanagedType.I2)] short DeliveryType, [In, MarshalAs(UnmanagedType.I4)] int ClearedBY, [In, MarshalAs(UnmanagedType.Struct)] DateTime ClearedDT, [In, MarshalAs(UnmanagedType.I4)] int AttendantID)
        {
            DBClearDeliveryEventHandler handler = this.DBClearDeliveryEvent;
            if (handler != null)
                handler(DeliveryID, DeliveryType, ClearedBY, ClearedDT, AttendantID);
        }

        /// <summary>
        /// Carries the delivery ID alone.
        /// </summary>
        protected void raise_DBStackDeliveryEvent([In, MarshalAs(UnmanagedType.I4)] int DeliveryID)
        {
            DBStackDeliveryEventHandler handler = this.DBStackDeliveryEvent;
            if (handler != null)
                handler(DeliveryID);
        }

        /// <summary>
        /// Per-hose totals: the delivery's Volume and Value together with VolumeETot and ValueETot.
        /// </summary>
        protected void raise_DBLogETotalsEvent([In, MarshalAs(UnmanagedType.I4)] int HoseID, [In, MarshalAs(UnmanagedType.R8)] double Volume, [In, MarshalAs(UnmanagedType.R8)] double Value, [In, MarshalAs(UnmanagedType.R8)] double VolumeETot, [In, MarshalAs(UnmanagedType.R8)] double ValueETot)
        {
            DBLogETotalsEventHandler handler = this.DBLogETotalsEvent;
            if (handler != null)
                handler(HoseID, Volume, Value, VolumeETot, ValueETot);
        }

        /// <summary>
        /// The same five values followed by hose, pump, tank and grade identification with their
        /// names.
        /// </summary>
        protected void raise_DBLogETotalsEventEx([In, MarshalAs(UnmanagedType.I4)] int HoseID, [In, MarshalAs(UnmanagedType.R8)] double Volume, [In, MarshalAs(UnmanagedType.R8)] double Value, [In, MarshalAs(UnmanagedType.R8)] double VolumeETot, [In, MarshalAs(UnmanagedType.R8)] double ValueETot, [In, MarshalAs(UnmanagedType.I4)] int HoseNumber, [In, MarshalAs(UnmanagedType.I4)] int HosePhysicalNumber, [In, MarshalAs(UnmanagedType.I4)] int PumpID, [In, MarshalAs(UnmanagedType.I4)] int PumpNumber, [In, MarshalAs(UnmanagedType.BStr)] string PumpName, [In, MarshalAs(UnmanagedType.I4)] int TankID, [In, MarshalAs(UnmanagedType.I4)] int TankNumber, [In, MarshalAs(UnmanagedType.BStr)] string TankName, [In, MarshalAs(UnmanagedType.I4)] int GradeID, [In, MarshalAs(UnmanagedType.BStr)] string GradeName)
        {
            DBLogETotalsEventExHandler handler = this.DBLogETotalsEventEx;
            if (handler != null)
                handler(HoseID, Volume, Value, VolumeETot, ValueETot, HoseNumber, HosePhysicalNumber, PumpID, PumpNumber, PumpName, TankID, TankNumber, TankName, GradeID, GradeName);
        }
        /// <summary>
        /// Carries only a table ID and a row ID.
        /// </summary>
        protected void raise_DBTriggerEvent([In, MarshalAs(UnmanagedType.I4)] int TableID, [In, MarshalAs(UnmanagedType.I4)] int RowID)
        {
            DBTriggerEventHandler handler = this.DBTriggerEvent;
            if (handler != null)
                handler(TableID, RowID);
        }

        /// <summary>
        /// Called from CheckResult before the native logoff and before the poll timer stops, so
        /// subscribers run while the old session is still nominally open and before the retry is
        /// scheduled.
        /// </summary>
        protected void raise_ServerConnectionBroken()
        {
            ServerConnectionBrokenHandler handler = this.ServerConnectionBroken;
            if (handler != null)
                handler();
        }

        /// <summary>
        /// Called from OnTimer after the poll timer has been restarted, so subscribers can issue
        /// calls through the new session straight away.
        /// </summary>
        protected void raise_ServerReconnected()
        {
            ServerReconnectedHandler handler = this.ServerReconnected;
            if (handler != null)
                handler();
        }

        /// <summary>
        /// Attendant ID plus the pump the attendant logged onto.
        /// </summary>
        protected void raise_DBAttendantLogonEvent([In, MarshalAs(UnmanagedType.I4)] int ID, [In, MarshalAs(UnmanagedType.I4)] int PumpID)
        {
            DBAttendantLogonEventHandler handler = this.DBAttendantLogonEvent;
            if (handler != null)
                handler(ID, PumpID);
        }

        /// <summary>
        /// Attendant ID alone.
        /// </summary>
        protected void raise_DBAttendantLogoffEvent([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            DBAttendantLogoffEventHandler handler = this.DBAttendantLogoffEvent;
            if (handler != null)
                handler(ID);
        }

        /// <summary>
        /// Called by the CurrentPump setter after the field and the pump flags have been updated,
        /// so a handler that reads CurrentPump sees the new value.
        /// </summary>
        protected void raise_CurrentPumpEvent([In, MarshalAs(UnmanagedType.I4)] int NewCurrentPump)
        {
            CurrentPumpEventHandler handler = this.CurrentPumpEvent;
            if (handler != null)
                handler(NewCurrentPump);
        }

        /// <summary>
        /// Seven gauge readings for one tank: volume, TC volume, ullage, temperature, level, water
        /// volume and water level.
        /// </summary>
        protected void raise_DBTankStatusEvent([In, MarshalAs(UnmanagedType.I4)] int TankID, [In, MarshalAs(UnmanagedType.R8)] double GaugeVolume, [In, MarshalAs(UnmanagedType.R8)] double GaugeTCVolume, [In, MarshalAs(UnmanagedType.R8)] double GaugeUllage, [In, MarshalAs(UnmanagedType.R8)] double GaugeTemperature, [In, MarshalAs(UnmanagedType.R8)] double GaugeLevel, [In, MarshalAs(UnmanagedType.R8)] double GaugeWaterVolume, [In, MarshalAs(UnmanagedType.R8)] double GaugeWaterLevel)
        {
            DBTankStatusEventHandler handler = this.DBTankStatusEvent;
            if (handler != null)
                handler(TankID, GaugeVolume, GaugeTCVolume, GaugeUllage, GaugeTemperature, GaugeLevel, GaugeWaterVolume, GaugeWaterLevel);
        }

        /// <summary>
        /// The seven readings plus tank number and name, grade, type, capacity, diameter, gauge ID
        /// and probe number.
        /// </summary>
        protected void raise_DBTankStatusEventEx([In, MarshalAs(UnmanagedType.I4)] int TankID, [In, MarshalAs(UnmanagedType.R8)] double GaugeVolume, [In, MarshalAs(UnmanagedType.R8)] double GaugeTCVolume, [In, MarshalAs(UnmanagedType.R8)] double GaugeUllage, [In, MarshalAs(UnmanagedType.R8)] double GaugeTemperature, [In, MarshalAs(UnmanagedType.R8)] double GaugeLevel, [In, MarshalAs(UnmanagedType.R8)] double GaugeWaterVolume, [In, MarshalAs(UnmanagedType.R8)] double GaugeWaterLevel, [In, MarshalAs(UnmanagedType.I4)] int TankNumber, [In, MarshalAs(UnmanagedType.BStr)] string TankName, [In, MarshalAs(UnmanagedType.I4)] int GradeID, [In, MarshalAs(UnmanagedType.BStr)] string GradeName, [In, MarshalAs(UnmanagedType.I2)] short Type, [In, MarshalAs(UnmanagedType.R8)] double Capacity, [In, MarshalAs(UnmanagedType.R8)] double Diameter, [In, MarshalAs(UnmanagedType.I4)] int GaugeID, [In, MarshalAs(UnmanagedType.I2)] short ProbeNo)
        {
            DBTankStatusEventExHandler handler = this.DBTankStatusEventEx;
            if (handler != null)
                handler(TankID, GaugeVolume, GaugeTCVolume, GaugeUllage, GaugeTemperature, GaugeLevel, GaugeWaterVolume, GaugeWaterLevel, TankNumber, TankName, GradeID, GradeName, Type, Capacity, Diameter, GaugeID, ProbeNo);
        }

        /// <summary>
        /// The Ex fields plus State and AlarmsMask.
        /// </summary>
        protected void raise_DBTankStatusEventEx2([In, MarshalAs(UnmanagedType.I4)] int TankID, [In, MarshalAs(UnmanagedType.R8)] double GaugeVolume, [In, MarshalAs(UnmanagedType.R8)] double GaugeTCVolume, [In, MarshalAs(UnmanagedType.R8)] double GaugeUllage, [In, MarshalAs(UnmanagedType.R8)] double GaugeTemperature, [In, MarshalAs(UnmanagedType.R8)] double GaugeLevel, [In, MarshalAs(UnmanagedType.R8)] double GaugeWaterVolume, [In, MarshalAs(UnmanagedType.R8)] double GaugeWaterLevel, [In, MarshalAs(UnmanagedType.I4)] int TankNumber, [In, MarshalAs(UnmanagedType.BStr)] string TankName, [In, MarshalAs(UnmanagedType.I4)] int GradeID, [In, MarshalAs(UnmanagedType.BStr)] string GradeName, [In, MarshalAs(UnmanagedType.I2)] short Type, [In, MarshalAs(UnmanagedType.R8)] double Capacity, [In, MarshalAs(UnmanagedType.R8)] double Diameter, [In, MarshalAs(UnmanagedType.I4)] int GaugeID, [In, MarshalAs(UnmanagedType.I2)] short ProbeNo, [In, MarshalAs(UnmanagedType.I2)] short State, [In, MarshalAs(UnmanagedType.I4)] int AlarmsMask)
        {
            DBTankStatusEventEx2Handler handler = this.DBTankStatusEventEx2;
            if (handler != null)
                handler(TankID, GaugeVolume, GaugeTCVolume, GaugeUllage, GaugeTemperature, GaugeLevel, GaugeWaterVolume, GaugeWaterLevel, TankNumber, TankName, GradeID, GradeName, Type, Capacity, Diameter, GaugeID, ProbeNo, State, AlarmsMask);
        }

        /// <summary>
        /// Port, ZBID, slot, result and received text for one serial exchange.
        /// </summary>
        protected void raise_SerialPortEvent([In, MarshalAs(UnmanagedType.I4)] int PortID, [In, MarshalAs(UnmanagedType.I4)] int ZBID, [In, MarshalAs(UnmanagedType.I2)] short Slot, [In, MarshalAs(UnmanagedType.I2)] short Result, [In, MarshalAs(UnmanagedType.BStr)] string RxMsg)
        {
            SerialPortEventHandler handler = this.SerialPortEvent;
            if (handler != null)
                handler(PortID, ZBID, Slot, Result, RxMsg);
        }

        /// <summary>
        /// ZBAddress is a 64-bit value; MsgType and Result are short.
        /// </summary>
        protected void raise_ZBEvent([In, MarshalAs(UnmanagedType.I4)] int PortID, [In, MarshalAs(UnmanagedType.I4)] int ZBID, [In, MarshalAs(UnmanagedType.I8)] long ZBAddress, [In, MarshalAs(UnmanagedType.I2)] short Result, [In, MarshalAs(UnmanagedType.I2)] short MsgType, [In, MarshalAs(UnmanagedType.BStr)] string RxMsg)
        {
            ZBEventHandler handler = this.ZBEvent;
            if (handler != null)
                handler(PortID, ZBID, ZBAddress, Result, MsgType, RxMsg);
        }

        /// <summary>
        /// Pump and hose IDs and numbers with the UVE value passed as text.
        /// </summary>
        protected void raise_UVEEvent([In, MarshalAs(UnmanagedType.I4)] int PumpID, [In, MarshalAs(UnmanagedType.I4)] int PumpNumber, [In, MarshalAs(UnmanagedType.I4)] int HoseID, [In, MarshalAs(UnmanagedType.I4)] int HoseNumber, [In, MarshalAs(UnmanagedType.BStr)] string UVE)
        {
            UVEEventHandler handler = this.UVEEvent;
            if (handler != null)
                handler(PumpID, PumpNumber, HoseID, HoseNumber, UVE);
        }

        /// <summary>
        /// Condition, count and strength for one ZB node, identified by port, ZBID and 64-bit
        /// address.
        /// </summary>
        protected void raise_ZBStatusEvent([In, MarshalAs(UnmanagedType.I4)] int PortID, [In, MarshalAs(UnmanagedType.I4)] int ZBID, [In, MarshalAs(UnmanagedType.I8)] long ZBAddress, [In, MarshalAs(UnmanagedType.I2)] short Condition, [In, MarshalAs(UnmanagedType.I2)] short Count, [In, MarshalAs(UnmanagedType.I2)] short Strength)
        {
            ZBStatusEventHandler handler = this.ZBStatusEvent;
            if (handler != null)
                handler(PortID, ZBID, ZBAddress, Condition, Count, Strength);
        }

        /// <summary>
        /// LQI, RSSI, parent address, channel and memory figures for one node; unlike
        /// raise_ZBStatusEvent there is no ZBID, only the 64-bit address.
        /// </summary>
        protected void raise_ZB2GStatusEvent([In, MarshalAs(UnmanagedType.I4)] int PortID, [In, MarshalAs(UnmanagedType.I8)] long ZBAddress, [In, MarshalAs(UnmanagedType.I2)] short LQI, [In, MarshalAs(UnmanagedType.I2)] short RSSI, [In, MarshalAs(UnmanagedType.I8)] long ParZBAddress, [In, MarshalAs(UnmanagedType.I2)] short ZBChannel, [In, MarshalAs(UnmanagedType.I2)] short MemBlocks, [In, MarshalAs(UnmanagedType.I2)] short MemFree)
        {
            ZB2GStatusEventHandler handler = this.ZB2GStatusEvent;
            if (handler != null)
                handler(PortID, ZBAddress, LQI, RSSI, ParZBAddress, ZBChannel, MemBlocks, MemFree);
        }

        /// <summary>
        /// Raises PanIDEvent with the port ID and a 64-bit PanID.
        /// </summary>
        protected void raise_PanIDEvent([In, MarshalAs(UnmanagedType.I4)] int PortID, [In, MarshalAs(UnmanagedType.I8)] long PanID)
        {
            ZBPanIDEventHandler handler = this.PanIDEvent;
            if (handler != null)
                handler(PortID, PanID);
        }

        /// <summary>
        /// Pump and hose IDs and numbers, with no amounts.
        /// </summary>
        protected void raise_ZeroDeliveryEvent([In, MarshalAs(UnmanagedType.I4)] int PumpID, [In, MarshalAs(UnmanagedType.I4)] int PumpNumber, [In, MarshalAs(UnmanagedType.I4)] int HoseID, [In, MarshalAs(UnmanagedType.I4)] int HoseNumber)
        {
            ZeroDeliveryEventHandler handler = this.ZeroDeliveryEvent;
            if (handler != null)
                handler(PumpID, PumpNumber, HoseID, HoseNumber);
        }

        /// <summary>
        /// Card read fields in the same order as the arguments of SetCardReadProperties, with
        /// TimeStamp as a DateTime.
        /// </summary>
        protected void raise_CardReadEvent([In, MarshalAs(UnmanagedType.I4)] int CardReadID, [In, MarshalAs(UnmanagedType.I4)] int Number, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.I4)] int PumpID, [In, MarshalAs(UnmanagedType.I2)] short Type, [In, MarshalAs(UnmanagedType.I4)] int ParentID, [In, MarshalAs(UnmanagedType.I8)] long Tag, [In, MarshalAs(UnmanagedType.Struct)] DateTime TimeStamp)
        {
            CardReadEventHandler handler = this.CardReadEvent;
            if (handler != null)
                handler(CardReadID, Number, Name, PumpID, Type, ParentID, Tag, TimeStamp);
        }

        /// <summary>
        /// Log event fields matching SetLogEventProperties: device, level, type, description,
        /// generated and cleared times, clear and ack owners, and six measurements.
        /// </summary>
        protected void raise_LogEventEvent([In, MarshalAs(UnmanagedType.I4)] int LogEventID, [In, MarshalAs(UnmanagedType.I2)] short DeviceType, [In, MarshalAs(UnmanagedType.I4)] int DeviceID, [In, MarshalAs(UnmanagedType.I4)] int DeviceNumber, [In, MarshalAs(UnmanagedType.BStr)] string DeviceName, [In, MarshalAs(UnmanagedType.I2)] short EventLevel, [In, MarshalAs(UnmanagedType.I2)] short EventType, [In, MarshalAs(UnmanagedType.BStr)] string EventDesc, [In, MarshalAs(UnmanagedType.Struct)] DateTime GeneratedDT, [In, MarshalAs(UnmanagedType.Struct)] DateTime ClearedDT, [In, MarshalAs(UnmanagedType.I4)] int ClearedBy, [In, MarshalAs(UnmanagedType.I4)] int AckedBy, [In, MarshalAs(UnmanagedType.R8)] double Volume, [In, MarshalAs(UnmanagedType.R8)] double Value, [In, MarshalAs(UnmanagedType.R8)] double ProductVolume, [In, MarshalAs(UnmanagedType.R8)] double ProductLevel, [In, MarshalAs(UnmanagedType.R8)] double WaterLevel, [In, MarshalAs(UnmanagedType.R8)] double Temperature)
        {
            LogEventEventHandler handler = this.LogEventEvent;
            if (handler != null)
                handler(LogEventID, DeviceType, DeviceID, DeviceNumber, DeviceName, EventLevel, EventType, EventDesc, GeneratedDT, ClearedDT, ClearedBy, AckedBy, Volume, Value, ProductVolume, ProductLevel, WaterLevel, Temperature);
        }

        /// <summary>
        /// Sale item with product, pump, attendant and card client details, quantities, times, lock
        /// and clear owners and log flags; the attendant number parameter is named pAttendantNumber
        /// and forwarded in its position.
        /// </summary>
        protected void raise_SaleItemEvent([In, MarshalAs(UnmanagedType.I4)] int SaleItemID, [In, MarshalAs(UnmanagedType.I4)] int ProductID, [In, MarshalAs(UnmanagedType.I4)] int ProductNumber, [In, MarshalAs(UnmanagedType.BStr)] string ProductName, [In, MarshalAs(UnmanagedType.I8)] long ProductTag, [In, MarshalAs(UnmanagedType.I4)] int ProductGroup, [In, MarshalAs(UnmanagedType.BStr)] string ProductGroupName, [In, MarshalAs(UnmanagedType.BStr)] string Barcode, [In, MarshalAs(UnmanagedType.I4)] int PumpID, [In, MarshalAs(UnmanagedType.I4)] int PumpNumber, [In, MarshalAs(UnmanagedType.BStr)] string PumpName, [In, MarshalAs(UnmanagedType.I4)] int AttendantID, [In, MarshalAs(UnmanagedType.I4)] int pAttendantNumber, [In, MarshalAs(UnmanagedType.BStr)] string AttendantName, [In, MarshalAs(UnmanagedType.I8)] long AttendantTag, [In, MarshalAs(UnmanagedType.I4)] int CardClientID, [In, MarshalAs(UnmanagedType.I4)] int CardClientNumber, [In, MarshalAs(UnmanagedType.BStr)] string CardClientName, [In, MarshalAs(UnmanagedType.I8)] long CardClientTag, [In, MarshalAs(UnmanagedType.I2)] short PriceLevel, [In, MarshalAs(UnmanagedType.R8)] double Price, [In, MarshalAs(UnmanagedType.R8)] double Quantity, [In, MarshalAs(UnmanagedType.Struct)] DateTime AddedDT, [In, MarshalAs(UnmanagedType.Struct)] DateTime ClearedDT, [In, MarshalAs(UnmanagedType.I4)] int LockedBy, [In, MarshalAs(UnmanagedType.I4)] int ClearedBy, [In, MarshalAs(UnmanagedType.I2)] short LoggedDB, [In, MarshalAs(UnmanagedType.I2)] short LoggedVolumetric, [In, MarshalAs(UnmanagedType.BStr)] string Plate, [In, MarshalAs(UnmanagedType.BStr)] string DriverID, [In, MarshalAs(UnmanagedType.BStr)] string ExtTransactionID, [In, MarshalAs(UnmanagedType.BStr)] string AuthID, [In, MarshalAs(UnmanagedType.I2)] short AuthType)
        {
            SaleItemEventHandler handler = this.SaleItemEvent;
            if (handler != null)
                handler(SaleItemID, ProductID, ProductNumber, ProductName, ProductTag, ProductGroup, ProductGroupName, Barcode, PumpID, PumpNumber, PumpName, AttendantID, pAttendantNumber, AttendantName, AttendantTag, CardClientID, CardClientNumber, CardClientName, CardClientTag, PriceLevel, Price, Quantity, AddedDT, ClearedDT, LockedBy, ClearedBy, LoggedDB, LoggedVolumetric, Plate, DriverID, ExtTransactionID, AuthID, AuthType);
        }
        #endregion Raise Events

        #region Public Methods
        /// <summary>
        /// Sets the connection defaults before InitializeControl creates the timers and lists. If
        /// InitializeControl throws, the finally block disposes the base control and the exception
        /// still propagates to the caller.
        /// </summary>
        public EZClient()
            : base()
        {
            _loggedOn = false;
            // -1 marks both "no current pump" and "not logged on".
            _currentPumpID = -1;
            _clientID = -1;
            _clientType = 0;
            _serverName = null;
            // Ports and timeout here are replaced before OnTimer can use them, because the Ex
            // reconnect branch runs only after a successful ClientLogonEx has stored its own
            // values.
            _callsPort = 5123;
            _eventsPort = 5124;
            _callTimeout = 10000;
            // Left null here; InitializeControl assigns the real timer a few lines below.
            _reLogonTimer = null;

            // Set only after InitializeControl returns, so the finally block can tell a throw from
            // normal completion.
            bool initialised = false;
            try
            {
                InitializeControl();
                initialised = true;
            }
            finally
            {
                if (!initialised)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Passes the key as a BSTR and returns the native result unchanged; it skips CheckResult,
        /// so no code it returns starts the reconnect cycle.
        /// </summary>
        unsafe public int IsValidMACLicense([In, MarshalAs(UnmanagedType.BStr)] string LicenseKey)
        {
            char* pLic = Module1.ToBSTR(LicenseKey);
            int res = Module1.IsValidMACLicense(pLic);
            Module1.SysFreeString(pLic);
            return res;
        }
        #region Tanks And Pumps
        /// <summary>
        /// Looks for the exact object by reference; when found it is removed and true is returned
        /// at once, so the enumerator is never advanced over the changed list. A pump that was
        /// never added gives false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool RemoveEZPump(EZPump pEZPump)
        {
            IEnumerator enumerator = this._EZPumpsList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current == pEZPump)
                {
                    // AddEZPump keeps entries unique, so at most one entry matches.
                    this._EZPumpsList.Remove(pEZPump);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false for an object already registered (reference comparison) and appends it
        /// otherwise. A pump added after CurrentPump was set keeps its IsCurrentPump flag as it is
        /// until CurrentPump next changes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool AddEZPump(EZPump pEZPump)
        {
            IEnumerator enumerator = this._EZPumpsList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current == pEZPump)
                    return false;
            }
            this._EZPumpsList.Add(pEZPump);
            return true;
        }

        /// <summary>
        /// Same reference search and early return as RemoveEZPump, on the tank list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool RemoveEZTank(EZTank pEZTank)
        {
            IEnumerator enumerator = this._EZTanksList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current == pEZTank)
                {
                    this._EZTanksList.Remove(pEZTank);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same duplicate rule as AddEZPump: a second Add of the same object returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool AddEZTank(EZTank pEZTank)
        {
            IEnumerator enumerator = this._EZTanksList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current == pEZTank)
                    return false;
            }
            this._EZTanksList.Add(pEZTank);
            return true;
        }
        #endregion Tanks And Pumps

        #region RalvaTo Methods Wrappers
        /// <summary>
        /// Logs on without a server name, handing over this control's handle and WM_USER; reading
        /// Handle creates the window handle if it does not exist yet. A failing result is returned
        /// without CheckResult, so a failed first logon never starts the retry cycle.
        /// </summary>
        unsafe public int ClientLogon([In, MarshalAs(UnmanagedType.I4)] int ClientID, [In, MarshalAs(UnmanagedType.I2)] short ClientType)
        {
            int res = Module1.ClientLogon(ClientID, ClientType, (void*)(-1), (HWND__*)Handle.ToPointer(), WM_USER);
            if (res == 0)
            {
                // Storing the ID and type is what makes later reconnects possible; _serverName is
                // left as it was.
                _clientID = ClientID;
                _clientType = ClientType;
                _eventTimer.Interval = _eventTimeout;
                _eventTimer.Start();
            }
            return res;
        }

        /// <summary>
        /// Like ClientLogon but with an explicit server, ports and timeout, all stored on success
        /// so OnTimer can repeat this exact logon; on failure nothing is stored and any earlier
        /// values remain.
        /// </summary>
        unsafe public int ClientLogonEx(
        [In, MarshalAs(UnmanagedType.I4)] int ClientID,
        [In, MarshalAs(UnmanagedType.I2)] short ClientType,
        [In, MarshalAs(UnmanagedType.BStr)] string ServerName,
        [In, MarshalAs(UnmanagedType.I2)] short CallPortNo,
        [In, MarshalAs(UnmanagedType.I2)] short EventsPortNo,
        [In, MarshalAs(UnmanagedType.I4)] int CallTimeout)
        {
            char* pServerName = Module1.ToBSTR(ServerName);
            // The ports are declared short and reinterpreted as ushort, so a port above 32767 is
            // passed as its short bit pattern: 50000 is passed as -15536 and arrives as 50000.
            int res = Module1.ClientLogonEx(ClientID, ClientType, pServerName, (ushort)CallPortNo,
                    (ushort)EventsPortNo, CallTimeout, (void*)(-1), (HWND__*)Handle.ToPointer(), WM_USER);
            // The BSTR is freed straight away; _serverName keeps the managed string, and OnTimer
            // builds a new BSTR from it for each retry.
            Module1.SysFreeString(pServerName);
            if (res == 0)
            {
                _clientID = ClientID;
                _clientType = ClientType;
                _callsPort = CallPortNo;
                _eventsPort = EventsPortNo;
                _callTimeout = CallTimeout;
                _serverName = ServerName;
                _eventTimer.Interval = _eventTimeout;
                _eventTimer.Start();
            }
            return res;
        }

        /// <summary>
        /// Clears the stored ID and type first, so OnTimer would not log back on even if it ran,
        /// then stops both timers and logs off natively. The native result is returned without
        /// CheckResult; OnHandleDestroyed also calls this.
        /// </summary>
        public int ClientLogoff()
        {
            _clientID = -1;
            _clientType = 0;
            _reLogonTimer.Stop();
            _eventTimer.Stop();
            return Module1.ClientLogoff();
        }

        /// <summary>
        /// Sends the pump configuration with the name as a BSTR; the result passes through
        /// CheckResult, which may already have started the reconnect cycle by the time the name is
        /// freed.
        /// </summary>
        unsafe public int SetPumpProperties
        (
        [In, MarshalAs(UnmanagedType.I4)] int ID,
        [In, MarshalAs(UnmanagedType.I4)] int Number,
        [In, MarshalAs(UnmanagedType.BStr)] string Name,
        [In, MarshalAs(UnmanagedType.I2)] short PhysicalNumber,
        [In, MarshalAs(UnmanagedType.I2)] short Side,
        [In, MarshalAs(UnmanagedType.I2)] short Address,
        [In, MarshalAs(UnmanagedType.I2)] short PriceLevel1,
        [In, MarshalAs(UnmanagedType.I2)] short PriceLevel2,
        [In, MarshalAs(UnmanagedType.I2)] short PriceDisplayFormat,
        [In, MarshalAs(UnmanagedType.I2)] short VolumeDisplayFormat,
        [In, MarshalAs(UnmanagedType.I2)] short ValueDisplayFormat,
        [In, MarshalAs(UnmanagedType.I2)] short Type,
        [In, MarshalAs(UnmanagedType.I4)] int PortID,
        [In, MarshalAs(UnmanagedType.I4)] int AttendantID,
        [In, MarshalAs(UnmanagedType.I2)] short AuthMode,
        [In, MarshalAs(UnmanagedType.I2)] short StackMode,
        [In, MarshalAs(UnmanagedType.I2)] short PrepayAllowed,
        [In, MarshalAs(UnmanagedType.I2)] short PreauthAllowed
            )
        {
            char* pName = Module1.ToBSTR(Name);
            int res = CheckResult(Module1.SetPumpProperties(ID, Number, pName, PhysicalNumber, Side, Address, PriceLevel1,
                PriceLevel2, PriceDisplayFormat, VolumeDisplayFormat, ValueDisplayFormat, Type,
                PortID, AttendantID, AuthMode, StackMode, PrepayAllowed, PreauthAllowed));
            Module1.SysFreeString(pName);
            return res;
        }

        /// <summary>
        /// This and the single-ID wrappers that follow each make one Module1 call of the same name
        /// and return its result through CheckResult, so a lost-connection code from any of them
        /// starts the reconnect cycle.
        /// </summary>
        public int DeletePump([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.DeletePump(ID));
        }

        /// <summary>
        /// PrepayReserve, PrepayCancel and PrepayAuthorise all act on one pump ID; only the
        /// authorise step carries a limit.
        /// </summary>
        public int PrepayReserve([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.PrepayReserve(ID));
        }

        public int PrepayCancel([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.PrepayCancel(ID));
        }

        /// <summary>
        /// LimitType, Value, Hose and PriceLevel are passed unchanged; PreauthAuthorise and
        /// LoadPreset take the same five arguments.
        /// </summary>
        public int PrepayAuthorise([In, MarshalAs(UnmanagedType.I4)] int ID, [In, MarshalAs(UnmanagedType.I2)] short LimitType,
                   [In, MarshalAs(UnmanagedType.R8)] double Value, [In, MarshalAs(UnmanagedType.I2)] short Hose,
                   [In, MarshalAs(UnmanagedType.I2)] short PriceLevel)
        {
            return CheckResult(Module1.PrepayAuthorise(ID, LimitType, Value, Hose, PriceLevel));
        }

        /// <summary>
        /// Preauth reserve and cancel mirror the prepay pair and differ only in the native function
        /// called.
        /// </summary>
        public int PreauthReserve([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.PreauthReserve(ID));
        }

        public int PreauthCancel([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.PreauthCancel(ID));
        }

        public int PreauthAuthorise([In, MarshalAs(UnmanagedType.I4)] int ID, [In, MarshalAs(UnmanagedType.I2)] short LimitType,
                   [In, MarshalAs(UnmanagedType.R8)] double Value, [In, MarshalAs(UnmanagedType.I2)] short Hose,
                   [In, MarshalAs(UnmanagedType.I2)] short PriceLevel)
        {
            return CheckResult(Module1.PreauthAuthorise(ID, LimitType, Value, Hose, PriceLevel));
        }

        /// <summary>
        /// Same arguments as the authorise calls, sent to the native LoadPreset.
        /// </summary>
        public int LoadPreset([In, MarshalAs(UnmanagedType.I4)] int ID, [In, MarshalAs(UnmanagedType.I2)] short LimitType,
                   [In, MarshalAs(UnmanagedType.R8)] double Value, [In, MarshalAs(UnmanagedType.I2)] short Hose,
                   [In, MarshalAs(UnmanagedType.I2)] short PriceLevel)
        {
            return CheckResult(Module1.LoadPreset(ID, LimitType, Value, Hose, PriceLevel));
        }

        /// <summary>
        /// LoadPreset with an explicit Price appended as the last argument.
        /// </summary>
        public int LoadPresetWithPrice([In, MarshalAs(UnmanagedType.I4)] int ID, [In, MarshalAs(UnmanagedType.I2)] short LimitType,
                   [In, MarshalAs(UnmanagedType.R8)] double Value, [In, MarshalAs(UnmanagedType.I2)] short Hose,
                   [In, MarshalAs(UnmanagedType.I2)] short PriceLevel, [In, MarshalAs(UnmanagedType.R8)] double Price)
        {
            return CheckResult(Module1.LoadPresetWithPrice(ID, LimitType, Value, Hose, PriceLevel, Price));
        }

        /// <summary>
        /// The 64-bit Tag comes right after the pump ID; the limit arguments follow in the same
        /// order as PrepayAuthorise.
        /// </summary>
        public int TagAuthorise([In, MarshalAs(UnmanagedType.I4)] int ID, [In, MarshalAs(UnmanagedType.I8)] long Tag,
                       [In, MarshalAs(UnmanagedType.I2)] short LimitType, [In, MarshalAs(UnmanagedType.R8)] double Value,
                       [In, MarshalAs(UnmanagedType.I2)] short Hose, [In, MarshalAs(UnmanagedType.I2)] short PriceLevel)
        {
            return CheckResult(Module1.TagAuthorise(ID, Tag, LimitType, Value, Hose, PriceLevel));
        }

        /// <summary>
        /// The terminal ID and TermHash go with the pump ID; the hash is passed as a BSTR and freed
        /// after CheckResult returns.
        /// </summary>
        unsafe public int PaymentReserve([In, MarshalAs(UnmanagedType.I4)] int ID, [In, MarshalAs(UnmanagedType.I4)] int TermID,
            [In, MarshalAs(UnmanagedType.BStr)] string TermHash)
        {
            char* pTermHash = Module1.ToBSTR(TermHash);
            int res = CheckResult(Module1.PaymentReserve(ID, TermID, pTermHash));
            Module1.SysFreeString(pTermHash);
            return res;
        }

        /// <summary>
        /// Same arguments and string handling as PaymentReserve.
        /// </summary>
        unsafe public int PaymentCancel([In, MarshalAs(UnmanagedType.I4)] int ID, [In, MarshalAs(UnmanagedType.I4)] int TermID,
            [In, MarshalAs(UnmanagedType.BStr)] string TermHash)
        {
            char* pTermHash = Module1.ToBSTR(TermHash);
            int res = CheckResult(Module1.PaymentCancel(ID, TermID, pTermHash));
            Module1.SysFreeString(pTermHash);
            return res;
        }

        /// <summary>
        /// Five strings become BSTRs before the call and are freed after CheckResult returns; they
        /// are created in a different order from the native argument order, which has no effect
        /// since each pointer is passed in its own position.
        /// </summary>
        unsafe public int PaymentAuthorise([In, MarshalAs(UnmanagedType.I4)] int ID, [In, MarshalAs(UnmanagedType.I4)] int TermID,
                   [In, MarshalAs(UnmanagedType.BStr)] string TermHash, [In, MarshalAs(UnmanagedType.I4)] int AttendantID,
                   [In, MarshalAs(UnmanagedType.I8)] long AttendantTag, [In, MarshalAs(UnmanagedType.I4)] int CardClientID,
                   [In, MarshalAs(UnmanagedType.I8)] long CardClientTag, [In, MarshalAs(UnmanagedType.I2)] short AuthType,
                   [In, MarshalAs(UnmanagedType.I8)] long ExtTag, [In, MarshalAs(UnmanagedType.I2)] short GradeType,
                   [In, MarshalAs(UnmanagedType.I2)] short PriceType, [In, MarshalAs(UnmanagedType.I2)] short PriceLevel,
                   [In, MarshalAs(UnmanagedType.R8)] double Price, [In, MarshalAs(UnmanagedType.I2)] short PresetType,
                   [In, MarshalAs(UnmanagedType.R8)] double Value, [In, MarshalAs(UnmanagedType.I2)] short Hose,
                   [In, MarshalAs(UnmanagedType.R8)] double Odometer, [In, MarshalAs(UnmanagedType.R8)] double Odometer2,
            [In, MarshalAs(UnmanagedType.BStr)] string Plate, 
            [In, MarshalAs(UnmanagedType.BStr)] string ExtTransactionID, [In, MarshalAs(UnmanagedType.BStr)] string DriverID, [In, MarshalAs(UnmanagedType.BStr)] string AuthorisationID
            )
        {
            char* pTermHash = Module1.ToBSTR(TermHash);
            char* pExtTransactionID = Module1.ToBSTR(ExtTransactionID);
            char* pPlate = Module1.ToBSTR(Plate);
            char* pDriverID = Module1.ToBSTR(DriverID);
            char* pAuthorisationID = Module1.ToBSTR(AuthorisationID);
            int res = CheckResult(Module1.PaymentAuthorise(ID, TermID, pTermHash, AttendantID,
                        AttendantTag, CardClientID, CardClientTag, AuthType,
                        ExtTag, GradeType, PriceType, PriceLevel,
                        Price, PresetType, Value, Hose, Odometer, Odometer2, 
                        pPlate, pExtTransactionID, pDriverID, pAuthorisationID));
            Module1.SysFreeString(pTermHash);
            Module1.SysFreeString(pExtTransactionID);
            Module1.SysFreeString(pPlate);
            Module1.SysFreeString(pDriverID);
            Module1.SysFreeString(pAuthorisationID);
            return res;
        }

        /// <summary>
        /// Authorises a pump for a given attendant ID.
        /// </summary>
        public int AttendantAuthorise([In, MarshalAs(UnmanagedType.I4)] int ID,
                          [In, MarshalAs(UnmanagedType.I4)] int AttendantID)
        {
            return CheckResult(Module1.AttendantAuthorise(ID, AttendantID));
        }

        /// <summary>
        /// Authorise, CancelAuthorise, TempStop, ReAuthorise and TerminateDelivery each take only
        /// the pump ID.
        /// </summary>
        public int Authorise([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.Authorise(ID));
        }

        public int CancelAuthorise([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.CancelAuthorise(ID));
        }

        public int TempStop([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.TempStop(ID));
        }

        public int ReAuthorise([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.ReAuthorise(ID));
        }

        public int TerminateDelivery([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.TerminateDelivery(ID));
        }

        /// <summary>
        /// StackCurrentDelivery takes the pump ID alone.
        /// </summary>
        public int StackCurrentDelivery([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.StackCurrentDelivery(ID));
        }

        /// <summary>
        /// EnablePump and DisablePump take only the pump ID.
        /// </summary>
        public int EnablePump([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.EnablePump(ID));
        }

        public int DisablePump([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.DisablePump(ID));
        }

        /// <summary>
        /// Meter values are passed unchanged; SetHosePropertiesEx adds UVEAntenna, and
        /// SetHosePropertiesEx2 adds two prices and an Enabled flag after that.
        /// </summary>
        public int SetHoseProperties([In, MarshalAs(UnmanagedType.I4)] int ID, [In, MarshalAs(UnmanagedType.I4)] int Number, [In, MarshalAs(UnmanagedType.I4)] int PumpID, [In, MarshalAs(UnmanagedType.I4)] int TankID, [In, MarshalAs(UnmanagedType.I4)] int PhysicalNumber, [In, MarshalAs(UnmanagedType.R8)] double MtrTheoValue, [In, MarshalAs(UnmanagedType.R8)] double MtrTheoVolume, [In, MarshalAs(UnmanagedType.R8)] double MtrElecValue, [In, MarshalAs(UnmanagedType.R8)] double MtrElecVolume)
        {
            return CheckResult(Module1.SetHoseProperties(ID, Number, PumpID, TankID, PhysicalNumber, MtrTheoValue, MtrTheoVolume, MtrElecValue, MtrElecVolume));
        }

        /// <summary>
        /// The SetHoseProperties arguments with UVEAntenna appended.
        /// </summary>
        public int SetHosePropertiesEx(
            [In, MarshalAs(UnmanagedType.I4)] int ID, 
            [In, MarshalAs(UnmanagedType.I4)] int Number,
            [In, MarshalAs(UnmanagedType.I4)] int PumpID, 
            [In, MarshalAs(UnmanagedType.I4)] int TankID, 
            [In, MarshalAs(UnmanagedType.I4)] int PhysicalNumber, 
            [In, MarshalAs(UnmanagedType.R8)] double MtrTheoValue, 
            [In, MarshalAs(UnmanagedType.R8)] double MtrTheoVolume, 
            [In, MarshalAs(UnmanagedType.R8)] double MtrElecValue, 
            [In, MarshalAs(UnmanagedType.R8)] double MtrElecVolume, 
            [In, MarshalAs(UnmanagedType.I2)] short UVEAntenna
            )
        {
            return CheckResult(Module1.SetHosePropertiesEx(ID, Number, PumpID, TankID, PhysicalNumber, MtrTheoValue, MtrTheoVolume, MtrElecValue, MtrElecVolume, UVEAntenna));
        }

        /// <summary>
        /// The Ex arguments with Price1, Price2 and Enabled appended.
        /// </summary>
        public int SetHosePropertiesEx2(
            [In, MarshalAs(UnmanagedType.I4)] int ID,
            [In, MarshalAs(UnmanagedType.I4)] int Number,
            [In, MarshalAs(UnmanagedType.I4)] int PumpID,
            [In, MarshalAs(UnmanagedType.I4)] int TankID,
            [In, MarshalAs(UnmanagedType.I4)] int PhysicalNumber,
            [In, MarshalAs(UnmanagedType.R8)] double MtrTheoValue,
            [In, MarshalAs(UnmanagedType.R8)] double MtrTheoVolume,
            [In, MarshalAs(UnmanagedType.R8)] double MtrElecValue,
            [In, MarshalAs(UnmanagedType.R8)] double MtrElecVolume,
            [In, MarshalAs(UnmanagedType.I2)] short UVEAntenna,
            [In, MarshalAs(UnmanagedType.R8)] double Price1,
            [In, MarshalAs(UnmanagedType.R8)] double Price2,
            [In, MarshalAs(UnmanagedType.I2)] short Enabled
            )
        {
            return CheckResult(Module1.SetHosePropertiesEx2(ID, Number, PumpID, TankID, PhysicalNumber, MtrTheoValue, MtrTheoVolume, MtrElecValue, MtrElecVolume, UVEAntenna, Price1, Price2, Enabled));
        }

        /// <summary>
        /// Both prices are sent with a DurationType and a PriceType for one hose.
        /// </summary>
        public int SetHosePrices([In, MarshalAs(UnmanagedType.I4)] int ID,
            [In, MarshalAs(UnmanagedType.I2)] short DurationType, [In, MarshalAs(UnmanagedType.I2)] short PriceType,
            [In, MarshalAs(UnmanagedType.R8)] double Price1, [In, MarshalAs(UnmanagedType.R8)] double Price2)
        {
            return CheckResult(Module1.SetHosePrices(ID, DurationType, PriceType, Price1, Price2));
        }

        /// <summary>
        /// Removes a hose by ID.
        /// </summary>
        public int DeleteHose([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.DeleteHose(ID));
        }

        /// <summary>
        /// AckDeliveryDBLog and AckDeliveryVolLog take only the delivery ID.
        /// </summary>
        public int AckDeliveryDBLog([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.AckDeliveryDBLog(ID));
        }

        public int AckDeliveryVolLog([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.AckDeliveryVolLog(ID));
        }

        /// <summary>
        /// Every key is sent to the server, but only a nonzero key with the top four bits clear is
        /// remembered for re-sending after a reconnect. For example, 5 is stored and sent again by
        /// OnTimer, 0x10000005 is sent but not stored, and 0 is sent while the previous stored key
        /// stays in place.
        /// </summary>
        public int SetClientType([In, MarshalAs(UnmanagedType.I4)] int ClientKey)
        {
            if (((ClientKey & unchecked((int)0xF0000000)) == 0) && (ClientKey != 0)) /* Don't let them control server debug flags. */
                _clientEventType = ClientKey;
            return CheckResult(Module1.SetClientType(ClientKey));
        }

        /// <summary>
        /// CompletedDT is converted through Module1.ToOADate; all other arguments are passed
        /// unchanged.
        /// </summary>
        public int SetDeliveryProperties(
            [In, MarshalAs(UnmanagedType.I4)] int ID, 
            [In, MarshalAs(UnmanagedType.I4)] int HoseID, 
            [In, MarshalAs(UnmanagedType.I2)] short State, 
            [In, MarshalAs(UnmanagedType.I2)] short Type, 
            [In, MarshalAs(UnmanagedType.R8)] double Volume, 
            [In, MarshalAs(UnmanagedType.I2)] short PriceLevel, 
            [In, MarshalAs(UnmanagedType.R8)] double Price,
            [In, MarshalAs(UnmanagedType.R8)] double Value, 
            [In, MarshalAs(UnmanagedType.R8)] double Volume2, 
            [In, MarshalAs(UnmanagedType.Struct)] DateTime CompletedDT, 
            [In, MarshalAs(UnmanagedType.I4)] int LockedBy, 
            [In, MarshalAs(UnmanagedType.I4)] int ReservedBy, 
            [In, MarshalAs(UnmanagedType.I4)] int AttendantID, 
            [In, MarshalAs(UnmanagedType.I4)] int Age
            )
        {
            return CheckResult(Module1.SetDeliveryProperties(ID, HoseID, State, Type, Volume, PriceLevel, Price,
                                Value, Volume2, Module1.ToOADate(CompletedDT), LockedBy, ReservedBy,
                                AttendantID, Age));
        }

        /// <summary>
        /// Both CompletedDT and ClearedDT go through Module1.ToOADate; the three totals and Tag
        /// follow Age.
        /// </summary>
        public int SetDeliveryPropertiesEx(
            [In, MarshalAs(UnmanagedType.I4)] int ID, 
            [In, MarshalAs(UnmanagedType.I4)] int HoseID,
            [In, MarshalAs(UnmanagedType.I2)] short State, 
            [In, MarshalAs(UnmanagedType.I2)] short Type, 
            [In, MarshalAs(UnmanagedType.R8)] double Volume, 
            [In, MarshalAs(UnmanagedType.I2)] short PriceLevel,
            [In, MarshalAs(UnmanagedType.R8)] double Price, 
            [In, MarshalAs(UnmanagedType.R8)] double Value, 
            [In, MarshalAs(UnmanagedType.R8)] double Volume2, 
            [In, MarshalAs(UnmanagedType.Struct)] DateTime CompletedDT, 
            [In, MarshalAs(UnmanagedType.I4)] int LockedBy, 
            [In, MarshalAs(UnmanagedType.I4)] int ReservedBy, 
            [In, MarshalAs(UnmanagedType.I4)] int AttendantID,
            [In, MarshalAs(UnmanagedType.I4)] int Age, 
            [In, MarshalAs(UnmanagedType.Struct)] DateTime ClearedDT, 
            [In, MarshalAs(UnmanagedType.R8)] double VolumeETot, 
            [In, MarshalAs(UnmanagedType.R8)] double Volume2ETot, 
            [In, MarshalAs(UnmanagedType.R8)] double ValueETot, 
            [In, MarshalAs(UnmanagedType.I8)] long Tag
            )
        {
            return CheckResult(Module1.SetDeliveryPropertiesEx(ID, HoseID, State, Type, Volume, PriceLevel, Price,
                            Value, Volume2, Module1.ToOADate(CompletedDT), LockedBy,
                            ReservedBy, AttendantID, Age, Module1.ToOADate(ClearedDT), VolumeETot, Volume2ETot, ValueETot, Tag));
        }

        /// <summary>
        /// Carries old and new values of each total, Duration and CardClientID after the Ex fields.
        /// </summary>
        public int SetDeliveryPropertiesEx3(
            [In, MarshalAs(UnmanagedType.I4)] int ID, 
            [In, MarshalAs(UnmanagedType.I4)] int HoseID,
            [In, MarshalAs(UnmanagedType.I2)] short State, 
            [In, MarshalAs(UnmanagedType.I2)] short Type, 
            [In, MarshalAs(UnmanagedType.R8)] double Volume, 
            [In, MarshalAs(UnmanagedType.I2)] short PriceLevel,
            [In, MarshalAs(UnmanagedType.R8)] double Price, 
            [In, MarshalAs(UnmanagedType.R8)] double Value, 
            [In, MarshalAs(UnmanagedType.R8)] double Volume2, 
            [In, MarshalAs(UnmanagedType.Struct)] DateTime CompletedDT, 
            [In, MarshalAs(UnmanagedType.I4)] int LockedBy, 
            [In, MarshalAs(UnmanagedType.I4)] int ReservedBy, 
            [In, MarshalAs(UnmanagedType.I4)] int AttendantID,
            [In, MarshalAs(UnmanagedType.I4)] int Age, 
            [In, MarshalAs(UnmanagedType.Struct)] DateTime ClearedDT, 
            [In, MarshalAs(UnmanagedType.R8)] double OldVolumeETot, 
            [In, MarshalAs(UnmanagedType.R8)] double OldVolume2ETot, 
            [In, MarshalAs(UnmanagedType.R8)] double OldValueETot, 
            [In, MarshalAs(UnmanagedType.R8)] double NewVolumeETot, 
            [In, MarshalAs(UnmanagedType.R8)] double NewVolume2ETot, 
            [In, MarshalAs(UnmanagedType.R8)] double NewValueETot, 
            [In, MarshalAs(UnmanagedType.I8)] long Tag,
            [In, MarshalAs(UnmanagedType.I4)] int Duration,
            [In, MarshalAs(UnmanagedType.I4)] int CardClientID
            )
        {
            return CheckResult(Module1.SetDeliveryPropertiesEx3(ID, HoseID, State, Type, Volume, PriceLevel, Price,
                Value, Volume2, Module1.ToOADate(CompletedDT), LockedBy, ReservedBy, AttendantID,
                Age, Module1.ToOADate(ClearedDT), OldVolumeETot, OldVolume2ETot, OldValueETot,
                NewVolumeETot, NewVolume2ETot, NewValueETot, Tag, Duration, CardClientID));
        }

        /// <summary>
        /// The Ex3 arguments with PeakFlowRate appended.
        /// </summary>
        public int SetDeliveryPropertiesEx4(
            [In, MarshalAs(UnmanagedType.I4)] int ID,
            [In, MarshalAs(UnmanagedType.I4)] int HoseID,
            [In, MarshalAs(UnmanagedType.I2)] short State,
            [In, MarshalAs(UnmanagedType.I2)] short Type,
            [In, MarshalAs(UnmanagedType.R8)] double Volume,
            [In, MarshalAs(UnmanagedType.I2)] short PriceLevel,
            [In, MarshalAs(UnmanagedType.R8)] double Price,
            [In, MarshalAs(UnmanagedType.R8)] double Value,
            [In, MarshalAs(UnmanagedType.R8)] double Volume2,
            [In, MarshalAs(UnmanagedType.Struct)] DateTime CompletedDT,
            [In, MarshalAs(UnmanagedType.I4)] int LockedBy,
            [In, MarshalAs(UnmanagedType.I4)] int ReservedBy,
            [In, MarshalAs(UnmanagedType.I4)] int AttendantID,
            [In, MarshalAs(UnmanagedType.I4)] int Age,
            [In, MarshalAs(UnmanagedType.Struct)] DateTime ClearedDT,
            [In, MarshalAs(UnmanagedType.R8)] double OldVolumeETot,
            [In, MarshalAs(UnmanagedType.R8)] double OldVolume2ETot,
            [In, MarshalAs(UnmanagedType.R8)] double OldValueETot,
            [In, MarshalAs(UnmanagedType.R8)] double NewVolumeETot,
            [In, MarshalAs(UnmanagedType.R8)] double NewVolume2ETot,
            [In, MarshalAs(UnmanagedType.R8)] double NewValueETot,
            [In, MarshalAs(UnmanagedType.I8)] long Tag,
            [In, MarshalAs(UnmanagedType.I4)] int Duration,
            [In, MarshalAs(UnmanagedType.I4)] int CardClientID,
            [In, MarshalAs(UnmanagedType.R8)] double PeakFlowRate
            )
        {
            return CheckResult(Module1.SetDeliveryPropertiesEx4(ID, HoseID, State, Type, Volume, PriceLevel, Price,
                Value, Volume2, Module1.ToOADate(CompletedDT), LockedBy, ReservedBy, AttendantID,
                Age, Module1.ToOADate(ClearedDT), OldVolumeETot, OldVolume2ETot, OldValueETot,
                NewVolumeETot, NewVolume2ETot, NewValueETot, Tag, Duration, CardClientID, PeakFlowRate));
        }

        /// <summary>
        /// LockDelivery and UnlockDelivery take only the delivery ID.
        /// </summary>
        public int LockDelivery([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.LockDelivery(ID));
        }

        public int UnlockDelivery([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.UnlockDelivery(ID));
        }

        /// <summary>
        /// ClearDelivery and LockAndClearDelivery pass a clearing Type with the delivery ID.
        /// </summary>
        public int ClearDelivery([In, MarshalAs(UnmanagedType.I4)] int ID, [In, MarshalAs(UnmanagedType.I2)] short Type)
        {
            return CheckResult(Module1.ClearDelivery(ID, Type));
        }

        public int LockAndClearDelivery([In, MarshalAs(UnmanagedType.I4)] int ID, [In, MarshalAs(UnmanagedType.I2)] short Type)
        {
            return CheckResult(Module1.LockAndClearDelivery(ID, Type));
        }

        /// <summary>
        /// Four strings become BSTRs and are freed after CheckResult returns; the two odometer
        /// readings and AuthType are passed unchanged.
        /// </summary>
        unsafe public int SetDeliveryExt([In, MarshalAs(UnmanagedType.I4)] int ID, [In, MarshalAs(UnmanagedType.BStr)] string Plate,
                    [In, MarshalAs(UnmanagedType.R8)] double Odometer, [In, MarshalAs(UnmanagedType.R8)] double Odometer2,
                    [In, MarshalAs(UnmanagedType.BStr)] string ExtTransactionID, [In, MarshalAs(UnmanagedType.BStr)] string DriverID,
                    [In, MarshalAs(UnmanagedType.BStr)] string AuthID, [In, MarshalAs(UnmanagedType.I2)] short AuthType)
        {
            char* pPlate = Module1.ToBSTR(Plate);
            char* pExtTransactionID = Module1.ToBSTR(ExtTransactionID);
            char* pDriverID = Module1.ToBSTR(DriverID);
            char* pAuthID = Module1.ToBSTR(AuthID);
            int res = CheckResult(Module1.SetDeliveryExt(ID, pPlate, Odometer, Odometer2,
                        pExtTransactionID, pDriverID, pAuthID, AuthType));
            Module1.SysFreeString(pPlate);
            Module1.SysFreeString(pExtTransactionID);
            Module1.SysFreeString(pDriverID);
            Module1.SysFreeString(pAuthID);
            return res;
        }

        /// <summary>
        /// Name, ShortName and Code become BSTRs and are freed after the call.
        /// </summary>
        unsafe public int SetGradeProperties(
            [In, MarshalAs(UnmanagedType.I4)] int ID,
            [In, MarshalAs(UnmanagedType.I4)] int Number,
            [In, MarshalAs(UnmanagedType.BStr)] string Name,
            [In, MarshalAs(UnmanagedType.BStr)] string ShortName,
            [In, MarshalAs(UnmanagedType.BStr)] string Code
            )
        {
            char* pName = Module1.ToBSTR(Name);
            char* pShortName = Module1.ToBSTR(ShortName);
            char* pCode = Module1.ToBSTR(Code);
            int res = CheckResult(Module1.SetGradeProperties(ID, Number, pName, pShortName, pCode));
            Module1.SysFreeString(pName);
            Module1.SysFreeString(pShortName);
            Module1.SysFreeString(pCode);
            return res;
        }

        /// <summary>
        /// SetGradeProperties with a grade Type appended.
        /// </summary>
        unsafe public int SetGradePropertiesEx(
            [In, MarshalAs(UnmanagedType.I4)] int ID,
            [In, MarshalAs(UnmanagedType.I4)] int Number,
            [In, MarshalAs(UnmanagedType.BStr)] string Name,
            [In, MarshalAs(UnmanagedType.BStr)] string ShortName,
            [In, MarshalAs(UnmanagedType.BStr)] string Code,
            [In, MarshalAs(UnmanagedType.I2)] short Type
            )
        {
            char* pName = Module1.ToBSTR(Name);
            char* pShortName = Module1.ToBSTR(ShortName);
            char* pCode = Module1.ToBSTR(Code);
            int res = CheckResult(Module1.SetGradePropertiesEx(ID, Number, pName, pShortName, pCode, Type));
            Module1.SysFreeString(pName);
            Module1.SysFreeString(pShortName);
            Module1.SysFreeString(pCode);
            return res;
        }

        /// <summary>
        /// Removes a grade by ID.
        /// </summary>
        public int DeleteGrade([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.DeleteGrade(ID));
        }

        /// <summary>
        /// Sets the price of one grade at the given price Level.
        /// </summary>
        public int SetGradePrice([In, MarshalAs(UnmanagedType.I4)] int ID,
                     [In, MarshalAs(UnmanagedType.I2)] short Level, [In, MarshalAs(UnmanagedType.R8)] double Price)
        {
            return CheckResult(Module1.SetGradePrice(ID, Level, Price));
        }

        /// <summary>
        /// Only Name needs conversion; the gauge readings, gauge ID and probe number are passed
        /// unchanged.
        /// </summary>
        unsafe public int SetTankProperties(
            [In, MarshalAs(UnmanagedType.I4)] int ID, 
            [In, MarshalAs(UnmanagedType.I4)] int Number, 
            [In, MarshalAs(UnmanagedType.BStr)] string Name,
            [In, MarshalAs(UnmanagedType.I4)] int GradeID, 
            [In, MarshalAs(UnmanagedType.I2)] short Type,
            [In, MarshalAs(UnmanagedType.R8)] double Capacity, 
            [In, MarshalAs(UnmanagedType.R8)] double Diameter, 
            [In, MarshalAs(UnmanagedType.R8)] double TheoVolume,
            [In, MarshalAs(UnmanagedType.R8)] double GaugeVolume, 
            [In, MarshalAs(UnmanagedType.R8)] double GaugeTCVolume, 
            [In, MarshalAs(UnmanagedType.R8)] double GaugeUllage, 
            [In, MarshalAs(UnmanagedType.R8)] double GaugeTemperature, 
            [In, MarshalAs(UnmanagedType.R8)] double GaugeLevel, 
            [In, MarshalAs(UnmanagedType.R8)] double GaugeWaterVolume, 
            [In, MarshalAs(UnmanagedType.R8)] double GaugeWaterLevel,
            [In, MarshalAs(UnmanagedType.I4)] int GaugeID, 
            [In, MarshalAs(UnmanagedType.I2)] short ProbeNo
            )
        {
            char* pName = Module1.ToBSTR(Name);
            int res = CheckResult(Module1.SetTankProperties(ID, Number, pName, GradeID, Type, Capacity, Diameter, TheoVolume, GaugeVolume, GaugeTCVolume,
                GaugeUllage, GaugeTemperature, GaugeLevel, GaugeWaterVolume, GaugeWaterLevel, GaugeID, ProbeNo));
            Module1.SysFreeString(pName);
            return res;
        }

        /// <summary>
        /// SetTankProperties with GaugeAlarmsMask appended.
        /// </summary>
        unsafe public int SetTankPropertiesEx(
            [In, MarshalAs(UnmanagedType.I4)] int ID, 
            [In, MarshalAs(UnmanagedType.I4)] int Number, 
            [In, MarshalAs(UnmanagedType.BStr)] string Name,
            [In, MarshalAs(UnmanagedType.I4)] int GradeID, 
            [In, MarshalAs(UnmanagedType.I2)] short Type,
            [In, MarshalAs(UnmanagedType.R8)] double Capacity,
            [In, MarshalAs(UnmanagedType.R8)] double Diameter, 
            [In, MarshalAs(UnmanagedType.R8)] double TheoVolume, 
            [In, MarshalAs(UnmanagedType.R8)] double GaugeVolume, 
            [In, MarshalAs(UnmanagedType.R8)] double GaugeTCVolume, 
            [In, MarshalAs(UnmanagedType.R8)] double GaugeUllage, 
            [In, MarshalAs(UnmanagedType.R8)] double GaugeTemperature, 
            [In, MarshalAs(UnmanagedType.R8)] double GaugeLevel, 
            [In, MarshalAs(UnmanagedType.R8)] double GaugeWaterVolume, 
            [In, MarshalAs(UnmanagedType.R8)] double GaugeWaterLevel,
            [In, MarshalAs(UnmanagedType.I4)] int GaugeID, 
            [In, MarshalAs(UnmanagedType.I2)] short ProbeNo, 
            [In, MarshalAs(UnmanagedType.I4)] int GaugeAlarmsMask
            )
        {
            char* pName = Module1.ToBSTR(Name);
            int res = CheckResult(Module1.SetTankPropertiesEx(ID, Number, pName, GradeID, Type, Capacity, Diameter, TheoVolume, GaugeVolume, GaugeTCVolume,
                        GaugeUllage, GaugeTemperature, GaugeLevel, GaugeWaterVolume, GaugeWaterLevel, GaugeID, ProbeNo, GaugeAlarmsMask));
            Module1.SysFreeString(pName);
            return res;
        }

        /// <summary>
        /// Both DropDT and DocumentDT go through Module1.ToOADate, and three strings are passed as
        /// BSTRs and freed after the call.
        /// </summary>
        unsafe public int TankDrop([In, MarshalAs(UnmanagedType.I4)] int ID, [In, MarshalAs(UnmanagedType.R8)] double Volume, [In, MarshalAs(UnmanagedType.Struct)] DateTime DropDT,
            [In, MarshalAs(UnmanagedType.BStr)] string Terminal, [In, MarshalAs(UnmanagedType.BStr)] string DocumentType, [In, MarshalAs(UnmanagedType.Struct)] DateTime DocumentDT,
            [In, MarshalAs(UnmanagedType.BStr)] string DocumentFolio, [In, MarshalAs(UnmanagedType.R8)] double PEMEXVolume)
        {
            char* pTerminal = Module1.ToBSTR(Terminal);
            char* pDocumentType = Module1.ToBSTR(DocumentType);
            char* pDocumentFolio = Module1.ToBSTR(DocumentFolio);
            int res = CheckResult(Module1.TankDrop(ID, Volume, Module1.ToOADate(DropDT),
                    pTerminal, pDocumentType, Module1.ToOADate(DocumentDT), pDocumentFolio, PEMEXVolume));
            Module1.SysFreeString(pTerminal);
            Module1.SysFreeString(pDocumentType);
            Module1.SysFreeString(pDocumentFolio);
            return res;
        }

        /// <summary>
        /// Removes a tank by ID.
        /// </summary>
        public int DeleteTank([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.DeleteTank(ID));
        }

        /// <summary>
        /// Name and SerialNo become BSTRs; ProtocolID and DeviceType are passed unchanged.
        /// </summary>
        unsafe public int SetPortProperties(
            [In, MarshalAs(UnmanagedType.I4)] int ID, 
            [In, MarshalAs(UnmanagedType.I4)] int Number,
            [In, MarshalAs(UnmanagedType.BStr)] string Name, 
            [In, MarshalAs(UnmanagedType.I4)] int ProtocolID,
            [In, MarshalAs(UnmanagedType.I2)] short DeviceType,
            [In, MarshalAs(UnmanagedType.BStr)] string SerialNo
            )
        {
            char* pName = Module1.ToBSTR(Name);
            char* pSerialNo = Module1.ToBSTR(SerialNo);
            int res = CheckResult(Module1.SetPortProperties(ID, Number, pName, ProtocolID, DeviceType,
                        pSerialNo));
            Module1.SysFreeString(pName);
            Module1.SysFreeString(pSerialNo);
            return res;
        }

        /// <summary>
        /// Removes a port by ID.
        /// </summary>
        public int RemovePort([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.RemovePort(ID));
        }

        /// <summary>
        /// AllStop, AllStopIfIdle, AllAuthorise, AllReAuthorise and ReadAllTanks take no arguments.
        /// </summary>
        public int AllStop()
        {
            return CheckResult(Module1.AllStop());
        }

        public int AllStopIfIdle()
        {
            return CheckResult(Module1.AllStopIfIdle());
        }

        public int AllAuthorise()
        {
            return CheckResult(Module1.AllAuthorise());
        }

        public int AllReAuthorise()
        {
            return CheckResult(Module1.AllReAuthorise());
        }

        public int ReadAllTanks()
        {
            return CheckResult(Module1.ReadAllTanks());
        }

        /// <summary>
        /// The new date and time are converted through Module1.ToOADate before the native call.
        /// </summary>
        public int SetDateTime([In, MarshalAs(UnmanagedType.Struct)] DateTime NewDateTime)
        {
            return CheckResult(Module1.SetDateTime(Module1.ToOADate(NewDateTime)));
        }

        /// <summary>
        /// Three strings are converted and released in an order different from the native argument
        /// order, which has no effect since each pointer is passed in its own position.
        /// </summary>
        unsafe public int SetIniValue(
            [In, MarshalAs(UnmanagedType.BStr)] string Section,
            [In, MarshalAs(UnmanagedType.BStr)] string Key,
            [In, MarshalAs(UnmanagedType.BStr)] string Value
            )
        {
            char* pValue = Module1.ToBSTR(Value);
            char* pSection = Module1.ToBSTR(Section);
            char* pKey = Module1.ToBSTR(Key);
            int res = CheckResult(Module1.SetIniValue(pSection, pKey, pValue));
            Module1.SysFreeString(pValue);
            Module1.SysFreeString(pSection);
            Module1.SysFreeString(pKey);
            return res;
        }

        /// <summary>
        /// SetIniValue with a FileName in front of the section, key and value.
        /// </summary>
        unsafe public int SetIniValueEx(
            [In, MarshalAs(UnmanagedType.BStr)] string FileName,
            [In, MarshalAs(UnmanagedType.BStr)] string Section,
            [In, MarshalAs(UnmanagedType.BStr)] string Key,
            [In, MarshalAs(UnmanagedType.BStr)] string Value
            )
        {
            char* pValue = Module1.ToBSTR(Value);
            char* pFileName = Module1.ToBSTR(FileName);
            char* pSection = Module1.ToBSTR(Section);
            char* pKey = Module1.ToBSTR(Key);
            int res = CheckResult(Module1.SetIniValueEx(pFileName, pSection, pKey, pValue));
            Module1.SysFreeString(pFileName);
            Module1.SysFreeString(pValue);
            Module1.SysFreeString(pSection);
            Module1.SysFreeString(pKey);
            return res;
        }

        /// <summary>
        /// Passes the ID straight to the native side.
        /// </summary>
        public int SetNextDeliveryID([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.SetNextDeliveryID(ID));
        }

        /// <summary>
        /// The native side returns an allocated string; it is copied into a managed string and then
        /// freed, so the caller owns nothing native. The text result is not passed through
        /// CheckResult.
        /// </summary>
        unsafe public string ResultString([In, MarshalAs(UnmanagedType.I4)] int Res)
        {
            char* pResStr = Module1.ResultString(Res);
            string ResStr = Module1.ReadNativeString(pResStr);
            Module1.SysFreeString(pResStr);
            return ResStr;
        }

        /// <summary>
        /// Same copy-then-free pattern as ResultString, for a pump state.
        /// </summary>
        unsafe public string PumpStateString([In, MarshalAs(UnmanagedType.I2)] short State)
        {
            char* pPumpStr = Module1.PumpStateString(State);
            string PumpStr = Module1.ReadNativeString(pPumpStr);
            Module1.SysFreeString(pPumpStr);
            return PumpStr;
        }

        /// <summary>
        /// Same copy-then-free pattern, for a delivery state.
        /// </summary>
        unsafe public string DeliveryStateString([In, MarshalAs(UnmanagedType.I2)] short State)
        {
            char* pDeliveryStr = Module1.DeliveryStateString(State);
            string DeliveryStr = Module1.ReadNativeString(pDeliveryStr);
            Module1.SysFreeString(pDeliveryStr);
            return DeliveryStr;
        }

        /// <summary>
        /// Same copy-then-free pattern, for a delivery type.
        /// </summary>
        unsafe public string DeliveryTypeString([In, MarshalAs(UnmanagedType.I2)] short Type)
        {
            char* pDeliveryStr = Module1.DeliveryTypeString(Type);
            string DeliveryStr = Module1.ReadNativeString(pDeliveryStr);
            Module1.SysFreeString(pDeliveryStr);
            return DeliveryStr;
        }

        /// <summary>
        /// Same copy-then-free pattern, for a reserve type.
        /// </summary>
        unsafe public string ReserveTypeString([In, MarshalAs(UnmanagedType.I2)] short Type)
        {
            char* pReserveStr = Module1.ReserveTypeString(Type);
            string ReserveStr = Module1.ReadNativeString(pReserveStr);
            Module1.SysFreeString(pReserveStr);
            return ReserveStr;
        }

        /// <summary>
        /// The getter returns the stored ID. The setter moves the IsCurrentPump flag: going from 3
        /// to 5 clears the flag on the pump with ID 3, sets it on the pump with ID 5, stores 5 and
        /// raises CurrentPumpEvent with 5.
        /// </summary>
        public int CurrentPump
        {
            get
            {
                return this._currentPumpID;
            }
            set
            {
                EZPump ezPump = null;
                // Assigning the value already stored does nothing, and no event is raised.
                if (_currentPumpID != value)
                {
                    // One pass both clears the old flag and sets the new one; because the old and
                    // new IDs differ here, a single pump never matches both tests.
                    IEnumerator enumerator = this._EZPumpsList.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        ezPump = (EZPump)enumerator.Current;
                        if (ezPump.ID == this._currentPumpID)
                        {
                            ezPump.IsCurrentPump = false;
                        }
                        if (ezPump.ID == value)
                        {
                            ezPump.IsCurrentPump = true;
                        }
                    }
                    // Stored and raised even when no registered pump has the new ID; in that case
                    // the old flag is cleared and no pump is flagged.
                    this._currentPumpID = value;
                    raise_CurrentPumpEvent(value);
                }
            }
        }

        /// <summary>
        /// Writes a fixed text into the ref parameter and returns 0 without calling the native
        /// library.
        /// </summary>
        public int GetNETVersion(ref string pVersionStr)
        {
            pVersionStr = "RalvaTo .NET package Version(2,4,0,1:B1) Built(Jan  8 2018 at 10:53:34)";
            return 0;
        }

        /// <summary>
        /// Passes the event ID and text to the native side; the result is returned without
        /// CheckResult.
        /// </summary>
        unsafe public int FireClientEvent(
            [In, MarshalAs(UnmanagedType.I4)] int EventID,
            [In, MarshalAs(UnmanagedType.BStr)] string pEventStr
            )
        {
            char* pEvtStr = Module1.ToBSTR(pEventStr);
            int res = Module1.FireClientEvent(EventID, pEvtStr);
            Module1.SysFreeString(pEvtStr);
            return res;
        }

        /// <summary>
        /// Removes a card read by ID.
        /// </summary>
        public int DeleteCardRead([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.DeleteCardRead(ID));
        }

        /// <summary>
        /// The name is passed as a BSTR and the TimeStamp goes through Module1.ToOADate.
        /// </summary>
        unsafe public int SetCardReadProperties(
            [In, MarshalAs(UnmanagedType.I4)] int ID,
            [In, MarshalAs(UnmanagedType.I4)] int Number,
            [In, MarshalAs(UnmanagedType.BStr)] string Name,
            [In, MarshalAs(UnmanagedType.I4)] int PumpID,
            [In, MarshalAs(UnmanagedType.I2)] short Type,
            [In, MarshalAs(UnmanagedType.I4)] int ParentID,
            [In, MarshalAs(UnmanagedType.I8)] long Tag,
            [In, MarshalAs(UnmanagedType.Struct)] DateTime TimeStamp
            )
        {
            char* pName = Module1.ToBSTR(Name);
            int res = CheckResult(Module1.SetCardReadProperties(ID, Number, pName, PumpID, Type,
                        ParentID, Tag, Module1.ToOADate(TimeStamp)));
            Module1.SysFreeString(pName);
            return res;
        }

        /// <summary>
        /// Removes a card client by ID.
        /// </summary>
        public int DeleteCardClient([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.DeleteCardClient(ID));
        }

        /// <summary>
        /// Here Tag is a string passed as a BSTR, unlike the 64-bit tags in the events.
        /// </summary>
        unsafe public int SetCardClientProperties([In, MarshalAs(UnmanagedType.I4)] int ID,
                     [In, MarshalAs(UnmanagedType.I4)] int Number, [In, MarshalAs(UnmanagedType.BStr)] string Name,
                     [In, MarshalAs(UnmanagedType.BStr)] string Tag, [In, MarshalAs(UnmanagedType.I2)] short Enabled)
        {
            char* pName = Module1.ToBSTR(Name);
            char* pTag = Module1.ToBSTR(Tag);
            int res = CheckResult(Module1.SetCardClientProperties(ID, Number, pName, pTag, Enabled));
            Module1.SysFreeString(pName);
            Module1.SysFreeString(pTag);
            return res;
        }

        /// <summary>
        /// SetCardClientProperties plus PriceLevel and a Plate string.
        /// </summary>
        unsafe public int SetCardClientPropertiesEx(
                [In, MarshalAs(UnmanagedType.I4)] int ID,
                [In, MarshalAs(UnmanagedType.I4)] int Number, 
                [In, MarshalAs(UnmanagedType.BStr)] string Name,
                [In, MarshalAs(UnmanagedType.BStr)] string Tag, 
                [In, MarshalAs(UnmanagedType.I2)] short Enabled,
                [In, MarshalAs(UnmanagedType.I2)] short PriceLevel,
                [In, MarshalAs(UnmanagedType.BStr)] string Plate
            )
        {
            char* pName = Module1.ToBSTR(Name);
            char* pTag = Module1.ToBSTR(Tag);
            char* pPlate = Module1.ToBSTR(Plate);
            int res = CheckResult(Module1.SetCardClientPropertiesEx(ID, Number, pName, pTag, Enabled, PriceLevel, pPlate));
            Module1.SysFreeString(pName);
            Module1.SysFreeString(pTag);
            Module1.SysFreeString(pPlate);
            return res;
        }

        /// <summary>
        /// Adds grade, card, limit and entry types, a Limit, an ExpirationDate converted through
        /// Module1.ToOADate and a ParentID.
        /// </summary>
        unsafe public int SetCardClientPropertiesEx2(
                [In, MarshalAs(UnmanagedType.I4)] int ID, 
                [In, MarshalAs(UnmanagedType.I4)] int Number,
                [In, MarshalAs(UnmanagedType.BStr)] string Name, 
                [In, MarshalAs(UnmanagedType.BStr)] string Tag,
                [In, MarshalAs(UnmanagedType.I2)] short Enabled, 
                [In, MarshalAs(UnmanagedType.I2)] short PriceLevel,
                [In, MarshalAs(UnmanagedType.BStr)] string Plate,
                [In, MarshalAs(UnmanagedType.I2)] short GradeType, 
                [In, MarshalAs(UnmanagedType.I2)] short CardType, 
                [In, MarshalAs(UnmanagedType.I2)] short LimitType, 
                [In, MarshalAs(UnmanagedType.R8)] double Limit,
                [In, MarshalAs(UnmanagedType.I2)] short EntryType, 
                [In, MarshalAs(UnmanagedType.Struct)] DateTime ExpirationDate,
                [In, MarshalAs(UnmanagedType.I4)] int ParentID
            )
        {
            char* pName = Module1.ToBSTR(Name);
            char* pTag = Module1.ToBSTR(Tag);
            char* pPlate = Module1.ToBSTR(Plate);
            int res = CheckResult(Module1.SetCardClientPropertiesEx2(ID, Number, pName, pTag, Enabled,
                        PriceLevel, pPlate, GradeType, CardType, LimitType, Limit, EntryType,
                        Module1.ToOADate(ExpirationDate), ParentID));
            Module1.SysFreeString(pName);
            Module1.SysFreeString(pTag);
            Module1.SysFreeString(pPlate);
            return res;
        }

        /// <summary>
        /// Adds IDNumber, ShortName and Password strings; all six BSTRs are freed after CheckResult
        /// returns.
        /// </summary>
        unsafe public int SetCardClientPropertiesEx3(
            [In, MarshalAs(UnmanagedType.I4)] int ID, 
            [In, MarshalAs(UnmanagedType.I4)] int Number,
            [In, MarshalAs(UnmanagedType.BStr)] string Name, 
            [In, MarshalAs(UnmanagedType.BStr)] string Tag,
            [In, MarshalAs(UnmanagedType.I2)] short Enabled, 
            [In, MarshalAs(UnmanagedType.I2)] short PriceLevel,
            [In, MarshalAs(UnmanagedType.BStr)] string Plate,
            [In, MarshalAs(UnmanagedType.BStr)] string IDNumber,
            [In, MarshalAs(UnmanagedType.BStr)] string ShortName,
            [In, MarshalAs(UnmanagedType.BStr)] string Password,
            [In, MarshalAs(UnmanagedType.I2)] short GradeType, 
            [In, MarshalAs(UnmanagedType.I2)] short CardType, 
            [In, MarshalAs(UnmanagedType.I2)] short LimitType, 
            [In, MarshalAs(UnmanagedType.R8)] double Limit,
            [In, MarshalAs(UnmanagedType.I2)] short EntryType, 
            [In, MarshalAs(UnmanagedType.Struct)] DateTime ExpirationDate,
            [In, MarshalAs(UnmanagedType.I4)] int ParentID )
        {
            char* pName = Module1.ToBSTR(Name);
            char* pTag = Module1.ToBSTR(Tag);
            char* pPlate = Module1.ToBSTR(Plate);
            char* pIDNumber = Module1.ToBSTR(IDNumber);
            char* pShortName = Module1.ToBSTR(ShortName);
            char* pPassword = Module1.ToBSTR(Password);
            int res = CheckResult(Module1.SetCardClientPropertiesEx3(ID, Number, pName, pTag, Enabled,
                        PriceLevel, pPlate, pIDNumber, pShortName, pPassword, GradeType,
                        CardType, LimitType, Limit, EntryType,
                        Module1.ToOADate(ExpirationDate), ParentID));
            Module1.SysFreeString(pName);
            Module1.SysFreeString(pTag);
            Module1.SysFreeString(pPlate);
            Module1.SysFreeString(pIDNumber);
            Module1.SysFreeString(pPassword);
            Module1.SysFreeString(pShortName);
            return res;
        }

        /// <summary>
        /// Removes an attendant by ID.
        /// </summary>
        public int DeleteAttendant([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.DeleteAttendant(ID));
        }

        /// <summary>
        /// Name, ShortName, Password and Tag become BSTRs and are freed after the call.
        /// </summary>
        unsafe public int SetAttendantProperties([In, MarshalAs(UnmanagedType.I4)] int ID,
                     [In, MarshalAs(UnmanagedType.I4)] int Number, [In, MarshalAs(UnmanagedType.BStr)] string Name,
                     [In, MarshalAs(UnmanagedType.BStr)] string ShortName, [In, MarshalAs(UnmanagedType.BStr)] string Password,
                     [In, MarshalAs(UnmanagedType.BStr)] string Tag)
        {
            char* pName = Module1.ToBSTR(Name);
            char* pShortName = Module1.ToBSTR(ShortName);
            char* pPassword = Module1.ToBSTR(Password);
            char* pTag = Module1.ToBSTR(Tag);
            int res = CheckResult(Module1.SetAttendantProperties(ID, Number, pName, pShortName, pPassword, pTag));
            Module1.SysFreeString(pName);
            Module1.SysFreeString(pShortName);
            Module1.SysFreeString(pPassword);
            Module1.SysFreeString(pTag);
            return res;
        }

        /// <summary>
        /// SetAttendantProperties plus two shift windows and a Type.
        /// </summary>
        unsafe public int SetAttendantPropertiesEx([In, MarshalAs(UnmanagedType.I4)] int ID,
                     [In, MarshalAs(UnmanagedType.I4)] int Number, [In, MarshalAs(UnmanagedType.BStr)] string Name,
                     [In, MarshalAs(UnmanagedType.BStr)] string ShortName, [In, MarshalAs(UnmanagedType.BStr)] string Password,
                     [In, MarshalAs(UnmanagedType.BStr)] string Tag, [In, MarshalAs(UnmanagedType.I2)] short ShiftAStart,
                     [In, MarshalAs(UnmanagedType.I2)] short ShiftAEnd, [In, MarshalAs(UnmanagedType.I2)] short ShiftBStart,
                     [In, MarshalAs(UnmanagedType.I2)] short ShiftBEnd, [In, MarshalAs(UnmanagedType.I2)] short Type
            )
        {
            char* pName = Module1.ToBSTR(Name);
            char* pShortName = Module1.ToBSTR(ShortName);
            char* pPassword = Module1.ToBSTR(Password);
            char* pTag = Module1.ToBSTR(Tag);
            int res = CheckResult(Module1.SetAttendantPropertiesEx(ID, Number, pName, pShortName, pPassword, pTag,
                        ShiftAStart, ShiftAEnd, ShiftBStart, ShiftBEnd, Type));
            Module1.SysFreeString(pName);
            Module1.SysFreeString(pShortName);
            Module1.SysFreeString(pPassword);
            Module1.SysFreeString(pTag);
            return res;
        }

        /// <summary>
        /// Adds an IDNumber string in front of the shift values.
        /// </summary>
        unsafe public int SetAttendantPropertiesEx2(
                [In, MarshalAs(UnmanagedType.I4)] int ID,
                [In, MarshalAs(UnmanagedType.I4)] int Number,
                [In, MarshalAs(UnmanagedType.BStr)] string Name,
                [In, MarshalAs(UnmanagedType.BStr)] string ShortName,
                [In, MarshalAs(UnmanagedType.BStr)] string Password,
                [In, MarshalAs(UnmanagedType.BStr)] string Tag,
                [In, MarshalAs(UnmanagedType.BStr)] string IDNumber,
                [In, MarshalAs(UnmanagedType.I2)] short ShiftAStart,
                [In, MarshalAs(UnmanagedType.I2)] short ShiftAEnd,
                [In, MarshalAs(UnmanagedType.I2)] short ShiftBStart,
                [In, MarshalAs(UnmanagedType.I2)] short ShiftBEnd,
                [In, MarshalAs(UnmanagedType.I2)] short Type )
        {
            char* pName = Module1.ToBSTR(Name);
            char* pShortName = Module1.ToBSTR(ShortName);
            char* pPassword = Module1.ToBSTR(Password);
            char* pTag = Module1.ToBSTR(Tag);
            char* pIDNumber = Module1.ToBSTR(IDNumber);
            int res = CheckResult(Module1.SetAttendantPropertiesEx2(ID, Number, pName, pShortName, pPassword, pTag,
                        pIDNumber, ShiftAStart, ShiftAEnd, ShiftBStart, ShiftBEnd, Type));
            Module1.SysFreeString(pName);
            Module1.SysFreeString(pShortName);
            Module1.SysFreeString(pPassword);
            Module1.SysFreeString(pTag);
            Module1.SysFreeString(pIDNumber);
            return res;
        }

        /// <summary>
        /// Logs an attendant onto a pump.
        /// </summary>
        public int AttendantLogon([In, MarshalAs(UnmanagedType.I4)] int ID,
                      [In, MarshalAs(UnmanagedType.I4)] int PumpID)
        {
            return CheckResult(Module1.AttendantLogon(ID, PumpID));
        }

        /// <summary>
        /// Logs an attendant off by ID.
        /// </summary>
        public int AttendantLogoff([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.AttendantLogoff(ID));
        }

        /// <summary>
        /// Returns the native license status directly, without CheckResult.
        /// </summary>
        public int LicenseStatus()
        {
            return Module1.LicenseStatus();
        }

        /// <summary>
        /// Name, SerialNumber and NodeIdentifier become BSTRs; the node is linked to PortID.
        /// </summary>
        unsafe public int SetZigBeeProperties(
            [In, MarshalAs(UnmanagedType.I4)] int ID, 
            [In, MarshalAs(UnmanagedType.I4)] int Number, 
            [In, MarshalAs(UnmanagedType.BStr)]string Name,
            [In, MarshalAs(UnmanagedType.I2)] short DeviceType, 
            [In, MarshalAs(UnmanagedType.BStr)] string SerialNumber,
            [In, MarshalAs(UnmanagedType.BStr)] string NodeIdentifier, 
            [In, MarshalAs(UnmanagedType.I4)] int PortID
            )
        {
            char* pName = Module1.ToBSTR(Name);
            char* pSerialNumber = Module1.ToBSTR(SerialNumber);
            char* pNodeIdentifier = Module1.ToBSTR(NodeIdentifier);
            int res = CheckResult(Module1.SetZigBeeProperties(ID, Number, pName, DeviceType,
                        pSerialNumber, pNodeIdentifier, PortID));
            Module1.SysFreeString(pName);
            Module1.SysFreeString(pSerialNumber);
            Module1.SysFreeString(pNodeIdentifier);
            return res;
        }

        /// <summary>
        /// Removes a ZigBee entry by ID.
        /// </summary>
        public int DeleteZigBee([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.DeleteZigBee(ID));
        }

        /// <summary>
        /// SetPumpProperties plus the two ZigBee slot IDs, PriceControl and HasPreset.
        /// </summary>
        unsafe public int SetPumpPropertiesEx(
            [In, MarshalAs(UnmanagedType.I4)] int ID, 
            [In, MarshalAs(UnmanagedType.I4)] int Number, 
            [In, MarshalAs(UnmanagedType.BStr)] string Name, 
            [In, MarshalAs(UnmanagedType.I2)] short PhysicalNumber,
            [In, MarshalAs(UnmanagedType.I2)] short Side,
            [In, MarshalAs(UnmanagedType.I2)] short Address, 
            [In, MarshalAs(UnmanagedType.I2)] short PriceLevel1,
            [In, MarshalAs(UnmanagedType.I2)] short PriceLevel2,
            [In, MarshalAs(UnmanagedType.I2)] short PriceDspFormat,
            [In, MarshalAs(UnmanagedType.I2)] short VolumeDspFormat,
            [In, MarshalAs(UnmanagedType.I2)] short ValueDspFormat,
            [In, MarshalAs(UnmanagedType.I2)] short Type, 
            [In, MarshalAs(UnmanagedType.I4)] int PortID,
            [In, MarshalAs(UnmanagedType.I4)] int AttendantID,
            [In, MarshalAs(UnmanagedType.I2)] short AuthMode,
            [In, MarshalAs(UnmanagedType.I2)] short StackMode,
            [In, MarshalAs(UnmanagedType.I2)] short PrepayAllowed,
            [In, MarshalAs(UnmanagedType.I2)] short PreauthAllowed,
            [In, MarshalAs(UnmanagedType.I4)] int SlotZigBeeID,
            [In, MarshalAs(UnmanagedType.I4)] int MuxSlotZigBeeID,
            [In, MarshalAs(UnmanagedType.I2)] short PriceControl,
            [In, MarshalAs(UnmanagedType.I2)] short HasPreset
            )
        {
            char* pName = Module1.ToBSTR(Name);
            int res = CheckResult(Module1.SetPumpPropertiesEx(ID, Number, pName, PhysicalNumber,
                        Side, Address, PriceLevel1, PriceLevel2, PriceDspFormat, VolumeDspFormat,
                            ValueDspFormat, Type, PortID, AttendantID, AuthMode, StackMode, PrepayAllowed, PreauthAllowed,
                                SlotZigBeeID, MuxSlotZigBeeID, PriceControl, HasPreset));
            Module1.SysFreeString(pName);
            return res;
        }

        /// <summary>
        /// The Pan value is 64-bit.
        /// </summary>
        public int SetZBCoordPan([In, MarshalAs(UnmanagedType.I4)] int ID,
                     [In, MarshalAs(UnmanagedType.I8)] long Pan)
        {
            return CheckResult(Module1.SetZBCoordPan(ID, Pan));
        }

        /// <summary>
        /// Sets the volume and value totals of one hose.
        /// </summary>
        public int SetHoseETotals([In, MarshalAs(UnmanagedType.I4)] int ID,
                      [In, MarshalAs(UnmanagedType.R8)] double Volume, [In, MarshalAs(UnmanagedType.R8)] double Value)
        {
            return CheckResult(Module1.SetHoseETotals(ID, Volume, Value));
        }

        /// <summary>
        /// Sets a line Mode for a port ID and ZBID pair.
        /// </summary>
        public int SetLineMode([In, MarshalAs(UnmanagedType.I4)] int ID, [In, MarshalAs(UnmanagedType.I4)] int ZBID,
                   [In, MarshalAs(UnmanagedType.I2)] short Mode)
        {
            return CheckResult(Module1.SetLineMode(ID, ZBID, Mode));
        }

        /// <summary>
        /// Sends five pitch and duration pairs; the result is returned without CheckResult, so it
        /// never starts the reconnect cycle.
        /// </summary>
        public int ScheduleBeep([In, MarshalAs(UnmanagedType.I4)] int ID,
            [In, MarshalAs(UnmanagedType.I2)] short Pitch1, [In, MarshalAs(UnmanagedType.I2)] short Duration1,
            [In, MarshalAs(UnmanagedType.I2)] short Pitch2, [In, MarshalAs(UnmanagedType.I2)] short Duration2,
            [In, MarshalAs(UnmanagedType.I2)] short Pitch3, [In, MarshalAs(UnmanagedType.I2)] short Duration3,
            [In, MarshalAs(UnmanagedType.I2)] short Pitch4, [In, MarshalAs(UnmanagedType.I2)] short Duration4,
            [In, MarshalAs(UnmanagedType.I2)] short Pitch5, [In, MarshalAs(UnmanagedType.I2)] short Duration5
            )
        {
            return Module1.ScheduleBeep(ID, Pitch1, Duration1, Pitch2, Duration2, Pitch3, Duration3, Pitch4, Duration4,
                                Pitch5, Duration5);
        }

        /// <summary>
        /// Side, period and cycle count are passed unchanged, and the result bypasses CheckResult.
        /// </summary>
        public int FlashLEDS([In, MarshalAs(UnmanagedType.I4)] int ID, [In, MarshalAs(UnmanagedType.I2)] short Side,
                   [In, MarshalAs(UnmanagedType.I2)] short PeriodMs, [In, MarshalAs(UnmanagedType.I2)] short Cycles)
        {
            return Module1.FlashLEDS(ID, Side, PeriodMs, Cycles);
        }

        /// <summary>
        /// Two strings become BSTRs and both timestamps go through Module1.ToOADate; the six
        /// measurements are passed unchanged.
        /// </summary>
        unsafe public int SetLogEventProperties(
            [In, MarshalAs(UnmanagedType.I4)] int ID, 
            [In, MarshalAs(UnmanagedType.I2)] short DeviceType,
            [In, MarshalAs(UnmanagedType.I4)] int DeviceID, 
            [In, MarshalAs(UnmanagedType.I4)] int DeviceNumber,
            [In, MarshalAs(UnmanagedType.BStr)] string DeviceName, 
            [In, MarshalAs(UnmanagedType.I2)] short EventLevel,
            [In, MarshalAs(UnmanagedType.I2)] short EventType, 
            [In, MarshalAs(UnmanagedType.BStr)] string EventDesc,
            [In, MarshalAs(UnmanagedType.Struct)] DateTime GeneratedDT,
            [In, MarshalAs(UnmanagedType.Struct)] DateTime ClearedDT, 
            [In, MarshalAs(UnmanagedType.I4)] int ClearedBy,
            [In, MarshalAs(UnmanagedType.I4)] int AckedBy, 
            [In, MarshalAs(UnmanagedType.R8)] double Volume,
            [In, MarshalAs(UnmanagedType.R8)] double Value, 
            [In, MarshalAs(UnmanagedType.R8)] double ProductVolume,
            [In, MarshalAs(UnmanagedType.R8)] double ProductLevel, 
            [In, MarshalAs(UnmanagedType.R8)] double WaterLevel,
            [In, MarshalAs(UnmanagedType.R8)] double Temperature
            )
        {
            char* pDeviceName = Module1.ToBSTR(DeviceName);
            char* pEventDesc = Module1.ToBSTR(EventDesc);
            int res =  CheckResult(Module1.SetLogEventProperties(ID, DeviceType, DeviceID, 
                    DeviceNumber, pDeviceName, EventLevel, EventType, pEventDesc, 
                    Module1.ToOADate(GeneratedDT),
                    Module1.ToOADate(ClearedDT), ClearedBy, AckedBy,
                    Volume, Value, ProductVolume, ProductLevel, WaterLevel, Temperature));
            Module1.SysFreeString(pDeviceName);
            Module1.SysFreeString(pEventDesc);
            return res;
        }

        /// <summary>
        /// Removes a log event by ID.
        /// </summary>
        public int DeleteLogEvent([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.DeleteLogEvent(ID));
        }

        /// <summary>
        /// Clearing and acknowledging a log event each record the ClientID given.
        /// </summary>
        public int ClearLogEvent([In, MarshalAs(UnmanagedType.I4)] int ID, [In, MarshalAs(UnmanagedType.I4)] int ClientID)
        {
            return CheckResult(Module1.ClearLogEvent(ID, ClientID));
        }

        public int AckLogEvent([In, MarshalAs(UnmanagedType.I4)] int ID,
                   [In, MarshalAs(UnmanagedType.I4)] int ClientID)
        {
            return CheckResult(Module1.AckLogEvent(ID, ClientID));
        }

        /// <summary>
        /// The parameter named pSensorNo is a plain short passed by value.
        /// </summary>
        unsafe public int SetSensorProperties(
            [In, MarshalAs(UnmanagedType.I4)] int ID, 
            [In, MarshalAs(UnmanagedType.I4)] int Number,
            [In, MarshalAs(UnmanagedType.BStr)] string Name, 
            [In, MarshalAs(UnmanagedType.I4)] int PortID,
            [In, MarshalAs(UnmanagedType.I2)] short Type, 
            [In, MarshalAs(UnmanagedType.I2)] short Address, 
            [In, MarshalAs(UnmanagedType.I2)] short pSensorNo
            )
        {
            char* pName = Module1.ToBSTR(Name);
            int res = CheckResult(Module1.SetSensorProperties(ID, Number, pName, PortID, Type, Address, pSensorNo));
            Module1.SysFreeString(pName);
            return res;
        }

        public int DeleteSensor([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.DeleteSensor(ID));
        }

        /// <summary>
        /// Four strings become BSTRs; the two prices and ProductGroup are passed unchanged.
        /// </summary>
        unsafe public int SetProductProperties(
            [In, MarshalAs(UnmanagedType.I4)] int ID,
            [In, MarshalAs(UnmanagedType.I4)] int Number,
            [In, MarshalAs(UnmanagedType.BStr)] string Name,
            [In, MarshalAs(UnmanagedType.BStr)] string Tag,
            [In, MarshalAs(UnmanagedType.I2)] short Enabled,
            [In, MarshalAs(UnmanagedType.BStr)] string ShortName,
            [In, MarshalAs(UnmanagedType.BStr)] string Barcode,
            [In, MarshalAs(UnmanagedType.R8)] double Price1,
            [In, MarshalAs(UnmanagedType.R8)] double Price2,
            [In, MarshalAs(UnmanagedType.I4)] int ProductGroup
            )
        {
            char* pName = Module1.ToBSTR(Name);
            char* pTag = Module1.ToBSTR(Tag);
            char* pShortName = Module1.ToBSTR(ShortName);
            char* pBarcode = Module1.ToBSTR(Barcode);
            int res = CheckResult(Module1.SetProductProperties(ID, Number, pName, pTag, Enabled,
                        pShortName, pBarcode, Price1, Price2, ProductGroup));
            Module1.SysFreeString(pName);
            Module1.SysFreeString(pTag);
            Module1.SysFreeString(pShortName);
            Module1.SysFreeString(pBarcode);
            return res;
        }

        /// <summary>
        /// Removes a product by ID.
        /// </summary>
        public int DeleteProduct([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.DeleteProduct(ID));
        }

        /// <summary>
        /// Four strings become BSTRs and AddedDT and ClearedDT go through Module1.ToOADate.
        /// </summary>
        unsafe public int SetSaleItemProperties(
            [In, MarshalAs(UnmanagedType.I4)] int ID, 
            [In, MarshalAs(UnmanagedType.I4)] int ProductID, 
            [In, MarshalAs(UnmanagedType.I4)] int PumpID,
            [In, MarshalAs(UnmanagedType.I4)] int AttendantID, 
            [In, MarshalAs(UnmanagedType.I4)] int CardClientID, 
            [In, MarshalAs(UnmanagedType.I2)] short PriceLevel, 
            [In, MarshalAs(UnmanagedType.R8)] double Price,
            [In, MarshalAs(UnmanagedType.R8)] double Quantity, 
            [In, MarshalAs(UnmanagedType.Struct)] DateTime AddedDT, 
            [In, MarshalAs(UnmanagedType.Struct)] DateTime ClearedDT, 
            [In, MarshalAs(UnmanagedType.I4)] int LockedBy,
            [In, MarshalAs(UnmanagedType.I4)] int ClearedBy, 
            [In, MarshalAs(UnmanagedType.I2)] short LoggedDB, 
            [In, MarshalAs(UnmanagedType.I2)] short LoggedVolumetric,
            [In, MarshalAs(UnmanagedType.BStr)] string Plate, 
            [In, MarshalAs(UnmanagedType.BStr)] string DriverID, 
            [In, MarshalAs(UnmanagedType.BStr)] string ExtTransactionID, 
            [In, MarshalAs(UnmanagedType.BStr)] string AuthID, 
            [In, MarshalAs(UnmanagedType.I2)] short AuthType
            )
        {
            char* pPlate = Module1.ToBSTR(Plate);
            char* pDriverID = Module1.ToBSTR(DriverID);
            char* pExtTransactionID = Module1.ToBSTR(ExtTransactionID);
            char* pAuthID = Module1.ToBSTR(AuthID);
            int res = CheckResult(Module1.SetSaleItemProperties(ID, ProductID, PumpID, AttendantID, CardClientID, PriceLevel, 
                Price, Quantity, Module1.ToOADate(AddedDT), Module1.ToOADate(ClearedDT), LockedBy, ClearedBy, LoggedDB, LoggedVolumetric,
                pPlate, pDriverID, pExtTransactionID, pAuthID, AuthType));
            Module1.SysFreeString(pPlate);
            Module1.SysFreeString(pDriverID);
            Module1.SysFreeString(pExtTransactionID);
            Module1.SysFreeString(pAuthID);
            return res;
        }

        /// <summary>
        /// The sale item operations from here on take only the item ID.
        /// </summary>
        public int DeleteSaleItem([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.DeleteSaleItem(ID));
        }

        public int SaleItemLock([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.SaleItemLock(ID));
        }

        public int SaleItemUnlock([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.SaleItemUnlock(ID));
        }

        public int SaleItemClear([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.SaleItemClear(ID));
        }

        public int SaleItemLockAndClear([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.SaleItemLockAndClear(ID));
        }

        public int SaleItemAckDBLog([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.SaleItemAckDBLog(ID));
        }

        public int SaleItemAckVolLog([In, MarshalAs(UnmanagedType.I4)] int ID)
        {
            return CheckResult(Module1.SaleItemAckVolLog(ID));
        }

        /// <summary>
        /// Configures one price sign element with its linked ID, decimals, price, state and on and
        /// off times.
        /// </summary>
        public int SetPriceSignElement(
            [In, MarshalAs(UnmanagedType.I2)] short Element, 
            [In, MarshalAs(UnmanagedType.I2)] short ElementType, 
            [In, MarshalAs(UnmanagedType.I4)] int LinkID, 
            [In, MarshalAs(UnmanagedType.I2)] short Decimals, 
            [In, MarshalAs(UnmanagedType.R8)] double Price,
            [In, MarshalAs(UnmanagedType.I2)] short State, 
            [In, MarshalAs(UnmanagedType.I2)] short OnTime, 
            [In, MarshalAs(UnmanagedType.I2)] short OffTime
            )
        {
            return CheckResult(Module1.SetPriceSignElement(Element, ElementType, LinkID, Decimals, Price, State, OnTime, OffTime));
        }

        /// <summary>
        /// Sends the table parameters for one ID.
        /// </summary>
        public int SetStappingTableData(
            [In, MarshalAs(UnmanagedType.I4)] int ID, 
            [In, MarshalAs(UnmanagedType.R8)] double StepSize, 
            [In, MarshalAs(UnmanagedType.R8)] double Diameter,
            [In, MarshalAs(UnmanagedType.R8)] double Offset,
            [In, MarshalAs(UnmanagedType.R8)] double Capacity, 
            [In, MarshalAs(UnmanagedType.I4)] int Alarms
            )
        {
            return CheckResult(Module1.SetStappingTableData(ID, StepSize, Diameter, Offset, Capacity, Alarms));
        }

        /// <summary>
        /// Sets one element of the table for the given ID, with pass count and start and current
        /// deltas.
        /// </summary>
        public int SetStappingTableElement(
            [In, MarshalAs(UnmanagedType.I4)] int ID, 
            [In, MarshalAs(UnmanagedType.I4)] int Element, 
            [In, MarshalAs(UnmanagedType.I2)] short Passes,
            [In, MarshalAs(UnmanagedType.R8)] double StartDelta, 
            [In, MarshalAs(UnmanagedType.R8)] double CurDelta
            )
        {
            return CheckResult(Module1.SetStappingTableElement(ID, Element, Passes, StartDelta, CurDelta));
        }
        #endregion RalvaTo Methods Wrappers
        #endregion Public Methods
    }
}
