namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// Values are byte codes 48-50, the ASCII digits '0'-'2', so they must not be renumbered.
    /// </summary>
    public enum FactoryState : byte
    {
        /// <summary>
        /// Bluetooth 接続確認
        /// </summary>
        BluetoothConnection = 48,

        /// <summary>
        /// DHCP 取得状態
        /// </summary>
        DhcpCondition = 49,

        /// <summary>
        /// UW-LAN 接続状態
        /// </summary>
        WirelessLanConnection = 50,
    }
}
