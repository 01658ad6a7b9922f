namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// Values follow declaration order from 0. Inserting a member mid-list renumbers everything
    /// after it, and any stored or indexed value silently changes meaning. The
    /// FactoryInformation1-3 and PrimeForRsa groups here are separate from the FactoryInformation
    /// byte codes, so the two enums cannot be cast into each other.
    /// </summary>
    public enum PrinterInformation
    {
        /// <summary>
        /// ハードウェアバージョン
        /// </summary>
        HardwareVersion = 0,

        /// <summary>
        /// エラーログ
        /// </summary>
        ErrorLog,

        /// <summary>
        /// 製品シリアル番号
        /// </summary>
        ProductSerialNumber,

        /// <summary>
        /// Bluetooth デバイス名
        /// </summary>
        BluetoothDeviceName,

        /// <summary>
        /// Bluetooth モジュール名
        /// </summary>
        BluetoothModuleName,

        /// <summary>
        /// Bluetooth 自動接続
        /// </summary>
        BluetoothAutoConnection,

        /// <summary>
        /// ブートファームバージョン
        /// </summary>
        FirmwareVersionBoot,

        /// <summary>
        /// 未割り当て 1
        /// </summary>
        FactoryInformation1,
        /// <summary>
        /// 未割り当て 2
        /// </summary>
        FactoryInformation2,
        /// <summary>
        /// 未割り当て 3
        /// </summary>
        FactoryInformation3,

        /// <summary>
        /// PCB シリアル番号
        /// </summary>
        PcbSerialNumber,

        /// <summary>
        /// チェックシート No
        /// </summary>
        CheckSheetNumber,

        /// <summary>
        /// ライセンス未登録/登録済み 公開鍵 1
        /// </summary>
        PrimeForRsaIsRegistered1,
        /// <summary>
        /// ライセンス未登録/登録済み 公開鍵 2
        /// </summary>
        PrimeForRsaIsRegistered2,
        /// <summary>
        /// ライセンス未登録/登録済み 公開鍵 3
        /// </summary>
        PrimeForRsaIsRegistered3,
        /// <summary>
        /// ライセンス未登録/登録済み 公開鍵 4
        /// </summary>
        PrimeForRsaIsRegistered4,
        /// <summary>
        /// ライセンス未登録/登録済み 公開鍵 5
        /// </summary>
        PrimeForRsaIsRegistered5,

        /// <summary>
        /// ライセンス未登録/登録済み CRC 算出結果 1
        /// </summary>
        PrimeForRsaCrc1,
        /// <summary>
        /// ライセンス未登録/登録済み CRC 算出結果 2
        /// </summary>
        PrimeForRsaCrc2,
        /// <summary>
        /// ライセンス未登録/登録済み CRC 算出結果 3
        /// </summary>
        PrimeForRsaCrc3,
        /// <summary>
        /// ライセンス未登録/登録済み CRC 算出結果 4
        /// </summary>
        PrimeForRsaCrc4,
        /// <summary>
        /// ライセンス未登録/登録済み CRC 算出結果 5
        /// </summary>
        PrimeForRsaCrc5,

        /// <summary>
        /// Bluetooth アドレス
        /// </summary>
        BluetoothAddress,

        /// <summary>
        /// MAC アドレス
        /// </summary>
        MacAddress,

        /// <summary>
        /// USB シリアル番号
        /// </summary>
        UsbSerialNumber,

        /// <summary>
        /// 現在の SCFFile CRC 結果
        /// </summary>
        ScfCrcCurrent,
        /// <summary>
        /// 工場出荷時の SCFFile CRC 結果
        /// </summary>
        ScfCrcFactory,
        /// <summary>
        /// 工場出荷時のデフォルトの SCFFile CRC 結果
        /// </summary>
        ScfCrcDefault,

        /// <summary>
        /// 無線LANデバイス名
        /// </summary>
        WirelessLanDeviceName,
        /// <summary>
        /// 無線LANモジュールのMACアドレス
        /// </summary>
        WirelessLanMacAddress,
        /// <summary>
        /// 無線LANモジュール名
        /// </summary>
        WirelessLanModuleName,
        /// <summary>
        /// 無線LANモジュールの設定チャンネル
        /// </summary>
        WirelessLanChanel,
        /// <summary>
        /// 無線LANファームウェアバージョン
        /// </summary>
        WirelessLanFirmwareVersion,

        /// <summary>
        /// プリンターモデル
        /// </summary>
        PrinterModel,
    }
}
