/*
 * States the two rules every reply parser keeps. A parser fed any shorter prefix of its reply
 * stays incomplete, and the full reply succeeds with a range that starts at the reply's first 1B
 * and ends at its last byte. A reply for a different type, area, bank or key code is passed over
 * as incomplete, not failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using MivaDex.StarCommandManager.Command;
using MivaDex.StarCommandManager.CommandParser;
using static MivaDex.StarCommandManager.Tests.Printer;
using Parser = MivaDex.StarCommandManager.CommandParser.CommandParser;

namespace MivaDex.StarCommandManager.Tests
{
    public class ReplyRuleTests
    {
        /// <summary>
        /// The cases cover the three ways replies end: the 0A 00 terminator, a stated length as in
        /// the JSON reply, and a fixed count of records as in the three 10-byte counter replies.
        /// </summary>
        public static IEnumerable<object[]> WholeReplies()
        {
            yield return Case(() => new StarFirmwareInformationParser(), Join(Hex("1B 23 2A 2C"), Ascii("PRN1Ver2.5"), Hex("0A 00")));
            yield return Case(() => new PrinterInformationParser(), Join(Hex("1B 1D 29 49 01 00 31"), Ascii("PrHwV=1.0"), Hex("0A 00")));
            yield return Case(() => new PrinerInterfaceListInformationParser(), Join(Hex("1B 1D 29 49 03 00 33 00 00"), Ascii("BT"), Hex("0A 00")));
            yield return Case(() => new CloudPrntServiceURLParser(), Join(Hex("1B 1D 29 4E 02 00 85 01"), Ascii("http://a"), Hex("0A 00")));
            yield return Case(() => new CloudPrntUserNameParser(), Join(Hex("1B 1D 29 4E 02 00 89 01"), Ascii("user"), Hex("0A 00")));
            yield return Case(() => new CloudPrntPasswordParser(), Join(Hex("1B 1D 29 4E 02 00 8B 01"), Ascii("pw"), Hex("0A 00")));
            yield return Case(() => new CloudPrntNTPServerParser(), Join(Hex("1B 1D 29 4E 02 00 8F 01 01"), Ascii("ntp"), Hex("0A 00")));
            yield return Case(() => new CloudPrntPollingTimeParser(), Hex("1B 1D 29 4E 02 00 87 01 2C 01 0A 00"));
            yield return Case(() => new CloudPrntTLS12CipherSuiteParser(), Hex("1B 1D 29 4E 02 00 91 01 03 0A 00"));
            yield return Case(() => new CloudPrntTLS13IsEnabledParser(), Hex("1B 1D 29 4E 02 00 93 01 01 0A 00"));
            // The leading 00 is a stray byte, so the range must start at index 1, where the first
            // 1B is.
            yield return Case(() => new StarConfigurationFormatRequestParser(StarConfigurationFormatArea.User), Join(Hex("00 1B 1D 29 23 03 00 00 00 31"), Ascii("{}")));
            yield return Case(() => new NVGraphicsDataAllKeycodeParser(), Join(Hex("1B 1D 29 4C 03 00 32 00 00"), Ascii("2A"), Hex("0A 00")));
            // Two stray bytes come first, so the range starts at 2. The 00 bytes inside the logo
            // header come after the 1B and don't move it.
            yield return Case(() => new NVGraphicsDataLogoImageParser { KeyCode = "2A" }, Hex("00 00 1B 1D 29 4C 03 00 33 32 41 00 08 00 01 00 00 80 0A 00"));
            yield return Case(() => new NVGraphicsDataLogoImageParser { KeyCode = "2A" }, Hex("00 00 1B 1D 29 4C 03 00 33 32 41 0A 00"));
            yield return Case(() => new MaintenanceCounterPermanentValueParser(), Hex("1B 1D 4D 00 00 00 00 00 00 01 1B 1D 4D 00 00 01 00 00 00 02 1B 1D 4D 00 00 02 00 00 00 03"));
            yield return Case(() => new MediaInitStateParser(), Hex("1B 1D 29 69 01 00 31 01 0A 00"));
            yield return Case(() => new DhcpConditionParser(), Hex("1B 3F 41 31 00 31 0A 00"));
            yield return Case(() => new PaperEndSensorVoltageParser(0x50), Join(Hex("1B 3F 2C 40 50 00"), Ascii("1.5"), Hex("0A 00")));
            yield return Case(() => new AdValueParser(AdType.VM), Join(Hex("1B 3F 44 30 00"), Ascii("12"), Hex("0A 00")));
        }

        /// <summary>
        /// Each case holds a factory, not a parser, so every run of the theory starts from a fresh
        /// parser with no state left from another parse.
        /// </summary>
        private static object[] Case(Func<Parser> parser, byte[] reply)
        {
            return new object[] { parser, reply };
        }

        [Theory]
        [MemberData(nameof(WholeReplies))]
        public void Parse_IsIncompleteUntilTheWholeReplyIsInThenCoversIt(Func<Parser> create, byte[] reply)
        {
            var parser = create();

            // Length runs from 0 to one short of the full reply, so every cut-off point is tried
            // on the same parser object.
            for (int length = 0; length < reply.Length; length++)
            {
                Assert.Equal(ParseStatus.Incomplete, parser.Parse(reply.Take(length).ToArray(), length).State);
            }
            var result = parser.Parse(reply, reply.Length);
            Assert.Equal(ParseStatus.Success, result.State);
            // Array.IndexOf finds the first 1B, which is where the reply starts after any stray
            // leading bytes.
            Assert.Equal(Array.IndexOf(reply, (byte)0x1B), result.Range.Start);
            Assert.Equal(reply.Length, result.Range.Start + result.Range.Count);
        }

        /// <summary>
        /// Each reply is well formed, but one selector byte differs from what the parser asked for:
        /// area, bank, counter, key code or query type.
        /// </summary>
        public static IEnumerable<object[]> RepliesForAnotherTarget()
        {
            yield return Case(() => new CrcCodeParser(CrcArea.Main), Hex("1B 1D 72 00 00 00 12 34"));
            // The first reply is for bank 32 rather than 31, and the second is for the 3B area,
            // which the factory test at 659 uses, rather than 3F.
            yield return Case(() => new MemorySwitchComponentSettingParser(MemorySwitchBank.Bank1, MemorySwitchArea.User), Join(Hex("1B 23 32 3F"), Ascii("0001"), Hex("0A 00 1B 23 31 3B"), Ascii("0001"), Hex("0A 00")));
            // The first record is the user area but counter 01, and the second is counter 02
            // (Cutter) but area 00, so neither matches both.
            yield return Case(() => new MaintenanceCounterComponentValueParser(MaintenanceCounterArea.User, MaintenanceCounter.Cutter), Hex("1B 1D 4D 01 00 01 00 00 00 01 1B 1D 4D 00 00 02 00 00 00 01"));
            yield return Case(() => new StarConfigurationFormatRequestParser(StarConfigurationFormatArea.User), Join(Hex("1B 1D 29 3B 03 00 00 00 31"), Ascii("{}")));
            yield return Case(() => new NVGraphicsDataLogoImageParser { KeyCode = "2A" }, Hex("1B 1D 29 4C 03 00 33 33 42 0A 00"));
            yield return Case(() => new DhcpConditionParser(), Hex("1B 3F 41 30 00 31 0A 00"));
            yield return Case(() => new AutoAjustSensorParser(AutoAjustSensorType.Gap), Hex("1B 3F 2D 30 00 01 0A 00"));
            yield return Case(() => new AdValueParser(AdType.VM), Join(Hex("1B 3F 44 31 00"), Ascii("12"), Hex("0A 00")));
            // Type1 is expected, but the reply carries 31, the code the Type2 request uses in
            // FactoryTests.
            yield return Case(() => new UsbACheckResultParser(UsbA.Type1), Hex("1B 3F 3E 31 00 30 0A 00"));
        }

        [Theory]
        [MemberData(nameof(RepliesForAnotherTarget))]
        public void Parse_PassesOverAReplyForAnotherTypeAreaBankOrKey(Func<Parser> create, byte[] reply)
        {
            // Incomplete, not Failure: a parser waits past replies that aren't its own.
            Assert.Equal(ParseStatus.Incomplete, Parse(create(), reply));
        }
    }
}
