/*
 * Reads one memory switch setting, selected by bank and area, from a reply. RequestCommands builds
 * a new request from Bank and Area on each read. Parse finds a 10-byte response that echoes both,
 * then reads the four characters at offsets 4 to 7 as hexadecimal into Result. Result throws until
 * a Parse succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using MivaDex.StarCommandManager.Command;


namespace MivaDex.StarCommandManager.CommandParser {
    public class MemorySwitchComponentSettingParser : CommandParser {
        public override IReadOnlyList<byte> RequestCommands { get { return MemorySwitchCommand.CreateRequestSetting(Bank, Area).ToList(); } }

        private int? _Result;
        public int Result {
            get {
                if(_Result == null) {
                    throw new InvalidOperationException("Parse has not succeeded.");
                }
                return _Result.Value;
            }
            protected set { _Result = value; }
        }

        public MemorySwitchBank Bank { get { return _Bank; } }
        private readonly MemorySwitchBank _Bank;
        public MemorySwitchArea Area { get { return _Area; } }
        private readonly MemorySwitchArea _Area;

        public MemorySwitchComponentSettingParser(MemorySwitchBank bank, MemorySwitchArea area) {
            _Bank = bank;
            _Area = area;
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length) {
            // A reply under 10 bytes is reported as Incomplete so the caller can read more.
            if(length < 10) { return new ParseResult(ParseStatus.Incomplete); }

            byte[] result = data.ToArray();
            for(int i = 0; i <= length - 10; i++) {
                if((result[i + 0] == 0x1B) &&
                   (result[i + 1] == 0x23) &&
                   (result[i + 2] == (byte)Bank) &&
                   (result[i + 3] == (byte)Area) &&
                   (result[i + 8] == 0x0A) &&
                   (result[i + 9] == 0x00)) {

                    // The four bytes are read as ASCII hex digits, so "00A1" becomes 161. A byte
                    // that is not a hex digit makes int.Parse throw FormatException, and Result
                    // stays as it was.
                    byte[] buffer = data.Skip(i + 4).Take(4).ToArray();
                    string value = Encoding.ASCII.GetString(buffer);
                    Result = int.Parse(value, System.Globalization.NumberStyles.HexNumber);

                    return new ParseResult(ParseStatus.Success, new Range(i, 10));
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
