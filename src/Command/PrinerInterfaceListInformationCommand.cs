using System;
using System.Collections.Generic;

namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// プリンターインターフェースリスト情報
    /// </summary>
    public class PrinerInterfaceListInformationCommand
    {
        /// <summary>
        /// プリンターインターフェースリスト情報を要求する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = PrinerInterfaceListInformationCommand.CreateRequestInformation();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>プリンターインターフェースリスト情報を要求するコマンド</returns>
        public static byte[] CreateRequestInformation()
        {
            // The length field 0x03 0x00 counts the function byte 0x33 and two 0x00 parameters.
            return new byte[] { 0x1B, 0x1D, 0x29, 0x49, 0x03, 0x00, 0x33, 0x00, 0x00 };
        }
    }
}
