/*
 * Recognises the reply to the NTP server request, which holds an on/off flag byte and then the
 * server name as ASCII text up to the 0x0A 0x00 terminator. Parse scans the buffer for the 8-byte
 * header and sets both IsEnableCustomNTPServer and CustomNTPServer before reporting Success. The
 * two getters throw while their fields are null, so they become readable together. If a header is
 * found but its terminator has not yet arrived, Parse returns Incomplete at once without looking
 * for a later header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class CloudPrntNTPServerParser : CommandParser
    {
        private readonly IReadOnlyList<byte> _requestCommands = CloudPrntCommand
            .CreateRequestNtpServer()
            .ToList();

        public override IReadOnlyList<byte> RequestCommands
        {
            get { return _requestCommands; }
        }

        private bool? _isEnableCustomNTPServer;
        public bool IsEnableCustomNTPServer
        {
            get
            {
                if (_isEnableCustomNTPServer == null) throw new InvalidOperationException("Parse has not succeeded.");

                return _isEnableCustomNTPServer.Value;
            }
            protected set { _isEnableCustomNTPServer = value; }
        }

        /// <summary>
        /// An empty string, not null, is a valid parsed value, so the null check tells "not yet
        /// parsed" apart from "no server".
        /// </summary>
        private string _customNTPServer;
        public string CustomNTPServer
        {
            get
            {
                if (_customNTPServer == null) throw new InvalidOperationException("Parse has not succeeded.");

                return _customNTPServer;
            }
            protected set { _customNTPServer = value; }
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            // Ten bytes is the shortest reply: the header and the terminator alone.
            if (length < 10) return new ParseResult(ParseStatus.Incomplete);

            var response = data.ToArray();

            int index = 0;
            int finishIndex = 0;
            for (int i = 0; i <= length - 10; i++)
            {
                if (response[i] == 0x1B && response[i + 1] == 0x1D && response[i + 2] == 0x29 && response[i + 3] == 0x4E && response[i + 4] == 0x02 && response[i + 5] == 0x00 && response[i + 6] == 0x8F && response[i + 7] == 0x01)
                {
                    if (response[i + 8] == 0x0A && response[i + 9] == 0x00)
                    {
                        // A bare header plus terminator has no flag, so it reads as no custom
                        // server, like a flag other than 0x01.
                        IsEnableCustomNTPServer = false;
                        CustomNTPServer = string.Empty;
                        return new ParseResult(ParseStatus.Success, new Range(i, 10));
                    }
                    else
                    {
                        // Text starts after the flag at i + 8. Example: header at i = 0, flag
                        // 0x01, "ab", then the terminator gives index = 9, the pair ends at j =
                        // 12, finishIndex = 10, and two bytes are taken.
                        index = i + 9;

                        // j starts at index, so the first pair checked is at i + 8 and i + 9. The
                        // first 0x0A 0x00 found ends the text, so the text cannot contain that
                        // pair.
                        for (int j = index; j < length; j++)
                        {
                            if (response[j - 1] == 0x0A && response[j] == 0x00)
                            {
                                // Only 0x01 means enabled. Any other flag value gives false and an
                                // empty server name, even when text is present.
                                IsEnableCustomNTPServer = (response[i + 8] == 0x01);

                                finishIndex = j - 2;
                                var value = data.Skip(index).Take(finishIndex - index + 1).ToArray();
                                
                                CustomNTPServer = IsEnableCustomNTPServer ? Encoding.ASCII.GetString(value) : string.Empty;
                                // index - 9 equals i. The length covers the 8-byte header, flag,
                                // text and terminator, so it is 13 in the example above.
                                return new ParseResult(ParseStatus.Success, new Range(index - 9, finishIndex - index + 12));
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
