/*
 * Checks the parsers that read printer identity. The firmware text is split into a name and a
 * version. The information list is comma-separated key=value text, and only the keys the enum
 * knows are kept, with a trailing NUL removed from values. The interface list keeps only names
 * that match exactly.
 */
using System.Collections.Generic;
using Xunit;
using MivaDex.StarCommandManager.Command;
using MivaDex.StarCommandManager.CommandParser;
using static MivaDex.StarCommandManager.Tests.Printer;

namespace MivaDex.StarCommandManager.Tests
{
    public class InformationTests
    {
        [Fact]
        public void FirmwareInformation_IsAskedForAndReadAsNameAndVersion()
        {
            // The ESC/POS mobile request is just these two bytes, with no terminator.
            Assert.Equal(Hex("1B 1D"), FirmwareInformationCommand.EscPosMobile.CreateRequestInformation());

            // The reply is 1B 23 2A 2C, then the firmware text, then 0A 00. In "PRN1Ver2.5" the
            // text before "Ver" is the name, and the text after it is the version.
            var parser = Answer(new StarFirmwareInformationParser(), "1B 23 2A 0A 00",
                Join(Hex("1B 23 2A 2C"), Ascii("PRN1Ver2.5"), Hex("0A 00")));

            Assert.Equal("PRN1", parser.Name);
            Assert.Equal("2.5", parser.Version);
        }

        /// <summary>
        /// Text with no "Ver" keeps the whole text as its version, and so does text with "Ver"
        /// twice; "S71.2" gives "1.2".
        /// </summary>
        [Theory]
        [InlineData("S71.2", "1.2")]
        [InlineData("PRN1", "PRN1")]
        [InlineData("AVer1Ver2", "AVer1Ver2")]
        public void FirmwareInformation_VersionFollowsTheNameRules(string text, string version)
        {
            var parser = new StarFirmwareInformationParser();

            Assert.Equal(ParseStatus.Success, Parse(parser, Join(Hex("1B 23 2A 2C"), Ascii(text), Hex("0A 00"))));
            Assert.Equal(version, parser.Version);
        }

        [Fact]
        public void PrinterInformation_ReadsTheKnownItems()
        {
            // "Other" is not a known item and is dropped, and the NUL after "AB" is stripped from
            // the serial number.
            var parser = Answer(new PrinterInformationParser(), "1B 1D 29 49 01 00 31",
                Join(Hex("1B 1D 29 49 01 00 31"), Ascii("PrHwV=1.0,PrSrN=AB\0,Other=9,WLanMac=00:11"), Hex("0A 00")));

            Assert.Equal(new Dictionary<PrinterInformation, string>
            {
                { PrinterInformation.HardwareVersion, "1.0" },
                { PrinterInformation.ProductSerialNumber, "AB" },
                { PrinterInformation.WirelessLanMacAddress, "00:11" },
            }, parser.Informations);
        }

        [Fact]
        public void InterfaceList_ReadsTheNamesThatMatchExactly()
        {
            // "usb-b" differs only in case from a known name and is still left out, so matching is
            // case-sensitive.
            var parser = Answer(new PrinerInterfaceListInformationParser(), "1B 1D 29 49 03 00 33 00 00",
                Join(Hex("1B 1D 29 49 03 00 33 00 00"), Ascii("USB-A,BT-I,WLAN,usb-b"), Hex("0A 00")));

            Assert.Equal(new[] { PrinerInterfaceListInformation.USB_A, PrinerInterfaceListInformation.Bluetooth_I, PrinerInterfaceListInformation.WLan },
                parser.InformationList);
        }
    }
}
