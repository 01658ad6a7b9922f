/*
 * Recognises the reply to the polling time request and stores the two-byte value it carries. Parse
 * sets PollingTime only when it returns Success; before that the getter throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class CloudPrntPollingTimeParser : CommandParser
    {
        private readonly IReadOnlyList<byte> _requestCommands = CloudPrntCommand
            .CreateRequestPollingTime()
            .ToList();

        public override IReadOnlyList<byte> RequestCommands
        {
            get { return _requestCommands; }
        }

        private int? _pollingTime;
        public int PollingTime
        {
            get
            {
                if (_pollingTime == null) throw new InvalidOperationException("Parse has not succeeded.");

                return _pollingTime.Value;
            }
            protected set { _pollingTime = value; }
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            if (length < 10) return new ParseResult(ParseStatus.Incomplete);

            var response = data.ToArray();

            // A full reply is 12 bytes: the 8-byte header, two value bytes and the 0x0A 0x00
            // terminator.
            for (int i = 0; i <= length - 10; i++)
            {
                if (response[i] == 0x1B && response[i + 1] == 0x1D && response[i + 2] == 0x29 && response[i + 3] == 0x4E && response[i + 4] == 0x02 && response[i + 5] == 0x00 && response[i + 6] == 0x87 && response[i + 7] == 0x01)
                {
                    // A 10-byte buffer holding the header and then 0x0A 0x00 is ambiguous: those
                    // two bytes may be a value of 10 whose terminator has not arrived yet. Parse
                    // therefore reports Incomplete and waits for more data.
                    if (10 == response.Length && response[i + 8] == 0x0A && response[i + 9] == 0x00)
                    {
                        return new ParseResult(ParseStatus.Incomplete);
                    }
                    else if (i + 11 < response.Length && response[i + 10] == 0x0A && response[i + 11] == 0x00)
                    {
                        // Low byte first: 0x3C 0x00 gives 60.
                        PollingTime = response[i + 8] + (response[i + 9] * 256);
                        return new ParseResult(ParseStatus.Success, new Range(i, 12));
                    }
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }

}
