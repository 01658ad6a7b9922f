using System;
using System.Collections.Generic;

namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// LEDのテスト点灯
    /// </summary>
    public class LedCommand
    {
        /// <summary>
        /// 指定したLEDのテスト点灯を開始する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = LedCommand.CreateStartSpecialMode();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>指定したLEDのテスト点灯を開始するコマンド</returns>
        public static byte[] CreateStartSpecialMode()
        {
            // The LED test commands share ESC ? ? and differ in the fourth byte: 0x30 start, 0x31
            // finish, 0x32 query.
            return new byte[] { 0x1B, 0x3F, 0x3F, 0x30, 0x00 };
        }

        /// <summary>
        /// 指定したLEDの点灯を停止する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = LedCommand.CreateFinishSpecialMode();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>指定したLEDの点灯を停止するコマンド</returns>
        public static byte[] CreateFinishSpecialMode()
        {
            return new byte[] { 0x1B, 0x3F, 0x3F, 0x31, 0x00 };
        }

        /// <summary>
        /// テスト点灯指示中か要求する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = LedCommand.CreateRequestState();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>テスト点灯指示中かを要求するコマンド</returns>
        public static byte[] CreateRequestState()
        {
            return new byte[] { 0x1B, 0x3F, 0x3F, 0x32, 0x00 };
        }
    }
}
