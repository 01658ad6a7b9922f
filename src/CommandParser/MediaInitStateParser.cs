/*
 * Requests the media initialization state and finds its 10-byte response in the reply. Nine fixed
 * bytes, including P and N at offsets 4 and 5, surround one state byte at offset 7. The request is
 * built once per instance. State throws until a Parse succeeds, and each later success replaces
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MivaDex.StarCommandManager.Command;


namespace MivaDex.StarCommandManager.CommandParser {
    public class MediaInitStateParser : CommandParser {
        private readonly IReadOnlyList<byte> _RequestCommands = MediaInitStateCommand.CreateRequestMediaInitState().ToList();
        public override IReadOnlyList<byte> RequestCommands { get { return _RequestCommands; } }

        private MediaInitState? _State;
        public MediaInitState State {
            get {
                if(_State == null) {
                    throw new InvalidOperationException("Parse has not succeeded.");
                }
                return _State.Value;
            }
            protected set { _State = value; }
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length) {
            byte P = 0x01;
            byte N = 0x00;

            // Fewer than 10 bytes cannot hold the response, so Incomplete asks for more data.
            if(length < 10) { return new ParseResult(ParseStatus.Incomplete); }

            byte[] result = data.ToArray();
            for(int i = 0; i <= length - 10; i++) {
                if((result[i + 0] == 0x1B) &&
                   (result[i + 1] == 0x1D) &&
                   (result[i + 2] == 0x29) &&
                   (result[i + 3] == 0x69) &&
                   (result[i + 4] == P) &&
                   (result[i + 5] == N) &&
                   (result[i + 6] == 0x31) &&
                   (result[i + 8] == 0x0A) &&
                   (result[i + 9] == 0x00)) {

                    // Enum.ToObject stores the byte even when it is not a defined MediaInitState
                    // value.
                    State = (MediaInitState)Enum.ToObject(typeof(MediaInitState), result[i + 7]);

                    return new ParseResult(ParseStatus.Success, new Range(i, 10));
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
