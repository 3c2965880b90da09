using System;

namespace RalvaTo
{
    /// <summary>
    /// Keypad entry of the preset popup: digits, the decimal point and CLR build the limit.
    /// </summary>
    partial class EZPresetPopup
    {
        /// <summary>
        /// A digit is appended to the limit, after the decimal point as the next decimal place. '.'
        /// starts the decimals and CLR ('\x01') clears the entry. Other keys are ignored.
        /// </summary>
        public void ProcessKeyPress(char key)
        {
            if (key >= '0' && key <= '9')
            {
                int digit = key - '0';

                if (_decimalPressed)
                {
                    _decimalsEntered += 1;
                    _limit += digit * Math.Pow(10.0, -_decimalsEntered);
                }
                else
                {
                    _limit = _limit * 10.0 + digit;
                }
            }
            else if (key == '.')
            {
                _decimalPressed = true;
            }
            else if (key == '\x01')
            {
                _limit = 0.0;
                _decimalsEntered = 0;
                _decimalPressed = false;
            }
            else
            {
                return;
            }

            RedrawLimit();
        }

        /// <summary>
        /// The value and volume buttons exclude each other: the one clicked decides the other.
        /// </summary>
        public void CheckBoxClick(Object Sender, EventArgs Args)
        {
            EZCheckBox clicked = (EZCheckBox) Sender;
            EZCheckBox other = (clicked == _valueButton) ? _volumeButton : _valueButton;

            other.Checked = !clicked.Checked;
        }
    }
}
