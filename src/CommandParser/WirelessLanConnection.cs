namespace MivaDex.StarCommandManager.CommandParser
{
    /// <summary>
    /// Unknown is last, so its value is 2, and default(WirelessLanConnection) is Connected, not
    /// Unknown.
    /// </summary>
    public enum WirelessLanConnection
    {
        /// <summary>
        /// 接続済
        /// </summary>
        Connected,
        /// <summary>
        /// 切断
        /// </summary>
        Disconnected,
        /// <summary>
        /// 未確認
        /// </summary>
        Unknown,
    }
}
