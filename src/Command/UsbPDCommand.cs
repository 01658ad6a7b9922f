using System;
using System.Collections.Generic;

namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// USB-PD の設定
    /// </summary>
    public class UsbPDCommand
    {
        /// <summary>
        /// USB-PDの設定コマンドを作成します。
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = UsbPDCommand.CreateSetType(UsbPD.Fixed0V12);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="type">設定するUSB端子の種類</param>
        /// <returns>USB-PDの設定コマンド</returns>
        public static byte[] CreateSetType(UsbPD type)
        {
            // The enum value is sent as the fourth byte of ESC ? B.
            return new byte[] { 0x1B, 0x3F, 0x42, (byte) type, 0x00 };
        }
    }
}
