namespace MivaDex.StarCommandManager.CommandParser
{
    /// <summary>
    /// Unknown is last, so its value is 2, and default(BluetoothConnection) is Connected, not
    /// Unknown.
    /// </summary>
    public enum BluetoothConnection
    {
        /// <summary>
        /// 接続備
        /// </summary>
        Connected,
        /// <summary>
        /// 切断備
        /// </summary>
        Disconnected,
        /// <summary>
        /// 未確認
        /// </summary>
        Unknown,
    }
}
