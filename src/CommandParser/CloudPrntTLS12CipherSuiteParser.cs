/*
 * Recognises the reply to the TLS 1.2 cipher suite encryption level request. The reply carries at
 * most one level byte between its 8-byte header and the 0x0A 0x00 terminator.
 * TLS12CipherSuiteLevel throws until a reply that carries the level byte has been parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class CloudPrntTLS12CipherSuiteParser : CommandParser
    {
        private readonly IReadOnlyList<byte> _requestCommands = CloudPrntCommand
            .CreateRequestTLS12CipherSuitesEncryptionLevel()
            .ToList();

        public override IReadOnlyList<byte> RequestCommands
        {
            get { return _requestCommands; }
        }

        private int? _tls12CipherSuiteLevel = null;
        public int TLS12CipherSuiteLevel 
        {
            get
            {
                if (_tls12CipherSuiteLevel == null) throw new InvalidOperationException("Parse has not succeeded.");

                return _tls12CipherSuiteLevel.Value;
            }
            protected set { _tls12CipherSuiteLevel = value; }
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            if (length < 10) return new ParseResult(ParseStatus.Incomplete);

            var response = data.ToArray();

            for (int i = 0; i <= length - 10; i++)
            {
                if (response[i] == 0x1B
                    && response[i + 1] == 0x1D
                    && response[i + 2] == 0x29
                    && response[i + 3] == 0x4E
                    && response[i + 4] == 0x02
                    && response[i + 5] == 0x00
                    && response[i + 6] == 0x91
                    && response[i + 7] == 0x01)
                {
                    // A header followed straight by the terminator is a complete 10-byte reply
                    // with no level byte, so the property keeps whatever state it had.
                    if (response[i + 8] == 0x0A && response[i + 9] == 0x00)
                    {

                        return new ParseResult(ParseStatus.Success, new Range(i, 10));
                    }else if(i + 11 <= length && response[i + 9] == 0x0A && response[i + 10] == 0x00)
                    {
                        // The single byte is stored as it is, so the level ranges from 0 to 255.
                        TLS12CipherSuiteLevel = response[i + 8];
                        return new ParseResult(ParseStatus.Success, new Range(i, 11));
                    }
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
