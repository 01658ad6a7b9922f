/*
 * Reads one maintenance counter, chosen by area and counter type, from a reply. RequestCommands
 * builds a request from Area and Type on each read. Parse looks for a 10-byte response whose
 * header echoes the same area and type, and decodes the four bytes after the header as a
 * big-endian integer into Value. Value throws until a Parse succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MivaDex.StarCommandManager.Command;


namespace MivaDex.StarCommandManager.CommandParser {
    public class MaintenanceCounterComponentValueParser : CommandParser {
        /// <summary>
        /// A new list is built on every read, so callers never share one instance.
        /// </summary>
        public override IReadOnlyList<byte> RequestCommands { get { return MaintenanceCounterCommand.CreateRequestValue(Area, Type).ToList(); } }

        private int? _Value;
        public int Value {
            get {
                if(_Value == null) {
                    throw new InvalidOperationException("Parse has not succeeded.");
                }
                return _Value.Value;
            }
            protected set { _Value = value; }
        }

        public MaintenanceCounterArea Area { get { return _Area; } }
        private readonly MaintenanceCounterArea _Area;
        public MaintenanceCounter Type { get { return _Type; } }
        private readonly MaintenanceCounter _Type;

        public MaintenanceCounterComponentValueParser(MaintenanceCounterArea area, MaintenanceCounter type) {
            _Area = area;
            _Type = type;
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length) {
            if(length < 10) { return new ParseResult(ParseStatus.Incomplete); }

            byte[] result = data.ToArray();
            // Start offsets 0 to length - 10 are tried in order; a response for another area or
            // counter type does not match and is passed over.
            for(int i = 0; i <= length - 10; i++) {
                if((result[i + 0] == 0x1B) &&
                   (result[i + 1] == 0x1D) &&
                   (result[i + 2] == 0x4D) &&
                   (result[i + 3] == (byte)Area) &&
                   (result[i + 4] == 0x00) &&
                   (result[i + 5] == (byte)Type)) {

                    // Reversing the four bytes before BitConverter reads them on a little-endian
                    // machine makes the first byte the most significant: 00 00 01 2C gives 300.
                    byte[] buffer = data.Skip(i + 6).Take(4).Reverse().ToArray();
                    Value = BitConverter.ToInt32(buffer, 0);

                    // Only the six header bytes are checked; the range counts all ten bytes read.
                    return new ParseResult(ParseStatus.Success, new Range(i, 10));
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
