using System;
using System.Drawing;
using System.Windows.Forms;
using RalvaTo;

namespace Forecourt
{
    /// <summary>
    /// A small forecourt: one client, two pumps and a tank, on the server named on the command line.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string server = (args.Length > 0) ? args[0] : "localhost";
            Form form = new Form();
            form.Text = "Forecourt";
            // Tall enough for the 420-pixel preset keypad, which opens centred on the form.
            form.ClientSize = new Size(400, 440);

            EZClient client = new EZClient();
            client.Location = new Point(10, 10);
            form.Controls.Add(client);
            form.Show();

            int res = client.ClientLogonEx(1, 0, server, 5123, 5124, 10000);
            if (res != 0)
            {
                MessageBox.Show(client.ResultString(res), "Logon to " + server);
                return;
            }

            client.SetGradeProperties(1, 1, "Unleaded 95", "ULP95", "U95");
            client.SetGradePrice(1, 1, 1.459);
            client.SetGradeProperties(2, 2, "Diesel", "DSL", "D");
            client.SetGradePrice(2, 1, 1.389);
            client.SetTankProperties(1, 1, "Tank 1", 1, 1, 20000, 2.5, 12000, 12000, 12000, 8000, 15, 1.5, 150, 0.1, -1, -1);
            for (int pump = 1; pump <= 2; pump++)
            {
                client.SetPumpProperties(pump, pump, "Pump " + pump, (short)pump, 1, (short)pump, 1, 2, 3, 3, 2, 1, -1, -1, 1, 2, 1, 1);
                client.SetHoseProperties(pump * 10 + 1, 1, pump, 1, 1, 0, 0, 0, 0);
                client.SetHoseProperties(pump * 10 + 2, 2, pump, 1, 2, 0, 0, 0, 0);
            }

            EZPump pump1 = new EZPump();
            pump1.Location = new Point(50, 10);
            pump1.PopupMode = EZPump.VPopupMode.POPUP_SOMETIMES;
            EZPump pump2 = new EZPump();
            pump2.Location = new Point(140, 10);
            pump2.PopupMode = EZPump.VPopupMode.POPUP_PRESET;
            EZTank tank = new EZTank();
            tank.Location = new Point(230, 10);
            form.Controls.Add(pump1);
            form.Controls.Add(pump2);
            form.Controls.Add(tank);

            pump1.ID = 1;
            pump1.EZClient = client;
            pump2.ID = 2;
            pump2.EZClient = client;
            tank.ID = 1;
            tank.EZClient = client;

            Application.Run(form);
        }
    }
}
