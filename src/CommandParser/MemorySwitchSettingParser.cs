/*
 * Reads the memory switch settings of every bank in one area by handing each bank to its own
 * component parser. RequestCommands joins the component requests in bank order. Parse runs each
 * component over the same reply and collects the values into Results, keyed by bank. A derived
 * class picks the area through Area, which the constructor reads, and Results throws until a Parse
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MivaDex.StarCommandManager.Command;


namespace MivaDex.StarCommandManager.CommandParser {
    public abstract class MemorySwitchSettingParser : CommandParser {
        public override IReadOnlyList<byte> RequestCommands {
            get {
                List<byte> requestCommands = new List<byte>();
                foreach(MemorySwitchComponentSettingParser parser in _Parsers) {
                    requestCommands.AddRange(parser.RequestCommands);
                }
                return requestCommands;
            }
        }

        private IReadOnlyDictionary<MemorySwitchBank, int> _Results;
        public IReadOnlyDictionary<MemorySwitchBank, int> Results {
            get {
                if(_Results == null) {
                    throw new InvalidOperationException("Parse has not succeeded.");
                }
                return _Results;
            }
            private set { _Results = value; }
        }

        protected abstract MemorySwitchArea Area { get; }
        private readonly MemorySwitchComponentSettingParser[] _Parsers;
        private MemorySwitchComponentSettingParser[] Parsers { get { return _Parsers; } }

        /// <summary>
        /// Area is read during the base constructor; the derived class's field initializers have
        /// already run, so its Area is set.
        /// </summary>
        public MemorySwitchSettingParser() {
            List<MemorySwitchComponentSettingParser> parsers = new List<MemorySwitchComponentSettingParser>();
            // One parser is made for each value Enum.GetValues returns for MemorySwitchBank, so
            // the banks requested and expected follow the enum.
            foreach(MemorySwitchBank bank in Enum.GetValues(typeof(MemorySwitchBank))) {
                parsers.Add(new MemorySwitchComponentSettingParser(bank, Area));
            }
            _Parsers = parsers.ToArray();
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length) {
            int start = -1;
            int count = 0;

            Dictionary<MemorySwitchBank, int> results = new Dictionary<MemorySwitchBank, int>();
            foreach(MemorySwitchComponentSettingParser parser in Parsers) {
                ParseResult result = parser.Parse(data, length);
                // If any bank's response is missing, that component's Incomplete result is
                // returned at once and Results is not replaced.
                if(result.State != ParseStatus.Success) { return result; }
                // The range starts at the lowest matched offset, and its length is the sum of the
                // matches. Two banks answered back to back from offset 4 give Range(4, 20).
                if((start == -1) || (result.Range.Start < start)) { start = result.Range.Start; }
                count += result.Range.Count;

                results.Add(parser.Bank, parser.Result);
            }

            Results = results;

            return new ParseResult(ParseStatus.Success, new Range(start, count));
        }
    }
}
