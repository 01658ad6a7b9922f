using System;
using System.Collections.Generic;

namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// DIPスイッチの設定値を読み込む
    /// </summary>
    public class MemorySwitchCommand
    {
        /// <summary>
        /// スイッチの設定値要求コマンドを作成します。
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// // 通信インターフェース機能選択1（通信速度など）を要求
        /// MemorySwitchBank bank = MemorySwitchBank.PrinterFunctionSelection;
        /// MemorySwitchArea area = MemorySwitchArea.CommunicationFunction1;
        /// IReadOnlyList&lt;byte&gt; command = MemorySwitchCommand.CreateRequestSetting(bank, area);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="bank">バンク番号</param>
        /// <param name="area">エリア番号</param>
        /// <returns>要求コマンド</returns>
        public static byte[] CreateRequestSetting(MemorySwitchBank bank, MemorySwitchArea area)
        {
            // The four 0x30 bytes are fixed filler between the area byte and the LF NUL
            // terminator.
            return new byte[] { 0x1B, 0x23, (byte)bank, (byte)area, 0x30, 0x30, 0x30, 0x30, 0x0A, 0x00 };
        }
    }
}
