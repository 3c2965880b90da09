/*
 * Declares the callback signatures used across the RalvaTo namespace for pump status, deliveries,
 * sale items, connection changes, serial and ZB port traffic, client and server messages, card
 * reads, logged events and database notifications. Every value reaches a handler as its own
 * positional parameter rather than inside an object; the one exception is the internal
 * delivery-selection callback. Related signatures come in Ex, Ex2 and later forms that keep the
 * earlier list and append or insert fields, while the base forms stay unchanged. Methods bound to
 * any of these must match parameter count, order and types exactly.
 */
using System;

namespace RalvaTo
{
	/// <summary>
	/// Base pump status callback with 15 values, where PumpNumber and HoseNumber are short. A
	/// method written for one of the later Ex forms cannot be bound here.
	/// </summary>
	public delegate void PumpStatusEventHandler(int PumpID, short PumpNumber, short State, short ReservedFor, int ReservedBy, int HoseID, short HoseNumber, int GradeID, string GradeName, string ShortGradeName, short PriceLevel, double Price, double Volume, double Value, short StackSize);

	/// <summary>
	/// Keeps the 15 base values in the same order and appends 15 pump setup values, from PumpName
	/// through VolumeFormat.
	/// </summary>
	public delegate void PumpStatusEventExHandler(int PumpID, short PumpNumber, short State, short ReservedFor, int ReservedBy, int HoseID, short HoseNumber, int GradeID, string GradeName, string ShortGradeName, short PriceLevel, double Price, double Volume, double Value, short StackSize, string PumpName, short PhysicalNumber, short Side, short Address, short PriceLevel1, short PriceLevel2, short Type, int PortID, short AuthMode, short StackMode, short PrepayAllowed, short PreauthAllowed, short PriceFormat, short ValueFormat, short VolumeFormat);

	/// <summary>
	/// Widens PumpNumber, HoseNumber and PhysicalNumber to int and inserts HosePhysicalNumber and
	/// GradeNumber, which shifts positions. For example, Price moves from 12th in the base form to
	/// 14th here. Tag, attendant and card client details are then appended, for 41 values in all.
	/// </summary>
	public delegate void PumpStatusEventEx2Handler(int PumpID, int PumpNumber, short State, short ReservedFor, int ReservedBy, int HoseID, int HoseNumber, int HosePhysicalNumber, int GradeID, int GradeNumber, string GradeName, string ShortGradeName, short PriceLevel, double Price, double Volume, double Value, short StackSize, string PumpName, int PhysicalNumber, short Side, short Address, short PriceLevel1, short PriceLevel2, short Type, int PortID, short AuthMode, short StackMode, short PrepayAllowed, short PreauthAllowed, short PriceFormat, short ValueFormat, short VolumeFormat, long Tag, int AttendantID, int AttendantNumber, string AttendantName, long AttendantTag, int CardClientID, int CardClientNumber, string CardClientName, long CardClientTag);

	/// <summary>
	/// Same 41 values as Ex2 plus CurFlowRate and PeakFlowRate at the end, 43 in all.
	/// </summary>
	public delegate void PumpStatusEventEx3Handler(int PumpID, int PumpNumber, short State, short ReservedFor, int ReservedBy, int HoseID, int HoseNumber, int HosePhysicalNumber, int GradeID, int GradeNumber, string GradeName, string ShortGradeName, short PriceLevel, double Price, double Volume, double Value, short StackSize, string PumpName, int PhysicalNumber, short Side, short Address, short PriceLevel1, short PriceLevel2, short Type, int PortID, short AuthMode, short StackMode, short PrepayAllowed, short PreauthAllowed, short PriceFormat, short ValueFormat, short VolumeFormat, long Tag, int AttendantID, int AttendantNumber, string AttendantName, long AttendantTag, int CardClientID, int CardClientNumber, string CardClientName, long CardClientTag, double CurFlowRate, double PeakFlowRate);

