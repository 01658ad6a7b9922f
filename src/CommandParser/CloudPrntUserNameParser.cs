/*
 * Recognises the reply to the user name request and keeps the ASCII text between its 8-byte header
 * and the 0x0A 0x00 terminator. Parse sets UserName before returning Success. The getter throws
 * while the field is still null, and an empty reply yields an empty string as a valid value. Once
 * a header is found, a missing terminator returns Incomplete without checking later headers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class CloudPrntUserNameParser : CommandParser
    {
        private readonly IReadOnlyList<byte> _requestCommands = CloudPrntCommand
            .CreateRequestUserName()
            .ToList();

        public override IReadOnlyList<byte> RequestCommands
        {
            get { return _requestCommands; }
        }

        private string _userName;
        public string UserName
        {
            get
            {
                if (_userName == null) throw new InvalidOperationException("Parse has not succeeded.");

                return _userName;
            }
            protected set { _userName = value; }
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            if (length < 10) return new ParseResult(ParseStatus.Incomplete);

            var response = data.ToArray();

            int index = 0;
            int finishIndex = 0;

            // Ten bytes, the header plus the terminator, is the shortest reply, so that much room
            // must remain after each start.
            for (int i = 0; i <= length - 10; i++)
            {
                if (response[i] == 0x1B
                    && response[i + 1] == 0x1D
                    && response[i + 2] == 0x29
                    && response[i + 3] == 0x4E
                    && response[i + 4] == 0x02
                    && response[i + 5] == 0x00
                    && response[i + 6] == 0x89
                    && response[i + 7] == 0x01)
                {
                    if (response[i + 8] == 0x0A && response[i + 9] == 0x00)
                    {
                        UserName = string.Empty;
                        return new ParseResult(ParseStatus.Success, new Range(i, 10));
                    }
                    else
                    {
                        // Name bytes begin right after the header, and the first 0x0A 0x00 pair
                        // ends them. For a four-byte name at i = 0, the pair sits at 12 and 13, so
                        // j = 13, finishIndex = 11, and bytes 8 to 11 are taken.
                        index = i + 8;

                        for (int j = index; j < length; j++)
                        {
                            if (response[j - 1] == 0x0A && response[j] == 0x00)
                            {
                                // finishIndex is the last name byte, two before j.
                                finishIndex = j - 2;

                                var value = data.Skip(index).Take(finishIndex - index + 1).ToArray();
                                UserName = Encoding.ASCII.GetString(value);
                                // index - 8 equals i. The length is the 8-byte header, the name and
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
