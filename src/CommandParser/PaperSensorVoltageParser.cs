/*
 * Finds a paper sensor voltage reply in received bytes and turns it into a Voltage value and a
 * Duty byte. Parse looks for ESC '?' ',' followed by the subclass's NParameter byte, a duty byte
 * and a NUL. It then reads ASCII text up to an LF NUL pair and parses that text as a number.
 * Voltage and Duty throw until a Parse call succeeds. Subclasses supply NParameter and may read
 * MParameter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using MivaDex.StarCommandManager.Command;

namespace MivaDex.StarCommandManager.CommandParser
{
    public abstract class PaperSensorVoltageParser : CommandParser
    {
        private readonly int _mParameter;

        /// <summary>
        /// The duty given here is kept only as MParameter; the Duty property is filled from the
        /// reply instead.
        /// </summary>
        public PaperSensorVoltageParser(int duty = 255)
        {
            _mParameter = duty;
        }

        protected abstract byte NParameter { get; }

        public double Voltage
        {
            get
            {
                if (!_voltage.HasValue)
                {
                    throw new InvalidOperationException("Parse has not succeeded.");
                }
                return _voltage.Value;
            }

            protected set
            {
                _voltage = value;
            }
        }
        private double? _voltage;

        public int Duty
        {
            get
            {
                if (!_duty.HasValue)
                {
                    throw new InvalidOperationException("Parse has not succeeded.");
                }
                return _duty.Value;
            }

            private set
            {
                _duty = value;
            }
        }
        private int? _duty;

        protected int MParameter
        {
            get
            {
                return _mParameter;
            }
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length)
        {
            // Eight bytes is the six-byte header plus the LF NUL ending, with no value text.
            if (length < 8)
            {
                return new ParseResult(ParseStatus.Incomplete);
            }
            var array = data.ToArray();
            string resultString = null;
            int resultIndex = 0;
            int lastIndex = 0;
            int i;
            // When NParameter is 'A', the reply header is matched with '@' in its place.
            var n = NParameter;
            if (NParameter == (byte)'A')
            {
                n = (byte)'@';
            }

            for (i = 0; i <= length - 8; i++)
            {
                if ((array[i] == (byte)ControlCode.Esc)
                    && (array[i + 1] == (byte)'?')
                    && (array[i + 2] == (byte)',')
                    && (array[i + 3] == n)
                    && (array[i + 5] == 0/*End of Character*/))
                {
                    resultIndex = i + 6;

                    for (int j = resultIndex; j < length; j++)
                    {
                        // The ending is the first LF followed by NUL, and lastIndex is the final
                        // text byte. For the text "3.25" at i + 6 to i + 9, j is i + 11, lastIndex
                        // is i + 9 and the returned range counts 12.
                        if ((array[j - 1] == (byte)ControlCode.LF) && (array[j] == 0))
                        {
                            lastIndex = j - 2;
                            var rawData = data.Skip(resultIndex).Take(lastIndex - resultIndex + 1).ToArray();
                            resultString = Encoding.ASCII.GetString(rawData);
                            break;
                        }
                    }
                    // A header whose LF NUL ending has not arrived ends the search as Incomplete,
                    // even if a later header is complete.
                    if (resultString == null)
                    {
                        return new ParseResult(ParseStatus.Incomplete);
                    }
                    double resultNumber;
                    // The invariant culture reads the printer's '.' as the decimal point on any
                    // host.
                    if (!double.TryParse(resultString, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out resultNumber))
                    {
                        // Empty or non-numeric text, such as an LF right after the header, gives
                        // Failure and leaves Voltage unset.
                        return new ParseResult(ParseStatus.Failure);
                    }
                    Voltage = resultNumber;
                    Duty = array[i + 4];
                    // The returned range covers the six-byte header, the value text and the LF NUL
                    // ending.
                    return new ParseResult(ParseStatus.Success,
                                           new Range(i, lastIndex - resultIndex + 9));
                }
            }

            return new ParseResult(ParseStatus.Incomplete);
        }
    }
}
