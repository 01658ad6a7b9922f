/*
 * Requests the paper end sensor voltage. duty goes to the base constructor, and each read of
 * RequestCommands builds the request from the base's MParameter.
 */
using System.Linq;
using System.Collections.Generic;


namespace MivaDex.StarCommandManager.CommandParser {
    public class PaperEndSensorVoltageParser : PaperSensorVoltageParser {
        public override IReadOnlyList<byte> RequestCommands { get { return Command.FactoryCommand.CreateRequestPaperEndSensorVoltage( MParameter ).ToList(); } }

        private readonly byte _NParameter = 0x40; // n, @
        protected override byte NParameter { get { return _NParameter; } }

        public PaperEndSensorVoltageParser( int duty ) : base( duty ) {
        }
    }
}