	/// <summary>
	/// Base delivery callback with 19 values. CompletedDT is a DateTime struct, so it always
	/// carries a value and can never be null.
	/// </summary>
	public delegate void DeliveryEventHandler(int DeliveryID, int PumpID, short PumpNumber, int HoseID, short HoseNumber, int GradeID, string GradeName, string ShortGradeName, short PriceLevel, double Price, double Volume, double Value, short DeliveryState, short DeliveryType, int LockedBy, int ReservedBy, int Age, DateTime CompletedDT, int AttendantID);

	/// <summary>
	/// Base delivery values plus three running totals and Tag appended.
	/// </summary>
	public delegate void DeliveryEventExHandler(int DeliveryID, int PumpID, short PumpNumber, int HoseID, short HoseNumber, int GradeID, string GradeName, string ShortGradeName, short PriceLevel, double Price, double Volume, double Value, short DeliveryState, short DeliveryType, int LockedBy, int ReservedBy, int Age, DateTime CompletedDT, int AttendantID, double VolumeETot, double Volume2Etot, double ValueETot, long Tag);

	/// <summary>
	/// Replaces the single set of totals with Old and New sets of three, then appends Tag and
	/// Duration.
	/// </summary>
	public delegate void DeliveryEventEx2Handler(int DeliveryID, int PumpID, short PumpNumber, int HoseID, short HoseNumber, int GradeID, string GradeName, string ShortGradeName, short PriceLevel, double Price, double Volume, double Value, short DeliveryState, short DeliveryType, int LockedBy, int ReservedBy, int Age, DateTime CompletedDT, int AttendantID, double OldVolumeETot, double OldVolume2ETot, double OldValueETot, double NewVolumeETot, double NewVolume2ETot, double NewValueETot, long Tag, int Duration);

	/// <summary>
	/// Reorders the delivery values, so hose fields come before pump fields and Volume follows
	/// DeliveryType. PumpID is therefore 5th here against 2nd in the base form, and a handler
	/// cannot simply be extended from the earlier forms. Tank, grade code, Volume2, ClearedDT,
	/// attendant and card client details are added.
	/// </summary>
	public delegate void DeliveryEventEx3Handler(int DeliveryID, int HoseID, int HoseNumber, int HosePhysicalNumber, int PumpID, int PumpNumber, string PumpName, int TankID, int TankNumber, string TankName, int GradeID, int GradeNumber, string GradeName, string GradeShortName, string GradeCode, short DeliveryState, short DeliveryType, double Volume, short PriceLevel, double Price, double Value, double Volume2, DateTime CompletedDT, int LockedBy, int ReservedBy, int AttendantID, int Age, DateTime ClearedDT, double OldVolumeETot, double OldVolume2ETot, double OldValueETot, double NewVolumeETot, double NewVolume2ETot, double NewValueETot, long Tag, int Duration, int AttendantNumber, string AttendantName, long AttendantTag, int CardClientID, int CardClientNumber, string CardClientName, long CardClientTag);

	/// <summary>
	/// Ex3 values unchanged, with PeakFlowRate appended last.
	/// </summary>
	public delegate void DeliveryEventEx4Handler(int DeliveryID, int HoseID, int HoseNumber, int HosePhysicalNumber, int PumpID, int PumpNumber, string PumpName, int TankID, int TankNumber, string TankName, int GradeID, int GradeNumber, string GradeName, string GradeShortName, string GradeCode, short DeliveryState, short DeliveryType, double Volume, short PriceLevel, double Price, double Value, double Volume2, DateTime CompletedDT, int LockedBy, int ReservedBy, int AttendantID, int Age, DateTime ClearedDT, double OldVolumeETot, double OldVolume2ETot, double OldValueETot, double NewVolumeETot, double NewVolume2ETot, double NewValueETot, long Tag, int Duration, int AttendantNumber, string AttendantName, long AttendantTag, int CardClientID, int CardClientNumber, string CardClientName, long CardClientTag, double PeakFlowRate);

