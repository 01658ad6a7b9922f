/*
 * Reads the JSON setting of one configuration area from the printer's reply. Parse finds ESC GS
 * ')' with the area byte and '1' at offset 8. It reads a four-byte length from offsets 4 to 7 and
 * decodes the JSON that follows as ASCII. JsonContent stays null until a Parse succeeds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Command = MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class StarConfigurationFormatRequestParser : CommandParser
    {
        public override IReadOnlyList<byte> RequestCommands
        {
            get
            {
                return Command.StarConfigurationFormatCommand.CreateRequestSetting(Area);
            }
        }

        public string JsonContent
        {
            get
            {
                return _jsonContent;
            }
            private set
            {
                _jsonContent = value;
            }
        }
        private string _jsonContent;

        public Command.StarConfigurationFormatArea Area
        {
            get
            {
                return _area;
            }
        }
        private readonly Command.StarConfigurationFormatArea _area;

        private int Length
        {
            get
            {
                return _length;
            }
            set
            {
                _length = value;
            }
        }
        private int _length;

        public StarConfigurationFormatRequestParser(Command.StarConfigurationFormatArea area)
        {
            _area = area;
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            if (length < 9)
            {
                return new ParseResult(ParseStatus.Incomplete);
            }
            var array = data.ToArray();
            
            for (int i = 0; i <= length - 9; i++)
            {
                if ((array[i] == 0x1b)
                    && (array[i + 1] == 0x1d)
                    && (array[i + 2] == 0x29)
                    && (array[i + 3] == (byte)Area)
                    && (array[i + 8] == 0x31))
                {
                    // The length is little-endian: the bytes 0x05 0x01 0x00 0x00 give 5 + 256 =
                    // 261.
                    int d0 = array[i + 4];
                    int d1 = array[i + 5] * 0x100;
                    int d2 = array[i + 6] * 0x10000;
                    int d3 = array[i + 7] * 0x1000000;
                    this.Length = d0 + d1 + d2 + d3;
                    // The length counts the '1' byte plus the JSON, so a length of 261 means 260
                    // JSON bytes ending at i + 268 and needs an array of at least i + 269 bytes.
                    if (array.Length < i + this.Length + 8)
                    {
                        return new ParseResult(ParseStatus.Incomplete);
                    }
                    // The JSON starts right after the '1' byte, at i + 9.
                    var jsonRawData = data.Skip(i + 9).Take(this.Length - 1).ToArray();
                    JsonContent = Encoding.ASCII.GetString(jsonRawData);
                    // The range count is the eight header bytes plus the length, so a length of
                    // 261 gives 269.
                    return new ParseResult(ParseStatus.Success, new Range(i, this.Length + 8));
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
