/*
 * Subscribes to every kind of client event and records one value from each under its own key. It
 * then drives pump 15, tank 15 and a set of simulated device inputs so that each handler fires.
 * Two handlers build their key from an event value, so repeated events of one kind land under
 * separate entries. The wait needs all 27 keys before the recorded values are compared with what
 * the inputs imply. Handlers filtering on ID 15 or a non-empty grade name ignore other status
 * events.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace RalvaTo.Tests
{
    public class EventTests
    {
        [Fact]
        public void EveryEventKindArrivesWithItsValues()
        {
            using (Forecourt site = new Forecourt())
            {
                EZClient c = site.Client;
                var seen = new Dictionary<string, object>();
                // Only pump 15's state is kept, and the last one seen must be 3.
                c.PumpStatusEvent += (id, number, state, rf, rb, hoseID, hoseNumber, gradeID, gradeName, shortName, level, price, volume, value, stack) => { if (id == 15) seen["pump"] = state; };
                c.PumpStatusEventEx += (id, number, state, rf, rb, hoseID, hoseNumber, gradeID, gradeName, shortName, level, price, volume, value, stack, pumpName, phys, side, address, pl1, pl2, type, port, auth, stackMode, prepay, preauth, pf, vaf, vof) => { if (id == 15) seen["pumpEx"] = pumpName; };
                // Status events with an empty grade name are skipped, so this key is set only by
                // one that names a grade.
                c.PumpStatusEventEx2 += (id, number, state, rf, rb, hoseID, hoseNumber, hosePhys, gradeID, gradeNumber, gradeName, shortName, level, price, volume, value, stack, pumpName, phys, side, address, pl1, pl2, type, port, auth, stackMode, prepay, preauth, pf, vaf, vof, tag, att, attNumber, attName, attTag, cc, ccNumber, ccName, ccTag) => { if (id == 15 && gradeName != "") seen["pumpEx2"] = gradeName; };
                // The delivery handlers have no ID filter, so the last delivery seen wins: the
                // fuelled one with volume 8. At AddPump's price of 1.50, its value is 8 × 1.50 =
                // 12.0, the figure checked for deliveryEx2 and logDelivery.
                c.DeliveryEvent += (id, pumpID, pumpNumber, hoseID, hoseNumber, gradeID, gradeName, shortName, level, price, volume, value, state, type, locked, reserved, age, completed, att) => seen["delivery"] = volume;
                c.DeliveryEventEx += (id, pumpID, pumpNumber, hoseID, hoseNumber, gradeID, gradeName, shortName, level, price, volume, value, state, type, locked, reserved, age, completed, att, volETot, vol2ETot, valETot, tag) => seen["deliveryEx"] = volETot;
                c.DeliveryEventEx2 += (id, pumpID, pumpNumber, hoseID, hoseNumber, gradeID, gradeName, shortName, level, price, volume, value, state, type, locked, reserved, age, completed, att, oldVol, oldVol2, oldVal, newVol, newVol2, newVal, tag, duration) => seen["deliveryEx2"] = newVal;
                c.DeliveryEventEx3 += (id, hoseID, hoseNumber, hosePhys, pumpID, pumpNumber, pumpName, tankID, tankNumber, tankName, gradeID, gradeNumber, gradeName, gradeShortName, gradeCode, state, type, volume, level, price, value, volume2, completed, locked, reserved, att, age, cleared, oldVol, oldVol2, oldVal, newVol, newVol2, newVal, tag, duration, attNumber, attName, attTag, cc, ccNumber, ccName, ccTag) => seen["deliveryEx3"] = tankName;
                c.DBLogDeliveryEvent += (id, hoseID, state, type, volume, level, price, value, volume2, reserved, att, when) => seen["logDelivery"] = value;
                c.DBLogETotalsEvent += (hoseID, volume, value, volETot, valETot) => seen["etotals"] = hoseID;
                c.DBLogETotalsEventEx += (hoseID, volume, value, volETot, valETot, hoseNumber, hosePhys, pumpID, pumpNumber, pumpName, tankID, tankNumber, tankName, gradeID, gradeName) => seen["etotalsEx"] = gradeName;
                c.DBStackDeliveryEvent += id => seen["stack"] = id;
                c.ZeroDeliveryEvent += (pumpID, pumpNumber, hoseID, hoseNumber) => seen["zero"] = hoseID;
                c.DBTankStatusEvent += (id, volume, tc, ullage, temp, level, water, waterLevel) => { if (id == 15) seen["tank"] = ullage; };
                c.DBTankStatusEventEx += (id, volume, tc, ullage, temp, level, water, waterLevel, number, name, gradeID, gradeName, type, capacity, diameter, gauge, probe) => { if (id == 15) seen["tankEx"] = name; };
                c.DBTankStatusEventEx2 += (id, volume, tc, ullage, temp, level, water, waterLevel, number, name, gradeID, gradeName, type, capacity, diameter, gauge, probe, state, alarms) => { if (id == 15) seen["tankEx2"] = temp; };
                c.ServerEvent += (id, text) => seen["server"] = id + text;
                c.DBLogEvent += (type, device, when, text) => seen["dbLog"] = when.Year + text;
                c.SerialPortEvent += (port, zb, slot, result, msg) => seen["serial"] = port + msg;
                c.ZBEvent += (port, zb, address, result, type, msg) => seen["zb"] = address;
                c.UVEEvent += (pumpID, pumpNumber, hoseID, hoseNumber, uve) => seen["uve"] = uve;
                c.ZBStatusEvent += (port, zb, address, condition, count, strength) => seen["zbStatus"] = strength;
                c.ZB2GStatusEvent += (port, address, lqi, rssi, parent, channel, blocks, free) => seen["zb2g"] = parent;
                c.CardReadEvent += (id, number, name, pumpID, type, parent, tag, when) => seen["cardRead"] = tag;
                // The key includes ackedBy. The event for the new log event (ackedBy -1) and the
                // one after AckLogEvent(71, 9) therefore fill two keys.
                c.LogEventEvent += (id, deviceType, device, deviceNumber, deviceName, level, type, desc, generated, cleared, clearedBy, ackedBy, volume, value, productVolume, productLevel, waterLevel, temperature) => seen["logEvent" + ackedBy] = desc;
                // The key includes the locked value. The asserts expect -1 for the sale item as
                // written and 1 after SaleItemLock(91).
                c.SaleItemEvent += (id, productID, productNumber, productName, productTag, group, groupName, barcode, pumpID, pumpNumber, pumpName, att, attNumber, attName, attTag, cc, ccNumber, ccName, ccTag, level, price, quantity, added, cleared, locked, clearedBy, loggedDB, loggedVol, plate, driver, ext, auth, authType) => seen["saleItem" + locked] = productName + "/" + pumpName;

                // AddPump gives pump 15 hoses 151 and 152 from tank 15. Hose 2 is lifted,
                // authorised and replaced with no fuel, and the zero-delivery assert expects hose
                // 152. Hose 1 then fuels 8, is replaced, and its delivery is stacked.
                site.AddPump(15, 15);
                Assert.Equal(0, Forecourt.SimHoseLift(15, 2));
                Assert.Equal(0, c.Authorise(15));
                Assert.Equal(0, Forecourt.SimHoseReplace(15));
                Assert.Equal(0, Forecourt.SimHoseLift(15, 1));
                Assert.Equal(0, c.Authorise(15));
                Assert.Equal(0, Forecourt.SimFuel(15, 8));
                Assert.Equal(0, Forecourt.SimHoseReplace(15));
                Assert.Equal(0, c.StackCurrentDelivery(15));
                // The gauge sends volume 5000, water 20 and temperature 17.5. The asserts expect
                // 5000 from the ullage parameter of DBTankStatusEvent and 17.5 from the temp
                // parameter of the Ex2 event.
                Assert.Equal(0, Forecourt.SimTankGauge(15, 5000, 20, 17.5));
                Assert.Equal(0, Forecourt.SimServerEvent(3, "restart"));
                // The date is passed as an OLE Automation double, and the handler records only its
                // Year joined with the text.
                Assert.Equal(0, Forecourt.SimDBLog(2, 15, new DateTime(2026, 5, 1).ToOADate(), "backup"));
                Assert.Equal(0, Forecourt.SimSerialPort(4, 1, 2, 0, "rx"));
                // The long addresses must come back unchanged: this one in the ZB event, and
                // parent address 0x99 in the ZB2G event.
                Assert.Equal(0, Forecourt.SimZigBee(4, 1, 0x1122334455L, 0, 1, "zb"));
                Assert.Equal(0, Forecourt.SimUVE(15, 15, 151, 1, "UVE-9"));
                Assert.Equal(0, Forecourt.SimZBStatus(4, 1, 0x11L, 1, 2, 87));
                Assert.Equal(0, Forecourt.SimZB2GStatus(4, 0x12L, 50, -60, 0x99L, 11, 8, 4));
                // Card read 61 is written with tag 0x5566, which the card read event must return.
                Assert.Equal(0, c.SetCardReadProperties(61, 1, "Reader", 15, 1, -1, 0x5566L, DateTime.Now));
                Assert.Equal(0, c.SetLogEventProperties(71, 1, 15, 15, "Pump 15", 2, 3, "Door open", DateTime.Now, DateTime.Now, -1, -1, 0, 0, 0, 0, 0, 0));
                Assert.Equal(0, c.AckLogEvent(71, 9));
                // Product 81 is named Oil and sale item 91 is on pump 15, so the sale item event
                // must report "Oil/Pump 15".
                Assert.Equal(0, c.SetProductProperties(81, 5, "Oil", "A1", 1, "OIL", "123", 9.5, 9.5, 2));
                Assert.Equal(0, c.SetSaleItemProperties(91, 81, 15, -1, -1, 1, 9.5, 2, DateTime.Now, DateTime.Now, -1, -1, 0, 0, "", "", "", "", 0));
                Assert.Equal(0, c.SaleItemLock(91));

                // All 27 keys must appear, including both logEvent and both saleItem keys; on
                // timeout the message lists the keys that did.
                Assert.True(Forecourt.WaitFor(() => seen.Count == 27), string.Join(",", seen.Keys));
                Assert.Equal((short)3, seen["pump"]);
                Assert.Equal("Pump 15", seen["pumpEx"]);
                Assert.Equal("Unleaded 95", seen["pumpEx2"]);
                Assert.Equal(8.0, seen["delivery"]);
                Assert.Equal(8.0, seen["deliveryEx"]);
                Assert.Equal(12.0, seen["deliveryEx2"]);
                Assert.Equal("Tank 15", seen["deliveryEx3"]);
                Assert.Equal(12.0, seen["logDelivery"]);
                Assert.Equal(151, seen["etotals"]);
                Assert.Equal("Unleaded 95", seen["etotalsEx"]);
                // For the stack event, only that its ID is positive is checked.
                Assert.True((int)seen["stack"] > 0);
                Assert.Equal(152, seen["zero"]);
                Assert.Equal(5000.0, seen["tank"]);
                Assert.Equal("Tank 15", seen["tankEx"]);
                Assert.Equal(17.5, seen["tankEx2"]);
                Assert.Equal("3restart", seen["server"]);
                Assert.Equal("2026backup", seen["dbLog"]);
                Assert.Equal("4rx", seen["serial"]);
                Assert.Equal(0x1122334455L, seen["zb"]);
                Assert.Equal("UVE-9", seen["uve"]);
                Assert.Equal((short)87, seen["zbStatus"]);
                Assert.Equal(0x99L, seen["zb2g"]);
                Assert.Equal(0x5566L, seen["cardRead"]);
                Assert.Equal("Door open", seen["logEvent-1"]);
                Assert.Equal("Door open", seen["logEvent9"]);
                Assert.Equal("Oil/Pump 15", seen["saleItem-1"]);
                Assert.Equal("Oil/Pump 15", seen["saleItem1"]);
            }
        }
    }
}
