/*
 * Shared reply handling for factory state queries. Subclasses name the state with Type, which
 * picks both the request and the byte the reply header must carry. Their SetResult turns the
 * payload into their own result property. Parse passes SetResult the bytes between the 5-byte
 * header and the first 0x0A 0x00 pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public abstract class FactoryStateParser : CommandParser
    {
        public override IReadOnlyList<byte> RequestCommands
        {
            get { return FactoryCommand.CreateRequestFactoryState(Type); }
        }

        public abstract FactoryState Type { get; }

        protected abstract void SetResult(IEnumerable<byte> result);

        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            // Seven bytes is the shortest reply: the header and the terminator with no payload.
            if (length < 7) return new ParseResult(ParseStatus.Incomplete);

            byte[] response = data.ToArray();
            for (int i = 0; i <= length - 7; i++)
            {
                if (response[i] == 0x1B && response[i + 1] == 0x3F && response[i + 2] == 0x41 && response[i + 3] == (byte)Type && response[i + 4] == 0x00)
                {
                    var factoryData = new List<byte>();
                    var isFinished = false;

                    // Stopping at length - 1 keeps j + 1 in range. A header with no terminator yet
                    // is skipped, and later starts are tried.
                    for (int j = i + 5; j < length - 1; j++)
                    {
                        if (response[j] == 0x0A && response[j + 1] == 0x00)
                        {
                            isFinished = true;
                            break;
                        }

                        factoryData.Add(response[j]);
                    }

                    if (isFinished)
                    {
                        SetResult(factoryData);
                        // The length covers header, payload and terminator, so a one-byte payload
                        // gives 8.
                        return new ParseResult(ParseStatus.Success, new Range(i, 7 + factoryData.Count));
                    }
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
