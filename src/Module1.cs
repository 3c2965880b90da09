/*
 * Declares static P/Invoke bindings to the exports of the native module RalvaTo.exe, along with a
 * few Win32 and OLE Automation calls and small helpers that move strings and dates across the
 * boundary. Each call passes raw pointers. The caller supplies the address of a local for every
 * [Out] slot and gets an int back, or a char* from the string functions. Any char* or char**
 * result can then become a managed string through ReadNativeString. Input strings are built with
 * ToBSTR and released with SysFreeString, and doubles exchanged with GetDateTime and SetDateTime
 * can go through ToDateTime and ToOADate. Several GetNext...Event readers fill the same slot
 * sequence as a matching Get...Properties or Get...Summary call, so one mapping can serve both.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// Module1 has no fields and every member is static, so no state carries from one call to the next
/// on the managed side. Any required order of calls, such as reading events, locking or logging on,
/// is kept only by callers and by the native exports, never here.
/// </summary>
internal class Module1
{
	/// <summary>
	/// Every RalvaTo.exe import in the class uses this pattern. EntryPoint fixes the exported name,
	/// so the C# method name can change without rebinding. Cdecl makes the caller pop the arguments
	/// and must match the export on 32-bit x86, or the stack is left unbalanced. SetLastError=true
	/// makes the runtime save the thread's last Win32 error right after the call, for
	/// Marshal.GetLastWin32Error. The module and export are looked up on first call, so a missing
	/// file or name throws DllNotFoundException or EntryPointNotFoundException at that point, not
	/// when the class loads.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "CheckSocketClosed", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CheckSocketClosed([MarshalAs(UnmanagedType.I8)] long p0);

	/// <summary>
	/// Takes nothing and returns only an int. By name it is the counterpart of the GetNext...Event
	/// readers for moving past an event without supplying any output slots.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "DiscardNextEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DiscardNextEvent();

	/// <summary>
	/// Every argument is a writable slot: pass the address of a local of exactly the declared width
	/// (int 4, long 8, short 2, double 8 bytes), because the runtime hands raw pointers through
	/// unchanged and [Out] on a pointer changes no marshalling. From p1 on, the slot list matches
	/// GetSaleItemSummary in order and type. Here p0 is a slot too, where the summary takes its
	/// first int as input. The ten char** slots each receive a pointer to read with
	/// ReadNativeString.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextSaleItemEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextSaleItemEvent([Out] int* p0, [Out] int* p1, [Out] int* p2, [Out] char** p3, [Out] long* p4, [Out] int* p5, [Out] char** p6, [Out] char** p7, [Out] int* p8, [Out] int* p9, [Out] char** p10, [Out] int* p11, [Out] int* p12, [Out] char** p13, [Out] long* p14, [Out] int* p15, [Out] int* p16, [Out] char** p17, [Out] long* p18, [Out] short* p19, [Out] double* p20, [Out] double* p21, [Out] double* p22, [Out] double* p23, [Out] int* p24, [Out] int* p25, [Out] short* p26, [Out] short* p27, [Out] char** p28, [Out] char** p29, [Out] char** p30, [Out] char** p31, [Out] short* p32);

	/// <summary>
	/// The eighteen slots line up with GetLogEventProperties, and by value with
	/// SetLogEventProperties: same order and types from p1 through p17, with p0 written here rather
	/// than passed in. Code that copies an event into a stored log record can map slot n to
	/// argument n directly.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextLogEventEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextLogEventEvent([Out] int* p0, [Out] short* p1, [Out] int* p2, [Out] int* p3, [Out] char** p4, [Out] short* p5, [Out] short* p6, [Out] char** p7, [Out] double* p8, [Out] double* p9, [Out] int* p10, [Out] int* p11, [Out] double* p12, [Out] double* p13, [Out] double* p14, [Out] double* p15, [Out] double* p16, [Out] double* p17);

	/// <summary>
	/// Eight slots: an int, then 64-bit longs at p1 and p4 among five shorts. A long written
	/// through a pointer that actually addresses a 4-byte local would overrun into whatever memory
	/// sits beside it, so each slot needs a local of its own type.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextZB2GStatusEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextZB2GStatusEvent([Out] int* p0, [Out] long* p1, [Out] short* p2, [Out] short* p3, [Out] long* p4, [Out] short* p5, [Out] short* p6, [Out] short* p7);

	/// <summary>
	/// Same eight slot types in the same order as GetCardReadProperties and, by value,
	/// SetCardReadProperties, including the single char** at p2 and the 64-bit long at p6.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextCardReadEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextCardReadEvent([Out] int* p0, [Out] int* p1, [Out] char** p2, [Out] int* p3, [Out] short* p4, [Out] int* p5, [Out] long* p6, [Out] double* p7);

	/// <summary>
	/// Writes an int and then a 64-bit long. SetZBCoordPan takes the same pair, int then long, as
	/// inputs.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextZBPanIDEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextZBPanIDEvent([Out] int* p0, [Out] long* p1);

	/// <summary>
	/// Four int slots and no pointer-valued ones, so nothing from this call needs ReadNativeString.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextZeroDeliveryEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextZeroDeliveryEvent([Out] int* p0, [Out] int* p1, [Out] int* p2, [Out] int* p3);

	/// <summary>
	/// Nineteen slots. Seven doubles start at p1, then int and char** alternate from p8 to p11, and
	/// the tail mixes short, double and int. The char** slots at p9 and p11 are the only text.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextDBTankStatusEventEx2", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextDBTankStatusEventEx2([Out] int* p0, [Out] double* p1, [Out] double* p2, [Out] double* p3, [Out] double* p4, [Out] double* p5, [Out] double* p6, [Out] double* p7, [Out] int* p8, [Out] char** p9, [Out] int* p10, [Out] char** p11, [Out] short* p12, [Out] double* p13, [Out] double* p14, [Out] int* p15, [Out] short* p16, [Out] short* p17, [Out] int* p18);

	/// <summary>
	/// A single int slot. AttendantLogoff takes one int as input, the same shape.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextDBAttendantLogoffEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextDBAttendantLogoffEvent([Out] int* p0);

	/// <summary>
	/// Two int slots, in the same order and types as AttendantLogon's two inputs.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextDBAttendantLogonEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextDBAttendantLogonEvent([Out] int* p0, [Out] int* p1);

	/// <summary>
	/// Two int slots and no text. Only the int return reports whether they were filled.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextDBTriggerEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextDBTriggerEvent([Out] int* p0, [Out] int* p1);

	/// <summary>
	/// Fifteen slots: an int, four doubles, four ints, then a char** at p9, two ints, a char** at
	/// p12, an int and a final char** at p14. SetHoseETotals takes an int and two doubles, fewer
	/// than the four doubles reported here.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextDBHoseETotalsEventEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextDBHoseETotalsEventEx([Out] int* p0, [Out] double* p1, [Out] double* p2, [Out] double* p3, [Out] double* p4, [Out] int* p5, [Out] int* p6, [Out] int* p7, [Out] int* p8, [Out] char** p9, [Out] int* p10, [Out] int* p11, [Out] char** p12, [Out] int* p13, [Out] char** p14);

	/// <summary>
	/// One int slot. StackCurrentDelivery takes one int as input.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextDBStackDeliveryEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextDBStackDeliveryEvent([Out] int* p0);

	/// <summary>
	/// The first two slots have the types of ClearDelivery's two inputs, int then short, followed
	/// by an int, a double and an int.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextDBClearDeliveryEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextDBClearDeliveryEvent([Out] int* p0, [Out] short* p1, [Out] int* p2, [Out] double* p3, [Out] int* p4);

	/// <summary>
	/// Looks like GetDeliveryProperties but differs at p9, an int slot here where the properties
	/// call has a double, and it ends with a double at p11. A mapping written for one must not be
	/// reused for the other.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextDBLogDeliveryEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextDBLogDeliveryEvent([Out] int* p0, [Out] int* p1, [Out] short* p2, [Out] short* p3, [Out] double* p4, [Out] short* p5, [Out] double* p6, [Out] double* p7, [Out] double* p8, [Out] int* p9, [Out] int* p10, [Out] double* p11);

	/// <summary>
	/// Two ints, a double and one char** text slot at p3.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextDBLogEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextDBLogEvent([Out] int* p0, [Out] int* p1, [Out] double* p2, [Out] char** p3);

	/// <summary>
	/// Two int slots and one char**. FireClientEvent sends an int and a string in the other
	/// direction.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextClientEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextClientEvent([Out] int* p0, [Out] int* p1, [Out] char** p2);

	/// <summary>
	/// Two ints, two shorts and a char** at p4. The shorts take 2-byte locals.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextSerialPortEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextSerialPortEvent([Out] int* p0, [Out] int* p1, [Out] short* p2, [Out] short* p3, [Out] char** p4);

	/// <summary>
	/// The first five slots (int, int, long, short, short) are the same as GetNextZBStatusEvent's.
	/// The sixth differs: a char** here and a short there.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextZBEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextZBEvent([Out] int* p0, [Out] int* p1, [Out] long* p2, [Out] short* p3, [Out] short* p4, [Out] char** p5);

	/// <summary>
	/// Four int slots followed by one char** text slot.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextUVEEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextUVEEvent([Out] int* p0, [Out] int* p1, [Out] int* p2, [Out] int* p3, [Out] char** p4);

	/// <summary>
	/// Shares its first five slot types with GetNextZBEvent but ends in a third short instead of
	/// text, so it returns no pointers.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextZBStatusEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextZBStatusEvent([Out] int* p0, [Out] int* p1, [Out] long* p2, [Out] short* p3, [Out] short* p4, [Out] short* p5);

	/// <summary>
	/// An int slot and a char** slot, the smallest event reader that carries text.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextServerEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextServerEvent([Out] int* p0, [Out] char** p1);

	/// <summary>
	/// From p1 through p42 the slots repeat GetDeliverySummaryEx2 exactly in order and type, while
	/// p0 is written here instead of passed in. One routine mapping summary slots to fields can
	/// serve both once the first argument is handled separately. It is the summary's Ex2 layout,
	/// not Ex3 or Ex4, that matches.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextDeliveryEventEx3", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextDeliveryEventEx3([Out] int* p0, [Out] int* p1, [Out] int* p2, [Out] int* p3, [Out] int* p4, [Out] int* p5, [Out] char** p6, [Out] int* p7, [Out] int* p8, [Out] char** p9, [Out] int* p10, [Out] int* p11, [Out] char** p12, [Out] char** p13, [Out] char** p14, [Out] short* p15, [Out] short* p16, [Out] double* p17, [Out] short* p18, [Out] double* p19, [Out] double* p20, [Out] double* p21, [Out] double* p22, [Out] int* p23, [Out] int* p24, [Out] int* p25, [Out] int* p26, [Out] double* p27, [Out] double* p28, [Out] double* p29, [Out] double* p30, [Out] double* p31, [Out] double* p32, [Out] double* p33, [Out] long* p34, [Out] int* p35, [Out] int* p36, [Out] char** p37, [Out] long* p38, [Out] int* p39, [Out] int* p40, [Out] char** p41, [Out] long* p42);

	/// <summary>
	/// Forty-three slots, with text at p10, p11, p17, p35 and p39 and 64-bit longs at p32, p36 and
	/// p40. The order is not that of GetPumpStatusEx2 (there p2 is a char**, here p2 is a short*),
	/// so pump-status mapping code cannot be reused position by position.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextPumpEventEx3", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextPumpEventEx3([Out] int* p0, [Out] int* p1, [Out] short* p2, [Out] short* p3, [Out] int* p4, [Out] int* p5, [Out] int* p6, [Out] int* p7, [Out] int* p8, [Out] int* p9, [Out] char** p10, [Out] char** p11, [Out] short* p12, [Out] double* p13, [Out] double* p14, [Out] double* p15, [Out] short* p16, [Out] char** p17, [Out] int* p18, [Out] short* p19, [Out] short* p20, [Out] short* p21, [Out] short* p22, [Out] short* p23, [Out] int* p24, [Out] short* p25, [Out] short* p26, [Out] short* p27, [Out] short* p28, [Out] short* p29, [Out] short* p30, [Out] short* p31, [Out] long* p32, [Out] int* p33, [Out] int* p34, [Out] char** p35, [Out] long* p36, [Out] int* p37, [Out] int* p38, [Out] char** p39, [Out] long* p40, [Out] double* p41, [Out] double* p42);

	/// <summary>
	/// Reports a 16-bit value through its single slot, separate from the int return, so a caller
	/// checks both before choosing which reader to call next.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetNextEventType", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetNextEventType([Out] short* p0);

	/// <summary>
	/// No arguments and only an int return. Nothing on the managed side records that it ran.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "ProcessEvents", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ProcessEvents();

	/// <summary>
	/// The flag argument is an unsigned 32-bit sound type passed through unchanged. The declared
	/// StdCall convention of the Windows API and the int return shape how the result is read back.
	/// </summary>
	[DllImport("USER32", EntryPoint = "MessageBeep", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int MessageBeep([MarshalAs(UnmanagedType.U4)] uint p0);

	/// <summary>
	/// After the two int keys this setter takes one short and two doubles. GetStappingTableElement
	/// writes one short and five doubles for the same keys, so reading an element back yields three
	/// doubles that this setter has no argument for.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetStappingTableElement", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetStappingTableElement(int p0, int p1, short p2, double p3, double p4);

	/// <summary>
	/// The same two int inputs as SetStappingTableElement, then six slots: a short and five
	/// doubles.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetStappingTableElement", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetStappingTableElement(int p0, int p1, [Out] short* p2, [Out] double* p3, [Out] double* p4, [Out] double* p5, [Out] double* p6, [Out] double* p7);

	/// <summary>
	/// SetStappingTableData and GetStappingTableData mirror each other: one int key, four doubles
	/// and a trailing int, passed by value here and as slots in the getter.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetStappingTableData", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetStappingTableData(int p0, double p1, double p2, double p3, double p4, int p5);

	[DllImport("RalvaTo.exe", EntryPoint = "GetStappingTableData", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetStappingTableData(int p0, [Out] double* p1, [Out] double* p2, [Out] double* p3, [Out] double* p4, [Out] int* p5);

	/// <summary>
	/// The key is a short here, not the int most other setters take. GetPriceSignElement mirrors
	/// the remaining seven values as slots in the same order: short, int, short, double, then three
	/// shorts.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetPriceSignElement", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetPriceSignElement(short p0, short p1, int p2, short p3, double p4, short p5, short p6, short p7);

	[DllImport("RalvaTo.exe", EntryPoint = "GetPriceSignElement", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPriceSignElement(short p0, [Out] short* p1, [Out] int* p2, [Out] short* p3, [Out] double* p4, [Out] short* p5, [Out] short* p6, [Out] short* p7);

	/// <summary>
	/// Reads the sale item selected by the int p0 into thirty-two slots laid out like
	/// GetNextSaleItemEvent's p1 to p32, ten of them char** text slots.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetSaleItemSummary", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetSaleItemSummary(int p0, [Out] int* p1, [Out] int* p2, [Out] char** p3, [Out] long* p4, [Out] int* p5, [Out] char** p6, [Out] char** p7, [Out] int* p8, [Out] int* p9, [Out] char** p10, [Out] int* p11, [Out] int* p12, [Out] char** p13, [Out] long* p14, [Out] int* p15, [Out] int* p16, [Out] char** p17, [Out] long* p18, [Out] short* p19, [Out] double* p20, [Out] double* p21, [Out] double* p22, [Out] double* p23, [Out] int* p24, [Out] int* p25, [Out] short* p26, [Out] short* p27, [Out] char** p28, [Out] char** p29, [Out] char** p30, [Out] char** p31, [Out] short* p32);

	/// <summary>
	/// The six sale-item calls from SaleItemAckVolLog down to SaleItemLock each take a single int
	/// and report only through their int return, so none needs pinned memory or string conversion.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SaleItemAckVolLog", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SaleItemAckVolLog(int p0);

	[DllImport("RalvaTo.exe", EntryPoint = "SaleItemAckDBLog", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SaleItemAckDBLog(int p0);

	[DllImport("RalvaTo.exe", EntryPoint = "SaleItemLockAndClear", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SaleItemLockAndClear(int p0);

	[DllImport("RalvaTo.exe", EntryPoint = "SaleItemClear", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SaleItemClear(int p0);

	[DllImport("RalvaTo.exe", EntryPoint = "SaleItemUnlock", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SaleItemUnlock(int p0);

	[DllImport("RalvaTo.exe", EntryPoint = "SaleItemLock", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SaleItemLock(int p0);

	/// <summary>
	/// The ordinal goes in p0 and the result comes back in p1. p2 through p15 repeat
	/// GetSaleItemsCount's p1 through p14 in order and type (six ints, long, two ints, long, two
	/// ints, two shorts), so one set of filter values can be passed to both.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetSaleItemByOrdinal", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetSaleItemByOrdinal(int p0, [Out] int* p1, int p2, int p3, int p4, int p5, int p6, int p7, [MarshalAs(UnmanagedType.I8)] long p8, int p9, int p10, [MarshalAs(UnmanagedType.I8)] long p11, int p12, int p13, short p14, short p15);

	/// <summary>
	/// The count slot comes first, before the filters, which is why every filter here sits one
	/// position lower than in GetSaleItemByOrdinal.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetSaleItemsCount", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetSaleItemsCount([Out] int* p0, int p1, int p2, int p3, int p4, int p5, int p6, [MarshalAs(UnmanagedType.I8)] long p7, int p8, int p9, [MarshalAs(UnmanagedType.I8)] long p10, int p11, int p12, short p13, short p14);

	/// <summary>
	/// One int input, like the other Delete calls below.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "DeleteSaleItem", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteSaleItem(int p0);

	/// <summary>
	/// The four text inputs p14 to p17 are raw char* pointers. Build each with ToBSTR, pass it,
	/// then release it with SysFreeString in a finally block so an exception between allocation and
	/// release does not leave it allocated. GetSaleItemProperties mirrors p1 to p18 as slots in the
	/// same order.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetSaleItemProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetSaleItemProperties(int p0, int p1, int p2, int p3, int p4, short p5, double p6, double p7, double p8, double p9, int p10, int p11, short p12, short p13, char* p14, char* p15, char* p16, char* p17, short p18);

	/// <summary>
	/// Nineteen parameters: the int key, then slots matching SetSaleItemProperties's p1 to p18,
	/// with char** text at p14 to p17.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetSaleItemProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetSaleItemProperties(int p0, [Out] int* p1, [Out] int* p2, [Out] int* p3, [Out] int* p4, [Out] short* p5, [Out] double* p6, [Out] double* p7, [Out] double* p8, [Out] double* p9, [Out] int* p10, [Out] int* p11, [Out] short* p12, [Out] short* p13, [Out] char** p14, [Out] char** p15, [Out] char** p16, [Out] char** p17, [Out] short* p18);

	/// <summary>
	/// p2 to p7 repeat GetProductsCount's p1 to p6, including four char* filters. The same ToBSTR
	/// strings can be passed to the count call and then to each ordinal call, and freed once after
	/// the last of them.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetProductByOrdinal", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetProductByOrdinal(int p0, [Out] int* p1, int p2, char* p3, char* p4, char* p5, char* p6, int p7);

	/// <summary>
	/// Writes the count first; the int, four strings and int after it are the filter values
	/// GetProductByOrdinal also takes.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetProductsCount", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetProductsCount([Out] int* p0, int p1, char* p2, char* p3, char* p4, char* p5, int p6);

	[DllImport("RalvaTo.exe", EntryPoint = "DeleteProduct", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteProduct(int p0);

	/// <summary>
	/// GetProductProperties mirrors this one for one after the key p0: int, two strings, short, two
	/// strings, two doubles and an int. That makes four ToBSTR strings per call.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetProductProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetProductProperties(int p0, int p1, char* p2, char* p3, short p4, char* p5, char* p6, double p7, double p8, int p9);

	/// <summary>
	/// Four char** text slots (p2, p3, p5, p6) sit among int, short and double slots, in the same
	/// positions as SetProductProperties's strings.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetProductProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetProductProperties(int p0, [Out] int* p1, [Out] char** p2, [Out] char** p3, [Out] short* p4, [Out] char** p5, [Out] char** p6, [Out] double* p7, [Out] double* p8, [Out] int* p9);

	/// <summary>
	/// Name lookups take the text as a char*, so a managed string goes through ToBSTR first. The
	/// match comes back through the int slot.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetProductByName", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetProductByName(char* p0, [Out] int* p1);

	/// <summary>
	/// The number lookups for products, sensors, ZigBee, attendants, card clients, card reads,
	/// ports, tanks, grades and pumps share this int-in, int-slot-out shape with the unfiltered
	/// by-ordinal calls, so only the entry name tells them apart at a call site.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetProductByNumber", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetProductByNumber(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "DeleteSensor", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteSensor(int p0);

	/// <summary>
	/// Two short slots after the int input, with no text.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetSensorStatus", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetSensorStatus(int p0, [Out] short* p1, [Out] short* p2);

	/// <summary>
	/// Mirrored by GetSensorProperties: int, string, int and three shorts after the key p0, with a
	/// single char* at p2.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetSensorProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetSensorProperties(int p0, int p1, char* p2, int p3, short p4, short p5, short p6);

	[DllImport("RalvaTo.exe", EntryPoint = "GetSensorProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetSensorProperties(int p0, [Out] int* p1, [Out] char** p2, [Out] int* p3, [Out] short* p4, [Out] short* p5, [Out] short* p6);

	[DllImport("RalvaTo.exe", EntryPoint = "GetSensorByOrdinal", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetSensorByOrdinal(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetSensorByName", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetSensorByName(char* p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetSensorByNumber", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetSensorByNumber(int p0, [Out] int* p1);

	/// <summary>
	/// One int slot and no inputs, the shape every unfiltered Count call in the class shares.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetSensorsCount", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetSensorsCount([Out] int* p0);

	/// <summary>
	/// AckLogEvent and ClearLogEvent both take two ints, while DeleteLogEvent takes one, so the
	/// second int is the only difference in shape between the first two.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "AckLogEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AckLogEvent(int p0, int p1);

	[DllImport("RalvaTo.exe", EntryPoint = "ClearLogEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ClearLogEvent(int p0, int p1);

	[DllImport("RalvaTo.exe", EntryPoint = "DeleteLogEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteLogEvent(int p0);

	/// <summary>
	/// Same eighteen-argument order as GetLogEventProperties and GetNextLogEventEvent. Two of the
	/// arguments, p4 and p7, are strings to build with ToBSTR, and six doubles close the list.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetLogEventProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetLogEventProperties(int p0, short p1, int p2, int p3, char* p4, short p5, short p6, char* p7, double p8, double p9, int p10, int p11, double p12, double p13, double p14, double p15, double p16, double p17);

	[DllImport("RalvaTo.exe", EntryPoint = "GetLogEventProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetLogEventProperties(int p0, [Out] short* p1, [Out] int* p2, [Out] int* p3, [Out] char** p4, [Out] short* p5, [Out] short* p6, [Out] char** p7, [Out] double* p8, [Out] double* p9, [Out] int* p10, [Out] int* p11, [Out] double* p12, [Out] double* p13, [Out] double* p14, [Out] double* p15, [Out] double* p16, [Out] double* p17);

	/// <summary>
	/// p2 to p7 are GetLogEventCount's p1 to p6 (short, int, short, short, int, int), moved one
	/// place right by the ordinal.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetLogEventByOrdinal", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetLogEventByOrdinal(int p0, [Out] int* p1, short p2, int p3, short p4, short p5, int p6, int p7);

	[DllImport("RalvaTo.exe", EntryPoint = "GetLogEventCount", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetLogEventCount([Out] int* p0, short p1, int p2, short p3, short p4, int p5, int p6);

	/// <summary>
	/// An int followed by three shorts, all by value.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "FlashLEDS", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int FlashLEDS(int p0, short p1, short p2, short p3);

	/// <summary>
	/// An int followed by ten shorts, all by value. Argument order is the only thing tying each
	/// short to its meaning on the native side.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "ScheduleBeep", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ScheduleBeep(int p0, short p1, short p2, short p3, short p4, short p5, short p6, short p7, short p8, short p9, short p10);

	/// <summary>
	/// Three of its four slots are 64-bit longs (p1, p3, p4) and one is an int (p2).
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetZB2GConfig", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetZB2GConfig(int p0, [Out] long* p1, [Out] int* p2, [Out] long* p3, [Out] long* p4);

	/// <summary>
	/// Two ints and a short by value.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetLineMode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetLineMode(int p0, int p1, short p2);

	/// <summary>
	/// An int and two doubles. GetNextDBHoseETotalsEventEx reports more doubles than this takes.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetHoseETotals", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetHoseETotals(int p0, double p1, double p2);

	/// <summary>
	/// Takes the same int-then-long pair that GetNextZBPanIDEvent writes.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetZBCoordPan", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetZBCoordPan(int p0, [MarshalAs(UnmanagedType.I8)] long p1);

	/// <summary>
	/// Two int inputs and three char** text slots.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetDeviceDetails", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeviceDetails(int p0, int p1, [Out] char** p2, [Out] char** p3, [Out] char** p4);

	/// <summary>
	/// One int input and one char** slot.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetSerialNo", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetSerialNo(int p0, [Out] char** p1);

	/// <summary>
	/// The first eighteen parameters are GetPumpProperties's full list in the same order. Ex
	/// appends two int slots and two short slots at p18 to p21, so code that already fills the base
	/// call's locals needs only four more.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetPumpPropertiesEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPumpPropertiesEx(int p0, [Out] int* p1, [Out] char** p2, [Out] short* p3, [Out] short* p4, [Out] short* p5, [Out] short* p6, [Out] short* p7, [Out] short* p8, [Out] short* p9, [Out] short* p10, [Out] short* p11, [Out] int* p12, [Out] int* p13, [Out] short* p14, [Out] short* p15, [Out] short* p16, [Out] short* p17, [Out] int* p18, [Out] int* p19, [Out] short* p20, [Out] short* p21);

	/// <summary>
	/// By value, the same relation as the getter: SetPumpProperties's eighteen arguments, then two
	/// ints and two shorts. Only p2 is a string.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetPumpPropertiesEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetPumpPropertiesEx(int p0, int p1, char* p2, short p3, short p4, short p5, short p6, short p7, short p8, short p9, short p10, short p11, int p12, int p13, short p14, short p15, short p16, short p17, int p18, int p19, short p20, short p21);

	[DllImport("RalvaTo.exe", EntryPoint = "DeleteZigBee", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteZigBee(int p0);

	/// <summary>
	/// GetZigBeeProperties mirrors these arguments after the key: int, string, short, two strings
	/// and an int. That makes three ToBSTR strings per call.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetZigBeeProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetZigBeeProperties(int p0, int p1, char* p2, short p3, char* p4, char* p5, int p6);

	[DllImport("RalvaTo.exe", EntryPoint = "GetZigBeeProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetZigBeeProperties(int p0, [Out] int* p1, [Out] char** p2, [Out] short* p3, [Out] char** p4, [Out] char** p5, [Out] int* p6);

	[DllImport("RalvaTo.exe", EntryPoint = "GetZigBeeByOrdinal", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetZigBeeByOrdinal(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetZigBeeByName", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetZigBeeByName(char* p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetZigBeeByNumber", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetZigBeeByNumber(int p0, [Out] int* p1);

	/// <summary>
	/// One int slot, no inputs.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetZigBeeCount", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetZigBeeCount([Out] int* p0);

	/// <summary>
	/// No arguments; the int return is the only output.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "LicenseStatus", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int LicenseStatus();

	/// <summary>
	/// One int input, the same shape as GetNextDBAttendantLogoffEvent's single slot.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "AttendantLogoff", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AttendantLogoff(int p0);

	/// <summary>
	/// Two int inputs, matching the two int slots of GetNextDBAttendantLogonEvent.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "AttendantLogon", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AttendantLogon(int p0, int p1);

	/// <summary>
	/// Two short slots after the int input.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetAttendantState", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetAttendantState(int p0, [Out] short* p1, [Out] short* p2);

	/// <summary>
	/// Ex2 is not Ex with arguments appended. It inserts a fifth string at p6, pushing Ex's five
	/// shorts from p6 to p10 over to p7 to p11, so switching between the two means renumbering
	/// every later argument.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetAttendantPropertiesEx2", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetAttendantPropertiesEx2(int p0, int p1, char* p2, char* p3, char* p4, char* p5, char* p6, short p7, short p8, short p9, short p10, short p11);

	/// <summary>
	/// Mirrors SetAttendantPropertiesEx2: five char** text slots from p2 to p6, then five short
	/// slots.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetAttendantPropertiesEx2", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetAttendantPropertiesEx2(int p0, [Out] int* p1, [Out] char** p2, [Out] char** p3, [Out] char** p4, [Out] char** p5, [Out] char** p6, [Out] short* p7, [Out] short* p8, [Out] short* p9, [Out] short* p10, [Out] short* p11);

	/// <summary>
	/// Extends SetAttendantProperties with five shorts after its four strings. The first six
	/// arguments are the same.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetAttendantPropertiesEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetAttendantPropertiesEx(int p0, int p1, char* p2, char* p3, char* p4, char* p5, short p6, short p7, short p8, short p9, short p10);

	[DllImport("RalvaTo.exe", EntryPoint = "GetAttendantPropertiesEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetAttendantPropertiesEx(int p0, [Out] int* p1, [Out] char** p2, [Out] char** p3, [Out] char** p4, [Out] char** p5, [Out] short* p6, [Out] short* p7, [Out] short* p8, [Out] short* p9, [Out] short* p10);

	/// <summary>
	/// Four char* inputs after the two ints, meaning four ToBSTR allocations and four SysFreeString
	/// calls each time it is used.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetAttendantProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetAttendantProperties(int p0, int p1, char* p2, char* p3, char* p4, char* p5);

	/// <summary>
	/// Four char** text slots after the int slot at p1.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetAttendantProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetAttendantProperties(int p0, [Out] int* p1, [Out] char** p2, [Out] char** p3, [Out] char** p4, [Out] char** p5);

	[DllImport("RalvaTo.exe", EntryPoint = "GetAttendantByOrdinal", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetAttendantByOrdinal(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetAttendantByNumber", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetAttendantByNumber(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetAttendantByName", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetAttendantByName(char* p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetAttendantsCount", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetAttendantsCount([Out] int* p0);

	[DllImport("RalvaTo.exe", EntryPoint = "DeleteAttendant", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteAttendant(int p0);

	/// <summary>
	/// Ex3 keeps Ex2's first seven arguments, then inserts three more strings (p7 to p9) before the
	/// shorts, so Ex2's p7 becomes p10 here and its final int moves from p13 to p16. Ex2 in turn
	/// extends Ex with three shorts, a double, a short, a double and an int after p6.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetCardClientPropertiesEx3", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetCardClientPropertiesEx3(int p0, int p1, char* p2, char* p3, short p4, short p5, char* p6, char* p7, char* p8, char* p9, short p10, short p11, short p12, double p13, short p14, double p15, int p16);

	/// <summary>
	/// Six char** text slots (p2, p3, p6 to p9), in the same positions as the setter's strings.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetCardClientPropertiesEx3", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetCardClientPropertiesEx3(int p0, [Out] int* p1, [Out] char** p2, [Out] char** p3, [Out] short* p4, [Out] short* p5, [Out] char** p6, [Out] char** p7, [Out] char** p8, [Out] char** p9, [Out] short* p10, [Out] short* p11, [Out] short* p12, [Out] double* p13, [Out] short* p14, [Out] double* p15, [Out] int* p16);

	[DllImport("RalvaTo.exe", EntryPoint = "SetCardClientPropertiesEx2", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetCardClientPropertiesEx2(int p0, int p1, char* p2, char* p3, short p4, short p5, char* p6, short p7, short p8, short p9, double p10, short p11, double p12, int p13);

	/// <summary>
	/// Mirrors SetCardClientPropertiesEx2 with three char** slots at p2, p3 and p6.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetCardClientPropertiesEx2", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetCardClientPropertiesEx2(int p0, [Out] int* p1, [Out] char** p2, [Out] char** p3, [Out] short* p4, [Out] short* p5, [Out] char** p6, [Out] short* p7, [Out] short* p8, [Out] short* p9, [Out] double* p10, [Out] short* p11, [Out] double* p12, [Out] int* p13);

	/// <summary>
	/// Adds a short and a string (p5, p6) after SetCardClientProperties's five arguments.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetCardClientPropertiesEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetCardClientPropertiesEx(int p0, int p1, char* p2, char* p3, short p4, short p5, char* p6);

	[DllImport("RalvaTo.exe", EntryPoint = "GetCardClientPropertiesEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetCardClientPropertiesEx(int p0, [Out] int* p1, [Out] char** p2, [Out] char** p3, [Out] short* p4, [Out] short* p5, [Out] char** p6);

	/// <summary>
	/// The base form: two ints, two strings and a short.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetCardClientProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetCardClientProperties(int p0, int p1, char* p2, char* p3, short p4);

	[DllImport("RalvaTo.exe", EntryPoint = "GetCardClientProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetCardClientProperties(int p0, [Out] int* p1, [Out] char** p2, [Out] char** p3, [Out] short* p4);

	[DllImport("RalvaTo.exe", EntryPoint = "GetCardClientByOrdinal", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetCardClientByOrdinal(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetCardClientByNumber", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetCardClientByNumber(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetCardClientByName", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetCardClientByName(char* p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetCardClientsCount", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetCardClientsCount([Out] int* p0);

	[DllImport("RalvaTo.exe", EntryPoint = "DeleteCardClient", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteCardClient(int p0);

	/// <summary>
	/// Mirrors GetCardReadProperties and GetNextCardReadEvent slot for slot. The one long, p6, is
	/// 64-bit in all three.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetCardReadProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetCardReadProperties(int p0, int p1, char* p2, int p3, short p4, int p5, [MarshalAs(UnmanagedType.I8)] long p6, double p7);

	[DllImport("RalvaTo.exe", EntryPoint = "GetCardReadProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetCardReadProperties(int p0, [Out] int* p1, [Out] char** p2, [Out] int* p3, [Out] short* p4, [Out] int* p5, [Out] long* p6, [Out] double* p7);

	[DllImport("RalvaTo.exe", EntryPoint = "GetCardReadByOrdinal", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetCardReadByOrdinal(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetCardReadByNumber", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetCardReadByNumber(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetCardReadByName", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetCardReadByName(char* p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetCardReadsCount", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetCardReadsCount([Out] int* p0);

	[DllImport("RalvaTo.exe", EntryPoint = "DeleteCardRead", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteCardRead(int p0);

	/// <summary>
	/// Sends one int and one string. The char* only has to stay allocated until the call returns,
	/// which a ToBSTR result freed afterwards satisfies.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "FireClientEvent", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int FireClientEvent(int p0, char* p1);

	/// <summary>
	/// One char** slot and no inputs. DllVersion has the identical shape.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "ServerVersion", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ServerVersion([Out] char** p0);

	[DllImport("RalvaTo.exe", EntryPoint = "DllVersion", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DllVersion([Out] char** p0);

	/// <summary>
	/// This and the next four calls return char* directly rather than through a slot.
	/// ReadNativeString turns a null result into "" and otherwise copies up to the first NUL.
	/// Nothing here frees the returned pointer.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "ReserveTypeString", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* ReserveTypeString(short p0);

	[DllImport("RalvaTo.exe", EntryPoint = "DeliveryTypeString", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* DeliveryTypeString(short p0);

	[DllImport("RalvaTo.exe", EntryPoint = "DeliveryStateString", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* DeliveryStateString(short p0);

	[DllImport("RalvaTo.exe", EntryPoint = "PumpStateString", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* PumpStateString(short p0);

	/// <summary>
	/// The only one of the five string functions that takes an int instead of a short, the same
	/// type most RalvaTo.exe calls return.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "ResultString", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* ResultString(int p0);

	/// <summary>
	/// One int by value.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetNextDeliveryID", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetNextDeliveryID(int p0);

	/// <summary>
	/// The Ex pair takes one more string than SetIniValue and GetIniValue, four versus three, with
	/// the getter's last parameter being a char** slot. All inputs are char*, so every name goes
	/// through ToBSTR.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetIniValueEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetIniValueEx(char* p0, char* p1, char* p2, char* p3);

	[DllImport("RalvaTo.exe", EntryPoint = "GetIniValueEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetIniValueEx(char* p0, char* p1, char* p2, [Out] char** p3);

	[DllImport("RalvaTo.exe", EntryPoint = "SetIniValue", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetIniValue(char* p0, char* p1, char* p2);

	[DllImport("RalvaTo.exe", EntryPoint = "GetIniValue", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetIniValue(char* p0, char* p1, [Out] char** p2);

	/// <summary>
	/// FindCard takes the same input string and writes the same short, int, char** and int slots as
	/// GetCardType, with one extra short slot in front at p1, so its p2 to p5 are GetCardType's p1
	/// to p4.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "FindCard", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int FindCard(char* p0, [Out] short* p1, [Out] short* p2, [Out] int* p3, [Out] char** p4, [Out] int* p5);

	[DllImport("RalvaTo.exe", EntryPoint = "GetCardType", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetCardType(char* p0, [Out] short* p1, [Out] int* p2, [Out] char** p3, [Out] int* p4);

	/// <summary>
	/// Three char** slots and no inputs; all of the output is text.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetAllPumpStatuses", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetAllPumpStatuses([Out] char** p0, [Out] char** p1, [Out] char** p2);

	/// <summary>
	/// Writes one double. ToDateTime turns a double read as an OLE Automation date into a DateTime.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetDateTime", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDateTime([Out] double* p0);

	/// <summary>
	/// Takes the double by value. ToOADate produces one from a DateTime.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetDateTime", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetDateTime(double p0);

	/// <summary>
	/// The five calls from ReadAllTanks to AllStop take no arguments and report only through the
	/// int return.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "ReadAllTanks", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ReadAllTanks();

	[DllImport("RalvaTo.exe", EntryPoint = "AllReAuthorise", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AllReAuthorise();

	[DllImport("RalvaTo.exe", EntryPoint = "AllAuthorise", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AllAuthorise();

	[DllImport("RalvaTo.exe", EntryPoint = "AllStopIfIdle", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AllStopIfIdle();

	[DllImport("RalvaTo.exe", EntryPoint = "AllStop", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AllStop();

	/// <summary>
	/// One int input. Ports use Remove in the entry name where other objects use Delete.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "RemovePort", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int RemovePort(int p0);

	/// <summary>
	/// GetPortProperties mirrors these after the key: int, string, int, short, string, so two
	/// ToBSTR strings per call.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetPortProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetPortProperties(int p0, int p1, char* p2, int p3, short p4, char* p5);

	[DllImport("RalvaTo.exe", EntryPoint = "GetPortProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPortProperties(int p0, [Out] int* p1, [Out] char** p2, [Out] int* p3, [Out] short* p4, [Out] char** p5);

	[DllImport("RalvaTo.exe", EntryPoint = "GetPortByOrdinal", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPortByOrdinal(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetPortByName", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPortByName(char* p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetPortByNumber", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPortByNumber(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetPortsCount", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPortsCount([Out] int* p0);

	[DllImport("RalvaTo.exe", EntryPoint = "DeleteTank", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteTank(int p0);

	/// <summary>
	/// Three strings (p3, p4, p6) among four doubles (p1, p2, p5, p7). Argument order alone decides
	/// which double goes where.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "TankDrop", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int TankDrop(int p0, double p1, double p2, char* p3, char* p4, double p5, char* p6, double p7);

	/// <summary>
	/// SetTankProperties's seventeen arguments with one int, p17, appended. The base list has a
	/// single string at p2 and ten doubles from p5 to p14.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetTankPropertiesEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetTankPropertiesEx(int p0, int p1, char* p2, int p3, short p4, double p5, double p6, double p7, double p8, double p9, double p10, double p11, double p12, double p13, double p14, int p15, short p16, int p17);

	[DllImport("RalvaTo.exe", EntryPoint = "SetTankProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetTankProperties(int p0, int p1, char* p2, int p3, short p4, double p5, double p6, double p7, double p8, double p9, double p10, double p11, double p12, double p13, double p14, int p15, short p16);

	/// <summary>
	/// GetTankSummary's twenty-one parameters with a short slot (p21) and an int slot (p22)
	/// appended. The four char** slots at p2, p5, p6 and p7 are unchanged.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetTankSummaryEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetTankSummaryEx(int p0, [Out] int* p1, [Out] char** p2, [Out] int* p3, [Out] int* p4, [Out] char** p5, [Out] char** p6, [Out] char** p7, [Out] short* p8, [Out] double* p9, [Out] double* p10, [Out] double* p11, [Out] double* p12, [Out] double* p13, [Out] double* p14, [Out] double* p15, [Out] double* p16, [Out] double* p17, [Out] double* p18, [Out] int* p19, [Out] short* p20, [Out] short* p21, [Out] int* p22);

	[DllImport("RalvaTo.exe", EntryPoint = "GetTankSummary", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetTankSummary(int p0, [Out] int* p1, [Out] char** p2, [Out] int* p3, [Out] int* p4, [Out] char** p5, [Out] char** p6, [Out] char** p7, [Out] short* p8, [Out] double* p9, [Out] double* p10, [Out] double* p11, [Out] double* p12, [Out] double* p13, [Out] double* p14, [Out] double* p15, [Out] double* p16, [Out] double* p17, [Out] double* p18, [Out] int* p19, [Out] short* p20);

	/// <summary>
	/// GetTankProperties plus one int slot at p17, mirroring SetTankPropertiesEx.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetTankPropertiesEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetTankPropertiesEx(int p0, [Out] int* p1, [Out] char** p2, [Out] int* p3, [Out] short* p4, [Out] double* p5, [Out] double* p6, [Out] double* p7, [Out] double* p8, [Out] double* p9, [Out] double* p10, [Out] double* p11, [Out] double* p12, [Out] double* p13, [Out] double* p14, [Out] int* p15, [Out] short* p16, [Out] int* p17);

	[DllImport("RalvaTo.exe", EntryPoint = "GetTankProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetTankProperties(int p0, [Out] int* p1, [Out] char** p2, [Out] int* p3, [Out] short* p4, [Out] double* p5, [Out] double* p6, [Out] double* p7, [Out] double* p8, [Out] double* p9, [Out] double* p10, [Out] double* p11, [Out] double* p12, [Out] double* p13, [Out] double* p14, [Out] int* p15, [Out] short* p16);

	[DllImport("RalvaTo.exe", EntryPoint = "GetTankByOrdinal", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetTankByOrdinal(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetTankByName", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetTankByName(char* p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetTankByNumber", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetTankByNumber(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetTanksCount", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetTanksCount([Out] int* p0);

	/// <summary>
	/// An int, a short input, and one double slot. SetGradePrice takes the same three values by
	/// value.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetGradePrice", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetGradePrice(int p0, short p1, [Out] double* p2);

	[DllImport("RalvaTo.exe", EntryPoint = "SetGradePrice", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetGradePrice(int p0, short p1, double p2);

	[DllImport("RalvaTo.exe", EntryPoint = "DeleteGrade", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteGrade(int p0);

	/// <summary>
	/// SetGradeProperties's three strings with a short appended at p5. GetGradePropertiesEx adds
	/// the matching short slot.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetGradePropertiesEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetGradePropertiesEx(int p0, int p1, char* p2, char* p3, char* p4, short p5);

	[DllImport("RalvaTo.exe", EntryPoint = "GetGradePropertiesEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetGradePropertiesEx(int p0, [Out] int* p1, [Out] char** p2, [Out] char** p3, [Out] char** p4, [Out] short* p5);

	[DllImport("RalvaTo.exe", EntryPoint = "SetGradeProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetGradeProperties(int p0, int p1, char* p2, char* p3, char* p4);

	[DllImport("RalvaTo.exe", EntryPoint = "GetGradeProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetGradeProperties(int p0, [Out] int* p1, [Out] char** p2, [Out] char** p3, [Out] char** p4);

	[DllImport("RalvaTo.exe", EntryPoint = "GetGradeByOrdinal", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetGradeByOrdinal(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetGradeByName", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetGradeByName(char* p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetGradeByNumber", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetGradeByNumber(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetGradesCount", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetGradesCount([Out] int* p0);

	/// <summary>
	/// Mirrors SetDeliveryExt: a string, two doubles, three strings and a short, with four char**
	/// slots in total.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetDeliveryExt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeliveryExt(int p0, [Out] char** p1, [Out] double* p2, [Out] double* p3, [Out] char** p4, [Out] char** p5, [Out] char** p6, [Out] short* p7);

	/// <summary>
	/// Four char* inputs (p1, p4, p5, p6), each a ToBSTR allocation to free after the call.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetDeliveryExt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetDeliveryExt(int p0, char* p1, double p2, double p3, char* p4, char* p5, char* p6, short p7);

	/// <summary>
	/// One int input and one int slot.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetDuration", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDuration(int p0, [Out] int* p1);

	/// <summary>
	/// LockAndClearDelivery and ClearDelivery both take an int and a short, while LockDelivery and
	/// UnlockDelivery take a single int.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "LockAndClearDelivery", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int LockAndClearDelivery(int p0, short p1);

	[DllImport("RalvaTo.exe", EntryPoint = "ClearDelivery", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ClearDelivery(int p0, short p1);

	[DllImport("RalvaTo.exe", EntryPoint = "UnlockDelivery", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int UnlockDelivery(int p0);

	[DllImport("RalvaTo.exe", EntryPoint = "LockDelivery", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int LockDelivery(int p0);

	/// <summary>
	/// Ex4 is Ex3 plus one double at p24. Ex3 is not Ex extended: Ex puts four doubles at p14 to
	/// p17 and its long at p18, while Ex3 has seven doubles at p14 to p20, the long at p21 and two
	/// ints after it. All of them share the first fourteen arguments of SetDeliveryProperties.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetDeliveryPropertiesEx4", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetDeliveryPropertiesEx4(int p0, int p1, short p2, short p3, double p4, short p5, double p6, double p7, double p8, double p9, int p10, int p11, int p12, int p13, double p14, double p15, double p16, double p17, double p18, double p19, double p20, [MarshalAs(UnmanagedType.I8)] long p21, int p22, int p23, double p24);

	[DllImport("RalvaTo.exe", EntryPoint = "SetDeliveryPropertiesEx3", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetDeliveryPropertiesEx3(int p0, int p1, short p2, short p3, double p4, short p5, double p6, double p7, double p8, double p9, int p10, int p11, int p12, int p13, double p14, double p15, double p16, double p17, double p18, double p19, double p20, [MarshalAs(UnmanagedType.I8)] long p21, int p22, int p23);

	[DllImport("RalvaTo.exe", EntryPoint = "SetDeliveryPropertiesEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetDeliveryPropertiesEx(int p0, int p1, short p2, short p3, double p4, short p5, double p6, double p7, double p8, double p9, int p10, int p11, int p12, int p13, double p14, double p15, double p16, double p17, [MarshalAs(UnmanagedType.I8)] long p18);

	/// <summary>
	/// The shared core of every delivery setter: two ints, two shorts, a double, a short, four
	/// doubles and four ints.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetDeliveryProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetDeliveryProperties(int p0, int p1, short p2, short p3, double p4, short p5, double p6, double p7, double p8, double p9, int p10, int p11, int p12, int p13);

	/// <summary>
	/// Slots p1 to p13 mirror SetDeliveryProperties's p1 to p13 in order and type.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetDeliveryProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeliveryProperties(int p0, [Out] int* p1, [Out] short* p2, [Out] short* p3, [Out] double* p4, [Out] short* p5, [Out] double* p6, [Out] double* p7, [Out] double* p8, [Out] double* p9, [Out] int* p10, [Out] int* p11, [Out] int* p12, [Out] int* p13);

	/// <summary>
	/// Mirrors SetDeliveryPropertiesEx, including the 64-bit long slot at p18.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetDeliveryPropertiesEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeliveryPropertiesEx(int p0, [Out] int* p1, [Out] short* p2, [Out] short* p3, [Out] double* p4, [Out] short* p5, [Out] double* p6, [Out] double* p7, [Out] double* p8, [Out] double* p9, [Out] int* p10, [Out] int* p11, [Out] int* p12, [Out] int* p13, [Out] double* p14, [Out] double* p15, [Out] double* p16, [Out] double* p17, [Out] long* p18);

	/// <summary>
	/// Has no setter with the same suffix. Its layout is GetDeliveryPropertiesEx3 without the final
	/// int slot p23.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetDeliveryPropertiesEx2", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeliveryPropertiesEx2(int p0, [Out] int* p1, [Out] short* p2, [Out] short* p3, [Out] double* p4, [Out] short* p5, [Out] double* p6, [Out] double* p7, [Out] double* p8, [Out] double* p9, [Out] int* p10, [Out] int* p11, [Out] int* p12, [Out] int* p13, [Out] double* p14, [Out] double* p15, [Out] double* p16, [Out] double* p17, [Out] double* p18, [Out] double* p19, [Out] double* p20, [Out] long* p21, [Out] int* p22);

	[DllImport("RalvaTo.exe", EntryPoint = "GetDeliveryPropertiesEx3", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeliveryPropertiesEx3(int p0, [Out] int* p1, [Out] short* p2, [Out] short* p3, [Out] double* p4, [Out] short* p5, [Out] double* p6, [Out] double* p7, [Out] double* p8, [Out] double* p9, [Out] int* p10, [Out] int* p11, [Out] int* p12, [Out] int* p13, [Out] double* p14, [Out] double* p15, [Out] double* p16, [Out] double* p17, [Out] double* p18, [Out] double* p19, [Out] double* p20, [Out] long* p21, [Out] int* p22, [Out] int* p23);

	/// <summary>
	/// Mirrors SetDeliveryPropertiesEx4 slot for slot, ending in the double at p24.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetDeliveryPropertiesEx4", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeliveryPropertiesEx4(int p0, [Out] int* p1, [Out] short* p2, [Out] short* p3, [Out] double* p4, [Out] short* p5, [Out] double* p6, [Out] double* p7, [Out] double* p8, [Out] double* p9, [Out] int* p10, [Out] int* p11, [Out] int* p12, [Out] int* p13, [Out] double* p14, [Out] double* p15, [Out] double* p16, [Out] double* p17, [Out] double* p18, [Out] double* p19, [Out] double* p20, [Out] long* p21, [Out] int* p22, [Out] int* p23, [Out] double* p24);

	/// <summary>
	/// Not Ex3 with a tail added. It inserts a char** at p39 and another at p44, so Ex3's int slots
	/// at p39 and p40 move to p40 and p41 here and its final double moves from p43 to p45.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetDeliverySummaryEx4", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeliverySummaryEx4(int p0, [Out] int* p1, [Out] int* p2, [Out] int* p3, [Out] int* p4, [Out] int* p5, [Out] char** p6, [Out] int* p7, [Out] int* p8, [Out] char** p9, [Out] int* p10, [Out] int* p11, [Out] char** p12, [Out] char** p13, [Out] char** p14, [Out] short* p15, [Out] short* p16, [Out] double* p17, [Out] short* p18, [Out] double* p19, [Out] double* p20, [Out] double* p21, [Out] double* p22, [Out] int* p23, [Out] int* p24, [Out] int* p25, [Out] int* p26, [Out] double* p27, [Out] double* p28, [Out] double* p29, [Out] double* p30, [Out] double* p31, [Out] double* p32, [Out] double* p33, [Out] long* p34, [Out] int* p35, [Out] int* p36, [Out] char** p37, [Out] long* p38, [Out] char** p39, [Out] int* p40, [Out] int* p41, [Out] char** p42, [Out] long* p43, [Out] char** p44, [Out] double* p45);

	/// <summary>
	/// GetDeliverySummaryEx2's forty-three parameters with one double slot appended at p43.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetDeliverySummaryEx3", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeliverySummaryEx3(int p0, [Out] int* p1, [Out] int* p2, [Out] int* p3, [Out] int* p4, [Out] int* p5, [Out] char** p6, [Out] int* p7, [Out] int* p8, [Out] char** p9, [Out] int* p10, [Out] int* p11, [Out] char** p12, [Out] char** p13, [Out] char** p14, [Out] short* p15, [Out] short* p16, [Out] double* p17, [Out] short* p18, [Out] double* p19, [Out] double* p20, [Out] double* p21, [Out] double* p22, [Out] int* p23, [Out] int* p24, [Out] int* p25, [Out] int* p26, [Out] double* p27, [Out] double* p28, [Out] double* p29, [Out] double* p30, [Out] double* p31, [Out] double* p32, [Out] double* p33, [Out] long* p34, [Out] int* p35, [Out] int* p36, [Out] char** p37, [Out] long* p38, [Out] int* p39, [Out] int* p40, [Out] char** p41, [Out] long* p42, [Out] double* p43);

	[DllImport("RalvaTo.exe", EntryPoint = "GetDeliverySummaryEx2", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeliverySummaryEx2(int p0, [Out] int* p1, [Out] int* p2, [Out] int* p3, [Out] int* p4, [Out] int* p5, [Out] char** p6, [Out] int* p7, [Out] int* p8, [Out] char** p9, [Out] int* p10, [Out] int* p11, [Out] char** p12, [Out] char** p13, [Out] char** p14, [Out] short* p15, [Out] short* p16, [Out] double* p17, [Out] short* p18, [Out] double* p19, [Out] double* p20, [Out] double* p21, [Out] double* p22, [Out] int* p23, [Out] int* p24, [Out] int* p25, [Out] int* p26, [Out] double* p27, [Out] double* p28, [Out] double* p29, [Out] double* p30, [Out] double* p31, [Out] double* p32, [Out] double* p33, [Out] long* p34, [Out] int* p35, [Out] int* p36, [Out] char** p37, [Out] long* p38, [Out] int* p39, [Out] int* p40, [Out] char** p41, [Out] long* p42);

	/// <summary>
	/// Not a prefix of Ex2. It has four doubles at p27 to p30 and its long at p31, where Ex2 has
	/// seven doubles at p27 to p33 and the long at p34.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetDeliverySummary", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeliverySummary(int p0, [Out] int* p1, [Out] int* p2, [Out] int* p3, [Out] int* p4, [Out] int* p5, [Out] char** p6, [Out] int* p7, [Out] int* p8, [Out] char** p9, [Out] int* p10, [Out] int* p11, [Out] char** p12, [Out] char** p13, [Out] char** p14, [Out] short* p15, [Out] short* p16, [Out] double* p17, [Out] short* p18, [Out] double* p19, [Out] double* p20, [Out] double* p21, [Out] double* p22, [Out] int* p23, [Out] int* p24, [Out] int* p25, [Out] int* p26, [Out] double* p27, [Out] double* p28, [Out] double* p29, [Out] double* p30, [Out] long* p31);

	/// <summary>
	/// The NotVolLogged and NotLogged groups each come as a count, a by-ordinal id reader and an
	/// ack, all on plain ints. The two groups have identical shapes and differ only in entry names.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetDeliveriesCountNotVolLogged", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeliveriesCountNotVolLogged([Out] int* p0);

	[DllImport("RalvaTo.exe", EntryPoint = "GetDeliveryIDByOrdinalNotVolLogged", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeliveryIDByOrdinalNotVolLogged(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "AckDeliveryVolLog", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AckDeliveryVolLog(int p0);

	[DllImport("RalvaTo.exe", EntryPoint = "GetDeliveriesCountNotLogged", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeliveriesCountNotLogged([Out] int* p0);

	[DllImport("RalvaTo.exe", EntryPoint = "GetDeliveryIDByOrdinalNotLogged", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeliveryIDByOrdinalNotLogged(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "AckDeliveryDBLog", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AckDeliveryDBLog(int p0);

	/// <summary>
	/// p2 to p23 are GetDeliveriesCountFiltered's p1 to p22 in the same order: eleven ints, four
	/// shorts, then long, int, int twice and a final long. The EntryPoint string is what binds, so
	/// it has to match the export's spelling exactly.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetDeliveryIDByOrdinalFiletered", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeliveryIDByOrdinalFiletered(int p0, [Out] int* p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8, int p9, int p10, int p11, int p12, short p13, short p14, short p15, short p16, [MarshalAs(UnmanagedType.I8)] long p17, int p18, int p19, [MarshalAs(UnmanagedType.I8)] long p20, int p21, int p22, [MarshalAs(UnmanagedType.I8)] long p23);

	/// <summary>
	/// Three 64-bit filters, at p16, p19 and p22, each carry MarshalAs(I8), which only restates the
	/// default 8-byte passing of a C# long.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetDeliveriesCountFiltered", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeliveriesCountFiltered([Out] int* p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8, int p9, int p10, int p11, short p12, short p13, short p14, short p15, [MarshalAs(UnmanagedType.I8)] long p16, int p17, int p18, [MarshalAs(UnmanagedType.I8)] long p19, int p20, int p21, [MarshalAs(UnmanagedType.I8)] long p22);

	/// <summary>
	/// Ordinal in, int slot out. GetAllDeliveriesCount writes the count this pairs with by name.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetAllDeliveryByOrdinal", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetAllDeliveryByOrdinal(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetAllDeliveriesCount", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetAllDeliveriesCount([Out] int* p0);

	[DllImport("RalvaTo.exe", EntryPoint = "GetDeliveryByOrdinal", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeliveryByOrdinal(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetDeliveriesCount", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeliveriesCount([Out] int* p0);

	[DllImport("RalvaTo.exe", EntryPoint = "DeleteHose", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteHose(int p0);

	/// <summary>
	/// An int key and four slots: two shorts and two doubles. SetHosePrices takes the same four by
	/// value.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetHosePrices", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetHosePrices(int p0, [Out] short* p1, [Out] short* p2, [Out] double* p3, [Out] double* p4);

	[DllImport("RalvaTo.exe", EntryPoint = "SetHosePrices", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetHosePrices(int p0, short p1, short p2, double p3, double p4);

	/// <summary>
	/// Each hose setter is the previous one with arguments appended: SetHoseProperties has nine, Ex
	/// adds a short at p9, and Ex2 adds two doubles and a short at p10 to p12.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetHosePropertiesEx2", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetHosePropertiesEx2(int p0, int p1, int p2, int p3, int p4, double p5, double p6, double p7, double p8, short p9, double p10, double p11, short p12);

	[DllImport("RalvaTo.exe", EntryPoint = "SetHosePropertiesEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetHosePropertiesEx(int p0, int p1, int p2, int p3, int p4, double p5, double p6, double p7, double p8, short p9);

	[DllImport("RalvaTo.exe", EntryPoint = "SetHoseProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetHoseProperties(int p0, int p1, int p2, int p3, int p4, double p5, double p6, double p7, double p8);

	/// <summary>
	/// GetHoseSummary's eighteen parameters plus two double slots and a short slot (p18 to p20).
	/// The five char** slots at p5, p8 and p11 to p13 are unchanged.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetHoseSummaryEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetHoseSummaryEx(int p0, [Out] int* p1, [Out] int* p2, [Out] int* p3, [Out] int* p4, [Out] char** p5, [Out] int* p6, [Out] int* p7, [Out] char** p8, [Out] int* p9, [Out] int* p10, [Out] char** p11, [Out] char** p12, [Out] char** p13, [Out] double* p14, [Out] double* p15, [Out] double* p16, [Out] double* p17, [Out] double* p18, [Out] double* p19, [Out] short* p20);

	[DllImport("RalvaTo.exe", EntryPoint = "GetHoseSummary", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetHoseSummary(int p0, [Out] int* p1, [Out] int* p2, [Out] int* p3, [Out] int* p4, [Out] char** p5, [Out] int* p6, [Out] int* p7, [Out] char** p8, [Out] int* p9, [Out] int* p10, [Out] char** p11, [Out] char** p12, [Out] char** p13, [Out] double* p14, [Out] double* p15, [Out] double* p16, [Out] double* p17);

	/// <summary>
	/// Mirrors SetHosePropertiesEx2. Dropping the last three slots gives GetHosePropertiesEx, and
	/// dropping one more gives GetHoseProperties.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetHosePropertiesEx2", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetHosePropertiesEx2(int p0, [Out] int* p1, [Out] int* p2, [Out] int* p3, [Out] int* p4, [Out] double* p5, [Out] double* p6, [Out] double* p7, [Out] double* p8, [Out] short* p9, [Out] double* p10, [Out] double* p11, [Out] short* p12);

	[DllImport("RalvaTo.exe", EntryPoint = "GetHosePropertiesEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetHosePropertiesEx(int p0, [Out] int* p1, [Out] int* p2, [Out] int* p3, [Out] int* p4, [Out] double* p5, [Out] double* p6, [Out] double* p7, [Out] double* p8, [Out] short* p9);

	[DllImport("RalvaTo.exe", EntryPoint = "GetHoseProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetHoseProperties(int p0, [Out] int* p1, [Out] int* p2, [Out] int* p3, [Out] int* p4, [Out] double* p5, [Out] double* p6, [Out] double* p7, [Out] double* p8);

	[DllImport("RalvaTo.exe", EntryPoint = "GetHoseByOrdinal", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetHoseByOrdinal(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetHosesCount", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetHosesCount([Out] int* p0);

	/// <summary>
	/// DisablePump and EnablePump take one int and nothing else.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "DisablePump", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DisablePump(int p0);

	[DllImport("RalvaTo.exe", EntryPoint = "EnablePump", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EnablePump(int p0);

	/// <summary>
	/// An int input and a single double slot.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetDensity", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDensity(int p0, [Out] double* p1);

	/// <summary>
	/// StackCurrentDelivery through Authorise each take a single int and report only through the
	/// return value.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "StackCurrentDelivery", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int StackCurrentDelivery(int p0);

	[DllImport("RalvaTo.exe", EntryPoint = "TerminateDelivery", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int TerminateDelivery(int p0);

	[DllImport("RalvaTo.exe", EntryPoint = "ReAuthorise", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ReAuthorise(int p0);

	[DllImport("RalvaTo.exe", EntryPoint = "TempStop", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int TempStop(int p0);

	[DllImport("RalvaTo.exe", EntryPoint = "CancelAuthorise", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CancelAuthorise(int p0);

	[DllImport("RalvaTo.exe", EntryPoint = "Authorise", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int Authorise(int p0);

	/// <summary>
	/// Two ints, the same shape as AttendantLogon.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "AttendantAuthorise", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AttendantAuthorise(int p0, int p1);

	/// <summary>
	/// Twenty-two arguments with five strings: p2 and p18 to p21. Each needs a ToBSTR allocation
	/// that stays alive through the call and is freed in a finally afterwards. The three 64-bit
	/// values at p4, p6 and p8 sit between ints and shorts, so their positions must be kept
	/// exactly.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "PaymentAuthorise", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int PaymentAuthorise(int p0, int p1, char* p2, int p3, [MarshalAs(UnmanagedType.I8)] long p4, int p5, [MarshalAs(UnmanagedType.I8)] long p6, short p7, [MarshalAs(UnmanagedType.I8)] long p8, short p9, short p10, short p11, double p12, short p13, double p14, short p15, double p16, double p17, char* p18, char* p19, char* p20, char* p21);

	/// <summary>
	/// PaymentCancel and PaymentReserve share one shape, two ints and a string, so a swapped entry
	/// name would still compile.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "PaymentCancel", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int PaymentCancel(int p0, int p1, char* p2);

	[DllImport("RalvaTo.exe", EntryPoint = "PaymentReserve", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int PaymentReserve(int p0, int p1, char* p2);

	/// <summary>
	/// An int, a 64-bit long, a short, a double and two shorts by value.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "TagAuthorise", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int TagAuthorise(int p0, [MarshalAs(UnmanagedType.I8)] long p1, short p2, double p3, short p4, short p5);

	/// <summary>
	/// LoadPreset's five arguments with a double appended at p5.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "LoadPresetWithPrice", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int LoadPresetWithPrice(int p0, short p1, double p2, short p3, short p4, double p5);

	[DllImport("RalvaTo.exe", EntryPoint = "LoadPreset", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int LoadPreset(int p0, short p1, double p2, short p3, short p4);

	/// <summary>
	/// PreauthAuthorise and PrepayAuthorise take the same int, short, double, short, short list as
	/// LoadPreset. Their Cancel and Reserve companions take a single int.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "PreauthAuthorise", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int PreauthAuthorise(int p0, short p1, double p2, short p3, short p4);

	[DllImport("RalvaTo.exe", EntryPoint = "PreauthCancel", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int PreauthCancel(int p0);

	[DllImport("RalvaTo.exe", EntryPoint = "PreauthReserve", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int PreauthReserve(int p0);

	[DllImport("RalvaTo.exe", EntryPoint = "PrepayAuthorise", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int PrepayAuthorise(int p0, short p1, double p2, short p3, short p4);

	[DllImport("RalvaTo.exe", EntryPoint = "PrepayCancel", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int PrepayCancel(int p0);

	[DllImport("RalvaTo.exe", EntryPoint = "PrepayReserve", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int PrepayReserve(int p0);

	/// <summary>
	/// Takes two inputs, an int and a short, before its slots. Ex appends three doubles and a long
	/// (p19 to p22). Ex3 instead appends six doubles, a long and two ints (p19 to p27), so Ex3 is
	/// not Ex extended. Ex4 is Ex3 plus a double at p28.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetPumpDeliveryProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPumpDeliveryProperties(int p0, short p1, [Out] int* p2, [Out] short* p3, [Out] short* p4, [Out] int* p5, [Out] short* p6, [Out] int* p7, [Out] char** p8, [Out] char** p9, [Out] short* p10, [Out] double* p11, [Out] double* p12, [Out] double* p13, [Out] int* p14, [Out] int* p15, [Out] int* p16, [Out] double* p17, [Out] int* p18);

	[DllImport("RalvaTo.exe", EntryPoint = "GetPumpDeliveryPropertiesEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPumpDeliveryPropertiesEx(int p0, short p1, [Out] int* p2, [Out] short* p3, [Out] short* p4, [Out] int* p5, [Out] short* p6, [Out] int* p7, [Out] char** p8, [Out] char** p9, [Out] short* p10, [Out] double* p11, [Out] double* p12, [Out] double* p13, [Out] int* p14, [Out] int* p15, [Out] int* p16, [Out] double* p17, [Out] int* p18, [Out] double* p19, [Out] double* p20, [Out] double* p21, [Out] long* p22);

	[DllImport("RalvaTo.exe", EntryPoint = "GetPumpDeliveryPropertiesEx3", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPumpDeliveryPropertiesEx3(int p0, short p1, [Out] int* p2, [Out] short* p3, [Out] short* p4, [Out] int* p5, [Out] short* p6, [Out] int* p7, [Out] char** p8, [Out] char** p9, [Out] short* p10, [Out] double* p11, [Out] double* p12, [Out] double* p13, [Out] int* p14, [Out] int* p15, [Out] int* p16, [Out] double* p17, [Out] int* p18, [Out] double* p19, [Out] double* p20, [Out] double* p21, [Out] double* p22, [Out] double* p23, [Out] double* p24, [Out] long* p25, [Out] int* p26, [Out] int* p27);

	[DllImport("RalvaTo.exe", EntryPoint = "GetPumpDeliveryPropertiesEx4", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPumpDeliveryPropertiesEx4(int p0, short p1, [Out] int* p2, [Out] short* p3, [Out] short* p4, [Out] int* p5, [Out] short* p6, [Out] int* p7, [Out] char** p8, [Out] char** p9, [Out] short* p10, [Out] double* p11, [Out] double* p12, [Out] double* p13, [Out] int* p14, [Out] int* p15, [Out] int* p16, [Out] double* p17, [Out] int* p18, [Out] double* p19, [Out] double* p20, [Out] double* p21, [Out] double* p22, [Out] double* p23, [Out] double* p24, [Out] long* p25, [Out] int* p26, [Out] int* p27, [Out] double* p28);

	/// <summary>
	/// GetPumpStatusEx's twenty-eight parameters with two double slots appended at p28 and p29.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetPumpStatusEx2", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPumpStatusEx2(int p0, [Out] int* p1, [Out] char** p2, [Out] int* p3, [Out] short* p4, [Out] short* p5, [Out] int* p6, [Out] int* p7, [Out] int* p8, [Out] int* p9, [Out] int* p10, [Out] int* p11, [Out] char** p12, [Out] char** p13, [Out] short* p14, [Out] double* p15, [Out] double* p16, [Out] double* p17, [Out] short* p18, [Out] long* p19, [Out] int* p20, [Out] int* p21, [Out] char** p22, [Out] long* p23, [Out] int* p24, [Out] int* p25, [Out] char** p26, [Out] long* p27, [Out] double* p28, [Out] double* p29);

	[DllImport("RalvaTo.exe", EntryPoint = "GetPumpStatusEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPumpStatusEx(int p0, [Out] int* p1, [Out] char** p2, [Out] int* p3, [Out] short* p4, [Out] short* p5, [Out] int* p6, [Out] int* p7, [Out] int* p8, [Out] int* p9, [Out] int* p10, [Out] int* p11, [Out] char** p12, [Out] char** p13, [Out] short* p14, [Out] double* p15, [Out] double* p16, [Out] double* p17, [Out] short* p18, [Out] long* p19, [Out] int* p20, [Out] int* p21, [Out] char** p22, [Out] long* p23, [Out] int* p24, [Out] int* p25, [Out] char** p26, [Out] long* p27);

	/// <summary>
	/// Not a prefix of GetPumpStatusEx: its p1 and p2 are short slots where Ex has an int and a
	/// char**.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetPumpStatus", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPumpStatus(int p0, [Out] short* p1, [Out] short* p2, [Out] int* p3, [Out] int* p4, [Out] short* p5, [Out] int* p6, [Out] char** p7, [Out] char** p8, [Out] short* p9, [Out] double* p10, [Out] double* p11, [Out] double* p12, [Out] short* p13);

	/// <summary>
	/// Two int inputs and one int slot, unlike the other ByNumber calls that take a single int.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetPumpHoseByNumber", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPumpHoseByNumber(int p0, int p1, [Out] int* p2);

	/// <summary>
	/// An int input and the count slot.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetPumpHosesCount", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPumpHosesCount(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "DeletePump", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeletePump(int p0);

	/// <summary>
	/// Mirrored by GetPumpProperties: int, string, nine shorts, two ints and four shorts after the
	/// key, with a single char* at p2.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "SetPumpProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetPumpProperties(int p0, int p1, char* p2, short p3, short p4, short p5, short p6, short p7, short p8, short p9, short p10, short p11, int p12, int p13, short p14, short p15, short p16, short p17);

	[DllImport("RalvaTo.exe", EntryPoint = "GetPumpProperties", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPumpProperties(int p0, [Out] int* p1, [Out] char** p2, [Out] short* p3, [Out] short* p4, [Out] short* p5, [Out] short* p6, [Out] short* p7, [Out] short* p8, [Out] short* p9, [Out] short* p10, [Out] short* p11, [Out] int* p12, [Out] int* p13, [Out] short* p14, [Out] short* p15, [Out] short* p16, [Out] short* p17);

	[DllImport("RalvaTo.exe", EntryPoint = "GetPumpByOrdinal", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPumpByOrdinal(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetPumpByName", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPumpByName(char* p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetPumpByNumber", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPumpByNumber(int p0, [Out] int* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "GetPumpsCount", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPumpsCount([Out] int* p0);

	[DllImport("RalvaTo.exe", EntryPoint = "GetClientsCount", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetClientsCount([Out] int* p0);

	/// <summary>
	/// One short slot and no inputs.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "GetLicenseType", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetLicenseType([Out] short* p0);

	/// <summary>
	/// Two short slots and no inputs.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "ClientStatus", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ClientStatus([Out] short* p0, [Out] short* p1);

	[DllImport("RalvaTo.exe", EntryPoint = "ClientLogoff", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ClientLogoff();

	/// <summary>
	/// A single char* input, to be built with ToBSTR and freed afterwards.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "IsValidMACLicense", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int IsValidMACLicense(char* p0);

	[DllImport("RalvaTo.exe", EntryPoint = "SetClientType", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetClientType(int p0);

	/// <summary>
	/// void* accepts any pointer, including IntPtr.ToPointer(). The HWND__* takes a window handle
	/// cast the same way, (HWND__*)ptr.ToPointer(). p4 is an unsigned 32-bit value.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "ClientLogon", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ClientLogon(int p0, short p1, void* p2, HWND__* p3, [MarshalAs(UnmanagedType.U4)] uint p4);

	/// <summary>
	/// No CallingConvention is given, so it uses the platform default, StdCall on 32-bit Windows.
	/// SetLastError is off. CharSet has no effect on a char* argument. A null pointer is accepted
	/// and does nothing. The pointer must come from SysAllocStringLen, never from a fixed managed
	/// string.
	/// </summary>
	[DllImport("OleAut32", CharSet = CharSet.Unicode)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void SysFreeString(char* p0);

	/// <summary>
	/// Inserts a string, two unsigned 16-bit values (0 to 65535) and an int at p2 to p5, between
	/// ClientLogon's short and its void*, so ClientLogon's p2 to p4 become p6 to p8 here.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "ClientLogonEx", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ClientLogonEx(int p0, short p1, char* p2, ushort p3, ushort p4, int p5, void* p6, HWND__* p7, [MarshalAs(UnmanagedType.U4)] uint p8);

	/// <summary>
	/// No arguments and only an int return.
	/// </summary>
	[DllImport("RalvaTo.exe", EntryPoint = "TestConnection", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int TestConnection();

	/// <summary>
	/// ExactSpelling binds the W export directly, and lpBuffer is a raw char*, so CharSet plays no
	/// part. With nBufferMax above zero it copies at most nBufferMax-1 characters plus a
	/// terminating NUL and returns the number copied, or 0 when the resource is missing.
	/// </summary>
	[DllImport("USER32", ExactSpelling = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int LoadStringW([In] HINSTANCE__* hInstance, [In][MarshalAs(UnmanagedType.U4)] uint uID, char* lpBuffer, int nBufferMax);

	/// <summary>
	/// Takes an ANSI name as sbyte*. A null pointer returns the handle of the executable that
	/// started the process, which is how fp reaches that module's string table without naming it.
	/// </summary>
	[DllImport("kernel32", CharSet = CharSet.Auto, ExactSpelling = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HINSTANCE__* GetModuleHandleA(sbyte* p0);

	/// <summary>
	/// Allocates a BSTR holding exactly p1 characters copied from p0 plus a terminator, and returns
	/// null if allocation fails. Because it copies, the source can be unpinned as soon as the call
	/// returns.
	/// </summary>
	[DllImport("OleAut32", CharSet = CharSet.Unicode)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* SysAllocStringLen(char* p0, [MarshalAs(UnmanagedType.U4)] uint p1);

	/// <summary>
	/// Copies a NUL-terminated UTF-16 string out of native memory. It neither frees nor keeps bStr,
	/// so releasing the native buffer, if anything must, is a separate step for the caller after
	/// this returns.
	/// </summary>
	internal unsafe static string ReadNativeString(char* bStr)
	{
		string result;
		// A null pointer maps to "", so callers always get a non-null string back.
		if (bStr != null)
		{
			// The string(char*) constructor reads up to the first NUL and consults no length
			// prefix. A buffer holding a, b, NUL, c, d yields "ab".
			result = new string(bStr);
		}
		else
		{
			result = "";
		}
		return result;
	}

	/// <summary>
	/// The whole part counts days from the OLE Automation base day and the fraction is the time of
	/// day. 1.5 is noon one day after the base, and -1.25 is 06:00 one day before it, because a
	/// negative value keeps its fraction as a forward time.
	/// </summary>
	internal static DateTime ToDateTime(double date)
	{
		// FromOADate throws ArgumentException for doubles outside the OLE date range, rounds to
		// the nearest millisecond, and returns DateTimeKind.Unspecified.
		DateTime result = DateTime.FromOADate(date);
		return result;
	}

	/// <summary>
	/// The inverse of ToDateTime, except that default(DateTime) maps to 0.0, the base day itself. A
	/// default value therefore comes back from ToDateTime as a real date, not as default(DateTime).
	/// </summary>
	internal static double ToOADate(DateTime dt)
	{
		// Kind is not consulted, so local and UTC values with equal ticks give the same double.
		// Any other value too early for the OLE format throws OverflowException.
		double result = dt.ToOADate();
		return result;
	}

	/// <summary>
	/// A BSTR copy of s for a native char* parameter; the caller frees it with SysFreeString. A
	/// null string gives a null BSTR.
	/// </summary>
	internal unsafe static char* ToBSTR(string s)
	{
		// Null input returns null without allocating, so the native side sees a null pointer and
		// there is nothing to free.
		if (s == null)
			return null;
		// fixed pins s for the copy. For "" it points at the string's terminating NUL, which gives
		// a non-null zero-length BSTR rather than null.
		fixed (char* p = s)
		{
			// The length comes from s, not from a NUL scan, so embedded NULs are copied too: "abc"
			// becomes a three-character BSTR. A null return here means the allocation failed.
			return SysAllocStringLen(p, (uint)s.Length);
		}
	}

	/// <summary>
	/// The string resource numbered id in this process's module, "" when there is none.
	/// </summary>
	internal unsafe static string fp(int id)
	{
		// 256 UTF-16 units on the stack. The memory is gone when fp returns, so the string below
		// must copy from it first, which it does.
		char* buffer = stackalloc char[256];
		// (uint)id turns a negative id into a large unsigned one, so -1 is looked up as
		// 4294967295. LoadStringW fills at most 255 characters and a NUL, so a 300-character
		// resource comes back as its first 255.
		int len = LoadStringW(GetModuleHandleA(null), (uint)id, buffer, 256);
		// len > 0 separates found from missing, and only the first len characters are copied, so
		// nothing past the count is read.
		return (len > 0) ? new string(buffer, 0, len) : "";
	}
}

/// <summary>
/// Opaque native window and module handles; only pointers to them are passed.
/// </summary>
internal struct HWND__ { }

/// <summary>
/// Appears only behind a pointer: GetModuleHandleA returns one and fp passes it straight to
/// LoadStringW without reading through it.
/// </summary>
internal struct HINSTANCE__ { }
