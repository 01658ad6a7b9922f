/*
 * Checks the result of the DK connection check. RequestCommands is built once, and Parse looks for
 * a fixed 8-byte reply: a 5-byte header, one status byte, then the 0x0A 0x00 terminator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    /// <summary>
    /// DK Connection Check Result
    /// </summary>
    public class DkConnectionCheckResultParser : CommandParser
    {
        private readonly IReadOnlyList<byte> _requestCommands = FactoryCommand.CreateCheckDkConnection();

        public override IReadOnlyList<byte> RequestCommands
        {
            get { return _requestCommands; }
        }

        private bool? _result;

        public bool Result
        {
            get
            {
                if (_result == null) throw new InvalidOperationException("Parse has not succeeded.");

                return _result.Value;
            }
            protected set { _result = value; }
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            if (length < 8) return new ParseResult(ParseStatus.Incomplete);

            var response = data.ToArray();

            // Offset 5 is left out of the match, so any status byte is accepted, and the scan
            // stops at the first full match.
            for (int i = 0; i <= length - 8; i++)
            {
                if (response[i] == 0x1B && response[i + 1] == 0x3F && response[i + 2] == 0x43 && response[i + 3] == 0x30 &&
                    response[i + 4] == 0x00 && response[i + 6] == 0x0A && response[i + 7] == 0x00)
                {
                    // Only a status of 0x30 counts as true; every other value gives false. Result
                    // throws until this line has run.
                    Result = response[i + 5] == 0x30;

                    return new ParseResult(ParseStatus.Success, new Range(i, 8));
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
