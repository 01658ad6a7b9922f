/*
 * Checks the setting readers and writers that work on areas and banks. The configuration format
 * sends and returns JSON after a length that counts the function byte. Memory switches come back
 * as four hex digits for each bank, and maintenance counters as four big-endian bytes for each
 * counter. Whole-area parsers send one request per bank or counter and succeed only when all of
 * them have answered, in any order.
 */
using System;
using System.Linq;
using Xunit;
using MivaDex.StarCommandManager.Command;
using MivaDex.StarCommandManager.CommandParser;
using static MivaDex.StarCommandManager.Tests.Printer;

namespace MivaDex.StarCommandManager.Tests
{
    public class SettingTests
    {
        [Fact]
        public void ConfigurationFormat_IsAppliedAndRequested()
        {
            // Length 03 counts the function byte 30 plus the two JSON bytes; 00 00 sits before
            // them and is not counted.
            var apply = new StarConfigurationFormatApplyParser(StarConfigurationFormatArea.User, Ascii("{}"));
            Assert.Equal(Hex("1B 1D 29 23 03 00 00 00 30 7B 7D"), apply.RequestCommands);
            // The apply reply carries a status byte after 30, and 00 reads as success.
            Assert.Equal(ParseStatus.Success, Parse(apply, Hex("1B 1D 29 23 02 00 00 00 30 00 0A 00")));

            // The request reply has no 0A 00; length 08 is the function byte 31 plus the seven
            // JSON bytes, so the JSON ends where the length says.
            var request = Answer(new StarConfigurationFormatRequestParser(StarConfigurationFormatArea.User), "1B 1D 29 23 01 00 00 00 31",
                Join(Hex("1B 1D 29 23 08 00 00 00 31"), Ascii("{\"a\":1}")));
            Assert.Equal("{\"a\":1}", request.JsonContent);
        }

        [Fact]
        public void ConfigurationFormat_ApplyFailsOnANonZeroStatus()
        {
            var apply = new StarConfigurationFormatApplyParser(StarConfigurationFormatArea.Factory, Ascii("{}"));

            // In the factory area, whose code here is 3B rather than 23, a status byte of 01 makes
            // the apply fail.
            Assert.Equal(ParseStatus.Failure, Parse(apply, Hex("1B 1D 29 3B 02 00 00 00 30 01 0A 00")));
        }

        [Fact]
        public void ConfigurationFormat_RequestAfterAStrayByteWaitsForTheWholeJson()
        {
            var parser = new StarConfigurationFormatRequestParser(StarConfigurationFormatArea.User);
            var reply = Join(Hex("00 1B 1D 29 23 08 00 00 00 31"), Ascii("{\"a\":1}"));

            // One byte short stays incomplete, so the length is counted from the 1B after the
            // stray 00, not from the start of the buffer.
            Assert.Equal(ParseStatus.Incomplete, parser.Parse(reply.Take(reply.Length - 1), reply.Length - 1).State);
            Assert.Equal(ParseStatus.Success, Parse(parser, reply));
            Assert.Equal("{\"a\":1}", parser.JsonContent);
        }

        private static byte[] SwitchReply(MemorySwitchBank bank, MemorySwitchArea area, string value)
        {
            // A switch reply is 1B 23, the bank and area bytes, the value as ASCII hex and then 0A
            // 00.
            return Join(new[] { (byte)0x1B, (byte)0x23, (byte)bank, (byte)area }, Ascii(value), Hex("0A 00"));
        }

