/*
 * Drives EZPump's click and popup handling against a Forecourt site. Pumps are added, linked with
 * a popup mode and moved with simulated hose lifts and fuel, then clicked or opened with DoPopup.
 * Handlers for Forecourt.WhenShown are registered before the call that opens a form, so they act
 * on that form once it appears. Results are read back through the client's current pump,
 * DeliverySelectedEvent, and the pump's state and deliveries.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RalvaTo.Tests
{
    public class PopupTests
    {
        /// <summary>
        /// Dialog buttons are found by their DialogResult, so the lookup does not depend on button
        /// captions.
        /// </summary>
        static Control ButtonFor(Form form, DialogResult result)
        {
            return Forecourt.Find(form, c => c is Button && ((Button)c).DialogResult == result);
        }

        /// <summary>
        /// Matches any control whose Text equals the given text, not only buttons; keypad keys are
        /// found this way.
        /// </summary>
        static Control ButtonText(Form form, string text)
        {
            return Forecourt.Find(form, c => c.Text == text);
        }

        /// <summary>
        /// Runs one authorised sale on hose 1 but does not wait for the delivery, so callers follow
        /// it with their own wait on the pump's deliveries.
        /// </summary>
        static void Sale(EZPump pump, int pumpID, double volume)
        {
            Assert.Equal(0, Forecourt.SimHoseLift(pumpID, 1));
            Assert.True(Forecourt.WaitFor(() => pump.PumpState == 6));
            Assert.Equal(0, pump.Authorise());
            Assert.Equal(0, Forecourt.SimFuel(pumpID, volume));
            Assert.Equal(0, Forecourt.SimHoseReplace(pumpID));
        }

        [Fact]
        public void ClickActsDirectlyInSometimesModeAndMovesTheCurrentPump()
        {
            using (Forecourt site = new Forecourt())
            {
                site.AddPump(8, 8);
                site.AddPump(9, 8);
                // The POPUP_NEVER pump is linked first. Its click below must leave the client's
                // current pump unchanged at -1.
                EZPump never = site.LinkPump(9, EZPump.VPopupMode.POPUP_NEVER);
                EZPump pump = site.LinkPump(8, EZPump.VPopupMode.POPUP_SOMETIMES);
                int current = 0, selected = 0;
                site.Client.CurrentPumpEvent += id => current = id;
                pump.DeliverySelectedEvent += (sender, id, hoseID, hoseNumber, gradeID, gradeName, shortGradeName, level, price, volume, value, state, type, lockedBy, reservedBy, age, completed, attendantID) => selected = id;

                Assert.Equal(0, Forecourt.SimHoseLift(9, 1));
                Assert.True(Forecourt.WaitFor(() => never.PumpState == 6));
                Forecourt.Click(never);
                Assert.Equal(-1, site.Client.CurrentPump);

                Assert.Equal(0, Forecourt.SimHoseLift(8, 1));
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 6));
                // In POPUP_SOMETIMES mode, a click on a pump in state 6 acts at once. It raises
                // CurrentPumpEvent with 8, marks the control current and authorises it to state 7,
                // while pump 9 stays in state 6.
                Forecourt.Click(pump);
                Assert.Equal(8, current);
                Assert.True(pump.IsCurrentPump);
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 7));
                Assert.Equal(6, never.PumpState);

                Assert.Equal(0, Forecourt.SimFuel(8, 3));
                Assert.Equal(0, Forecourt.SimHoseReplace(8));
                Assert.Equal(0, pump.Authorise());
                // After the sale is hung up, the pump is authorised again; state 5 with one stored
                // delivery is what the next click works on.
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 5 && pump._deliveries.Count == 1));
                // This click selects the stored delivery, so DeliverySelectedEvent fires with a
                // positive ID.
                Forecourt.Click(pump);
                Assert.True(selected > 0);

                // Setting CurrentPump on the client moves the IsCurrentPump flag from one linked
                // control to the other.
                site.Client.CurrentPump = 9;
                Assert.False(pump.IsCurrentPump);
                Assert.True(never.IsCurrentPump);
            }
        }

        [Fact]
        public void PopupListsDeliveriesNewestFirstAndANumberKeySelects()
        {
            using (Forecourt site = new Forecourt())
            {
                site.AddPump(10, 10);
                EZPump pump = site.LinkPump(10, EZPump.VPopupMode.POPUP_ALWAYS);
                Sale(pump, 10, 2);
                Assert.True(Forecourt.WaitFor(() => pump._deliveries.Count == 1));
                // Stacking the first delivery before the second sale leaves two deliveries for the
                // popup to list.
                Assert.Equal(0, pump.StackCurrentDelivery());
                Sale(pump, 10, 5);
                Assert.True(Forecourt.WaitFor(() => pump._deliveries.Count == 2));
                int selected = 0, selectedAge = -1;
                double selectedVolume = 0;
                pump.DeliverySelectedEvent += (sender, id, hoseID, hoseNumber, gradeID, gradeName, shortGradeName, level, price, volume, value, state, type, lockedBy, reservedBy, age, completed, attendantID) => { selected = id; selectedVolume = volume; selectedAge = age; };
                bool authEnabled = true, stopEnabled = true, stackEnabled = false;

                // Records which result buttons are enabled, then presses '1' in the list box.
                // Deliveries are listed newest first, so '1' picks the 5-volume sale rather than
                // the 2-volume one.
                Forecourt.WhenShown("EZPopup", form =>
                {
                    authEnabled = ButtonFor(form, DialogResult.Yes).Enabled;
                    stopEnabled = ButtonFor(form, DialogResult.No).Enabled;
                    stackEnabled = ButtonFor(form, DialogResult.Retry).Enabled;
                    Forecourt.Key(Forecourt.Find(form, c => c is ListBox), '1');
                });
                pump.DoPopup();

                Assert.True(authEnabled == false && stackEnabled == true);
                Assert.True(stopEnabled);
                Assert.Equal(5, selectedVolume);
                // The reported age lies between 0 and 60 because the sale has only just completed.
                Assert.InRange(selectedAge, 0, 60);
                Assert.True(selected > 0);
            }
        }

        [Fact]
        public void PresetKeypadLoadsAValuePreset()
        {
            using (Forecourt site = new Forecourt())
            {
                site.AddPump(11, 11);
                EZPump pump = site.LinkPump(11, EZPump.VPopupMode.POPUP_PRESET);
                Assert.Equal(0, Forecourt.SimHoseLift(11, 1));
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 6));
                bool valueAfterVolume = true, volumeAfterValue = true;

                // The keypad handler is registered inside the popup handler, before Yes is
                // clicked, so it is in place when Yes opens EZPresetPopup.
                Forecourt.WhenShown("EZPopup", popup =>
                {
                    Forecourt.WhenShown("EZPresetPopup", keypad =>
                    {
                        // 9 followed by CLR clears the 9. Then 1, 2, '.' and '5' build 12.5, with
                        // the last two typed as keys rather than clicked.
                        Forecourt.Click(ButtonText(keypad, "9"));
                        Forecourt.Click(ButtonText(keypad, "CLR"));
                        Forecourt.Click(ButtonText(keypad, "1"));
                        Forecourt.Click(ButtonText(keypad, "2"));
                        Forecourt.Key(keypad, '.');
                        Forecourt.Key(keypad, '5');
                        CheckBox volumeButton = (CheckBox)Forecourt.Find(keypad, c => c.Name == "TL");
                        CheckBox valueButton = (CheckBox)Forecourt.Find(keypad, c => c.Name == "T$");
                        // TL and T$ act as a pair: checking either one unchecks the other. After
                        // both clicks only T$ is checked, so the entry is a value preset.
                        Forecourt.Click(volumeButton);
                        valueAfterVolume = valueButton.Checked;
                        Forecourt.Click(valueButton);
                        volumeAfterValue = volumeButton.Checked;
                        Forecourt.Click(ButtonFor(keypad, DialogResult.No));
                    });
                    Forecourt.Click(ButtonFor(popup, DialogResult.Yes));
                });
                pump.DoPopup();

                Assert.False(valueAfterVolume);
                Assert.False(volumeAfterValue);
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 7));
                Assert.Equal(0, Forecourt.SimFuel(11, 100));
                Assert.True(Forecourt.WaitFor(() => pump.PumpState == 10));
                // The sale stops at the preset value of 12.5 although 100 was fuelled, with the
                // pump in state 10.
                Assert.Equal(12.5, pump.CurValue, 6);

                // A pump with no hose 1 offers it unchecked; the closed keypad lets go of its bitmaps.
                site.AddPump(20, 11);
                Assert.Equal(0, site.Client.DeleteHose(201));
                EZPump noHose1 = site.LinkPump(20, EZPump.VPopupMode.POPUP_PRESET);
                Form shown = null;
                CheckBox hose1 = null;
                Control nine = null;
                Forecourt.WhenShown("EZPopup", popup =>
                {
                    Forecourt.WhenShown("EZPresetPopup", keypad =>
                    {
                        shown = keypad;
                        hose1 = (CheckBox)Forecourt.Find(keypad, c => c.Name == "H1");
                        nine = ButtonText(keypad, "9");
                        // The keypad is closed through its Cancel-result button after the H1 check
                        // box and the 9 key are captured for the checks below.
                        Forecourt.Click(ButtonFor(keypad, DialogResult.Cancel));
                    });
                    Forecourt.Click(ButtonFor(popup, DialogResult.Yes));
                });
                noHose1.DoPopup();

                Assert.False(hose1.Checked);
                Assert.True(shown.IsDisposed);
                foreach (Control control in new Control[] { hose1, nine })
                {
                    // The _enabledBmp field is read by reflection from each control's own runtime
                    // type. A disposed GDI+ Bitmap throws ArgumentException when Width is read,
                    // and that is how the release is detected.
                    Bitmap bitmap = (Bitmap)control.GetType().GetField("_enabledBmp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
                    Assert.Throws<ArgumentException>(() => bitmap.Width);
                }
            }
        }
    }
}
