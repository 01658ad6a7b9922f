/*
 * Builds fixed byte sequences that request a hardware reset, one for STAR command mode and one for
 * ESC/POS. The two differ only in their second byte, and each call returns a new array.
 */
namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// 電源リセットコマンド
    /// </summary>
    public class ResetCommand
    {
        /// <summary>
        /// ハードウェアリセット
        /// </summary>
        /// <returns>ハードウェアリセットを要求するコマンド</returns>
        public static byte[] CreateHardwareReset()
        {
            return new byte[] { 0x1B, 0x3F, 0x40, 0x0A, 0x00 };
        }

        /// <summary>
        /// ハードウェアリセット（ESC/POS）
        /// </summary>
        /// <returns>ハードウェアリセットを要求するコマンド</returns>
        public static byte[] CreateHardwareResetEscPos()
        {
            return new byte[] { 0x1B, 0x18, 0x40, 0x0A, 0x00 };
        }
    }
}
