using System;
using System.Collections.Generic;

namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// DKスレッドセンサー動作コマンド
    /// </summary>
    public class DKCommand
    {
        /// <summary>
        /// DKスレッドセンサー動作コマンドを作成します。
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = DKCommand.CreateDrive(DK.One);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="type">DKロールの検知</param>
        /// <returns>DKスレッドセンサー動作コマンド</returns>
        public static byte[] CreateDrive(DK type)
        {
            // This command is the single enum byte alone, with no escape prefix, so the DK values
            // themselves must be the drive bytes.
            return new byte[] { (byte)type };
        }
    }
}
