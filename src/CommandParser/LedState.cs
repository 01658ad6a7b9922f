/*
 * LED state byte codes, consecutive from Normal 48 to Special2 50.
 */
namespace MivaDex.StarCommandManager.CommandParser
{
    public enum LedState : byte
    {
        Normal   = 48,
        Special1 = 49,
        Special2 = 50,
    }
}
