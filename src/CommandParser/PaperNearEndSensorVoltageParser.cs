/*
 * Requests the paper near-end sensor voltage. duty goes to the base constructor, and each read of
 * RequestCommands builds the request from the base's MParameter.
 */
using System.Linq;
using System.Collections.Generic;


namespace MivaDex.StarCommandManager.CommandParser {
    public class PaperNearEndSensorVoltageParser : PaperSensorVoltageParser {
        public override IReadOnlyList<byte> RequestCommands { get { return Command.FactoryCommand.CreateRequestPaperNearEndSensorVoltage( MParameter ).ToList(); } }

        private readonly byte _NParameter = 0x41; // n, A
        protected override byte NParameter { get { return _NParameter; } }

        public PaperNearEndSensorVoltageParser(int duty) : base(duty) {
        }
    }
}
