using System;
using System.Collections.Generic;

namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// カット，メディア・エンド動作
    /// </summary>
    public class CutCommand
    {
        /// <summary>
        /// STARプリンターコマンド用
        /// </summary>
        public class Star
        {
            /// <summary>
            /// カットコマンド（STAR）を作成します
            /// </summary>
            /// <example>
            /// 使用例
            /// <code>
            /// IReadOnlyList&lt;byte&gt; command = CutCommand.Star.CreateCut(CutType.FullCut);
            /// await idm.SendCommandsAsync(command);
            /// </code>
            /// </example>
            /// <param name="type">カットの種類</param>
            /// <returns>カットコマンド（STAR）</returns>
            public static byte[] CreateCut(CutType type)
            {
                // The cut type enum value is the third byte of ESC d.
                return new byte[] { 0x1B, 0x64, (byte)type };
            }
        }
    }
}
