/*
 * Fixes the area to User, so the base builds one User-area component parser per counter type.
 */
using MivaDex.StarCommandManager.Command;


namespace MivaDex.StarCommandManager.CommandParser {
    public class MaintenanceCounterUserValueParser : MaintenanceCounterValueParser {
        protected override MaintenanceCounterArea Area { get { return _Area; } }
        private readonly MaintenanceCounterArea _Area = MaintenanceCounterArea.User;
    }
}
