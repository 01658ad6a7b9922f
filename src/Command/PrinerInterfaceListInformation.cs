namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// Values follow declaration order from 0 with no explicit numbers, so inserting or reordering
    /// members shifts every later value.
    /// </summary>
    public enum PrinerInterfaceListInformation
    {
        /// <summary>
        /// USB-Aポート(1)
        /// </summary>
        USB_A = 0,

        /// <summary>
        /// USB-Aポート(2)(AOA)
        /// </summary>
        USB_A_AOA,

        /// <summary>
        /// USB-Aポート(3)(シリアル変換機器)
        /// </summary>
        USB_A_SERIAL,

        /// <summary>
        /// USB-Bポート
        /// </summary>
        USB_B,

        /// <summary>
        /// USB-Cポート
        /// </summary>
        USB_C,

        /// <summary>
        /// USB-CポートのI/F変更
        /// </summary>
        USB_C_I,

        /// <summary>
        /// USB-Cポート(AOA)
        /// </summary>
        USB_C_AOA,

        /// <summary>
        /// Bluetoothポート
        /// </summary>
        Bluetooth,

        /// <summary>
        /// BluetoothポートのI/F変更
        /// </summary>
        Bluetooth_I,

        /// <summary>
        /// イーサネットポート
        /// </summary>
        Ethernet,

        /// <summary>
        /// 無線LANポート
        /// </summary>
        WLan,
    }
}
