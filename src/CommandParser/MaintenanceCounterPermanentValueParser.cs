using MivaDex.StarCommandManager.Command;


namespace MivaDex.StarCommandManager.CommandParser {
    /// <summary>
    /// Area is never assigned here, so it keeps the enum's default value.
    /// </summary>
    public class MaintenanceCounterPermanentValueParser : MaintenanceCounterValueParser {
        protected override MaintenanceCounterArea Area { get { return _Area; } }
        private readonly MaintenanceCounterArea _Area;
    }
}
