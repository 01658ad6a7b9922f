/*
 * Recognises the 11-byte reply to the service enabled request: an 8-byte header, one flag byte,
 * then the 0x0A 0x00 terminator. IsEnableService is set only on Success, and its getter throws
 * until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class CloudPrntServiceIsEnabledParser : CommandParser
    {
        private readonly IReadOnlyList<byte> _requestCommands = CloudPrntCommand
            .CreateRequestServiceIsEnabled()
            .ToList();

        public override IReadOnlyList<byte> RequestCommands
        {
            get { return _requestCommands; }
        }

        private bool? _isEnableService;
        public bool IsEnableService
        {
            get
            {
                if (_isEnableService == null) throw new InvalidOperationException("Parse has not succeeded.");

                return _isEnableService.Value;
            }
            protected set { _isEnableService = value; }
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            if (length < 11) return new ParseResult(ParseStatus.Incomplete);

            var response = data.ToArray();
            // The terminator position is part of the match. A header followed by anything other
            // than exactly one byte and the terminator is skipped, and the scan goes on.
            for (int i = 0; i <= length - 11; i++)
            {
                if (response[i] == 0x1B
                    && response[i + 1] == 0x1D
                    && response[i + 2] == 0x29
                    && response[i + 3] == 0x4E
                    && response[i + 4] == 0x02
                    && response[i + 5] == 0x00
                    && response[i + 6] == 0x83
                    && response[i + 7] == 0x01
                    && response[i + 9] == 0x0A
                    && response[i + 10] == 0x00)
                {
                    // Only 0x01 reads as enabled; every other flag value, 0x00 included, gives
                    // false.
                    IsEnableService = (response[i + 8] == 0x01);
                    return new ParseResult(ParseStatus.Success, new Range(i, 11));
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
