namespace RalvaTo
{
	/// <summary>
	/// Pump states as the server numbers them.
	/// </summary>
	public enum TPumpState : short
	{
		OFFLINE			= 0,
		REMOVED			= 1,
		ERROR1			= 2,
		LOCKEDBYOTHER	= 3,
		UNAVAILABLE		= 4,
		AUTHORISED		= 5,
		CALLING			= 6,
		STARTING		= 7,
		DELIVERING		= 8,
		STOPPED			= 9,
		BUSY			= 10,
		CANCEL_AUTH		= 11,
		CANCEL_PREPAID	= 12,
		PREPAID_WAIT	= 13,
		ERROR2			= 14,
		POWERFAILURE	= 15
	};

	/// <summary>
	/// What a pump is reserved for; 1 means not reserved.
	/// </summary>
	public enum TPumpReserve : short
	{
		PREPAYPUMP			= 2,
		PREAUTHPUMP			= 3,
		FCPREPAYPUMP		= 4,
		FCPREAUTHPUMP		= 5,
		PREAUTH				= 6,
		FORECOURT_PREAUTH	= 7
	};

	/// <summary>
	/// Display formats of price, volume and value; FormatToDecimals gives their decimals.
	/// </summary>
	public enum TDisplayFormat : short
	{
		DISP_FORMAT_21		= 1,
		DISP_FORMAT_22		= 2,
		DISP_FORMAT_23		= 3,
		DISP_FORMAT_101		= 4,
		DISP_FORMAT_102		= 5,
		DISP_FORMAT_103		= 6,
		DISP_FORMAT_UVOL1	= 7,
		DISP_FORMAT_UVOL2	= 8,
		DISP_FORMAT_UVALUE1	= 9
	};

	public enum TPresetType : short
	{
		VALUE_PRESET	= 1,
		VOLUME_PRESET	= 2
	};

	/// <summary>
	/// Delivery states that a pump keeps: the current sale and a stacked one.
	/// </summary>
	public enum ETransactionState : short
	{
		tsInPump	= 1,
		tsClosedEx	= 2
	};

	public enum eServerCodes : int
	{
		er_ERR_NET_NOT_CONNECTED	= -23,
		er_PUMP_NOT_AUTHORISED		= 12
	};
}
