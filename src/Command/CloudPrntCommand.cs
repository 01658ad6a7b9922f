using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MivaDex.StarCommandManager.Command
{
    /// <summary>
    /// CloudPRNT設定
    /// </summary>
    public class CloudPrntCommand
    {

        /// <summary>
        /// プリンターのHTTP接続状況をEEPROMに保存する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateSaveNetworkParameter();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>プリンターの接続状況を保存するコマンド</returns>
        public static byte[] CreateSaveNetworkParameter()
        {
            // Every command in this class shares the header 1B 1D 29 4E. Next comes a two-byte
            // little-endian length covering the function pair (xx 01) and any parameters. Here the
            // length is 3: the pair plus one 0x00.
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x03, 0x00, 0x70, 0x01, 0x00 };
        }

        /// <summary>
        /// ログインを設定する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// string password = "1234";
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateLogin(password);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="password">ログインパスワード</param>
        /// <returns>ログインを設定するコマンド</returns>
        public static byte[] CreateLogin(String password)
        {
            var commands = new List<byte>();
            commands.AddRange(new byte[] { 0x1B, 0x1D, 0x29, 0x4E });
            // The length is the string length plus 2 for the function pair 0x72 0x01. BitConverter
            // emits native byte order, which is little-endian on .NET Framework on x86/x64. The
            // cast to short wraps once the value passes 32767. The count uses characters, so it
            // matches the bytes sent only when the text is ASCII. Non-ASCII characters become '?',
            // which keeps the count equal.
            commands.AddRange(BitConverter.GetBytes((short)(password.Length + 2)));
            commands.AddRange(new byte[] { 0x72, 0x01 });
            // The password is sent as plain ASCII with no terminator. The printer finds its end
            // from the length field.
            commands.AddRange(Encoding.ASCII.GetBytes(password));
            return commands.ToArray();
        }

        /// <summary>
        /// ログイン状態を要求するコマンドを作成します。
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateRequestLoginState();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>ログイン状態を要求するコマンド</returns>
        public static byte[] CreateRequestLoginState()
        {
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x02, 0x00, 0x73, 0x01 };
        }

        /// <summary>
        /// ログアウトする
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateLogout();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>ログアウトするコマンド</returns>
        public static byte[] CreateLogout()
        {
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x03, 0x00, 0x74, 0x01, 0x00 };
        }

        /// <summary>
        /// ログインするパスワードを登録する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// string password = "1234";
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateSetLoginPassword(password);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="password">ログインするパスワード</param>
        /// <returns>ログインするパスワードを登録するコマンド</returns>
        public static byte[] CreateSetLoginPassword(String password)
        {
            var commands = new List<byte>();
            commands.AddRange(new byte[] { 0x1B, 0x1D, 0x29, 0x4E });
            // The layout matches CreateLogin, but the function pair is 0x80 0x01. Length example:
            // "1234" gives 6, sent as 06 00.
            commands.AddRange(BitConverter.GetBytes((short)(password.Length + 2)));
            commands.AddRange(new byte[] { 0x80, 0x01 });
            commands.AddRange(Encoding.ASCII.GetBytes(password));
            return commands.ToArray();
        }

        /// <summary>
        /// ログインパスワード変更状態を要求するコマンドを作成します。
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateRequestLoginPasswordChangedState();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>ログインパスワード変更状態を要求するコマンドど</returns>
        public static byte[] CreateRequestLoginPasswordChangedState()
        {
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x02, 0x00, 0x81, 0x01 };
        }

        /// <summary>
        /// CloudPRNT機能の有効か無効かを登録する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// // 有効に設定する
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateSetServiceIsEnabled(true);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="isEnabled">有効/無効</param>
        /// <returns>CloudPRNT機能の有効か無効かを登録するコマンド</returns>
        public static byte[] CreateSetServiceIsEnabled(bool isEnabled)
        {
            int value = isEnabled ? 1 : 0;
            // True is sent as 1 and false as 0 in the single parameter byte.
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x03, 0x00, 0x82, 0x01, (byte)value };
        }

        /// <summary>
        /// CloudPRNT設定機能の有効/無効状態を要求するコマンドを作成します。
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateRequestServiceIsEnabled();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>CloudPRNT設定機能の有効/無効状態を要求するコマンド</returns>
        public static byte[] CreateRequestServiceIsEnabled()
        {
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x02, 0x00, 0x83, 0x01 };
        }

        /// <summary>
        /// CloudPRNTのポーリング先URLを設定する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// string serviceUrl = "https://cloudprnt-server.example/service";
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateSetServiceUrl(serviceUrl);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="url">serviceUrl</param>
        /// <returns>CloudPRNTのポーリング先URLを設定するコマンド</returns>
        public static byte[] CreateSetServiceUrl(String url)
        {
            var commands = new List<byte>();
            commands.AddRange(new byte[] { 0x1B, 0x1D, 0x29, 0x4E });
            // The URL is counted by characters and encoded as ASCII. Any non-ASCII character
            // becomes '?', so the URL should stay ASCII.
            commands.AddRange(BitConverter.GetBytes((short)(url.Length + 2)));
            commands.AddRange(new byte[] { 0x84, 0x01 });
            commands.AddRange(Encoding.ASCII.GetBytes(url));
            return commands.ToArray();
        }

        /// <summary>
        /// CloudPRNTのポーリング先URLを要求する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateRequestServiceUrl();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>CloudPRNTのポーリング先URLを要求するコマンド</returns>
        public static byte[] CreateRequestServiceUrl()
        {
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x02, 0x00, 0x85, 0x01 };
        }

        /// <summary>
        /// CloudPRNTのポーリング間隔を設定する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// int pollingTime = 500;
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateSetPollingTime(pollingTime);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="pollingTime">pollingInterval</param>
        /// <returns>CloudPRNTのポーリング間隔を設定するコマンド</returns>
        public static byte[] CreateSetPollingTime(int pollingTime)
        {
            var commands = new List<byte>();
            commands.AddRange(new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x04, 0x00, 0x86, 0x01 });
            // The value is split into low and high bytes in little-endian order. For example, 500
            // gives 0xF4 0x01. Values above 65535 lose their upper bits in the cast, and negative
            // values produce wrapped bytes.
            int lowByte = pollingTime % 256;
            int highByte = pollingTime / 256;
            commands.AddRange(new byte[] { (byte)lowByte, (byte)highByte });
            return commands.ToArray();
        }

        /// <summary>
        /// CloudPRNTのポーリング間隔を要求する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateRequestPollingTime();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>返答データの内容<code>27 1D 29 4E 03 00 67 01 (ポーリング間隔の下位ビット) (ポーリング間隔の上位ビット) 0A 00</code></returns>
        public static byte[] CreateRequestPollingTime()
        {
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x02, 0x00, 0x87, 0x01 };
        }


        /// <summary>
        /// 通信に使用するユーザー名を設定する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// string userName = "1234";
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateSetUserName(userName);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="userName">ユーザー名</param>
        /// <returns>通信に使用するユーザー名を設定するコマンド</returns>
        public static byte[] CreateSetUserName(String userName)
        {
            var commands = new List<byte>();
            commands.AddRange(new byte[] { 0x1B, 0x1D, 0x29, 0x4E });
            // The user name is framed the same way as the other string settings: character length
            // plus 2, then the pair 0x88 0x01.
            commands.AddRange(BitConverter.GetBytes((short)(userName.Length + 2)));
            commands.AddRange(new byte[] { 0x88, 0x01 });
            commands.AddRange(Encoding.ASCII.GetBytes(userName));
            return commands.ToArray();
        }

        /// <summary>
        /// プリンターに登録されているプリンターの名前を要求する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateRequestUserName();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>CloudPRNT設定コマンドグループのユーザー名を要求するコマンド</returns>
        public static byte[] CreateRequestUserName()
        {
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x02, 0x00, 0x89, 0x01 };
        }

        /// <summary>
        /// CloudPRNTの認証に使用するパスワードを設定する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// string password = "1234";
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateSetPassword(password);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="password">パスワード</param>
        /// <returns>CloudPRNTの認証に使用するパスワードを設定するコマンド</returns>
        public static byte[] CreateSetPassword(String password)
        {
            var commands = new List<byte>();
            commands.AddRange(new byte[] { 0x1B, 0x1D, 0x29, 0x4E });
            // The framing matches CreateSetLoginPassword, but the pair 0x8A 0x01 selects the
            // authentication password rather than the login password.
            commands.AddRange(BitConverter.GetBytes((short)(password.Length + 2)));
            commands.AddRange(new byte[] { 0x8A, 0x01 });
            commands.AddRange(Encoding.ASCII.GetBytes(password));
            return commands.ToArray();
        }

        /// <summary>
        /// プリンターに登録されているパスワードを要求する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateRequestPassword();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>CloudPRNTにしようするパスワードを要求するコマンド</returns>
        public static byte[] CreateRequestPassword()
        {
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x02, 0x00, 0x8B, 0x01 };
        }

        /// <summary>
        /// HTTPS接続時のセキュリティレベルを設定する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// // レベル1でin_kk__user.caファイルを登録する
        /// byte[] caFile = ファイルデータ;
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateSetHttpsTrustLevel(1, caFile);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="level">https接続時のセキュリティレベル</param>
        /// <param name="caFile">.caファイルのバイト列</param>
        /// <returns>HTTPS接続時のセキュリティレベルを設定するコマンド</returns>
        public static byte[] CreateSetHttpsTrustLevel(int level, byte[] caFile)
        {
            var commands = new List<byte>();
            commands.AddRange(new byte[] { 0x1B, 0x1D, 0x29, 0x4E });
            // The CA file is appended only for level 1 with a non-null file. Any other level, or a
            // null file, sends the fixed 3-byte form with no file data.
            if(level == 1 && caFile != null)
            {
              // The length covers the file plus 3 bytes: the function pair and the level byte. It
              // is written as two bytes, so files over 65532 bytes overflow the high byte.
              int size = caFile.Length + 3;
              int low = size % 256;
              int high = size / 256;
              commands.AddRange(new byte[] { (byte)low, (byte)high, 0x8C, 0x01, (byte) level });
              commands.AddRange(caFile);
            }
            else{
                // The short form is the function pair plus the level, which gives a length of 3.
                commands.AddRange(new byte[] { 0x03, 0x00, 0x8C, 0x01, (byte) level });
            }
            return commands.ToArray();
        }

        /// <summary>
        /// HTTPS接続時のセキュリティレベルを要求する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateRequestHttpsTrustLevel();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>HTTPS接続時のセキュリティレベルを要求するコマンド</returns>
        public static byte[] CreateRequestHttpsTrustLevel()
        {
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x02, 0x00, 0x8D, 0x01 };
        }

        /// <summary>
        /// NTPサーバーの利用状態を登録する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// int ntp = 1;
        /// string ntpUrl = "ntp.nict.jp";
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateSetNtpServer(ntp, ntpUrl);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="ntp">NTPサーバーの利用状態 <code>0：なし、1：あり</code></param>
        /// <param name="ntpUrl">NTPサーバーのURL</param>
        /// <returns>NTPサーバーの利用状態を登録するコマンド</returns>
        public static byte[] CreateSetNtpServer(int ntp, String ntpUrl)
        {
            var commands = new List<byte>();
            commands.AddRange(new byte[] { 0x1B, 0x1D, 0x29, 0x4E });
            // The URL is appended only when ntp is exactly 1. Any other value, including 0, sends
            // only the state byte.
            if (ntp == 1)
            {
                // The length is the URL characters plus 3, covering the pair and the state byte.
                // For example, a URL of 11 characters gives 14, sent as 0E 00.
                int low = (ntpUrl.Length + 3) % 256;
                int high = (ntpUrl.Length + 3) / 256;
                commands.AddRange(new byte[] { (byte)low, (byte)high, 0x8E, 0x01, (byte)ntp });
                commands.AddRange(Encoding.ASCII.GetBytes(ntpUrl));
            }
            else
            {
                commands.AddRange(new byte[] { 0x03, 0x00, 0x8E, 0x01, (byte)ntp });
            }
            return commands.ToArray();
        }

        /// <summary>
        /// NTPサーバーの利用状態を要求する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateRequestNtpServer();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>NTPサーバーの利用状態を要求するコマンド</returns>
        public static byte[] CreateRequestNtpServer()
        {
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x02, 0x00, 0x8F, 0x01 };
        }

        /// <summary>
        /// TLS1.2暗号化スイートの暗号化レベルを設定する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// int level = 3;
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateSetTLS12CipherSuitesEncryptionLevel(level);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="level">暗号化レベル <code>0：暗号化なし、1：一部のみ暗号化、2：勧告暗号化スイート暗号化、3：すべて暗号化 </code></param>
        /// <returns>TLS1.2暗号化スイートの暗号化レベルを設定するコマンド</returns>
        public static byte[] CreateSetTLS12CipherSuitesEncryptionLevel(int level)
        {
            var commands = new List<byte>();
            commands.AddRange(new byte[] { 0x1B, 0x1D, 0x29, 0x4E });
            // The level is cast to a byte with no range check. The printer interprets the value.
            commands.AddRange(new byte[] { 0x03, 0x00, 0x90, 0x01, (byte)level });
            return commands.ToArray();
        }

        /// <summary>
        /// TLS1.2暗号化スイートの暗号化レベルを要求する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateRequestTLS12CipherSuitesEncryptionLevel();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>TLS1.2暗号化スイートの暗号化レベルを要求するコマンド</returns>
        public static byte[] CreateRequestTLS12CipherSuitesEncryptionLevel()
        {
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x02, 0x00, 0x91, 0x01 };
        }

        /// <summary>
        /// TLS1.3の利用状態を設定する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// int val = 1;
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateSetTLS13IsEnabled(val);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="value">TLS1.3の利用状態 <code>0：なし、1：あり</code></param>
        /// <returns>TLS1.3の利用状態を設定するコマンド</returns>
        public static byte[] CreateSetTLS13IsEnabled(int value)
        {
            var commands = new List<byte>();
            commands.AddRange(new byte[] { 0x1B, 0x1D, 0x29, 0x4E });
            // The value is passed through unchecked. 0 and 1 are the documented values.
            commands.AddRange(new byte[] { 0x03, 0x00, 0x92, 0x01, (byte)value });
            return commands.ToArray();
        }

        /// <summary>
        /// TLS1.3の利用状態を要求する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateRequestTLS13IsEnabled();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>TLS1.3の利用状態を要求するコマンド</returns>
        public static byte[] CreateRequestTLS13IsEnabled()
        {
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x02, 0x00, 0x93, 0x01 };
        }

        /// <summary>
        /// HTTPの応答時間を設定する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// int value = 5000;
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateSetHttpResponseTimeout(value);
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <param name="value">応答時間</param>
        /// <returns>HTTPの応答時間を設定するコマンド</returns>
        public static byte[] CreateSetHttpResponseTimeout(int value)
        {
            // This uses the same little-endian split as the polling time. For example, 5000 gives
            // 0x88 0x13.
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x04, 0x00, 0x98, 0x01, (byte)(value%256), (byte)(value/256) };
        }

        /// <summary>
        /// HTTPの応答時間を要求する
        /// </summary>
        /// <example>
        /// 使用例
        /// <code>
        /// IReadOnlyList&lt;byte&gt; command = CloudPrntCommand.CreateRequestHttpResponseTimeout();
        /// await idm.SendCommandsAsync(command);
        /// </code>
        /// </example>
        /// <returns>HTTPの応答時間を要求するコマンド</returns>
        public static byte[] CreateRequestHttpResponseTimeout()
        {
            return new byte[] { 0x1B, 0x1D, 0x29, 0x4E, 0x02, 0x00, 0x99, 0x01 };
        }
    }
}
