namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// メディアイニシャル状態設定
    /// </summary>
    public class MediaInitStateCommand
    {
        /// <summary>
        /// メディアイニシャル状態を設定する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = MediaInitStateCommand.CreateMediaInitState(MediaInitState.Black);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="state">設定するメディアイニシャル状態</param>
        /// <returns>メディアイニシャル状態を設定するコマンド</returns>
        public static byte[] CreateMediaInitState(MediaInitState state)
        {
            // The length field 0x02 0x00 counts the function byte 0x30 plus the state byte.
            return new byte[] { 0x1B, 0x1D, 0x29, 0x69, 0x02, 0x00, 0x30, (byte)state };
        }

        /// <summary>
        /// メディアイニシャル状態を要求する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = MediaInitStateCommand.CreateRequestMediaInitState();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>メディアイニシャル状態を要求するコマンド</returns>
        public static byte[] CreateRequestMediaInitState()
        {
            // The length here is 0x01 0x00 because only the function byte 0x31 follows.
            return new byte[] { 0x1B, 0x1D, 0x29, 0x69, 0x01, 0x00, 0x31 };
        }
    }
}
