/*
 * Sends the paper near-end sensor adjustment command, built once per instance. The base Parse
 * matches NParameter at offset 3 of the reply and reads Duty.
 */
using System.Linq;
using System.Collections.Generic;


namespace MivaDex.StarCommandManager.CommandParser {
    public class PaperNearEndSensorAdjustmentValueParser : PaperSensorAdjustmentValueParser {
        private readonly IReadOnlyList<byte> _RequestCommands = Command.FactoryCommand.CreateAdjustPaperNearEndSensor().ToList();
        public override IReadOnlyList<byte> RequestCommands { get { return _RequestCommands; } }

        private readonly byte _NParameter = 0x31; // n, 1
        protected override byte NParameter { get { return _NParameter; } }
    }
}
