/*
 * Checks that an EZPump control linked to a Forecourt pump loads that pump's name, number and
 * formats, follows its status events and drawing, and reloads when ID changes. It also checks that
 * the constructor taking explicit figures keeps them.
 */
using System.Drawing;
using Xunit;

namespace RalvaTo.Tests
{
    public class PumpViewTests
    {
        [Fact]
        public void LinkedPumpLoadsAndFollowsItsStatus()
        {
            using (Forecourt site = new Forecourt())
            {
                site.AddPump(3, 3);
                EZPump pump = site.LinkPump(3);
                Assert.Equal(3, pump.Number);
                Assert.Equal("Pump 3", pump.PumpName);
                Assert.Equal(3, pump.PriceDspFormat);
                Assert.Equal(2, pump.ValueDspFormat);
                Assert.Equal(3, pump.PumpState);
                short seenState = -1;
                // The handler records only the state, so the wait below shows that StatusEventEx2
                // was raised with state 6.
                pump.StatusEventEx2 += (sender, state, reservedFor, reservedBy, hoseID, hoseNumber, hosePhys, gradeID, gradeNumber, gradeName, shortGradeName, priceLevel, price, volume, value, stackSize, tag, attendantID, attendantNumber, attendantName, attendantTag, cardClientID, cardClientNumber, cardClientName, cardClientTag, flow, peak) => seenState = state;

                Assert.Equal(0, Forecourt.SimHoseLift(3, 2));
                Assert.True(Forecourt.WaitFor(() => seenState == 6));
                Assert.Equal(6, pump.PumpState);
                Assert.Equal(2, pump.CurHoseNumber);
                Assert.Equal("ULP95", pump.CurShortGradeName);
                // After hose 2 is lifted, the current hose number, short grade name and price all
                // come from that hose.
                Assert.Equal(1.5, pump.CurPrice);

                // The calling icon (a yellow placeholder) shows under the pump number.
                using (Bitmap shot = new Bitmap(80, 80))
                {
                    pump.DrawToBitmap(shot, new Rectangle(0, 0, 80, 80));
                    // The pixel at (12, 48) of an 80 by 80 render must be exactly the
                    // placeholder's colour.
                    Assert.Equal(Color.FromArgb(240, 220, 0).ToArgb(), shot.GetPixel(12, 48).ToArgb());
                }

                // Given another pump's ID, the linked control loads that pump.
                site.AddPump(21, 3);
                pump.ID = 21;
                Assert.Equal("Pump 21", pump.PumpName);

                // A pump built from known figures keeps the grade it is given.
                EZPump known = new EZPump(3, 3, 6, 1, -1, 32, 2, 1, "Unleaded 95", "ULP95", 1, 1.5, 0, 0, 0, "Pump 3", 3, 1, 1, 1, 2, 3, 1, 1, 2, 1, 1, 3, 2, 3);
                Assert.Equal("ULP95", known.CurShortGradeName);
                known.Dispose();
            }
        }
    }
}
