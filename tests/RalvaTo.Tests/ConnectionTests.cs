/*
 * Tests the client's connection life cycle: logon and logoff, a server outage and reconnect,
 * controls linked while logged off, a client event echoed to its sender, code-to-text lookups and
 * licence checks. Each test builds its own Forecourt, which logs on in its constructor and logs
 * off on dispose.
 */
using Xunit;

namespace RalvaTo.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void LogonDeliversEventsAndLogoffDisconnects()
        {
            using (Forecourt site = new Forecourt())
            {
                int statusFor = 0;
                site.Client.PumpStatusEventEx3 += (id, number, state, reservedFor, reservedBy, hoseID, hoseNumber, hosePhys, gradeID, gradeNumber, gradeName, shortGradeName, priceLevel, price, volume, value, stackSize, pumpName, physicalNumber, side, address, pl1, pl2, type, portID, authMode, stackMode, prepay, preauth, priceFormat, valueFormat, volumeFormat, tag, attendantID, attendantNumber, attendantName, attendantTag, cardClientID, cardClientNumber, cardClientName, cardClientTag, flow, peak) => statusFor = id;
                site.AddPump(1);
                // The handler keeps the pump ID of the last status event, so the wait passes once
                // one for pump 1 arrives after AddPump.
                Assert.True(Forecourt.WaitFor(() => statusFor == 1));

                Assert.Equal(0, site.Client.ClientLogoff());
                // After logoff, commands return -23, the code eServerCodes names
                // er_ERR_NET_NOT_CONNECTED.
                Assert.Equal(-23, site.Client.Authorise(1));
            }
        }

        [Fact]
        public void LostServerTakesPumpsOfflineAndReconnects()
        {
            using (Forecourt site = new Forecourt())
            {
                site.AddPump(2, 2);
                EZPump pump = site.LinkPump(2);
                // TPumpState names 3 LOCKEDBYOTHER and 0 OFFLINE; the pump must go from 3 to 0
                // during the outage and back again.
                Assert.Equal(3, pump.PumpState);
                bool broken = false, reconnected = false;
                site.Client.ServerConnectionBroken += () => broken = true;
                site.Client.ServerReconnected += () => reconnected = true;

                // With the server reported down, the broken event must arrive, the linked pump
                // must fall to state 0, and Authorise must return -14 rather than the -23 seen
                // after a logoff.
                Forecourt.SimServerDown(1);
                Assert.True(Forecourt.WaitFor(() => broken));
                Assert.Equal(0, pump.PumpState);
                Assert.Equal(-14, site.Client.Authorise(2));

                Forecourt.SimServerDown(0);
                // Reconnecting gets 16 seconds instead of WaitFor's default 7; after it, the pump
                // state and Authorise must both recover.
                Assert.True(Forecourt.WaitFor(() => reconnected, 16));
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 3));
                Assert.Equal(0, site.Client.Authorise(2));
            }
        }

        [Fact]
        public void PumpAndTankLinkedBeforeLogonLoadAfterIt()
        {
            using (Forecourt site = new Forecourt())
            {
                site.AddPump(19, 19);
                // Logging off first means the pump and tank below are linked with no connection.
                // Their Number stays 0 until ClientLogonEx, called with the same arguments as the
                // Forecourt constructor, loads them.
                Assert.Equal(0, site.Client.ClientLogoff());
                EZPump pump = site.LinkPump(19);
                EZTank tank = site.LinkTank(19);
                Assert.Equal(0, pump.Number);

                Assert.Equal(0, site.Client.ClientLogonEx(1, 0, "localhost", 5123, 5124, 10000));
                Assert.True(Forecourt.WaitFor(() => pump.Number == 19 && tank.Number == 19));
                Assert.Equal("Pump 19", pump.PumpName);
            }
        }

        [Fact]
        public void ClientEventComesBackToTheSender()
        {
            using (Forecourt site = new Forecourt())
            {
                string text = null;
                int from = 0, eventID = 0;
                site.Client.ClientEvent += (clientID, id, eventText) => { from = clientID; eventID = id; text = eventText; };
                Assert.Equal(0, site.Client.SetClientType(5));
                Assert.Equal(0, site.Client.FireClientEvent(77, "Shift change"));
                Assert.True(Forecourt.WaitFor(() => text != null));
                // The event must come back with client ID 1, the first argument Forecourt passes
                // to ClientLogonEx.
                Assert.Equal(1, from);
                Assert.Equal(77, eventID);
                Assert.Equal("Shift change", text);
            }
        }

        [Fact]
        public void TextsDescribeTheServerCodes()
        {
            using (Forecourt site = new Forecourt())
            {
                Assert.Equal("Not connected", site.Client.ResultString(-23));
                Assert.Equal("Calling", site.Client.PumpStateString(6));
                Assert.Equal("Stacked", site.Client.DeliveryStateString(2));
                Assert.Equal("Refund", site.Client.DeliveryTypeString(3));
                Assert.Equal("Prepay", site.Client.ReserveTypeString(2));
            }
        }

        [Fact]
        public void LicenceIsRefused()
        {
            using (Forecourt site = new Forecourt())
            {
                // Both licence checks must return nonzero for the key given here.
                Assert.NotEqual(0, site.Client.IsValidMACLicense("00-11-22-33-44-55:KEY"));
                Assert.NotEqual(0, site.Client.LicenseStatus());
            }
        }
    }
}
