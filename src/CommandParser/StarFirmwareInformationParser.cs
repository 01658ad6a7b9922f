/*
 * Turns the printer's firmware information reply into a model Name and a Version. RequestCommands
 * holds request bytes built once per instance. Parse finds the four bytes ESC '#' '*' ',' and
 * reads ASCII text up to an LF NUL pair. It then splits that text into a name and a version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Command = MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class StarFirmwareInformationParser : FirmwareInformationParser
    {
        private static readonly string NameAndVersionString = "Ver";

        private readonly IReadOnlyList<byte> _commands = Command.FirmwareInformationCommand.Star.CreateRequestInformation().ToList();
        public override IReadOnlyList<byte> RequestCommands
        {
            get
            {
                return _commands;
            }
        }
        
        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            // Six bytes is the four-byte header plus the LF NUL ending.
            if (length < 6)
            {
                return new ParseResult(ParseStatus.Incomplete);
            }
            byte[] array = data.ToArray();

            string informationString = null;
            int resultIndex = 0;
            int resultLastIndex = 0;

            for (int i = 0; i <= length - 6; i++)
            {
                if ((array[i] == (byte)Command.ControlCode.Esc)
                    && (array[i + 1] == 0x23)
                    && (array[i + 2] == 0x2A)
                    && (array[i + 3] == 0x2C))
                {
                    resultIndex = i + 4;

                    for (int j = resultIndex; j < length; j++)
                    {
                        if ((array[j - 1] == (byte)Command.ControlCode.LF) && (array[j] == 0))
                        {
                            resultLastIndex = j - 2;
                            // Take copies the text between the header and the LF; for 5 text bytes
                            // the returned range counts 11.
                            var informationRawData = data.Skip(resultIndex).Take(resultLastIndex - resultIndex + 1).ToArray();
                            informationString = Encoding.ASCII.GetString(informationRawData);
                            break;
                        }
                    }
                }
                // This check sits outside the header test, so the scan stops at the first position
                // after text has been found.
                if (informationString != null)
                {
                    break;
                }
            }

            if (informationString == null)
            {
                return new ParseResult(ParseStatus.Incomplete);
            }

            string name = null;
            string version = null;
            // Text starting with "S7" is named SP700, and its version is everything after those
            // two characters; for "S7ABC" the version is "ABC".
            if (Regex.IsMatch(informationString, "^S7.*"))
            {
                name = "SP700";
                version = informationString.Substring(2);
            }
            else
            {
                // Otherwise the text is split on every "Ver". With exactly one "Ver", "XYZVer1.2"
                // gives the name "XYZ" and the version "1.2", and any spaces around "Ver" are
                // kept. With no "Ver" or more than one, the name and the version are both the
                // whole text.
                var resultArray = informationString.Split(new string[] { NameAndVersionString }, StringSplitOptions.None);
                if (resultArray.Length == 2)
                {
                    name = resultArray[0];
                    version = resultArray[1];
                }
                else
                {
                    name = informationString;
                    version = informationString;
                }
            }

            if (version == null)
            {
                return new ParseResult(ParseStatus.Failure);
            }
            Name = name;
            Version = version;
            // The range covers the four header bytes, the text and the LF NUL ending.
            return new ParseResult(ParseStatus.Success, new Range(resultIndex - 4, resultLastIndex - resultIndex + 7));
        }
    }
}
