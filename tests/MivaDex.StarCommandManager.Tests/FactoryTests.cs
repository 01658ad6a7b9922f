/*
 * Checks the factory and hardware-test commands and parsers. Most queries follow one pattern: the
 * reply echoes the request without its trailing 00, then adds a status byte or ASCII text and ends
 * with 0A 00. Sensor voltages and AD values are decimal text, read with a decimal point whatever
 * the current culture. Check results read 30 as a pass.
 */
using System.Globalization;
using Xunit;
using MivaDex.StarCommandManager.Command;
using MivaDex.StarCommandManager.CommandParser;
using static MivaDex.StarCommandManager.Tests.Printer;

namespace MivaDex.StarCommandManager.Tests
{
    public class FactoryTests
    {
        [Fact]
        public void FactoryInformation_IsRegisteredAndFactoryStatesRead()
        {
            // The byte after the item code equals the data length: 02 for "AB" and 01 for the
            // single channel byte.
            Assert.Equal(Hex("1B 1D 69 05 02 41 42"), FactoryCommand.CreateRegisterFactoryInformation(FactoryInformation.ProductSerialNumber, "AB"));
            Assert.Equal(Hex("1B 1D 69 15 01 0B"), FactoryCommand.CreateRegisterFactoryInformation(FactoryInformation.WirelessLanChanel, new byte[] { 0x0B }));

            // Status byte 31 reads as Connected and 30 as NotObtained. A reply with no status byte
            // at all still succeeds and gives Unknown.
            Assert.Equal(BluetoothConnection.Connected, Answer(new BluetoothConnectionStateParser(), "1B 3F 41 30 00", Hex("1B 3F 41 30 00 31 0A 00")).Result);
            Assert.Equal(DhcpCondition.NotObtained, Answer(new DhcpConditionParser(), "1B 3F 41 31 00", Hex("1B 3F 41 31 00 30 0A 00")).Result);
            Assert.Equal(WirelessLanConnection.Unknown, Answer(new WirelessLanConnectionStateParser(), "1B 3F 41 32 00", Hex("1B 3F 41 32 00 0A 00")).Result);
        }

        [Fact]
        public void Sensors_AreAdjustedAndRead()
        {
            // The single byte after the echoed query is taken as the duty value itself.
            Assert.Equal(0x50, Answer(new PaperEndSensorAdjustmentValueParser(), "1B 3F 2C 30 00", Hex("1B 3F 2C 30 00 50 0A 00")).Duty);
            Assert.Equal(0x51, Answer(new PaperNearEndSensorAdjustmentValueParser(), "1B 3F 2C 31 00", Hex("1B 3F 2C 31 00 51 0A 00")).Duty);
            Assert.Equal(0x52, Answer(new PaperGapSensorAdjustmentValueParser(), "1B 3F 2C 32 00", Hex("1B 3F 2C 32 00 52 0A 00")).Duty);

            // The voltage query carries the duty given to the constructor (50 here) before its
            // final 00, and the parser reports that duty back next to the parsed voltage.
            var end = Answer(new PaperEndSensorVoltageParser(0x50), "1B 3F 2C 40 50 00", Join(Hex("1B 3F 2C 40 50 00"), Ascii("1.5"), Hex("0A 00")));
            Assert.Equal(1.5, end.Voltage);
            Assert.Equal(0x50, end.Duty);
            Assert.Equal(2.5, Answer(new PaperGapSensorVoltageParser(0x60), "1B 3F 2C 42 60 00", Join(Hex("1B 3F 2C 42 60 00"), Ascii("2.5"), Hex("0A 00"))).Voltage);

            // For the gap sensor, the query code is 32, and a result byte of 01 reads as adjusted.
            Assert.True(Answer(new AutoAjustSensorParser(AutoAjustSensorType.Gap), "1B 3F 2D 32 00", Hex("1B 3F 2D 32 00 01 0A 00")).IsAdjusted);
            Assert.Equal(33308, Answer(new AdValueParser(AdType.VM), "1B 3F 44 30 00", Join(Hex("1B 3F 44 30 00"), Ascii("33308"), Hex("0A 00"))).AdValue);
        }

