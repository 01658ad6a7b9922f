/*
 * Byte codes for the memory switch areas, with Factory 59 and User 63.
 */
namespace MivaDex.StarCommandManager.Command
{
    public enum MemorySwitchArea : byte
    {
        User = 63,
        Factory = 59
    }
}
