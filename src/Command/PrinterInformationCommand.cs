using System;
using System.Collections.Generic;

namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// プリンター情報
    /// </summary>
    public class PrinterInformationCommand
    {
        /// <summary>
        /// プリンター情報を要求する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = PrinterInformationCommand.CreateRequestInformation();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>タイプ名を要求するコマンド</returns>
        public static byte[] CreateRequestInformation()
        {
            // This uses the same 1B 1D 29 49 group as the interface list request, with only the
            // function byte 0x31.
            return new byte[] { 0x1B, 0x1D, 0x29, 0x49, 0x01, 0x00, 0x31 };
        }
    }
}
