/*
 * Carries a parser's status together with the Range of response bytes it matched; both are fixed
 * at construction.
 */
using System;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class ParseResult
    {
        public ParseStatus State
        {
            get
            {
                return _state;
            }
        }
        private readonly ParseStatus _state;

        public Range Range
        {
            get
            {
                return _range;
            }
        }
        private readonly Range _range;

        public ParseResult(ParseStatus state, Range range)
        {
            _state = state;
            _range = range;
        }

        /// <summary>
        /// Status-only results carry Range(0, 0), which does not point at any matched bytes.
        /// </summary>
        public ParseResult(ParseStatus state)
            : this(state, new Range(0, 0))
        {
        }
    }
}