        [Fact]
        public void MemorySwitches_AreReadOneBankOrAWholeArea()
        {
            // "00A1" is read as hex: 0xA1 is 161.
            Assert.Equal(161, Answer(new MemorySwitchComponentSettingParser(MemorySwitchBank.Bank1, MemorySwitchArea.User),
                "1B 23 31 3F 30 30 30 30 0A 00", SwitchReply(MemorySwitchBank.Bank1, MemorySwitchArea.User, "00A1")).Result);

            var banks = Enum.GetValues(typeof(MemorySwitchBank)).Cast<MemorySwitchBank>().ToArray();
            var user = new MemorySwitchUserSettingParser();
            // The user parser's request is the single-bank requests for every bank, in enum order,
            // joined together.
            Assert.Equal(banks.SelectMany(bank => MemorySwitchCommand.CreateRequestSetting(bank, MemorySwitchArea.User)), user.RequestCommands);
            var replies = banks.Select((bank, i) => SwitchReply(bank, MemorySwitchArea.User, i.ToString("X4"))).ToArray();

            // With the first bank's reply left out the parse stays incomplete, while all replies
            // in reverse order succeed, so order does not matter.
            Assert.Equal(ParseStatus.Incomplete, Parse(user, Join(replies.Skip(1).ToArray())));
            Assert.Equal(ParseStatus.Success, Parse(user, Join(replies.Reverse().ToArray())));
            Assert.Equal(banks.Length, user.Results.Count);
            // Each reply's value is its bank's index in enum order as four hex digits. BankR's
            // index 17 gives "0011", read back as 17.
            Assert.Equal(17, user.Results[MemorySwitchBank.BankR]);
        }

        [Fact]
        public void MemorySwitches_FactoryAreaAsksForTheFactoryArea()
        {
            // Only the first bank's request is compared; its area byte is 3B, where the user area
            // uses 3F.
            Assert.Equal(Hex("1B 23 30 3B 30 30 30 30 0A 00"), new MemorySwitchFactorySettingParser().RequestCommands.Take(10));
        }

        [Fact]
        public void MaintenanceCounters_AreReadOneCounterOrAWholeArea()
        {
            // The request is area 01 and counter 02, and the four value bytes are big-endian: 00
            // 00 01 2C is 300.
            Assert.Equal(300, Answer(new MaintenanceCounterComponentValueParser(MaintenanceCounterArea.User, MaintenanceCounter.Cutter),
                "1B 1D 4D 01 00 02", Hex("1B 1D 4D 01 00 02 00 00 01 2C")).Value);

            // The replies come back in another order than the requests, and each is matched by its
            // counter byte.
            var user = Answer(new MaintenanceCounterUserValueParser(), "1B 1D 4D 01 00 00 1B 1D 4D 01 00 01 1B 1D 4D 01 00 02",
                Hex("1B 1D 4D 01 00 02 00 00 00 03 1B 1D 4D 01 00 00 00 00 00 01 1B 1D 4D 01 00 01 00 01 00 00"));
            Assert.Equal(1, user.Results[MaintenanceCounter.PrintHead]);
            // 00 01 00 00 is read as one 32-bit big-endian value, 65536, not as two separate
            // halves.
            Assert.Equal(65536, user.Results[MaintenanceCounter.LFMotor]);
            Assert.Equal(3, user.Results[MaintenanceCounter.Cutter]);

            Assert.Equal(Hex("1B 1D 6D 00 01 00"), TurnOffMaintenanceLedCommand.CreateRequestTurnOffMaintenanceLedCommand(TurnOffMaintenanceLedType.Replacement));
        }

        [Fact]
        public void MaintenanceCounters_PermanentAreaAsksForThePermanentAreaAndNeedsEveryCounter()
        {
            var permanent = new MaintenanceCounterPermanentValueParser();

            Assert.Equal(Hex("1B 1D 4D 00 00 00 1B 1D 4D 00 00 01 1B 1D 4D 00 00 02"), permanent.RequestCommands);
            // Only two of the three permanent counters have answered, so the parse stays
            // incomplete.
            Assert.Equal(ParseStatus.Incomplete, Parse(permanent, Hex("1B 1D 4D 00 00 00 00 00 00 01 1B 1D 4D 00 00 01 00 00 00 02")));
        }

        [Fact]
        public void MediaInitState_IsSetAndRequested()
        {
            Assert.Equal(Hex("1B 1D 29 69 02 00 30 01"), MediaInitStateCommand.CreateMediaInitState(MediaInitState.Registered));

            // The read request uses 31 and the setter uses 30; a state byte of 01 maps to
            // Registered.
            Assert.Equal(MediaInitState.Registered, Answer(new MediaInitStateParser(), "1B 1D 29 69 01 00 31",
                Hex("1B 1D 29 69 01 00 31 01 0A 00")).State);
        }
    }
}
