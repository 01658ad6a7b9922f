/*
 * Fixes the area to User, so the base builds one User-area component parser per bank.
 */
using MivaDex.StarCommandManager.Command;


namespace MivaDex.StarCommandManager.CommandParser {
    public class MemorySwitchUserSettingParser : MemorySwitchSettingParser {
        protected override MemorySwitchArea Area { get { return _Area; } }
        private readonly MemorySwitchArea _Area = MemorySwitchArea.User;
    }
}
