/*
 * Requests the paper gap sensor voltage. duty goes to the base constructor, and each read of
 * RequestCommands builds the request from the base's MParameter.
 */
using System.Linq;
using System.Collections.Generic;


namespace MivaDex.StarCommandManager.CommandParser {
    public class PaperGapSensorVoltageParser : PaperSensorVoltageParser {
        public override IReadOnlyList<byte> RequestCommands { get { return Command.FactoryCommand.CreateRequestPaperGapSensorVoltage( MParameter ).ToList(); } }

        private readonly byte _NParameter = 0x42; // n, B
        protected override byte NParameter { get { return _NParameter; } }

        public PaperGapSensorVoltageParser(int duty) : base(duty) {
        }
    }
}
