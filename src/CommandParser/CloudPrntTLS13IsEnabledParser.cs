/*
 * Recognises the reply to the TLS 1.3 enabled request: an 8-byte header, an optional flag byte,
 * then the 0x0A 0x00 terminator. Both the 10-byte empty reply and the 11-byte flagged reply end in
 * Success and set IsEnableTLS13, whose getter throws before then. A header followed by neither
 * form is skipped and the scan continues. If nothing matches, Parse returns Incomplete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class CloudPrntTLS13IsEnabledParser : CommandParser
    {
        private readonly IReadOnlyList<byte> _requestCommands = CloudPrntCommand
            .CreateRequestTLS13IsEnabled()
            .ToList();

        public override IReadOnlyList<byte> RequestCommands
        {
            get { return _requestCommands; }
        }

        private bool? _isEnableTLS13 = null;
        public bool IsEnableTLS13
        {
            get
            {
                if (_isEnableTLS13 == null) throw new InvalidOperationException("Parse has not succeeded.");

                return _isEnableTLS13.Value;
            }
            protected set { _isEnableTLS13 = value; }
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            if (length < 10) return new ParseResult(ParseStatus.Incomplete);

            var response = data.ToArray();

            // Ten bytes is the shortest reply, so each start position that leaves room for it is
            // tried.
            for (int i = 0; i <= length - 10; i++)
            {
                if (response[i] == 0x1B
                    && response[i + 1] == 0x1D
                    && response[i + 2] == 0x29
                    && response[i + 3] == 0x4E
                    && response[i + 4] == 0x02
                    && response[i + 5] == 0x00
                    && response[i + 6] == 0x93
                    && response[i + 7] == 0x01)
                {
                    if (response[i + 8] == 0x0A && response[i + 9] == 0x00)
                    {

                        // An empty reply has no 0x01 flag, so TLS 1.3 reads as not enabled.
                        IsEnableTLS13 = false;
                        return new ParseResult(ParseStatus.Success, new Range(i, 10));
                    }
                    else if (i + 11 <= length && response[i + 9] == 0x0A && response[i + 10] == 0x00)
                    {
                        // Only 0x01 means enabled; any other flag value gives false.
                        IsEnableTLS13 = (response[i + 8] == 0x01);
                        return new ParseResult(ParseStatus.Success, new Range(i, 11));
                    }
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
