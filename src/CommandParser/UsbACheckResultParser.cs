/*
 * Checks a USB-A test reply for the UsbA value given to the constructor. RequestCommands builds
 * the request from Type on each read. Parse looks for the eight-byte frame ESC '?' '>' Type NUL
 * result LF NUL and sets Result from its result byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Command = MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class UsbACheckResultParser : CommandParser
    {
        public override IReadOnlyList<byte> RequestCommands
        {
            get
            {
                // The request is built anew on each read from Type.
                return Command.FactoryCommand.CreateCheckUsbA(Type);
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

        public Command.UsbA Type
        {
            get
            {
                return _type;
            }
        }
        private readonly Command.UsbA _type;

        public UsbACheckResultParser(Command.UsbA type)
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
                // Every byte except the result byte at i + 5 must match a fixed value.
                if ((array[i] == (byte)Command.ControlCode.Esc)
                    && (array[i + 1] == (byte)'?')
                    && (array[i + 2] == (byte)'>')
                    && (array[i + 3] == (byte)Type)
                    && (array[i + 4] == 0)
                    && (array[i + 6] == (byte)Command.ControlCode.LF)
                    && (array[i + 7] == 0))
                {
                    // Only '0' gives true; any other result byte gives false.
                    Result = array[i + 5] == (byte)'0';
                    return new ParseResult(ParseStatus.Success, new Range(i, 8));
                }
            }

            // No frame gives Incomplete; Failure is never returned.
            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
