using System;
using System.Collections.Generic;

namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// ファームウェア情報要求
    /// </summary>
    public class FirmwareInformationCommand
    {
        /// <summary>
        /// STARプリンターコマンド用
        /// </summary>
        public class Star
        {
            /// <summary>
            /// ファームウェア情報要求コマンド（STAR）を作成します
            /// </summary>
            /// <example>
            /// 使用例
            /// <code>
            /// IReadOnlyList&lt;byte&gt; command = FirmwareInformationCommand.Star.CreateRequestInformation();
            /// await idm.SendCommandsAsync(command);
            /// </code>
            /// </example>
            /// <returns>ファームウェア情報要求コマンド（STAR）</returns>
            public static byte[] CreateRequestInformation()
            {
                // The firmware request is ESC # * followed by LF NUL.
                return new byte[] { 0x1B, 0x23, 0x2A, 0x0A, 0x00 };
            }
        }

        /// <summary>
        /// ESC/POSプリンターコマンド用
        /// </summary>
        public class EscPosMobile
        {
            /// <summary>
            /// ファームウェア情報要求コマンド（ESC/POS）を作成します
            /// </summary>
            /// <example>
            /// 使用例
            /// <code>
            /// IReadOnlyList&lt;byte&gt; command = FirmwareInformationCommand.EscPosMobile.CreateRequestInformation();
            /// await idm.SendCommandsAsync(command);
            /// </code>
            /// </example>
            /// <returns>ファームウェア情報要求コマンド（ESC/POS）</returns>
            public static byte[] CreateRequestInformation()
            {
                // This returns only the two bytes ESC GS, with no function byte.
                return new byte[] { 0x1B, 0x1D };
            }
        }
    }
}
