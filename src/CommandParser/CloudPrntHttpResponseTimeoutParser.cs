/*
 * Recognises the device's reply to the HTTP response timeout request and stores the timeout it
 * carries. RetrieveInformationAsync in the base class sends RequestCommands, then calls Parse on
 * the growing receive buffer until it reports Success. Only after that can HttpResponseTimeout be
 * read, since its getter throws while the backing field is still null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class CloudPrntHttpResponseTimeoutParser : CommandParser
    {
        /// <summary>
        /// Built once per instance from the command factory and returned unchanged on each
        /// RequestCommands access.
        /// </summary>
        private readonly IReadOnlyList<byte> _requestCommands = CloudPrntCommand
            .CreateRequestHttpResponseTimeout()
            .ToList();

        public override IReadOnlyList<byte> RequestCommands
        {
            get { return _requestCommands; }
        }

        private int? _httpResponseTimeout = null;
        public int HttpResponseTimeout 
        {
            get
            {
                if (_httpResponseTimeout == null) throw new InvalidOperationException("Parse has not succeeded.");

                return _httpResponseTimeout.Value;
            }
            protected set { _httpResponseTimeout = value; }
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            if (length < 12) return new ParseResult(ParseStatus.Incomplete);

            var response = data.ToArray();

            // A reply is a fixed 12 bytes: an 8-byte header, a two-byte little-endian value and
            // the 0x0A 0x00 terminator. Each start that leaves room for all 12 bytes is tried.
            for (int i = 0; i <= length - 12; i++)
            {
                if (response[i] == 0x1B
                    && response[i + 1] == 0x1D
                    && response[i + 2] == 0x29
                    && response[i + 3] == 0x4E
                    && response[i + 4] == 0x02
                    && response[i + 5] == 0x00
                    && response[i + 6] == 0x99
                    && response[i + 7] == 0x01)
                {
                    // A header whose terminator is not at offsets 10 and 11 is skipped, and the
                    // scan goes on.
                    if (response[i + 10] == 0x0A && response[i + 11] == 0x00)
                    {
                        // Low byte first: 0x2C then 0x01 gives 44 + 1 * 256 = 300.
                        HttpResponseTimeout = response[i + 8] + (response[i + 9] * 256);
                        return new ParseResult(ParseStatus.Success, new Range(i, 12));
                    }
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
