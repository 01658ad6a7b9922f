using System;
using System.Collections.Generic;

namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// NVグラフィックデータ操作
    /// </summary>
    public class NVGraphicsDataCommands
    {
        /// <summary>
        /// NVに登録されているキーコードを要求するコマンドを作成します。
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = NVGraphicsDataCommands.CreateRequestAllKeyCode();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>ロゴのキーコードを要求するコマンド</returns>
        public static byte[] CreateRequestAllKeyCode()
        {
            // This is the same group header as CreateRequestLogoImage. The length field 0x03 0x00
            // (little-endian) counts the function byte 0x32 plus two key bytes, which are sent as
            // 0x00 here.
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4C, 0x03, 0x00, 0x32, 0x00, 0x00 };
        }

        /// <summary>
        /// 指定したキーコードのロゴ画像データを取得する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// string keyCode = "2A";
        /// IReadOnlyList&lt;byte&gt; command = NVGraphicsDataCommands.CreateRequestLogoImage(keyCode);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="keycode">ロゴのキーコード</param>
        /// <returns>ロゴ画像データを取得するコマンド</returns>
        public static byte[] CreateRequestLogoImage(String keycode)
        {
            // The key code must have at least two characters, or chars[1] throws. Characters
            // beyond the second are ignored, and each char is cast to a byte, so only values up to
            // 0xFF survive. For example, "2A" becomes 0x32 0x41.
            char[] chars = keycode.ToCharArray();
            byte keyCode1 = (byte)chars[0];
            byte keyCode2 = (byte)chars[1];
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4C, 0x03, 0x00, 0x33, keyCode1, keyCode2 };
        }
    }
}
