/*
 * Provides the shared Parse for the paper sensor adjustment commands. Each subclass supplies the
 * request and the NParameter byte that its 8-byte response carries at offset 3. The byte at offset
 * 5 becomes Duty, from 0 to 255, which throws until a Parse succeeds.
 */
using System.Linq;
using System.Collections.Generic;


namespace MivaDex.StarCommandManager.CommandParser {
    public abstract class PaperSensorAdjustmentValueParser : CommandParser {
        protected abstract byte NParameter { get; }

        private int? _Duty;
        public int Duty { 
            get {
                if(_Duty == null) {
                    throw new System.InvalidOperationException("Parse has not succeeded.");
                }
                return _Duty.Value;
            }
            protected set { _Duty = value; }
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length) {
            if(length < 8) { return new ParseResult(ParseStatus.Incomplete); }

            byte[] result = data.ToArray();
            // Offsets are tried from the start, so a response for another sensor, with a different
            // NParameter, is skipped and the scan goes on.
            for(int i = 0; i <= length - 8; i++) {
                if((result[i + 0] == 0x1B) &&
                   (result[i + 1] == 0x3F) &&
                   (result[i + 2] == 0x2C) &&
                   (result[i + 3] == NParameter) &&
                   (result[i + 4] == 0x00) &&
                   (result[i + 6] == 0x0A) &&
                   (result[i + 7] == 0x00)) {

                    Duty = result[i + 5];

                    return new ParseResult(ParseStatus.Success, new Range(i, 8));
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
