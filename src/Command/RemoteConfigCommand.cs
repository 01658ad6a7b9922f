using System;
using System.Collections.Generic;

namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// StarIOのRemoteConfigingコマンド
    /// </summary>
    public class RemoteConfigCommand
    {
        /// <summary>
        /// Remote Config機能の有効/無効を設定する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// // 有効にする
        /// IReadOnlyList&lt;byte&gt; command = RemoteConfigCommand.CreateSetRemoteConfigIsEnabled(true);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="isEnabled">有効/無効状態</param>
        /// <returns>Remote Config機能の有効/無効状態を設定するコマンド</returns>
        public static byte[] CreateSetRemoteConfigIsEnabled(bool isEnabled)
        {
            int value = isEnabled ? 1 : 0;
            // The set command uses function byte 0x38, but the request uses 0x48.
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x03, 0x00, 0x38, 0x01, (byte)value };
        }

        /// <summary>
        /// Remote Config機能の有効/無効状態を要求する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = RemoteConfigCommand.CreateRequestRemoteConfig();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>Remote Config機能の有効/無効状態を要求するコマンド</returns>
        public static byte[] CreateRequestRemoteConfig()
        {
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x02, 0x00, 0x48, 0x01 };
        }
    }
}