	/// <summary>
	/// Base delivery values without PumpID and PumpNumber, with the EZPump passed first as Sender
	/// in their place.
	/// </summary>
	public delegate void PumpDeliveryEventHandler(EZPump Sender, int DeliveryID, int HoseID, short HoseNumber, int GradeID, string GradeName, string ShortGradeName, short PriceLevel, double Price, double Volume, double Value, short DeliveryState, short DeliveryType, int LockedBy, int ReservedBy, int Age, DateTime CompletedDT, int AttendantID);
 
	/// <summary>
	/// Same parameter list as PumpDeliveryEventHandler. Even so, the two are distinct delegate
	/// types: an instance of one cannot be assigned to a variable of the other, although the same
	/// method can be bound to either.
	/// </summary>
	public delegate void DeliverySelectedEventHandler(EZPump Sender, int DeliveryID, int HoseID, short HoseNumber, int GradeID, string GradeName, string ShortGradeName, short PriceLevel, double Price, double Volume, double Value, short DeliveryState, short DeliveryType, int LockedBy, int ReservedBy, int Age, DateTime CompletedDT, int AttendantID);
	/// <summary>
	/// Internal, so only code in this assembly can declare or raise it. It passes a single
	/// EZDelivery object rather than separate fields.
	/// </summary>
	internal delegate void DeliverySelectedHandler(EZDelivery pDel);

	/// <summary>
	/// PumpDeliveryEventHandler values with the three running totals and Tag appended, matching how
	/// DeliveryEventExHandler extends the base delivery form.
	/// </summary>
	public delegate void PumpDeliveryEventExHandler(EZPump Sender, int DeliveryID, int HoseID, short HoseNumber, int GradeID, string GradeName, string ShortGradeName, short PriceLevel, double Price, double Volume, double Value, short DeliveryState, short DeliveryType, int LockedBy, int ReservedBy, int Age, DateTime CompletedDT, int AttendantID, double VolumeETot, double Volume2Etot, double ValueETot, long Tag);

	/// <summary>
	/// Unlike the other Sender-based delivery forms, this keeps PumpID, PumpNumber and PumpName.
	/// After Sender, its list matches DeliveryEventEx3Handler exactly.
	/// </summary>
	public delegate void PumpDeliveryEventEx3Handler(EZPump Sender, int DeliveryID, int HoseID, int HoseNumber, int HosePhysicalNumber, int PumpID, int PumpNumber, string PumpName, int TankID, int TankNumber, string TankName, int GradeID, int GradeNumber, string GradeName, string GradeShortName, string GradeCode, short DeliveryState, short DeliveryType, double Volume, short PriceLevel, double Price, double Value, double Volume2, DateTime CompletedDT, int LockedBy, int ReservedBy, int AttendantID, int Age, DateTime ClearedDT, double OldVolumeETot, double OldVolume2ETot, double OldValueETot, double NewVolumeETot, double NewVolume2ETot, double NewValueETot, long Tag, int Duration, int AttendantNumber, string AttendantName, long AttendantTag, int CardClientID, int CardClientNumber, string CardClientName, long CardClientTag);

	/// <summary>
	/// The 13 base pump status values after PumpNumber, with Sender taking the place of PumpID and
	/// PumpNumber.
	/// </summary>
	public delegate void StatusEventHandler(EZPump Sender, short State, short ReservedFor, int ReservedBy, int HoseID, short HoseNumber, int GradeID, string GradeName, string ShortGradeName, short PriceLevel, double Price, double Volume, double Value, short StackSize);

	/// <summary>
	/// Uses int hose numbers and adds HosePhysicalNumber and GradeNumber like
	/// PumpStatusEventEx2Handler. It omits that form's pump setup values but appends the same tag,
	/// attendant and card client details.
	/// </summary>
	public delegate void StatusEventExHandler(EZPump Sender, short State, short ReservedFor, int ReservedBy, int HoseID, int HoseNumber, int HosePhysicalNumber, int GradeID, int GradeNumber, string GradeName, string ShortGradeName, short PriceLevel, double Price, double Volume, double Value, short StackSize, long Tag, int AttendantID, int AttendantNumber, string AttendantName, long AttendantTag, int CardClientID, int CardClientNumber, string CardClientName, long CardClientTag);

