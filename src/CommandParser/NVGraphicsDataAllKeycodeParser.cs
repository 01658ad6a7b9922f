/*
 * Requests the list of NV graphics key codes and parses the variable-length reply. Parse finds the
 * 7-byte header, skips two more bytes, and reads up to the first LF NUL pair. It splits the bytes
 * in between into two-character codes for KeyCodeList. KeyCodeList throws until a Parse succeeds,
 * and a reply with no codes gives an empty list.
 */
using MivaDex.StarCommandManager.Command;
using System;
using System.Linq;
using System.Collections.Generic;


namespace MivaDex.StarCommandManager.CommandParser {
    public class NVGraphicsDataAllKeycodeParser : CommandParser {
        private readonly IReadOnlyList<byte> _RequestCommands = NVGraphicsDataCommands.CreateRequestAllKeyCode().ToList();
        public override IReadOnlyList<byte> RequestCommands { get { return _RequestCommands; } }

        private List<string> _KeyCodeList;
        public List<string> KeyCodeList { 
            get {
                if( _KeyCodeList == null ) {
                    throw new InvalidOperationException( "Parse has not succeeded." );
                }
                return _KeyCodeList;
            }
            protected set { _KeyCodeList = value; }
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length) {
            // ESC GS ) L 03 00 32 ... <key codes><LF+NUL>
            if(length < 11) { return new ParseResult(ParseStatus.Incomplete); }

            byte[] result = data.ToArray();
            byte[] keyCodeData = null;
            int start = 0;
            int end = 0;

            for(int i = 0; i <= length - 11; i++) {
                if((result[i + 0] == 0x1B) && // ESC
                   (result[i + 1] == 0x1D) && // GS
                   (result[i + 2] == 0x29) && // )
                   (result[i + 3] == 0x4C) && // L
                   (result[i + 4] == 0x03) && // 03
                   (result[i + 5] == 0x00) && // 00
                   (result[i + 6] == 0x32)) { // 32

                    // The codes begin at offset 9, two bytes after the header; those two bytes are
                    // not checked.
                    start = i + 9;

                    // Each j tests the pair at j - 1 and j. The earliest end is LF at offset 8 and
                    // NUL at offset 9, which yields no codes.
                    for(int j = start; j < length; j++) {
                        if((result[j - 1] == 0x0A) && // LF
                           (result[j + 0] == 0x00)) { // NUL

                            end = j - 1;
                            // end is the LF offset, so the copy stops before it. Codes "A1" and
                            // "B2" at offsets 9 to 12, with LF at 13, give end 13, four bytes, and
                            // a range of 15 bytes from the header.
                            keyCodeData = data.Skip(start).Take(end - start).ToArray();
                        }
                        if( keyCodeData != null ) { break; }
                    }
                }
                if( keyCodeData != null ) { break; }
            }

            // If no header has a terminator yet, the reply is Incomplete and KeyCodeList keeps its
            // earlier value.
            if(keyCodeData == null) { return new ParseResult(ParseStatus.Incomplete); }

            // return result
            KeyCodeList = new List<string>();
            for( int i = 0; i < keyCodeData.Length; i += 2 ) {
                // 2 bytes
                string keyCode = new string( new char[] { (char)keyCodeData[i], (char)keyCodeData[i + 1] } );
                KeyCodeList.Add( keyCode );
            }

            // The range begins at the header, nine bytes before the first code byte, and ends at
            // the NUL.
            return new ParseResult( ParseStatus.Success, new Range( start - 9, end - start + 11 ) );
        }
    }
}
