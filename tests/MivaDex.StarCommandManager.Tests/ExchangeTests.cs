/*
 * Drives RetrieveInformationAsync with delegates that stand in for the printer. The write delegate
 * receives the parser's request, and the read delegate is called until the parser completes. A
 * reply that fails to parse must surface as an exception with a fixed message, and so must a reply
 * that never completes before the timeout in milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;
using MivaDex.StarCommandManager.Command;
using MivaDex.StarCommandManager.CommandParser;
using static MivaDex.StarCommandManager.Tests.Printer;

namespace MivaDex.StarCommandManager.Tests
{
    public class ExchangeTests
    {
        /// <summary>
        /// Write delegate for tests that don't check the request; it discards the bytes.
        /// </summary>
        private static Task Ignore(IEnumerable<byte> data, int timeout)
        {
            return Task.CompletedTask;
        }

        [Fact]
        public async Task RetrieveInformationAsync_SendsTheRequestAndGathersAReplyThatComesInPieces()
        {
            var parser = new StarFirmwareInformationParser();
            var written = new List<byte>();
            // Together the two reads form one firmware reply, cut mid-text, so the exchange has to
            // keep reading and append until the parse succeeds.
            var pieces = new Queue<byte[]>(new[] { Hex("1B 23 2A 2C 50 52"), Hex("4E 31 56 65 72 32 2E 35 0A 00") });

            await parser.RetrieveInformationAsync(
                (data, timeout) => { written.AddRange(data); return Task.CompletedTask; },
                count => Task.FromResult<IEnumerable<byte>>(pieces.Dequeue()),
                1000);

            // The write delegate must see exactly the parser's request bytes.
            Assert.Equal(Hex("1B 23 2A 0A 00"), written);
            Assert.Equal("PRN1", parser.Name);
            Assert.Equal("2.5", parser.Version);
        }

        [Fact]
        public async Task RetrieveInformationAsync_ThrowsOnAFailureReply()
        {
            // "high" is not a number, so the AD value parse fails and the exchange throws instead
            // of retrying.
            var parser = new AdValueParser(AdType.VM);

            var error = await Assert.ThrowsAsync<Exception>(() => parser.RetrieveInformationAsync(
                Ignore,
                count => Task.FromResult<IEnumerable<byte>>(Join(Hex("1B 3F 44 30 00"), Ascii("high"), Hex("0A 00"))),
                1000));

            Assert.Equal("Bad response from device.", error.Message);
        }

        [Fact]
        public async Task RetrieveInformationAsync_TimesOutWhenTheReplyNeverCompletes()
        {
            var parser = new StarFirmwareInformationParser();

            // Each read returns no bytes, so the reply stays incomplete until the 50 ms timeout
            // ends the exchange.
            var error = await Assert.ThrowsAsync<Exception>(() => parser.RetrieveInformationAsync(
                Ignore,
                count => Task.FromResult<IEnumerable<byte>>(new byte[0]),
                50));

            Assert.Equal("Request timed out.", error.Message);
        }
    }
}
