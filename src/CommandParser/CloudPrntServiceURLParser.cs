/*
 * Recognises the reply to the service URL request and keeps the ASCII text between the 8-byte
 * header and the 0x0A 0x00 terminator as ServiceUrl. The getter throws until Parse has set a
 * value. A header followed directly by the terminator sets an empty string, which is a valid
 * result. If a header is found without its terminator, Parse returns Incomplete at once, and
 * RetrieveInformationAsync then reads more bytes and parses the whole buffer again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class CloudPrntServiceURLParser : CommandParser
    {
        private readonly IReadOnlyList<byte> _requestCommands = CloudPrntCommand
            .CreateRequestServiceUrl()
            .ToList();

        public override IReadOnlyList<byte> RequestCommands
        {
            get { return _requestCommands; }
        }

        private string _serviceUrl;
        public string ServiceUrl
        {
            get
            {
                if (_serviceUrl == null) throw new InvalidOperationException("Parse has not succeeded.");

                return _serviceUrl;
            }
            protected set { _serviceUrl = value; }
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            if (length < 10) return new ParseResult(ParseStatus.Incomplete);

            var response = data.ToArray();

            int index = 0;
            int finishIndex = 0;

            // Ten bytes, the header plus the terminator, is the shortest reply, so each start
            // position that leaves that much room is tried.
            for (int i = 0; i <= length - 10; i++)
            {
                if (response[i] == 0x1B
                    && response[i + 1] == 0x1D
                    && response[i + 2] == 0x29
                    && response[i + 3] == 0x4E
                    && response[i + 4] == 0x02
                    && response[i + 5] == 0x00
                    && response[i + 6] == 0x85
                    && response[i + 7] == 0x01)
                {
                    if (response[i + 8] == 0x0A && response[i + 9] == 0x00)
                    {
                        ServiceUrl = string.Empty;
                        return new ParseResult(ParseStatus.Success, new Range(i, 10));
                    }
                    else
                    {
                        // Text starts right after the header, and the first 0x0A 0x00 pair ends
                        // it, so the text cannot contain that pair. For "http" at i = 0, the pair
                        // is at 12 and 13, finishIndex is 11, and four bytes are taken.
                        index = i + 8;
                        for (int j = index; j < length; j++)
                        {
                            if (response[j - 1] == 0x0A && response[j] == 0x00)
                            {
                                // finishIndex is the last text byte, two before j.
                                finishIndex = j - 2;

                                var serviceUrl = data.Skip(index).Take(finishIndex - index + 1).ToArray();
                                ServiceUrl = Encoding.ASCII.GetString(serviceUrl);

                                // The range starts at i and covers the 8-byte header, the text and
                                // the 2 terminator bytes.
                                return new ParseResult(ParseStatus.Success, new Range(index - 8, finishIndex - index + 11));
                            }
                        }
                        return new ParseResult(ParseStatus.Incomplete);
                    }
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
