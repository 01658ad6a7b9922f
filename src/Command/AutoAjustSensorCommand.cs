using System.Collections.Generic;

namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// 白紙センサ調整
    /// </summary>
    public class AutoAjustSensorCommand
    {
        /// <summary>
        /// 指定したセンサの白紙センサ調整状態を要求するコマンドを作成します。
        /// </summary>
        /// <remarks>
        /// 使用例
        /// <code>
        /// AutoAjustSensorType type = AutoAjustSensorType.GapSensor; // ギャップセンサの白紙センサ調整状態
        /// IReadOnlyList&lt;byte&gt; command = AutoAjustSensorCommand.CreateRequestAutoAjustSensor(type);
        /// </code>
        /// </remarks>
        /// <param name="type">調整を要求するセンサ</param>
        /// <returns>要求コマンド</returns>
        public static byte[] CreateRequestAutoAjustSensor(AutoAjustSensorType type)
        {
            // The sensor type is cast straight into the fourth byte, so each AutoAjustSensorType
            // value must be the byte the printer expects. The trailing 0x00 terminates the
            // request.
            return new byte[] { 0x1B, 0x3F, 0x2D, (byte)type, 0x00 };
        }
    }
}
