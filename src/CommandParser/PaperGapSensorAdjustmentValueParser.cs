/*
 * Sends the paper gap sensor adjustment command, built once per instance. The base Parse matches
 * NParameter at offset 3 of the reply and reads Duty.
 */
using System.Linq;
using System.Collections.Generic;


namespace MivaDex.StarCommandManager.CommandParser {
    public class PaperGapSensorAdjustmentValueParser : PaperSensorAdjustmentValueParser {
        private readonly IReadOnlyList<byte> _RequestCommands = Command.FactoryCommand.CreateAdjustPaperGapSensor().ToList();
        public override IReadOnlyList<byte> RequestCommands { get { return _RequestCommands; } }

        private readonly byte _NParameter = 0x32; // n, 2
        protected override byte NParameter { get { return _NParameter; } }
    }
}
