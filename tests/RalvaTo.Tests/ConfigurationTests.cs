/*
 * Drives configuration writes through one logged-on client and checks both their return codes and
 * the events they raise. The first test creates and then deletes a full set of records numbered
 * 16. Along the way it collects the table numbers of DB trigger events and the tank 16 volume from
 * tank status events, then checks that repeated or unknown deletes return nonzero. The second test
 * adds pump 17 with a port and ZigBee record, sends device commands to them and waits for the pan
 * ID event.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace RalvaTo.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void WritesAnswerAndTriggerAndUnknownDeletesAreRefused()
        {
            using (Forecourt site = new Forecourt())
            {
                EZClient c = site.Client;
                var tables = new HashSet<int>();
                double dropped = 0;
                c.DBTriggerEvent += (table, row) => tables.Add(table);
                c.DBTankStatusEvent += (id, volume, tc, ullage, temp, level, water, waterLevel) => { if (id == 16) dropped = volume; };
                DateTime now = DateTime.Now;

                // The calls run in array order, so records exist before anything that refers to
                // them: grade before tank, tank before pump, pump before hoses. Deletes run in
                // reverse, children before parents. Each element holds the call's return code.
                int[] results =
                {
                    c.SetGradePropertiesEx(16, 16, "Diesel", "DSL", "D", 2), c.SetGradePrice(16, 2, 1.4),
                    c.SetTankPropertiesEx(16, 16, "Tank 16", 16, 1, 9000, 2, 1000, 1000, 1000, 8000, 15, 0.3, 0, 0, -1, -1, 0),
                    c.TankDrop(16, 2500, now, "T", "Doc", now, "F1", 2500), c.ReadAllTanks(),
                    c.SetPumpPropertiesEx(16, 16, "Pump 16", 16, 1, 1, 1, 2, 3, 3, 2, 1, -1, -1, 1, 2, 1, 1, -1, -1, 0, 1),
                    c.SetHosePropertiesEx(161, 1, 16, 16, 1, 0, 0, 0, 0, 0),
                    c.SetHosePropertiesEx2(162, 2, 16, 16, 2, 0, 0, 0, 0, 0, 1.45, 1.55, 1),
                    c.SetHosePrices(161, 1, 1, 1.42, 1.52), c.SetHoseETotals(161, 100, 150),
                    c.SetPortProperties(16, 1, "COM1", 1, 1, "SN1"),
                    c.SetCardReadProperties(16, 1, "Reader", 16, 1, -1, 0x10, now),
                    c.SetCardClientProperties(16, 1, "Fleet", "AB", 1),
                    c.SetCardClientPropertiesEx(16, 1, "Fleet", "AB", 1, 1, "XYZ"),
                    c.SetCardClientPropertiesEx2(16, 1, "Fleet", "AB", 1, 1, "XYZ", 1, 1, 1, 50, 1, now, -1),
                    c.SetCardClientPropertiesEx3(16, 1, "Fleet", "AB", 1, 1, "XYZ", "ID", "FL", "pw", 1, 1, 1, 50, 1, now, -1),
                    c.SetAttendantPropertiesEx(16, 1, "Bob", "B", "pw", "C3", 6, 14, 14, 22, 1),
                    c.SetAttendantPropertiesEx2(16, 1, "Bob", "B", "pw", "C3", "ID9", 6, 14, 14, 22, 1),
                    c.SetZigBeeProperties(16, 1, "ZB", 1, "SN", "NODE", 16),
                    c.SetLogEventProperties(16, 1, 16, 16, "Pump 16", 1, 1, "Low", now, now, -1, -1, 0, 0, 0, 0, 0, 0),
                    c.ClearLogEvent(16, 1), c.AckLogEvent(16, 1),
                    c.SetSensorProperties(16, 1, "Sump", 16, 1, 1, 1),
                    c.SetProductProperties(16, 1, "Wash", "AA", 1, "WSH", "999", 5, 5, 1),
                    c.SetSaleItemProperties(16, 16, 16, -1, -1, 1, 5, 1, now, now, -1, -1, 0, 0, "", "", "", "", 0),
                    c.SaleItemLock(16), c.SaleItemUnlock(16), c.SaleItemLockAndClear(16),
                    c.SaleItemAckDBLog(16), c.SaleItemAckVolLog(16),
                    c.SetPriceSignElement(1, 1, 16, 3, 1.459, 1, 0, 0),
                    c.SetStappingTableData(16, 0.1, 2, 0, 9000, 0), c.SetStappingTableElement(16, 1, 1, 0.1, 0.1),
                    c.SetIniValue("Site", "Name", "North"), c.SetIniValueEx("pos.ini", "Site", "Name", "North"),
                    c.SetDateTime(now),
                    c.DeleteSaleItem(16), c.DeleteProduct(16), c.DeleteSensor(16), c.DeleteLogEvent(16),
                    c.DeleteZigBee(16), c.DeleteAttendant(16), c.DeleteCardClient(16), c.DeleteCardRead(16),
                    c.RemovePort(16), c.DeleteHose(162), c.DeletePump(16), c.DeleteTank(16), c.DeleteGrade(16),
                };
                // Every one of the calls must have returned 0, and Assert.All reports which
                // element did not.
                Assert.All(results, res => Assert.Equal(0, res));
                // Events arrive asynchronously, so the test waits for two things: 17 distinct
                // trigger table numbers, and a last tank 16 volume of 3500. That volume is the
                // 1000 given in the tank properties plus the 2500 of the drop. On timeout the
                // message shows both values.
                Assert.True(Forecourt.WaitFor(() => tables.Count == 17 && dropped == 3500), tables.Count + " " + dropped);

                // Pump 16, attendant 16 and sale item 16 were already deleted above, and port 999
                // was never set, so each of these calls must return nonzero.
                Assert.NotEqual(0, c.DeletePump(16));
                Assert.NotEqual(0, c.DeleteAttendant(16));
                Assert.NotEqual(0, c.RemovePort(999));
                Assert.NotEqual(0, c.SaleItemClear(16));
            }
        }

        [Fact]
        public void DeviceCommandsReachTheirDevices()
        {
            using (Forecourt site = new Forecourt())
            {
                site.AddPump(17, 17);
                EZClient c = site.Client;
                long pan = 0;
                c.PanIDEvent += (port, panID) => pan = panID;
                // The port and ZigBee record numbered 17 give the device commands below a
                // configured target.
                Assert.Equal(0, c.SetPortProperties(17, 1, "COM2", 1, 1, "SN2"));
                Assert.Equal(0, c.SetZigBeeProperties(17, 1, "ZB", 1, "SN", "NODE", 17));

                Assert.Equal(0, c.SetZBCoordPan(17, 0x4A5BL));
                Assert.Equal(0, c.SetLineMode(17, 17, 1));
                Assert.Equal(0, c.ScheduleBeep(17, 440, 100, 0, 0, 0, 0, 0, 0, 0, 0));
                Assert.Equal(0, c.FlashLEDS(17, 1, 250, 3));
                // Number 99 matches no configured device, so both commands must be refused.
                Assert.NotEqual(0, c.SetZBCoordPan(99, 1));
                Assert.NotEqual(0, c.FlashLEDS(99, 1, 250, 3));
                // The return codes above are synchronous, but the pan ID event is awaited
                // separately and must carry the value sent with SetZBCoordPan.
                Assert.True(Forecourt.WaitFor(() => pan == 0x4A5BL));
            }
        }
    }
}
