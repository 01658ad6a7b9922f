using System;
using System.Collections.Generic;

namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// CRC算出コード要求
    /// </summary>
    public class CrcCommand
    {
        /// <summary>
        /// CRCチェックコードの算出要求
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = CrcCommand.CreateRequestCode(CrcArea.Firmware);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="area">算出する範囲</param>
        /// <returns>CRCチェックコードの算出要求をするコマンド</returns>
        public static byte[] CreateRequestCode(CrcArea area)
        {
            // This layout has two 0x00 bytes, and the area enum value goes in the final byte.
            return new byte[] { 0x1B, 0x1D, 0x72, 0x00, 0x00, (byte)area };
        }
    }
}
