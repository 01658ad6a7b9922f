namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// 　Ｕ　Ｓ　Ｂ－Ａポートに対する　Ｕ　Ｓ　Ｂ－Ｈｏｓｔタイプ
    /// </summary>
    public enum UsbA : byte
    {
		/// <summary>
		/// タイプ１
		/// </summary>
		Type1 = 48,
		/// <summary>
		/// タイプ２
		/// </summary>
		Type2,
		/// <summary>
		/// タイプ３
		/// </summary>
		Type3,
		/// <summary>
		/// タイプ４
		/// </summary>
		Type4,
    }
}
