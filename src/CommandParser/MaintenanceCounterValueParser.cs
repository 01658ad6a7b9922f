/*
 * Reads every maintenance counter of one area at once by handing each counter type to its own
 * component parser. RequestCommands joins the component requests in parser order. Parse runs each
 * component over the same reply and gathers their values into Results, keyed by counter type. A
 * derived class chooses the area through Area, and Results throws until a Parse succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MivaDex.StarCommandManager.Command;


namespace MivaDex.StarCommandManager.CommandParser {
    public abstract class MaintenanceCounterValueParser : CommandParser {
        public override IReadOnlyList<byte> RequestCommands {
            get {
                List<byte> requestCommands = new List<byte>();
                foreach(MaintenanceCounterComponentValueParser parser in _Parsers) {
                    requestCommands.AddRange(parser.RequestCommands);
                }
                return requestCommands;
            }
        }

        private IReadOnlyDictionary<MaintenanceCounter, int> _Results;
        public IReadOnlyDictionary<MaintenanceCounter, int> Results {
            get {
                if(_Results == null) {
                    throw new InvalidOperationException("Parse has not succeeded.");
                }
                return _Results;
            }
            private set { _Results = value; }
        }

        protected abstract MaintenanceCounterArea Area { get; }
        private readonly MaintenanceCounterComponentValueParser[] _Parsers;
        private MaintenanceCounterComponentValueParser[] Parsers { get { return _Parsers; } }

        /// <summary>
        /// Area is read here, inside the base constructor; the derived class's field initializers
        /// have already run, so its Area is set.
        /// </summary>
        public MaintenanceCounterValueParser() {
            List<MaintenanceCounterComponentValueParser> parsers = new List<MaintenanceCounterComponentValueParser>();
            // One parser is made for each value Enum.GetValues returns, so adding a counter to the
            // enum adds a request and an expected response.
            foreach(MaintenanceCounter counter in Enum.GetValues(typeof(MaintenanceCounter))) {
                parsers.Add(new MaintenanceCounterComponentValueParser(Area, counter));
            }
            _Parsers = parsers.ToArray();
        }

        public override ParseResult Parse(IEnumerable<byte> data, int length) {
            int start = -1;
            int count = 0;

            Dictionary<MaintenanceCounter, int> results = new Dictionary<MaintenanceCounter, int>();
            foreach(MaintenanceCounterComponentValueParser parser in Parsers) {
                ParseResult result = parser.Parse(data, length);
                // The first component that does not succeed decides the outcome: its result is
                // returned as it is, and Results keeps its earlier value.
                if(result.State != ParseStatus.Success) { return result; }
                // start ends as the lowest matched offset and count as the sum of all matched
                // lengths. With three counters answered back to back from offset 0, this gives
                // Range(0, 30).
                if((start == -1) || (result.Range.Start < start)) { start = result.Range.Start; }
                count += result.Range.Count;

                results.Add(parser.Type, parser.Value);
            }

            Results = results;

            return new ParseResult(ParseStatus.Success, new Range(start, count));
        }
    }
}
