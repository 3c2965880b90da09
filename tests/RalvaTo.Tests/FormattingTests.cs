/*
 * Checks EZPump's display helpers. FormatToDecimals maps display formats to decimal counts,
 * GetNETVersion fills a version string, and DoubleToString shrinks figures that are wider than the
 * width it is given.
 */
using System.Globalization;
using System.Threading;
using Xunit;

namespace RalvaTo.Tests
{
    public class FormattingTests
    {
        [Fact]
        public void FormatsGiveTheirDecimals()
        {
            EZPump pump = new EZPump();
            Assert.Equal(3, pump.FormatToDecimals(TDisplayFormat.DISP_FORMAT_23));
            Assert.Equal(2, pump.FormatToDecimals(TDisplayFormat.DISP_FORMAT_UVALUE1));
            Assert.Equal(1, pump.FormatToDecimals(TDisplayFormat.DISP_FORMAT_UVOL2));
            Assert.Equal(0, pump.FormatToDecimals((TDisplayFormat)0));
            string version = null;
            Assert.Equal(0, pump.GetNETVersion(ref version));
            Assert.StartsWith("RalvaTo .NET package", version);
        }

        [Fact]
        public void TooWideFiguresLoseSeparatorsThenSymbolThenLeadingDigits()
        {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            // The culture is fixed to en-US so the currency symbol and separators are known in
            // advance; the finally block restores the thread's culture for other tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                EZPump pump = new EZPump();
                Assert.Equal("$12.50", pump.DoubleToString(12.5, "C", 7, TDisplayFormat.DISP_FORMAT_22));
                // In en-US, 1234.567 as currency reads $1,234.57, which is nine characters.
                // Without the separator it is still eight, so the symbol goes too, leaving 1234.57
                // in seven.
                Assert.Equal("1234.57", pump.DoubleToString(1234.567, "C", 7, TDisplayFormat.DISP_FORMAT_22));
                Assert.Equal("456789", pump.DoubleToString(123456789, "F", 7, (TDisplayFormat)0));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }
    }
}
