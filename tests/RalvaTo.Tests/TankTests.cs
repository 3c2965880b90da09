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
                EZTank tank = new EZTank();
                site.Form.Controls.Add(tank);
                tank.ID = 12;
                tank.EZClient = site.Client;
                Assert.Equal(12, tank.Number);
                Assert.Equal("Tank 12", tank.TankName);
                Assert.Equal(10000, tank.Capacity);
                Assert.Equal(6000, tank.GaugeVolume);
                double seen = 0;
                tank.StatusEventEx2 += (sender, volume, tcVolume, ullage, temperature, level, waterVolume, waterLevel, number, name, gradeID, gradeName, type, capacity, diameter, gaugeID, probeNo, state, alarms) => seen = volume;

                Assert.Equal(0, Forecourt.SimTankGauge(12, 7250, 80, 14));
                Assert.True(Forecourt.WaitFor(() => seen == 7250));
                Assert.Equal(7250, tank.GaugeVolume);
                Assert.Equal(80, tank.GaugeWaterVolume);
            }
        }
    }
}
