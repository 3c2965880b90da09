/*
 * Writes deliveries onto hose 131 of pump 13 and walks them through log acknowledgements, locking
 * and clearing. It then makes a simulated fuelling whose delivery must take the ID set by
 * SetNextDeliveryID. The pump control's _deliveries list is polled to count the deliveries the
 * pump holds.
 */
using System;
using Xunit;

namespace RalvaTo.Tests
{
    public class DeliveryTests
    {
        [Fact]
        public void DeliveriesAreWrittenLockedAndCleared()
        {
            using (Forecourt site = new Forecourt())
            {
                site.AddPump(13, 13);
                EZPump pump = site.LinkPump(13);
                double peak = 0;
                int cleared = 0;
                site.Client.DeliveryEventEx4 += (dID, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13, a14, a15, a16, a17, a18, a19, a20, a21, a22, a23, a24, a25, a26, a27, a28, a29, a30, a31, a32, a33, a34, a35, a36, a37, a38, a39, a40, a41, a42, peakFlow) => { if (dID == 503) peak = peakFlow; };
                site.Client.DBClearDeliveryEvent += (dID, clearType, by, when, clearAttendant) => cleared = dID;
                DateTime now = DateTime.Now;

                // Hose 131 is AddPump's first hose for pump 13 (13 × 10 + 1). Delivery 503 is
                // written twice, by Ex3 and Ex4, so the pump still holds three deliveries. Only
                // the Ex4 call carries the peak flow 42.5 that the wait checks.
                Assert.Equal(0, site.Client.SetDeliveryProperties(501, 131, 1, 1, 3, 1, 1.5, 4.5, 0, now, -1, -1, -1, 0));
                Assert.Equal(0, site.Client.SetDeliveryPropertiesEx(502, 131, 2, 1, 2, 1, 1.5, 3, 0, now, -1, -1, -1, 0, now, 100, 0, 150, 7));
                Assert.Equal(0, site.Client.SetDeliveryPropertiesEx3(503, 131, 2, 1, 2, 1, 1.5, 3, 0, now, -1, -1, -1, 0, now, 98, 0, 147, 100, 0, 150, 7, 30, -1));
                Assert.Equal(0, site.Client.SetDeliveryPropertiesEx4(503, 131, 2, 1, 2, 1, 1.5, 3, 0, now, -1, -1, -1, 0, now, 98, 0, 147, 100, 0, 150, 7, 30, -1, 42.5));
                Assert.True(Forecourt.WaitFor(() => pump._deliveries.Count == 3 && peak == 42.5));
                Assert.Equal(2, pump.StackSize);

                Assert.Equal(0, site.Client.SetDeliveryExt(501, "AB-123", 1000, 0, "T1", "D1", "A1", 1));
                Assert.Equal(0, site.Client.AckDeliveryDBLog(501));
                Assert.Equal(0, site.Client.AckDeliveryVolLog(501));
                // Delivery 599 was never written, so acknowledging it must fail.
                Assert.NotEqual(0, site.Client.AckDeliveryDBLog(599));

                // The plain clear of 501 must fail. Lock and unlock each succeed once, and a
                // second unlock must fail. LockAndClearDelivery then removes 501, so the count
                // drops from 3 to 2.
                Assert.NotEqual(0, site.Client.ClearDelivery(501, 1));
                Assert.Equal(0, site.Client.LockDelivery(501));
                Assert.Equal(0, site.Client.UnlockDelivery(501));
                Assert.NotEqual(0, site.Client.UnlockDelivery(501));
                Assert.Equal(0, site.Client.LockAndClearDelivery(501, 1));
                Assert.True(Forecourt.WaitFor(() => cleared == 501 && pump._deliveries.Count == 2));

                // After lift, authorise, fuel and replace, the count is back to 3. The test reads
                // the entry at index 2 of the pump's list and expects the ID 900 set here.
                Assert.Equal(0, site.Client.SetNextDeliveryID(900));
                Assert.Equal(0, Forecourt.SimHoseLift(13, 1));
                Assert.Equal(0, site.Client.Authorise(13));
                Assert.Equal(0, Forecourt.SimFuel(13, 1));
                Assert.Equal(0, Forecourt.SimHoseReplace(13));
                Assert.True(Forecourt.WaitFor(() => pump._deliveries.Count == 3));
                int id = 0, hose = 0, grade = 0, locked = 0, reserved = 0, age = 0, attendant = 0;
                short type = 0, state = 0, hoseNumber = 0, level = 0;
                string gradeName = null, shortName = null;
                double price = 0, volume = 0, value = 0;
                DateTime completed = DateTime.MinValue;
                Assert.Equal(0, pump.GetDeliveryProperties(2, ref id, ref type, ref state, ref hose, ref hoseNumber, ref grade, ref gradeName, ref shortName, ref level, ref price, ref volume, ref value, ref locked, ref reserved, ref age, ref completed, ref attendant));
                Assert.Equal(900, id);
            }
        }
    }
}
