using MivaDex.StarCommandManager.Command;


namespace MivaDex.StarCommandManager.CommandParser {
    /// <summary>
    /// Counters of the Permanent area are requested and matched.
    /// </summary>
    public class MaintenanceCounterPermanentValueParser : MaintenanceCounterValueParser {
        protected override MaintenanceCounterArea Area { get { return _Area; } }
        private readonly MaintenanceCounterArea _Area = MaintenanceCounterArea.Permanent;
    }
}
