namespace MivaDex.StarCommandManager.Command
{
	/// <summary>
	/// Byte values 48-50 are the ASCII digits '0'-'2', and default(UsbPD) (0) matches no member.
	/// </summary>
	public enum UsbPD : byte
	{
        /// <summary>
        /// 充電と通信
        /// </summary>
        ChargeAndCommunication = 48,
        /// <summary>
        /// 充電
        /// </summary>
        Charge = 49,
        /// <summary>
        /// 通信
        /// </summary>
        Communication = 50,
    }
}
