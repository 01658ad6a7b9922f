/*
 * Byte codes for the maintenance LED turn-off type: Cleaning is 0 and Replacement is 1.
 */
namespace MivaDex.StarCommandManager.Command
{
    public enum TurnOffMaintenanceLedType : byte
    {
        Cleaning = 0,
        Replacement = 1
    }
}
