/*
 * Byte codes naming the three maintenance counters: PrintHead 0, LFMotor 1, Cutter 2.
 */
namespace MivaDex.StarCommandManager.Command
{
    public enum MaintenanceCounter : byte
    {
        PrintHead = 0,
        LFMotor   = 1,
        Cutter    = 2
    }
}
