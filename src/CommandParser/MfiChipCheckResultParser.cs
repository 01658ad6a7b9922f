/*
 * Sends the MFi chip check command and looks for its 7-byte response; the byte at offset 4 decides
 * Result. The request list is taken once per instance from the factory command. Result throws
 * until a Parse succeeds.
 */
using System.Linq;
using System.Collections.Generic;


namespace MivaDex.StarCommandManager.CommandParser {
    public class MfiChipCheckResultParser : CommandParser {
        private readonly IReadOnlyList<byte> _RequestCommands = Command.FactoryCommand.CreateCheckMfiChip();
        public override IReadOnlyList<byte> RequestCommands { get { return _RequestCommands; } }

        private bool? _Result;
        public bool Result {
            get {
                if(_Result == null) {
                    throw new System.InvalidOperationException("Parse has not succeeded.");
                }
                return _Result.Value;
            }
            protected set { _Result = value; }
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length) {
            if(length < 7) { return new ParseResult(ParseStatus.Incomplete); }

            byte[] result = data.ToArray();
            // Each start offset up to length - 7 is tried in order, so leading bytes are skipped
            // and the first match is used.
            for(int i = 0; i <= length - 7; i++) {
                if((result[i + 0] == 0x1B) &&
                   (result[i + 1] == 0x3F) &&
                   (result[i + 2] == 0x3C) &&
                   (result[i + 3] == 0x00) &&
                   (result[i + 5] == 0x0A) &&
                   (result[i + 6] == 0x00)) {

                    // Only 0x30 counts as a pass; any other value in that byte sets Result to
                    // false.
                    Result = result[i + 4] == 0x30;

                    return new ParseResult(ParseStatus.Success, new Range(i, 7));
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
