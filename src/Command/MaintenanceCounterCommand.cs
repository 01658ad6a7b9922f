using System;
using System.Collections.Generic;

namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// 回数指定
    /// </summary>
    public class MaintenanceCounterCommand
    {
        /// <summary>
        /// メンテナンスカウンタ値要求
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// // カウンタ情報読み込み要求
        /// IReadOnlyList&lt;byte&gt; command = MaintenanceCounterCommand.CreateRequestValue(MaintenanceCounterArea.Term, MaintenanceCounter.PaperCutting);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="area">期間、前回指定</param>
        /// <param name="type">メンテナンスカウンタ</param>
        /// <returns>メンテナンスカウンタ値要求コマンド</returns>
        public static byte[] CreateRequestValue(MaintenanceCounterArea area, MaintenanceCounter type)
        {
            // The area enum value comes before a 0x00, and the counter type enum value goes last.
            return new byte[] { 0x1B, 0x1D, 0x4D, (byte)area, 0x00, (byte)type };
        }
    }
}
