/*
 * Reads back a two-byte code for one CrcArea from the device. The area chosen in the constructor
 * feeds two things: the request, which is rebuilt on each RequestCommands access, and the match in
 * Parse. Parse looks for a 6-byte header ending in the area byte, followed by the two code bytes.
 * Value throws until Parse succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class CrcCodeParser : CommandParser
    {
        public override IReadOnlyList<byte> RequestCommands
        {
            get { return CrcCommand.CreateRequestCode(Area).ToList(); }
        }

        private int? _value;

        public int Value
        {
            get
            {
                if (_value == null) throw new InvalidOperationException("Parse has not succeeded.");

                return _value.Value;
            }
            protected set { _value = value; }
        }

        private readonly CrcArea _area;
        public CrcArea Area
        {
            get { return _area; }
        }

        public CrcCodeParser(CrcArea area)
        {
            _area = area;
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            if (length < 8) return new ParseResult(ParseStatus.Incomplete);

            var response = data.ToArray();

            // The reply has no terminator and is always 8 bytes, so the first header match wins.
            for (int i = 0; i <= length - 8; i++)
            {
                if (response[i] == 0x1B && response[i + 1] == 0x1D && response[i + 2] == 0x72 && response[i + 3] == 0x00 && response[i + 4] == 0x00 && response[i + 5] == (byte)Area)
                {
                    // The two bytes arrive high byte first. Reversing them suits BitConverter on a
                    // little-endian host, so 0x12 0x34 gives 0x1234, which is 4660.
                    var valueBytes = data.Skip(i + 6).Take(2).Reverse().ToArray();

                    Value = BitConverter.ToUInt16(valueBytes, 0);

                    return new ParseResult(ParseStatus.Success, new Range(i, 8));
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
