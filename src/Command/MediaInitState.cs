/*
 * Byte codes for the media init state: UnRegistered is 0 and Registered is 1.
 */
namespace MivaDex.StarCommandManager.Command
{
    public enum MediaInitState : byte
    {
        UnRegistered = 0,
        Registered   = 1
    }
}
