using System;
using System.Collections.Generic;
using System.Linq;

namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// 個別設定：各インターフェース構造電文での設定変更
    /// </summary>
    public class StarConfigurationFormatCommand
    {
        /// <summary>
        /// STAR Configuration構造電文で通信設定値を設定する時のコマンドを作成します。
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// // 通信設定値を設定
        /// StarConfigurationFormatArea area = StarConfigurationFormatArea.COM1Interface;
        /// byte[] starConfigFormat = ...; // STAR Configuration構造電文
        /// IReadOnlyList&lt;byte&gt; command = StarConfigurationFormatCommand.CreateApplySetting(area, starConfigFormat);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="area">設定するインターフェース</param>
        /// <param name="starConfigFormat">STAR Configuration構造電文</param>
        /// <returns>設定コマンド</returns>
        public static byte[] CreateApplySetting(StarConfigurationFormatArea area, byte[] starConfigFormat)
        {
            var commands = new List<byte>();
            commands.AddRange(new byte[] { 0x1B, 0x1D, 0x29, (byte)area });
            // The payload length counts the config bytes plus the 0x30 function byte written after
            // the length.
            int length = starConfigFormat.Count() + 1;
            // This length field is four bytes, little-endian. For example, 300 bytes of config
            // give a length of 301, sent as 2D 01 00 00.
            int byte1 = length % 256;
            int byte2 = (length / 256) % 256;
            int byte3 = (length / 65536) % 256;
            int byte4 = (length / 16777216) % 256;
            commands.AddRange(new byte[] { (byte)byte1, (byte)byte2, (byte)byte3, (byte)byte4, 0x30 });
            commands.AddRange(starConfigFormat);
            return commands.ToArray();
        }

        /// <summary>
        /// STAR Configuration構造電文で通信設定を要求する時のコマンドを作成します。
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// StarConfigurationFormatArea area = StarConfigurationFormatArea.COM1Interface; // COM1 の通信設定を要求する
        /// IReadOnlyList&lt;byte&gt; command = StarConfigurationFormatCommand.CreateRequestSetting(area);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="area">設定を要求するインターフェース</param>
        /// <returns>要求コマンド</returns>
        public static byte[] CreateRequestSetting(StarConfigurationFormatArea area)
        {
            var commands = new List<byte>();
            commands.AddRange(new byte[] { 0x1B, 0x1D, 0x29, (byte)area });
            // The length field is 1, counting only the function byte 0x31.
            commands.AddRange(new byte[] { 0x01, 0x00, 0x00, 0x00, 0x31 });
            return commands.ToArray();
        }
    }
}
