using System;
using System.Collections.Generic;

namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// StarIOのSMCSコマンド
    /// </summary>
    public class SMCSCommand
    {
        /// <summary>
        /// SMCS機能の有効/無効を設定する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// // 有効にする
        /// IReadOnlyList&lt;byte&gt; command = SMCSCommand.CreateSetSMCSIsEnabled(true);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="isEnabled">有効/無効状態</param>
        /// <returns>SMCS機能の有効/無効状態を設定するコマンド</returns>
        public static byte[] CreateSetSMCSIsEnabled(bool isEnabled)
        {
            int value = isEnabled ? 1 : 0;
            // This is framed like the CloudPRNT settings, with function pair 0x94 0x01. The
            // request uses 0x95.
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x03, 0x00, 0x94, 0x01, (byte)value };
        }

        /// <summary>
        /// SMCS機能の有効/無効状態を要求する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = SMCSCommand.CreateRequestSMCS();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>SMCS機能の有効/無効状態を要求するコマンド</returns>
        public static byte[] CreateRequestSMCS()
        {
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x02, 0x00, 0x95, 0x01 };
        }
    }
}