	/// <summary>
	/// StatusEventExHandler values with CurFlowRate and PeakFlowRate appended.
	/// </summary>
	public delegate void StatusEventEx2Handler(EZPump Sender, short State, short ReservedFor, int ReservedBy, int HoseID, int HoseNumber, int HosePhysicalNumber, int GradeID, int GradeNumber, string GradeName, string ShortGradeName, short PriceLevel, double Price, double Volume, double Value, short StackSize, long Tag, int AttendantID, int AttendantNumber, string AttendantName, long AttendantTag, int CardClientID, int CardClientNumber, string CardClientName, long CardClientTag, double CurFlowRate, double PeakFlowRate);

	/// <summary>
	/// Thirty-three values covering product, pump, attendant, card client, pricing, timing and
	/// authorisation details. It passes Price and Quantity but no total value.
	/// </summary>
	public delegate void SaleItemEventHandler(int SaleItemID, int ProductID, int ProductNumber, string ProductName, long ProductTag, int ProductGroup, string ProductGroupName, string Barcode, int PumpID, int PumpNumber, string PumpName, int AttendantID, int pAttendantNumber, string AttendantName, long AttendantTag, int CardClientID, int CardClientNumber, string CardClientName, long CardClientTag, short PriceLevel, double Price, double Quantity, DateTime AddedDT, DateTime ClearedDT, int LockedBy, int ClearedBy, short LoggedDB, short LoggedVolumetric, string Plate, string DriverID, string ExtTransactionID, string AuthID, short AuthType);

	/// <summary>
	/// Takes no arguments, so a handler learns only that the event fired and must query any further
	/// state itself.
	/// </summary>
	public delegate void ServerReconnectedHandler();
	public delegate void ServerConnectionBrokenHandler();

	/// <summary>
	/// Carries only pump and hose identifiers, with no volume, value or price.
	/// </summary>
	public delegate void ZeroDeliveryEventHandler(int PumpID, int PumpNumber, int HoseID, int HoseNumber);
	public delegate void UVEEventHandler(int PumpID, int PumpNumber, int HoseID, int HoseNumber, string UVE);
	/// <summary>
	/// Passes only the new current pump as an int.
	/// </summary>
	public delegate void CurrentPumpEventHandler(int NewCurrentPump);

	/// <summary>
	/// Pairs the port and slot with a short Result and the received text in RxMsg.
	/// </summary>
	public delegate void SerialPortEventHandler(int PortID, int ZBID, short Slot, short Result, string RxMsg);

	/// <summary>
	/// ZBAddress is a long, wider than the int PortID and ZBID passed alongside it.
	/// </summary>
	public delegate void ZBStatusEventHandler(int PortID, int ZBID, long ZBAddress, short Condition, short Count, short Strength);
	/// <summary>
	/// Carries only the port and a long PanID.
	/// </summary>
	public delegate void ZBPanIDEventHandler(int PortID, long PanID);
	/// <summary>
	/// Identifies the source by port and long address only, with no ZBID.
	/// </summary>
	public delegate void ZB2GStatusEventHandler(int PortID, long ZBAddress, short LQI, short RSSI, long ParZBAddress, short ZBChannel, short MemBlocks, short MemFree);
	/// <summary>
	/// Adds a short MsgType to the same result and RxMsg pairing that the serial port callback
	/// uses.
	/// </summary>
	public delegate void ZBEventHandler(int PortID, int ZBID, long ZBAddress, short Result, short MsgType, string RxMsg);

	/// <summary>
	/// Same as ServerEventHandler with a leading ClientID identifying the client.
	/// </summary>
	public delegate void ClientEventHandler(int ClientID, int EventID, string EventText);
	/// <summary>
	/// Event number and text only, with no client identifier.
	/// </summary>
	public delegate void ServerEventHandler(int EventID, string EventText);

