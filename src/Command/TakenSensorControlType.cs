/*
 * Taken sensor control byte codes; FollowMSW takes 255, the largest byte value.
 */
namespace MivaDex.StarCommandManager.Command
{
    public enum TakenSensorControlType : byte
    {
        Disabled = 0,
        Enabled = 1,
        FollowMSW = 255,
    }
}
