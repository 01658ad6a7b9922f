namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// 取り残しセンサー制御
    /// </summary>
    public class TakenSensorCommand
    {
        /// <summary>
        /// 取り残しセンサーの有効/無効を変更する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = TakenSensorCommand.CreateControl(TakenSensorControlType.PreviousState);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="type">取り残しセンサーの有効/無効状態</param>
        /// <returns>取り残しセンサーの有効/無効の指定値を変更するコマンド</returns>
        public static byte[] CreateControl(TakenSensorControlType type)
        {
            // This changes the enabled state itself. CreateStatusContol uses 0x14 instead of 0x13
            // and only reports the state in status output.
            return new byte[] { 0x1B, 0x16, 0x13, (byte)type };
        }

        /// <summary>
        /// 取り残しセンサーの有効/無効をステータス情報に出力する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = TakenSensorCommand.CreateStatusContol(TakenSensorControlType.DisableOutput);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="type">取り残しセンサーの有効/無効状態</param>
        /// <returns>取り残しセンサーの有効/無効状態をステータス情報に出力するコマンド</returns>
        public static byte[] CreateStatusContol(TakenSensorControlType type)
        {
            return new byte[] { 0x1B, 0x16, 0x14, (byte)type };
        }
    }
}
