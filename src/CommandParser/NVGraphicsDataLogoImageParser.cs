/*
 * Requests one NV graphics logo, chosen by a two-character key code, and turns the reply into a
 * black-and-white Bitmap. Parse finds the header that echoes the key code. If LF NUL follows the
 * header, there is no logo, and Parse succeeds without setting anything. Otherwise the width and
 * height in the header give the total length, and the 1-bit rows that follow are drawn pixel by
 * pixel. KeyCode must be set before RequestCommands or Parse is used.
 */
using MivaDex.StarCommandManager.Command;
using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;


namespace MivaDex.StarCommandManager.CommandParser {
    public class NVGraphicsDataLogoImageParser : CommandParser {
        public override IReadOnlyList<byte> RequestCommands { get { return NVGraphicsDataCommands.CreateRequestLogoImage( KeyCode ).ToList(); } }

        /// <summary>
        /// Total byte length of the last logo response sized by Parse, with header and LF NUL
        /// included.
        /// </summary>
        private int dataLength;

        private string _KeyCode;
        public string KeyCode { 
            protected get { return _KeyCode; } 
            set {
                if( string.IsNullOrEmpty( value ) ) {
                    throw new InvalidOperationException( "Need to input Keycode." );
                }
                _KeyCode = value;
            } 
        }

        private Bitmap _Bitmap;
        public Bitmap Bitmap { 
            get {
                if( _Bitmap == null ) {
                    throw new InvalidOperationException( "Parse has not succeeded." );
                }
                return _Bitmap; 
            }
            protected set { _Bitmap = value; }
        }

        private byte[] _CommandResponseData;
        public byte[] CommandResponseData {
            get {
                if( _CommandResponseData == null ) {
                    throw new InvalidOperationException( "Parse has not succeeded." );
                }
                return _CommandResponseData; 
            }
            protected set { _CommandResponseData = value; }
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length) {

            // ESC GS ) L <Data Length> 00 33 K1 K2 ... XL XH YL YH ... <bitmap><LF+NUL>
            if(length < 11) { return new ParseResult(ParseStatus.Incomplete); }

            byte[] result = data.ToArray();
            byte[] logoData = null;
            int start = 0;
            int end = 0;

            // Only the first two characters are used, each cast to one byte, so KeyCode needs at
            // least two.
            char[] keyCodeArray = KeyCode.ToCharArray();
            byte K1 = (byte)keyCodeArray[0];
            byte K2 = (byte)keyCodeArray[1];
            int width = 0;
            int height = 0;

            // response without logo
            // ESC GS ) L 03 00 33 K1 K2
            // LF NUL
            for(int i = 0; i <= length - 11; i++) {
                if((result[i + 0] == 0x1B) &&
                   (result[i + 1] == 0x1D) &&
                   (result[i + 2] == 0x29) &&
                   (result[i + 3] == 0x4C) &&
                   (result[i + 4] == 0x03) &&
                   (result[i + 5] == 0x00) &&
                   (result[i + 6] == 0x33) &&
                   (result[i + 7] == K1) &&
                   (result[i + 8] == K2)) {

                    if(( result[ i + 9 ] == 0x0A) && //LF
                       ( result[ i + 10 ] == 0x00)) { //NUL
                       start = i + 9;
                       end = i + 10;

                       // Bitmap and CommandResponseData are left untouched here, so after a
                       // no-logo reply their getters still throw unless an earlier Parse set them.
                       // The range is the 11 bytes from the header to the NUL.
                       return new ParseResult( ParseStatus.Success, new Range( start - 9, end - start + 10 ) );
                    }

                    int fixedLengthForParsing = 15; // header before logo data
                    int fixedLengthAfterData = 2; // LF + NUL
                    // A header found with too few bytes after it ends the scan with Incomplete;
                    // later offsets are not tried.
                    if(length < i + fixedLengthForParsing) { break; }

                    // Width and height are little-endian 16-bit values: 0A 00 gives a width of 10.
                    width = result[ i + 10 ] + result[ i +11 ] * 256;
                    height = result[ i + 12 ] + result[ i + 13 ] * 256;
                    // Each row is padded to whole bytes. Width 10 and height 2 give 2 * 2 = 4
                    // bitmap bytes, and a total of 4 + 15 + 2 = 21.
                    this.dataLength = ( width + 7 ) / 8 * height + fixedLengthForParsing + fixedLengthAfterData;
                    if(length < i + this.dataLength) { break; }

                    start = i + fixedLengthForParsing; // logo (1-bit) data begins here
                    end = i + this.dataLength - 1; // NUL

                    if((result[end - 1] == 0x0A) && // LF
                       (result[end] == 0x00)) { // NUL

                        // end is the NUL, so the copy stops before it and keeps the LF. With the
                        // sizes above, that is five bytes, from offset 15 to 19.
                        logoData = data.Skip(start).Take(end - start).ToArray();
                        break;
                    }
                    if(logoData != null) { break; }
                }
            }

            if(logoData == null) { return new ParseResult(ParseStatus.Incomplete); }

            // The image width is rounded up to a multiple of 8, so padding bits become pixels too:
            // width 10 becomes 16.
            width = ( width % 8 == 0 ) ? width : width + ( 8 - ( width % 8 ) );
            Bitmap logoImage = new Bitmap( width, height );
            
            for(int j = 0; j < height; j++) {
                for(int i = 0; i < width; i++) {
                    // Rows are width / 8 bytes apart, and each byte holds eight pixels, most
                    // significant bit first. A set bit is drawn black and a clear bit white.
                    int logoDataIndex = j * width / 8 + i/ 8;
                    bool logoDataBitIsOne = ( logoData[ logoDataIndex ] & ( 0x01 << ( 7 - i % 8 ) ) ) != 0;
                    Color logoDataBitToColor = Color.White;
                    if(logoDataBitIsOne) { logoDataBitToColor = Color.Black; }
                    logoImage.SetPixel(i, j, logoDataBitToColor);
                }
            }

            CommandResponseData = logoData;
            Bitmap = logoImage;

            // The range runs from the header, 15 bytes before the logo data, to the NUL.
            return new ParseResult(ParseStatus.Success, new Range(start - 15, end - start + 16));
        }
    }
}
