/*
 * Recognises the reply to the password request and keeps the ASCII text between its 8-byte header
 * and the 0x0A 0x00 terminator. Parse sets Password before reporting Success; until then the
 * getter throws because the field is null. An empty reply gives an empty string, which is a valid
 * result. If a header is found without its terminator, Parse returns Incomplete at once, so
 * RetrieveInformationAsync reads more bytes and parses the whole buffer again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class CloudPrntPasswordParser : CommandParser
    {
        private readonly IReadOnlyList<byte> _requestCommands = CloudPrntCommand
            .CreateRequestPassword()
            .ToList();

        public override IReadOnlyList<byte> RequestCommands
        {
            get { return _requestCommands; }
        }

        private string _password;
        public string Password
        {
            get
            {
                if (_password == null) throw new InvalidOperationException("Parse has not succeeded.");

                return _password;
            }
            protected set { _password = value; }
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            if (length < 10) return new ParseResult(ParseStatus.Incomplete);

            var response = data.ToArray();

            int index = 0;
            int finishIndex = 0;
            // Ten bytes is the shortest reply, so each start position that leaves room for ten
            // bytes is tried.
            for (int i = 0; i <= length - 10; i++)
            {
                if (response[i] == 0x1B && response[i + 1] == 0x1D && response[i + 2] == 0x29 && response[i + 3] == 0x4E && response[i + 4] == 0x02 && response[i + 5] == 0x00 && response[i + 6] == 0x8B && response[i + 7] == 0x01)
                {
                    if (response[i + 8] == 0x0A && response[i + 9] == 0x00)
                    {
                        Password = string.Empty;
                        return new ParseResult(ParseStatus.Success, new Range(i, 10));
                    }
                    else
                    {
                        // Text begins right after the header. Because j starts here, the first
                        // pair tested is bytes 7 and 8, and the first 0x0A 0x00 pair after the
                        // header ends the text.
                        index = i + 8;

                        for (int j = index; j < length; j++)
                        {
                            if (response[j - 1] == 0x0A && response[j] == 0x00)
                            {
                                // finishIndex is the last text byte, two before j.
                                finishIndex = j - 2;
                                var value = data.Skip(index).Take(finishIndex - index + 1).ToArray();
                                Password = Encoding.ASCII.GetString(value);
                                // index - 8 equals i. The length is the 8-byte header, the text and
                                // the 2 terminator bytes, so "abc" at i = 0 gives Range(0, 13).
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
