/*
 * Exercises EZPump commands and queries against a Forecourt site, driving the pump with simulated
 * hose lifts, fuel, density and hose replacement. Each sale or command is followed by a wait on
 * PumpState, the pump's _deliveries list or a value captured from an event. Later steps rely on
 * the state that earlier ones leave behind. A return code of 0 means success throughout, and
 * refusals are compared with eServerCodes values.
 */
using System;
using Xunit;

namespace RalvaTo.Tests
{
    public class PumpTests
    {
        [Fact]
        public void SaleRunsFromHoseLiftToClearedDelivery()
        {
            using (Forecourt site = new Forecourt())
            {
                site.AddPump(4, 4);
                EZPump pump = site.LinkPump(4);
                int deliveryID = 0;
                double deliveredValue = 0;
                // Only the ID and value are kept from DeliveryEventEx3; the ID feeds the lock and
                // clear calls below.
                pump.DeliveryEventEx3 += (sender, id, hoseID, hoseNumber, hosePhys, pumpID, pumpNumber, pumpName, tankID, tankNumber, tankName, gradeID, gradeNumber, gradeName, gradeShortName, gradeCode, state, type, volume, priceLevel, price, value, volume2, completed, lockedBy, reservedBy, attendantID, age, cleared, oldVol, oldVol2, oldVal, newVol, newVol2, newVal, tag, duration, attNumber, attName, attTag, ccID, ccNumber, ccName, ccTag) => { deliveryID = id; deliveredValue = value; };

                Assert.Equal(0, Forecourt.SimHoseLift(4, 1));
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 6));
                Assert.Equal(0, pump.Authorise());
                Assert.Equal(0, Forecourt.SimFuel(4, 10));
                // Fuelling 10 while authorised takes the pump to state 8. The value of 15 for 10
                // units implies a price of 1.5.
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 8 && pump.CurVolume == 10));
                Assert.Equal(15, pump.CurValue);

                Assert.Equal(0, Forecourt.SimHoseReplace(4));
                // Replacing the hose ends the sale: one delivery is stored, the event reports its
                // ID and the pump returns to state 3.
                Assert.True(Forecourt.WaitFor(() => pump._deliveries.Count == 1 && deliveryID > 0));
                Assert.Equal(15, deliveredValue);
                Assert.Equal(3, pump.PumpState);

                // The delivery is locked before it is cleared, and clearing removes it from the
                // pump's list.
                Assert.Equal(0, site.Client.LockDelivery(deliveryID));
                Assert.Equal(0, site.Client.ClearDelivery(deliveryID, 1));
                Assert.True(Forecourt.WaitFor(() => pump._deliveries.Count == 0));

                // Lifted and hung up without an authorisation: no delivery.
                Assert.Equal(0, Forecourt.SimHoseLift(4, 2));
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 6));
                Assert.Equal(0, Forecourt.SimHoseReplace(4));
                // The return to state 3 is waited for before checking that the list is still
                // empty.
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 3));
                Assert.Empty(pump._deliveries);
            }
        }

        [Fact]
        public void CommandsMoveThePumpThroughItsStates()
        {
            using (Forecourt site = new Forecourt())
            {
                site.AddPump(5, 5);
                EZPump pump = site.LinkPump(5);
                // Authorise and CancelAuthorise both succeed on an idle pump, which leaves it free
                // to be disabled into state 4.
                Assert.Equal(0, pump.Authorise());
                Assert.Equal(0, pump.CancelAuthorise());
                Assert.Equal(0, pump.DisablePump());
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 4));
                Assert.Equal(0, pump.EnablePump());
                // AllAuthorise covers the whole site, so the lift and fuel below reach state 8
                // without a per-pump Authorise.
                Assert.Equal(0, site.Client.AllAuthorise());
                Assert.Equal(0, Forecourt.SimHoseLift(5, 1));
                Assert.Equal(0, Forecourt.SimFuel(5, 2));
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 8));

                // Not authorised any more: CancelAuthorise is refused and the stop button stops.
                Assert.Equal((int)eServerCodes.er_PUMP_NOT_AUTHORISED, pump.CancelAuthorise());
                // The popup's No-result button stops the fuelling pump, which moves to state 9.
                Forecourt.WhenShown("EZPopup", form => Forecourt.Click(Forecourt.Find(form, c => c is System.Windows.Forms.Button && ((System.Windows.Forms.Button)c).DialogResult == System.Windows.Forms.DialogResult.No)));
                pump.DoPopup();
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 9));
                // AllReAuthorise and AllStop move the same pump between states 8 and 9, just as
                // the popup stop did.
                Assert.Equal(0, site.Client.AllReAuthorise());
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 8));
                Assert.Equal(0, site.Client.AllStop());
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 9));
                // ReAuthorise, TempStop and TerminateDelivery are sent back to back, and only the
                // outcome is waited for: state 3 with one stored delivery.
                Assert.Equal(0, pump.ReAuthorise());
                Assert.Equal(0, pump.TempStop());
                Assert.Equal(0, pump.TerminateDelivery());
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 3 && pump._deliveries.Count == 1));
                // Stacking the delivery raises StackSize to 1; AllStopIfIdle then takes the now
                // idle pump to state 4.
                Assert.Equal(0, pump.StackCurrentDelivery());
                Assert.True(Forecourt.WaitFor(() => pump.StackSize == 1));
                Assert.Equal(0, site.Client.AllStopIfIdle());
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 4));
            }
        }

        [Fact]
        public void PrepayAndPresetShowAsTheReservation()
        {
            using (Forecourt site = new Forecourt())
            {
                site.AddPump(6, 6);
                EZPump pump = site.LinkPump(6);
                // Reserving and then authorising a prepay for a value of 6.0 sets ReservedFor to
                // FCPREPAYPUMP and state 5 before any hose is lifted.
                Assert.Equal(0, pump.PrepayReserve());
                Assert.Equal(0, pump.PrepayAuthorise((short)TPresetType.VALUE_PRESET, 6.0, 1, 1));
                Assert.True(Forecourt.WaitFor(() => pump.ReservedFor == (short)TPumpReserve.FCPREPAYPUMP && pump.PumpState == 5));
                Assert.Equal(0, Forecourt.SimHoseLift(6, 1));
                Assert.Equal(0, Forecourt.SimFuel(6, 10));
                // 10 units are fuelled, but the pump halts in state 10 with the value at the 6.0
                // preset.
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 10));
                Assert.Equal(6.0, pump.CurValue, 6);
                Assert.Equal(0, Forecourt.SimHoseReplace(6));
                // After hang-up the reservation reads 1 and the prepaid sale is stored as a
                // delivery.
                Assert.True(Forecourt.WaitFor(() => pump.ReservedFor == 1 && pump._deliveries.Count == 1));

                // PaymentReserve with ID 3 shows as PREAUTH. PaymentCancel with the same ID and
                // text undoes it before the preauth reservation is made.
                Assert.Equal(0, pump.PaymentReserve(3, "hash"));
                Assert.True(Forecourt.WaitFor(() => pump.ReservedFor == (short)TPumpReserve.PREAUTH));
                Assert.Equal(0, pump.PaymentCancel(3, "hash"));
                Assert.Equal(0, pump.PreauthReserve());
                Assert.Equal(0, pump.PreauthAuthorise((short)TPresetType.VOLUME_PRESET, 5, 1, 1));
                Assert.True(Forecourt.WaitFor(() => pump.ReservedFor == (short)TPumpReserve.FCPREAUTHPUMP));
                Assert.Equal(0, pump.PreauthCancel());
                // A volume preset of 4 is loaded with 2 as its third argument. A lift of hose 1 is
                // then refused while hose 2 is accepted, and fuelling 9 stops at volume 4 in state
                // 10.
                Assert.Equal(0, pump.LoadPreset((short)TPresetType.VOLUME_PRESET, 4, 2, 1));
                Assert.NotEqual(0, Forecourt.SimHoseLift(6, 1));
                Assert.Equal(0, Forecourt.SimHoseLift(6, 2));
                Assert.Equal(0, Forecourt.SimFuel(6, 9));
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 10 && pump.CurVolume == 4));
            }
        }

        [Fact]
        public void QueriesReadHosesDeliveriesAndDensity()
        {
            using (Forecourt site = new Forecourt())
            {
                site.AddPump(7, 7);
                EZPump pump = site.LinkPump(7);
                int count = 0, hoseID = 0;
                string grade = null;
                // Pump 7 has two hoses. Hose number 2 maps to hose ID 72 with grade Unleaded 95,
                // and number 3 is refused.
                Assert.Equal(0, pump.GetHosesCount(ref count));
                Assert.Equal(2, count);
                Assert.Equal(0, pump.GetHoseByNumber(2, ref hoseID));
                Assert.Equal(72, hoseID);
                Assert.Equal(0, pump.GetHoseGrade(2, ref grade));
                Assert.Equal("Unleaded 95", grade);
                Assert.NotEqual(0, pump.GetHoseGrade(3, ref grade));

                // The simulated density of 0.745 is read back unchanged through GetDensity.
                Assert.Equal(0, Forecourt.SimDensity(7, 0.745));
                double density = 0;
                Assert.Equal(0, pump.GetDensity(ref density));
                Assert.Equal(0.745, density);

                // The tag 0xABCDEF given to TagAuthorise is later read back from the delivery's
                // properties.
                Assert.Equal(0, site.Client.TagAuthorise(7, 0xABCDEF, 1, 0, 1, 1));
                Assert.Equal(0, Forecourt.SimHoseLift(7, 1));
                Assert.Equal(0, Forecourt.SimFuel(7, 4));
                Assert.Equal(0, Forecourt.SimHoseReplace(7));
                int id = 0, hose = 0, grade2 = 0, locked = 0, reserved = 0, age = 0, attendant = 0;
                short type = 0, state = 0, hoseNumber = 0, level = 0;
                string gradeName = null, shortName = null;
                double price = 0, volume = 0, value = 0, volumeETot = 0, volume2ETot = 0, valueETot = 0;
                long tag = 0;
                DateTime completed = DateTime.MinValue;
                // Index 0 is the only delivery: 4 units at 1.5 give a value of 6, volumeETot
                // matches the 4 units, and completion is dated today.
                Assert.Equal(0, pump.GetDeliveryPropertiesEx(0, ref id, ref type, ref state, ref hose, ref hoseNumber, ref grade2, ref gradeName, ref shortName, ref level, ref price, ref volume, ref value, ref locked, ref reserved, ref age, ref completed, ref attendant, ref volumeETot, ref volume2ETot, ref valueETot, ref tag));
                Assert.Equal(4, volume);
                Assert.Equal(6, value);
                Assert.Equal(4, volumeETot);
                Assert.Equal(0xABCDEF, tag);
                Assert.Equal(DateTime.Now.Date, completed.Date);
                // Index 1 lies past the single stored delivery, so GetDeliveryProperties returns
                // non-zero.
                Assert.NotEqual(0, pump.GetDeliveryProperties(1, ref id, ref type, ref state, ref hose, ref hoseNumber, ref grade2, ref gradeName, ref shortName, ref level, ref price, ref volume, ref value, ref locked, ref reserved, ref age, ref completed, ref attendant));
            }
        }

        [Fact]
        public void PumpWithoutClientIsNotConnected()
        {
            // Built with no client, the control answers commands, queries and attendant logons
            // alike with er_ERR_NET_NOT_CONNECTED.
            EZPump pump = new EZPump();
            int count = 0;
            Assert.Equal((int)eServerCodes.er_ERR_NET_NOT_CONNECTED, pump.Authorise());
            Assert.Equal((int)eServerCodes.er_ERR_NET_NOT_CONNECTED, pump.GetHosesCount(ref count));
            Assert.Equal((int)eServerCodes.er_ERR_NET_NOT_CONNECTED, pump.AttendantLogon(1));
        }

        [Fact]
        public void AttendantsLogOnToPumps()
        {
            using (Forecourt site = new Forecourt())
            {
                site.AddPump(14, 14);
                EZPump pump = site.LinkPump(14);
                // The last text argument, 1F2E, comes back as AttendantTag 0x1F2E, so it is read
                // as hexadecimal.
                Assert.Equal(0, site.Client.SetAttendantProperties(41, 7, "Ann", "A", "pw", "1F2E"));
                int loggedOn = 0, loggedOff = 0;
                // The attendant and pump IDs are packed as id × 100 + pumpID, so attendant 41 on
                // pump 14 gives 4114 in a single comparison.
                site.Client.DBAttendantLogonEvent += (id, pumpID) => loggedOn = id * 100 + pumpID;
                site.Client.DBAttendantLogoffEvent += id => loggedOff = id;

                Assert.Equal(0, pump.AttendantLogon(41));
                Assert.True(Forecourt.WaitFor(() => loggedOn == 4114 && pump.AttendantID == 41));
                Assert.Equal("Ann", pump.AttendantName);
                Assert.Equal(0x1F2E, pump.AttendantTag);
                Assert.Equal(0, site.Client.AttendantLogoff(41));
                // The logoff goes through the client, yet the linked pump's AttendantID follows it
                // to -1.
                Assert.True(Forecourt.WaitFor(() => loggedOff == 41 && pump.AttendantID == -1));
                // AttendantAuthorise authorises pump 14 to state 5 and also records attendant 41
                // on it.
                Assert.Equal(0, site.Client.AttendantAuthorise(14, 41));
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 5 && pump.AttendantID == 41));
            }
        }
    }
}