        [Fact]
        public void Sensors_NearEndVoltageIsAnsweredUnderTheAtSign()
        {
            // The near-end query uses 41, but the reply comes back under 40, the end-sensor code,
            // and the parser must accept it.
            var nearEnd = Answer(new PaperNearEndSensorVoltageParser(0x50), "1B 3F 2C 41 50 00", Join(Hex("1B 3F 2C 40 50 00"), Ascii("3"), Hex("0A 00")));

            Assert.Equal(3, nearEnd.Voltage);
        }

        [Fact]
        public void Sensors_ReadThePrintersDecimalPointUnderACommaCulture()
        {
            // de-DE uses a comma as its decimal separator, so these asserts show that "1.5" is
            // read with a point regardless of the current culture.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(1.5, Answer(new PaperEndSensorVoltageParser(0x50), "1B 3F 2C 40 50 00", Join(Hex("1B 3F 2C 40 50 00"), Ascii("1.5"), Hex("0A 00"))).Voltage);
                Assert.Equal(1.5, Answer(new AdValueParser(AdType.VM), "1B 3F 44 30 00", Join(Hex("1B 3F 44 30 00"), Ascii("1.5"), Hex("0A 00"))).AdValue);
            }
            finally
            {
                // Restored in finally so a failed assert can't leave the comma culture set for
                // other tests on this thread.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Sensors_TextThatIsNotANumberFails()
        {
            // Text that does not parse as a number makes the parse fail rather than stay
            // incomplete.
            Assert.Equal(ParseStatus.Failure, Parse(new PaperGapSensorVoltageParser(0x50), Join(Hex("1B 3F 2C 42 50 00"), Ascii("n/a"), Hex("0A 00"))));
            Assert.Equal(ParseStatus.Failure, Parse(new AdValueParser(AdType.HDTH), Join(Hex("1B 3F 44 31 00"), Ascii("n/a"), Hex("0A 00"))));
        }

        [Fact]
        public void HardwareChecks_AreRequestedAndRead()
        {
            // The two CRC bytes follow the echoed request high byte first: 12 34 is 0x1234.
            Assert.Equal(0x1234, Answer(new CrcCodeParser(CrcArea.Main), "1B 1D 72 00 00 01", Hex("1B 1D 72 00 00 01 12 34")).Value);
            Assert.True(Answer(new MfiChipCheckResultParser(), "1B 3F 3C 00", Hex("1B 3F 3C 00 30 0A 00")).Result);
            Assert.True(Answer(new UsbACheckResultParser(UsbA.Type2), "1B 3F 3E 31 00", Hex("1B 3F 3E 31 00 30 0A 00")).Result);
            Assert.Equal(Hex("1B 3F 2B 2F 00"), FactoryCommand.CreateCheckPort());
            Assert.True(Answer(new DkConnectionCheckResultParser(), "1B 3F 43 30 00", Hex("1B 3F 43 30 00 30 0A 00")).Result);
            Assert.True(Answer(new RamCheckResultParser(RAM.Type1), "1B 3F 45 30 00", Hex("1B 3F 45 30 00 30 0A 00")).Result);
            Assert.False(Answer(new NandCheckResultParser(NAND.Check), "1B 3F 46 31 00", Hex("1B 3F 46 31 00 31 0A 00")).Result);
        }

        [Fact]
        public void CrcCode_IsTheUnsignedCode()
        {
            // AB CD must read as 43981. As a signed 16-bit value the same bytes would be -21555.
            Assert.Equal(43981, Answer(new CrcCodeParser(CrcArea.Main), "1B 1D 72 00 00 01", Hex("1B 1D 72 00 00 01 AB CD")).Value);
        }

        [Fact]
        public void LedTestMode_IsStartedFinishedAndRead()
        {
            Assert.Equal(Hex("1B 3F 3F 30 00"), LedCommand.CreateStartSpecialMode());
            Assert.Equal(Hex("1B 3F 3F 31 00"), LedCommand.CreateFinishSpecialMode());

            // Queries 30 and 31 switch the special LED mode on and off, 32 reads the state, and a
            // reply byte of 31 maps to Special1.
            Assert.Equal(LedState.Special1, Answer(new LedStateParser(), "1B 3F 3F 32 00", Hex("1B 3F 3F 32 00 31 0A 00")).State);
        }
    }
}
