/*
 * Sends a JSON setting for one configuration area and reads the printer's reply to it.
 * RequestCommands builds the apply command from Area and JsonContent on each read. Parse looks for
 * ESC GS ')' followed by the area byte, with '0' at offset 8, and then judges the status byte
 * after it.
 */
using System.Collections.Generic;
using System.Linq;
using Command = MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class StarConfigurationFormatApplyParser : CommandParser
    {
        public override IReadOnlyList<byte> RequestCommands
        {
            get
            {
                return Command.StarConfigurationFormatCommand.CreateApplySetting(Area, JsonContent);
            }
        }

        public Command.StarConfigurationFormatArea Area
        {
            get
            {
                return _area;
            }
        }
        private readonly Command.StarConfigurationFormatArea _area;

        public byte[] JsonContent
        {
            get
            {
                return _jsonContent;
            }
        }
        private readonly byte[] _jsonContent;

        public StarConfigurationFormatApplyParser(Command.StarConfigurationFormatArea area, byte[] jsonContent)
        {
            _area = area;
            // The array is stored by reference, so changing it later changes the command built
            // from it.
            _jsonContent = jsonContent;
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            if (length < 11)
            {
                return new ParseResult(ParseStatus.Incomplete);
            }
            var array = data.ToArray();
            
            for (int i = 0; i <= length - 11; i++)
            {
                if ((array[i] == 0x1b)
                    && (array[i + 1] == 0x1d)
                    && (array[i + 2] == 0x29)
                    && (array[i + 3] == (byte)Area)
                    && (array[i + 8] == 0x30))
                {
                    // A status byte of 0 gives Success and any other byte gives Failure. Both
                    // results use the status-only constructor, so their Range is (0, 0) rather
                    // than the frame's position.
                    if (array[i + 9] == 0)
                    {
                        return new ParseResult(ParseStatus.Success);
                    }
                    else
                    {
                        return new ParseResult(ParseStatus.Failure);
                    }
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
