/*
 * Checks an EZTank control linked to a Forecourt tank. It covers the loaded properties, updates
 * from simulated gauge readings and property changes, reloading on a new ID, and how the drawing
 * reflects volume or an unknown tank.
 */
using System.Drawing;
using Xunit;

namespace RalvaTo.Tests
{
    public class TankTests
    {
        [Fact]
        public void LinkedTankLoadsAndFollowsTheGauge()
        {
            using (Forecourt site = new Forecourt())
            {
                site.AddPump(12, 12);
                EZTank tank = site.LinkTank(12);
                Assert.Equal(12, tank.Number);
                Assert.Equal("Tank 12", tank.TankName);
                Assert.Equal(10000, tank.Capacity);
                Assert.Equal(6000, tank.GaugeVolume);
                double seen = 0;
                // Only the gauge volume is kept from StatusEventEx2, so waiting on it confirms
                // that the event carried 7250.
                tank.StatusEventEx2 += (sender, volume, tcVolume, ullage, temperature, level, waterVolume, waterLevel, number, name, gradeID, gradeName, type, capacity, diameter, gaugeID, probeNo, state, alarms) => seen = volume;

                Assert.Equal(0, Forecourt.SimTankGauge(12, 7250, 80, 14));
                Assert.True(Forecourt.WaitFor(() => seen == 7250));
                Assert.Equal(7250, tank.GaugeVolume);
                Assert.Equal(80, tank.GaugeWaterVolume);

                // Moved to another grade, the tank draws that grade's name.
                Assert.Equal(0, site.Client.SetGradeProperties(2, 2, "Diesel", "DSL", "D"));
                // The grade is named before the tank is moved to it; the private _gradeName field
                // is then read by reflection.
                Assert.Equal(0, site.Client.SetTankProperties(12, 12, "Tank 12", 2, 1, 10000, 2.5, 7250, 7250, 7250, 2750, 14, 1.8, 80, 0.1, -1, -1));
                Assert.True(Forecourt.WaitFor(() => tank.GradeID == 2));
                Assert.Equal("Diesel", typeof(EZTank).GetField("_gradeName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(tank));

                // Given another tank's ID, the linked control loads that tank.
                Assert.Equal(0, site.Client.SetTankProperties(20, 20, "Tank 20", 1, 1, 10000, 2.5, 6000, 6000, 6000, 4000, 15, 1.5, 100, 0.1, -1, -1));
                tank.ID = 20;
                Assert.Equal("Tank 20", tank.TankName);
            }
        }
        /// <summary>
        /// Counts product-colour pixels down column x = 80 of a 160 by 160 render. The count gives
        /// the height of the drawn fill in pixels.
        /// </summary>
        static int ProductPixels(EZTank tank)
        {
            using (Bitmap shot = new Bitmap(160, 160))
            {
                tank.DrawToBitmap(shot, new Rectangle(0, 0, 160, 160));
                int count = 0;
                for (int y = 0; y < 160; y++)
                    if (shot.GetPixel(80, y).ToArgb() == Color.FromArgb(240, 170, 0).ToArgb()) count++;
                return count;
            }
        }

        [Fact]
        public void TankIsDrawnToItsLevelOrAsNotResponding()
        {
            using (Forecourt site = new Forecourt())
            {
                site.AddPump(18, 18);
                EZTank tank = site.LinkTank(18);
                int atSixThousand = ProductPixels(tank);
                Assert.Equal(0, Forecourt.SimTankGauge(18, 9000, 0, 15));
                Assert.True(Forecourt.WaitFor(() => tank.GaugeVolume == 9000));
                // Raising the gauge from 6000 to 9000 must give a taller fill, and the 6000
                // reading must already show some fill.
                Assert.True(ProductPixels(tank) > atSixThousand);
                Assert.True(atSixThousand > 0);

                // ID 999 has no tank on the site, so the control draws its not-responding look:
                // the pixel at (40, 30) is red and no product colour appears in the column.
                EZTank unknown = site.LinkTank(999);
                using (Bitmap shot = new Bitmap(160, 160))
                {
                    unknown.DrawToBitmap(shot, new Rectangle(0, 0, 160, 160));
                    Assert.Equal(Color.FromArgb(200, 0, 0).ToArgb(), shot.GetPixel(40, 30).ToArgb());
                }
                Assert.Equal(0, ProductPixels(unknown));
            }
        }
    }
}
