namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// Each member's byte value is the identifier sent for that field, so values must not be
    /// renumbered. The numbering skips 1-4, 19 and 20, and the five PrimeForRsa entries occupy the
    /// consecutive ids 13-17.
    /// </summary>
    public enum FactoryInformation : byte
    {
        /// <summary>
        /// 製品シリアル番号
        /// </summary>
        ProductSerialNumber = 5,

        /// <summary>
        /// Bluetooth デバイス名
        /// </summary>
        BluetoothDeviceName = 6,

        /// <summary>
        /// Bluetooth 自動接続
        /// </summary>
        BluetoothAutoConnection = 7,

        /// <summary>
        /// 未割り当て1
        /// </summary>
        Any1 = 8,

        /// <summary>
        /// 未割り当て2
        /// </summary>
        Any2 = 9,

        /// <summary>
        /// 未割り当て3
        /// </summary>
        Any3 = 10,

        /// <summary>
        /// PCBシリアル番号
        /// </summary>
        PcbSerialNumber = 11,

        /// <summary>
        /// チェックシートNo
        /// </summary>
        CheckSheetNumber = 12,

        /// <summary>
        /// ライセンス登録のための公開鍵情報
        /// </summary>
        PrimeForRsa1 = 13,

        /// <summary>
        /// ライセンス登録のための公開鍵情報
        /// </summary>
        PrimeForRsa2 = 14,

        /// <summary>
        /// ライセンス登録のための公開鍵情報
        /// </summary>
        PrimeForRsa3 = 15,

        /// <summary>
        /// ライセンス登録のための公開鍵情報
        /// </summary>
        PrimeForRsa4 = 16,

        /// <summary>
        /// ライセンス登録のための公開鍵情報
        /// </summary>
        PrimeForRsa5 = 17,

        /// <summary>
        /// LAN MACアドレス
        /// </summary>
        LanMacAddress = 18,
        /// <summary>
        /// 無線LANチャンネル情報
        /// </summary>
        WirelessLanChanel = 21,
    }
}
