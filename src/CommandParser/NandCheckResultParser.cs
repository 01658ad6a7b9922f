/*
 * Runs a NAND check of the type given at construction and matches its 8-byte response, which
 * echoes that type at offset 3. Result is true only when the byte at offset 5 is 0x30, and it
 * throws until a Parse succeeds. RequestCommands asks the factory command for a request each time
 * it is read.
 */
using System.Linq;
using System.Collections.Generic;


namespace MivaDex.StarCommandManager.CommandParser {
    public class NandCheckResultParser : CommandParser {
        public override IReadOnlyList<byte> RequestCommands { get { return Command.FactoryCommand.CreateCheckNand(Type); } }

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

        public Command.NAND Type { get { return _Type; } }
        private readonly Command.NAND _Type;

        public NandCheckResultParser(Command.NAND type) {
            _Type = type;
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length) {
            if(length < 8) { return new ParseResult(ParseStatus.Incomplete); }

            byte[] result = data.ToArray();
            // Start offsets 0 to length - 8 are tried in order, and the first match is taken; a
            // response for another NAND type is passed over.
            for(int i = 0; i <= length - 8; i++) {
                if((result[i + 0] == 0x1B) &&
                   (result[i + 1] == 0x3F) &&
                   (result[i + 2] == 0x46) &&
                   (result[i + 3] == (byte)Type) &&
                   (result[i + 4] == 0x00) &&
                   (result[i + 6] == 0x0A) &&
                   (result[i + 7] == 0x00)) {

                    Result = result[i + 5] == 0x30;

                    return new ParseResult(ParseStatus.Success, new Range(i, 8));
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
