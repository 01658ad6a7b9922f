using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// 工場出荷用
    /// </summary>
    public class FactoryCommand
    {
        /// <summary>
        /// 工場出荷用のシリアルコードを登録する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = FactoryCommand.CreateRegisterFactoryInformation(FactoryInformation.SerialCode, "SerialCode");
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="type">工場出荷時情報種別</param>
        /// <param name="content">内容</param>
        /// <returns>シリアルコードを登録するコマンド</returns>
        public static byte[] CreateRegisterFactoryInformation(FactoryInformation type, IEnumerable<byte> content)
        {
            var commands = new List<byte>();
            // The length is a single byte, so content longer than 255 bytes wraps and no longer
            // matches the data that follows. Count() enumerates content once, and AddRange
            // enumerates it again.
            commands.AddRange(new byte[] { 0x1B, 0x1D, 0x69, (byte)type, (byte)content.Count() });
            commands.AddRange(content);
            return commands.ToArray();
        }

        /// <summary>
        /// 工場出荷用のシリアルコードを登録する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = FactoryCommand.CreateRegisterFactoryInformation(FactoryInformation.SerialCode, "SerialCode");
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="type">工場出荷時情報種別</param>
        /// <param name="content">内容</param>
        /// <returns>シリアルコードを登録するコマンド</returns>
        public static byte[] CreateRegisterFactoryInformation(FactoryInformation type, string content)
        {
            // Content is sent as ASCII. Non-ASCII characters become '?'.
            return CreateRegisterFactoryInformation(type, Encoding.ASCII.GetBytes(content));
        }

        /// <summary>
        /// 工場通電チェック状態を要求するコマンドを作成します。
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// // プリンター設定を要求
        /// IReadOnlyList&lt;byte&gt; command = FactoryCommand.CreateRequestFactoryState(FactoryState.PrintSetting);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="type">要求する状態</param>
        /// <returns>要求コマンド</returns>
        public static byte[] CreateRequestFactoryState(FactoryState type)
        {
            // The requested state enum value is the fourth byte. FactoryStateParser subclasses
            // read the matching reply.
            return new byte[] { 0x1B, 0x3F, 0x41, (byte)type, 0x00 };
        }


        /// <summary>
        /// 紙無しセンサの電圧調整
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = FactoryCommand.CreateAdjustPaperEndSensor();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>紙無しセンサの電圧調整を要求するコマンド</returns>
        public static byte[] CreateAdjustPaperEndSensor()
        {
            // The adjust commands differ only in the fourth byte: 0x30 for paper-end, 0x31 for
            // near-end, 0x32 for gap.
            return new byte[] { 0x1B, 0x3F, 0x2C, 0x30, 0x00 };
        }

        /// <summary>
        /// 紙切れセンサの電圧調整
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = FactoryCommand.CreateAdjustPaperNearEndSensor();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>紙切れセンサの電圧調整を要求するコマンド</returns>
        public static byte[] CreateAdjustPaperNearEndSensor()
        {
            return new byte[] { 0x1B, 0x3F, 0x2C, 0x31, 0x00 };
        }

        /// <summary>
        /// ギャップセンサの電圧調整
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = FactoryCommand.CreateAdjustPaperGapSensor();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>ギャップセンサの電圧調整を要求するコマンド</returns>
        public static byte[] CreateAdjustPaperGapSensor()
        {
            return new byte[] { 0x1B, 0x3F, 0x2C, 0x32, 0x00 };
        }

        /// <summary>
        /// 紙無しセンサの電圧を取得する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// int duty = 0x50;
        /// IReadOnlyList&lt;byte&gt; command = FactoryCommand.CreateRequestPaperEndSensorVoltage(duty);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="duty">DUTY比</param>
        /// <returns>紙無しセンサの電圧を取得する要求するコマンド</returns>
        public static byte[] CreateRequestPaperEndSensorVoltage(int duty)
        {
            // The voltage requests use 0x40, 0x41 and 0x42 in the same sensor order as the adjust
            // commands. The duty value is truncated to its low byte.
            return new byte[] { 0x1B, 0x3F, 0x2C, 0x40, (byte)duty, 0x00 };
        }

        /// <summary>
        /// 紙切れセンサの電圧を取得する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// int duty = 0x50;
        /// IReadOnlyList&lt;byte&gt; command = FactoryCommand.CreateRequestPaperNearEndSensorVoltage(duty);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="duty">DUTY比</param>
        /// <returns>紙切れセンサの電圧を取得する要求するコマンド</returns>
        public static byte[] CreateRequestPaperNearEndSensorVoltage(int duty)
        {
            return new byte[] { 0x1B, 0x3F, 0x2C, 0x41, (byte)duty, 0x00 };
        }

        /// <summary>
        /// ギャップセンサの電圧を取得する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// int duty = 0x50;
        /// IReadOnlyList&lt;byte&gt; command = FactoryCommand.CreateRequestPaperGapSensorVoltage(duty);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="duty">DUTY比</param>
        /// <returns>ギャップセンサの電圧を取得する要求するコマンド</returns>
        public static byte[] CreateRequestPaperGapSensorVoltage(int duty)
        {
            return new byte[] { 0x1B, 0x3F, 0x2C, 0x42, (byte)duty, 0x00 };
        }

        /// <summary>
        /// MFIチップのチェック
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = FactoryCommand.CreateCheckMfiChip();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>MFIチップの接続状態チェックを要求するコマンド</returns>
        public static byte[] CreateCheckMfiChip()
        {
            // Unlike the other ESC ? factory checks, this one has no selector byte before the
            // terminating 0x00.
            return new byte[] { 0x1B, 0x3F, 0x3C, 0x00 };
        }

        /// <summary>
        /// USB-A 電圧チェック
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// UsbA type = UsbA.One; // USB-Aポート一番目の電圧
        /// IReadOnlyList&lt;byte&gt; command = FactoryCommand.CreateCheckUsbA(type);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="type">USB-Aポート</param>
        /// <returns>USB-A 電圧を取得するコマンド</returns>
        public static byte[] CreateCheckUsbA(UsbA type)
        {
            return new byte[] { 0x1B, 0x3F, 0x3E, (byte)type, 0x00 };
        }

        /// <summary>
        /// ポートのチェック
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = FactoryCommand.CreateCheckPort();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>ポートのチェックを要求するコマンド</returns>
        public static byte[] CreateCheckPort()
        {
            // The selector 0x2F is fixed, so there is no port parameter.
            return new byte[] { 0x1B, 0x3F, 0x2B, 0x2F, 0x00 };
        }

        /// <summary>
        /// DK（Drive Kit）接続状態チェック
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = FactoryCommand.CreateCheckDkConnection();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>DK（Drive Kit）接続状態を要求するコマンド</returns>
        public static byte[] CreateCheckDkConnection()
        {
            return new byte[] { 0x1B, 0x3F, 0x43, 0x30, 0x00 };
        }

        /// <summary>
        /// A/D変換値を取得する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// AdType type = AdType.Battery; // バッテリー電圧
        /// IReadOnlyList&lt;byte&gt; command = FactoryCommand.CreateRequestAdValue(type);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="type">値を取得する箇所</param>
        /// <returns>A/D変換値を取得するコマンド</returns>
        public static byte[] CreateRequestAdValue(AdType type)
        {
            // AdValueParser reads the reply to this command and expects the same type byte echoed
            // back.
            return new byte[] { 0x1B, 0x3F, 0x44, (byte)type, 0x00 };
        }
        
        /// <summary>
        /// RAM インターフェース チェック
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// RAM type = RAM.Two; // RAM2 チェック
        /// IReadOnlyList&lt;byte&gt; command = FactoryCommand.CreateCheckRam(type);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="type">RAMチップ番号</param>
        /// <returns>RAM インターフェース チェックを実行するコマンド</returns>
        public static byte[] CreateCheckRam(RAM type)
        {
            // The RAM and NAND checks differ only in the third byte, 0x45 versus 0x46, and both
            // take the chip enum value.
            return new byte[] { 0x1B, 0x3F, 0x45, (byte)type, 0x00 };
        }

        /// <summary>
        /// NAND インターフェース チェック
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// NAND type = NAND.One; // NAND1 チェック
        /// IReadOnlyList&lt;byte&gt; command = FactoryCommand.CreateCheckNand(type);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="type">NANDチップ番号</param>
        /// <returns>NAND インターフェース チェックを実行するコマンド</returns>
        public static byte[] CreateCheckNand(NAND type)
        {
            return new byte[] { 0x1B, 0x3F, 0x46, (byte)type, 0x00 };
        }
    }
}
