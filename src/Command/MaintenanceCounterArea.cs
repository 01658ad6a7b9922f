/*
 * Byte codes choosing a maintenance counter area: Permanent is 0 and User is 1.
 */
namespace MivaDex.StarCommandManager.Command
{
    public enum MaintenanceCounterArea : byte
    {
        Permanent = 0,
        User      = 1
    }
}
