/*
 * Requests the LED state and scans the reply bytes for one fixed 8-byte response, whose byte at
 * offset 5 becomes State. The request bytes are built once per instance and reused by every read
 * of RequestCommands. State throws until a Parse call succeeds, and each later successful Parse
 * overwrites it.
 */
using System.Linq;
using System.Collections.Generic;


namespace MivaDex.StarCommandManager.CommandParser {
    public class LedStateParser : CommandParser {
        private readonly IReadOnlyList<byte> _RequestCommands = Command.LedCommand.CreateRequestState().ToList();
        public override IReadOnlyList<byte> RequestCommands { get { return _RequestCommands; } }

        private LedState? _State;
        public LedState State {
            get {
                if(_State == null) {
                    throw new System.InvalidOperationException("Parse has not succeeded.");
                }
                return _State.Value;
            }
            protected set { _State = value; }
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length) {
            // A reply shorter than 8 bytes cannot hold a whole response, so the caller is told to
            // wait for more data.
            if(length < 8) { return new ParseResult(ParseStatus.Incomplete); }

            byte[] result = data.ToArray();
            // Every start offset from 0 to length - 8 is tried in order, so bytes before the
            // response are skipped and the first match wins.
            for(int i = 0; i <= length - 8; i++) {
                if((result[i + 0] == 0x1B) &&
                   (result[i + 1] == 0x3F) &&
                   (result[i + 2] == 0x3F) &&
                   (result[i + 3] == 0x32) &&
                   (result[i + 4] == 0x00) &&
                   (result[i + 6] == 0x0A) &&
                   (result[i + 7] == 0x00)) {

                    // Enum.ToObject does not check that the byte is a defined LedState, so an
                    // unknown value is stored as it is.
                    State = (LedState)System.Enum.ToObject(typeof(LedState), result[i + 5]);

                    return new ParseResult(ParseStatus.Success, new Range(i, 8));
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