	/// <summary>
	/// Type is short and Tag is long. TimeStamp is a DateTime struct, so it is never null.
	/// </summary>
	public delegate void CardReadEventHandler(int CardReadID, int Number, string Name, int PumpID, short Type, int ParentID, long Tag, DateTime TimeStamp);

	/// <summary>
	/// Combines device identity, event level, type and description, two timestamps, clearing and
	/// acknowledgement ids, and six double readings.
	/// </summary>
	public delegate void LogEventEventHandler(int LogEventID, short DeviceType, int DeviceID, int DeviceNumber, string DeviceName, short EventLevel, short EventType, string EventDesc, DateTime GeneratedDT, DateTime ClearedDT, int ClearedBy, int AckedBy, double Volume, double Value, double ProductVolume, double ProductLevel, double WaterLevel, double Temperature);

	/// <summary>
	/// EventType here is int, whereas the other event-type parameters in this file are short.
	/// </summary>
	public delegate void DBLogEventHandler(int EventType, int DeviceID, DateTime EventDT, string EventText);
	public delegate void DBLogETotalsEventHandler(int HoseID, double Volume, double Value, double VolumeETot, double ValueETot);
	/// <summary>
	/// DBLogETotalsEventHandler values plus hose, pump, tank and grade details appended.
	/// </summary>
	public delegate void DBLogETotalsEventExHandler(int HoseID, double Volume, double Value, double VolumeETot, double ValueETot, int HoseNumber, int HosePhysicalNumber, int PumpID, int PumpNumber, string PumpName, int TankID, int TankNumber, string TankName, int GradeID, string GradeName);
	/// <summary>
	/// Dated by DeliveryDT rather than CompletedDT, and has no pump fields.
	/// </summary>
	public delegate void DBLogDeliveryEventHandler(int DeliveryID, int HoseID, short DeliveryState, short DeliveryType, double Volume, short PriceLevel, double Price, double Value, double Volume2, int ReservedBy, int AttendantID, DateTime DeliveryDT);
	/// <summary>
	/// Delivery id, type, clearing id and time, and attendant only.
	/// </summary>
	public delegate void DBClearDeliveryEventHandler(int DeliveryID, short DeliveryType, int ClearedBY, DateTime ClearedDT, int AttendantID);
	public delegate void DBTankStatusEventHandler(int TankID, double GaugeVolume, double GaugeTCVolume, double GaugeUllage, double GaugeTemperature, double GaugeLevel, double GaugeWaterVolume, double GaugeWaterLevel);
	/// <summary>
	/// DBTankStatusEventHandler gauge readings plus tank, grade and probe details appended.
	/// </summary>
	public delegate void DBTankStatusEventExHandler(int TankID, double GaugeVolume, double GaugeTCVolume, double GaugeUllage, double GaugeTemperature, double GaugeLevel, double GaugeWaterVolume, double GaugeWaterLevel, int TankNumber, string TankName, int GradeID, string GradeName, short Type, double Capacity, double Diameter, int GaugeID, short ProbeNo);
	/// <summary>
	/// DBTankStatusEventExHandler values plus State and an int AlarmsMask appended.
	/// </summary>
	public delegate void DBTankStatusEventEx2Handler(int TankID, double GaugeVolume, double GaugeTCVolume, double GaugeUllage, double GaugeTemperature, double GaugeLevel, double GaugeWaterVolume, double GaugeWaterLevel, int TankNumber, string TankName, int GradeID, string GradeName, short Type, double Capacity, double Diameter, int GaugeID, short ProbeNo, short State, int AlarmsMask);

	/// <summary>
	/// Logon passes both ID and PumpID, while logoff below passes only the ID.
	/// </summary>
	public delegate void DBAttendantLogonEventHandler(int ID, int PumpID);
	public delegate void DBAttendantLogoffEventHandler(int ID);
	/// <summary>
	/// Carries only the DeliveryID.
	/// </summary>
	public delegate void DBStackDeliveryEventHandler(int DeliveryID);
	/// <summary>
	/// Identifies a changed row by its table and row numbers only.
	/// </summary>
	public delegate void DBTriggerEventHandler(int TableID, int RowID);
}
