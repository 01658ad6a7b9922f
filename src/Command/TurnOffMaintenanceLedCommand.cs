using System;
using System.Collections.Generic;

namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// メンテナンスLED 消灯
    /// </summary>
    public class TurnOffMaintenanceLedCommand
    {
        /// <summary>
        /// カウンタ情報リセット要求
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// // カウンタ情報リセット要求
        /// IReadOnlyList&lt;byte&gt; command = TurnOffMaintenanceLedCommand.CreateRequestTurnOffMaintenanceLedCommand(TurnOffMaintenanceLedType.CounterTerm);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="type">回数、区画指定</param>
        /// <returns>カウンタ情報リセットを要求するコマンド</returns>
        public static byte[] CreateRequestTurnOffMaintenanceLedCommand(TurnOffMaintenanceLedType type)
        {
            // The type goes into the fifth byte. The bytes around it are fixed by this command's
            // layout.
            return new byte[] { 0x1B, 0x1D, 0x6D, 0x00, (byte)type, 0x00 };
        }
    }
}
