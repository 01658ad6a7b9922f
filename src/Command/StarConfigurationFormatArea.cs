/*
 * Byte codes for configuration format areas; Factory's 59 matches MemorySwitchArea.Factory.
 */
namespace MivaDex.StarCommandManager.Command
{
    public enum StarConfigurationFormatArea : byte
    {
        User    = 35,
        Factory = 59,
        Default = 60,
    }
}
