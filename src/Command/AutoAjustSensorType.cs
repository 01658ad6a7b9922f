/*
 * Encodes the two sensor choices as the ASCII digit bytes '0' and '2'.
 */
namespace MivaDex.StarCommandManager.Command
{
    public enum AutoAjustSensorType : byte
    {
        PaperEndOrBlackMark = (byte)'0',
        Gap = (byte)'2',
    }
}
