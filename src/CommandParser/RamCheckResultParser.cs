/*
 * Checks a RAM test reply for the RAM value given to the constructor. RequestCommands builds the
 * request from Type on each read. Parse looks for the eight-byte frame ESC '?' 'E' Type NUL result
 * LF NUL and sets Result from its result byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Command = MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class RamCheckResultParser : CommandParser
    {
        public override IReadOnlyList<byte> RequestCommands
        {
            get
            {
                // The request is built anew on each read rather than cached.
                return Command.FactoryCommand.CreateCheckRam(Type);
            }
        }

        public bool Result
        {
            get
            {
                if (!_result.HasValue)
                {
                    throw new InvalidOperationException("Parse has not succeeded.");
                }
                return _result.Value;
            }

            protected set
            {
                _result = value;
            }
        }
        private bool? _result;

        public Command.RAM Type
        {
            get
            {
                return _type;
            }
        }
        private readonly Command.RAM _type;

        public RamCheckResultParser(Command.RAM type)
        {
            _type = type;
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            // Eight bytes is one complete frame.
            if (length < 8)
            {
                return new ParseResult(ParseStatus.Incomplete);
            }
            var array = data.ToArray();

            for (int i = 0; i <= length - 8; i++)
            {
                // Byte i + 5 is the only one not checked against a fixed value.
                if ((array[i] == (byte)Command.ControlCode.Esc)
                    && (array[i + 1] == (byte)'?')
                    && (array[i + 2] == (byte)'E')
                    && (array[i + 3] == (byte)Type)
                    && (array[i + 4] == 0)
                    && (array[i + 6] == (byte)Command.ControlCode.LF)
                    && (array[i + 7] == 0))
                {
                    // Only '0' counts as passed; any other result byte sets Result to false.
                    Result = array[i + 5] == (byte)'0';
                    return new ParseResult(ParseStatus.Success, new Range(i, 8));
                }
            }

            // No matching frame gives Incomplete; this parser never reports Failure.
            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
