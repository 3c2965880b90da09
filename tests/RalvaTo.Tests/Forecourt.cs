/*
 * Gives each test a shown form holding a logged-on EZClient, plus native entry points that inject
 * device-side inputs. Helpers configure and link devices and wait on asynchronous events. Tests
 * poll with WaitFor, which pumps the form's messages while waiting; WhenShown's timer ticks only
 * during such pumping. Construction logs on and Dispose logs off, so each test runs inside one
 * client session.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RalvaTo;
using Xunit;

namespace RalvaTo.Tests
{
    /// <summary>
    /// A POS form with an EZClient logged on to the stand-in, and the stand-in's device side.
    /// </summary>
    public class Forecourt : IDisposable
    {
        /// <summary>
        /// The tests expect 0 from each Sim entry point. Those that take strings marshal them as
        /// UTF-16 through CharSet.Unicode.
        /// </summary>
        [DllImport("libralvato.so")] public static extern int SimServerDown(int down);
        [DllImport("libralvato.so")] public static extern int SimHoseLift(int pumpID, int hoseNumber);
        [DllImport("libralvato.so")] public static extern int SimFuel(int pumpID, double volume);
        [DllImport("libralvato.so")] public static extern int SimHoseReplace(int pumpID);
        [DllImport("libralvato.so")] public static extern int SimTankGauge(int tankID, double volume, double waterVolume, double temperature);
        [DllImport("libralvato.so")] public static extern int SimDensity(int pumpID, double density);
        [DllImport("libralvato.so", CharSet = CharSet.Unicode)] public static extern int SimServerEvent(int eventID, string text);
        [DllImport("libralvato.so", CharSet = CharSet.Unicode)] public static extern int SimDBLog(int eventType, int deviceID, double eventDT, string text);
        [DllImport("libralvato.so", CharSet = CharSet.Unicode)] public static extern int SimSerialPort(int portID, int zbID, short slot, short result, string rxMsg);
        [DllImport("libralvato.so", CharSet = CharSet.Unicode)] public static extern int SimZigBee(int portID, int zbID, long zbAddress, short result, short msgType, string rxMsg);
        [DllImport("libralvato.so", CharSet = CharSet.Unicode)] public static extern int SimUVE(int pumpID, int pumpNumber, int hoseID, int hoseNumber, string uve);
        [DllImport("libralvato.so")] public static extern int SimZBStatus(int portID, int zbID, long zbAddress, short condition, short count, short strength);
        [DllImport("libralvato.so")] public static extern int SimZB2GStatus(int portID, long zbAddress, short lqi, short rssi, long parZBAddress, short zbChannel, short memBlocks, short memFree);

        public readonly Form Form = new Form();
        public readonly EZClient Client = new EZClient();

        public Forecourt()
        {
            // The server is reported up first, so a down state left by an earlier test cannot make
            // this logon fail.
            SimServerDown(0);
            // The client control sits on a form that is shown before logon, so the control has a
            // window handle.
            Form.Controls.Add(Client);
            Form.Show();
            Assert.Equal(0, Client.ClientLogonEx(1, 0, "localhost", 5123, 5124, 10000));
        }

        /// <summary>
        /// A grade at 1.50, a tank of it and a pump with two hoses from that tank.
        /// </summary>
        public void AddPump(int pumpID, int tankID = 1)
        {
            // Grade 1 and its price are rewritten on every call, so all pumps share one grade.
            // Hose IDs are pumpID × 10 + 1 and + 2; for example, pump 15 gets hoses 151 and 152,
            // numbered 1 and 2. tankID defaults to 1.
            Assert.Equal(0, Client.SetGradeProperties(1, 1, "Unleaded 95", "ULP95", "U95"));
            Assert.Equal(0, Client.SetGradePrice(1, 1, 1.50));
            Assert.Equal(0, Client.SetTankProperties(tankID, tankID, "Tank " + tankID, 1, 1, 10000, 2.5, 6000, 6000, 6000, 4000, 15, 1.5, 100, 0.1, -1, -1));
            Assert.Equal(0, Client.SetPumpProperties(pumpID, pumpID, "Pump " + pumpID, (short)pumpID, 1, 1, 1, 2, 3, 3, 2, 1, -1, -1, 1, 2, 1, 1));
            Assert.Equal(0, Client.SetHoseProperties(pumpID * 10 + 1, 1, pumpID, tankID, 1, 0, 0, 0, 0));
            Assert.Equal(0, Client.SetHoseProperties(pumpID * 10 + 2, 2, pumpID, tankID, 2, 0, 0, 0, 0));
        }

        /// <summary>
        /// PopupMode is set before the pump is placed on the form, and ID before EZClient.
        /// POPUP_NEVER applies unless a test passes another mode.
        /// </summary>
        public EZPump LinkPump(int pumpID, EZPump.VPopupMode mode = EZPump.VPopupMode.POPUP_NEVER)
        {
            EZPump pump = new EZPump();
            pump.PopupMode = mode;
            Form.Controls.Add(pump);
            pump.ID = pumpID;
            pump.EZClient = Client;
            return pump;
        }

        public EZTank LinkTank(int tankID)
        {
            EZTank tank = new EZTank();
            Form.Controls.Add(tank);
            tank.ID = tankID;
            tank.EZClient = Client;
            return tank;
        }

        /// <summary>
        /// Runs act on the first shown form of that type once it is up, as a user would act on a
        /// modal popup while DoPopup waits for it.
        /// </summary>
        public static void WhenShown(string formType, Action<Form> act)
        {
            // A Windows Forms timer ticks on the UI thread, and only while messages are pumped,
            // for example by a modal dialog loop or by WaitFor. It polls every 100 ms and stops at
            // the first visible form of that type name, so act runs once. If no such form appears,
            // it keeps polling.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name == formType && form.Visible)
                    {
                        timer.Stop();
                        act(form);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// What a click or a key press does to a control, through its own handlers.
        /// </summary>
        public static void Click(Control control)
        {
            // OnClick and OnKeyPress are protected, so they are invoked by reflection; this runs
            // the control's own handlers without real input.
            control.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static void Key(Control control, char key)
        {
            control.GetType().GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyPressEventArgs(key) });
        }

        /// <summary>
        /// Only the form's direct child controls are searched, not nested ones; the result is null
        /// when none match.
        /// </summary>
        public static Control Find(Form form, Func<Control, bool> which)
        {
            foreach (Control control in form.Controls)
                if (which(control)) return control;
            return null;
        }

        /// <summary>
        /// Pumps the form's messages until the condition holds or the time runs out.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 7)
        {
            // The condition is checked before the deadline, so one that already holds returns true
            // at once. Otherwise messages are pumped every 20 ms until it holds, or false is
            // returned once the seconds have passed.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        public void Dispose()
        {
            // Logoff comes before the form, and with it the client control, is disposed.
            Client.ClientLogoff();
            Form.Dispose();
        }
    }
}
