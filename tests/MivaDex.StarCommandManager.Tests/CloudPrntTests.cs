/*
 * Checks the CloudPrnt side of the command set. Each setting command must come out as one fixed
 * frame whose two-byte length counts everything after it. Each read parser must send its request
 * and pull its value out of a reply built by the local Reply helpers. Empty or switched-off
 * replies must give an empty or unset value instead of failing. The remote config and SMCS
 * switches are checked the same way.
 */
using System;
using System.Collections.Generic;
using Xunit;
using MivaDex.StarCommandManager.Command;
using MivaDex.StarCommandManager.CommandParser;
using static MivaDex.StarCommandManager.Tests.Printer;

namespace MivaDex.StarCommandManager.Tests
{
    public class CloudPrntTests
    {
        /// <summary>
        /// Every frame is 1B 1D 29 4E, a little-endian length, the function code, 01 and then the
        /// payload. For CreateLogin("1234"), the length is 6: one function byte, the 01 and four
        /// password bytes.
        /// </summary>
        public static IEnumerable<object[]> SettingCommands()
        {
            yield return new object[] { CloudPrntCommand.CreateLogin("1234"), "1B 1D 29 4E 06 00 72 01 31 32 33 34" };
            yield return new object[] { CloudPrntCommand.CreateLogout(), "1B 1D 29 4E 03 00 74 01 00" };
            yield return new object[] { CloudPrntCommand.CreateSetLoginPassword("ab"), "1B 1D 29 4E 04 00 80 01 61 62" };
            yield return new object[] { CloudPrntCommand.CreateSetServiceIsEnabled(true), "1B 1D 29 4E 03 00 82 01 01" };
            yield return new object[] { CloudPrntCommand.CreateSetServiceUrl("http://a"), "1B 1D 29 4E 0A 00 84 01 68 74 74 70 3A 2F 2F 61" };
            // 500 is 0x01F4, so the payload is its two bytes low first: F4 01.
            yield return new object[] { CloudPrntCommand.CreateSetPollingTime(500), "1B 1D 29 4E 04 00 86 01 F4 01" };
            yield return new object[] { CloudPrntCommand.CreateSetUserName("u"), "1B 1D 29 4E 03 00 88 01 75" };
            yield return new object[] { CloudPrntCommand.CreateSetPassword("p"), "1B 1D 29 4E 03 00 8A 01 70" };
            // The certificate bytes follow trust level 1 and raise the length to 5; with level 2
            // they are left out and the length stays 3.
            yield return new object[] { CloudPrntCommand.CreateSetHttpsTrustLevel(1, new byte[] { 0xAA, 0xBB }), "1B 1D 29 4E 05 00 8C 01 01 AA BB" };
            yield return new object[] { CloudPrntCommand.CreateSetHttpsTrustLevel(2, new byte[] { 0xAA, 0xBB }), "1B 1D 29 4E 03 00 8C 01 02" };
            // A flag of 1 carries the server name after it, while a flag of 0 sends only the 00
            // byte and drops the name.
            yield return new object[] { CloudPrntCommand.CreateSetNtpServer(1, "ab"), "1B 1D 29 4E 05 00 8E 01 01 61 62" };
            yield return new object[] { CloudPrntCommand.CreateSetNtpServer(0, "ab"), "1B 1D 29 4E 03 00 8E 01 00" };
            yield return new object[] { CloudPrntCommand.CreateSetTLS12CipherSuitesEncryptionLevel(3), "1B 1D 29 4E 03 00 90 01 03" };
            yield return new object[] { CloudPrntCommand.CreateSetTLS13IsEnabled(1), "1B 1D 29 4E 03 00 92 01 01" };
            // 5000 is 0x1388, sent low byte first as 88 13.
            yield return new object[] { CloudPrntCommand.CreateSetHttpResponseTimeout(5000), "1B 1D 29 4E 04 00 98 01 88 13" };
            yield return new object[] { CloudPrntCommand.CreateSaveNetworkParameter(), "1B 1D 29 4E 03 00 70 01 00" };
        }

        [Theory]
        [MemberData(nameof(SettingCommands))]
        public void SettingCommands_AreFramedWithTheirLength(byte[] command, string expected)
        {
            Assert.Equal(Hex(expected), command);
        }

        /// <summary>
        /// Lets a test give the value as a hex string; it is converted and passed on to the
        /// byte-array overload.
        /// </summary>
        private static byte[] Reply(string function, string value)
        {
            return Reply(function, Hex(value));
        }

        /// <summary>
        /// Frames a reply as the parsers expect it. The length field is always 02 00 whatever the
        /// value's size, and the reply ends at the 0A 00 bytes.
        /// </summary>
        private static byte[] Reply(string function, byte[] value)
        {
            return Join(Hex("1B 1D 29 4E 02 00"), Hex(function), Hex("01"), value, Hex("0A 00"));
        }

        [Fact]
        public void Settings_AreAskedForAndReadBack()
        {
            // Each read request uses the function code one above its setter's, such as 72 for
            // login and 73 for the login state, and the reply echoes that code.
            Assert.True(Answer(new CloudPrntLoginStateParser(), "1B 1D 29 4E 02 00 73 01", Reply("73", "01")).IsLoggedIn);
            var passwordState = Answer(new CloudPrntLoginPasswordChangedStateParser(), "1B 1D 29 4E 02 00 81 01", Reply("81", "01"));
            Assert.True(passwordState.IsLoggedIn);
            Assert.True(passwordState.IsChanged);
            Assert.True(Answer(new CloudPrntServiceIsEnabledParser(), "1B 1D 29 4E 02 00 83 01", Reply("83", "01")).IsEnableService);
            Assert.Equal("http://a/b", Answer(new CloudPrntServiceURLParser(), "1B 1D 29 4E 02 00 85 01", Reply("85", Ascii("http://a/b"))).ServiceUrl);
            // The value bytes 2C 01 are read low byte first: 0x012C is 300.
            Assert.Equal(300, Answer(new CloudPrntPollingTimeParser(), "1B 1D 29 4E 02 00 87 01", Reply("87", "2C 01")).PollingTime);
            Assert.Equal("user", Answer(new CloudPrntUserNameParser(), "1B 1D 29 4E 02 00 89 01", Reply("89", Ascii("user"))).UserName);
            Assert.Equal("pw", Answer(new CloudPrntPasswordParser(), "1B 1D 29 4E 02 00 8B 01", Reply("8B", Ascii("pw"))).Password);
            Assert.Equal(1, Answer(new CloudPrntHTTPSTrustLevelParser(), "1B 1D 29 4E 02 00 8D 01", Reply("8D", "01")).HttpsTrustLevel);
            // The NTP reply holds a flag byte first, and the server name follows it.
            var ntp = Answer(new CloudPrntNTPServerParser(), "1B 1D 29 4E 02 00 8F 01", Reply("8F", Join(Hex("01"), Ascii("ntp.example"))));
            Assert.True(ntp.IsEnableCustomNTPServer);
            Assert.Equal("ntp.example", ntp.CustomNTPServer);
            Assert.Equal(3, Answer(new CloudPrntTLS12CipherSuiteParser(), "1B 1D 29 4E 02 00 91 01", Reply("91", "03")).TLS12CipherSuiteLevel);
            Assert.True(Answer(new CloudPrntTLS13IsEnabledParser(), "1B 1D 29 4E 02 00 93 01", Reply("93", "01")).IsEnableTLS13);
            // 10 27 is 0x2710 read low byte first, which is 10000.
            Assert.Equal(10000, Answer(new CloudPrntHttpResponseTimeoutParser(), "1B 1D 29 4E 02 00 99 01", Reply("99", "10 27")).HttpResponseTimeout);
        }

        [Fact]
        public void EmptyReplies_SucceedWithAnEmptyOrUnsetValue()
        {
            // With nothing between 01 and 0A 00, string values come back empty and the flags come
            // back false, and the parse still succeeds.
            Assert.Equal("", Answer(new CloudPrntServiceURLParser(), "1B 1D 29 4E 02 00 85 01", Reply("85", "")).ServiceUrl);
            Assert.Equal("", Answer(new CloudPrntUserNameParser(), "1B 1D 29 4E 02 00 89 01", Reply("89", "")).UserName);
            Assert.Equal("", Answer(new CloudPrntPasswordParser(), "1B 1D 29 4E 02 00 8B 01", Reply("8B", "")).Password);
            var passwordState = Answer(new CloudPrntLoginPasswordChangedStateParser(), "1B 1D 29 4E 02 00 81 01", Reply("81", ""));
            Assert.False(passwordState.IsLoggedIn);
            Assert.False(passwordState.IsChanged);

            // The trust level and the TLS 1.2 level have no default: the parse succeeds, but
            // reading the property throws InvalidOperationException.
            var trustLevel = new CloudPrntHTTPSTrustLevelParser();
            Assert.Equal(ParseStatus.Success, Parse(trustLevel, Reply("8D", "")));
            Assert.Throws<InvalidOperationException>(() => trustLevel.HttpsTrustLevel);
            var ntp = Answer(new CloudPrntNTPServerParser(), "1B 1D 29 4E 02 00 8F 01", Reply("8F", ""));
            Assert.False(ntp.IsEnableCustomNTPServer);
            Assert.Equal("", ntp.CustomNTPServer);
            var tls12 = new CloudPrntTLS12CipherSuiteParser();
            Assert.Equal(ParseStatus.Success, Parse(tls12, Reply("91", "")));
            Assert.Throws<InvalidOperationException>(() => tls12.TLS12CipherSuiteLevel);
            Assert.False(Answer(new CloudPrntTLS13IsEnabledParser(), "1B 1D 29 4E 02 00 93 01", Reply("93", "")).IsEnableTLS13);

            // The polling time needs both of its bytes, so an empty value never completes.
            Assert.Equal(ParseStatus.Incomplete, Parse(new CloudPrntPollingTimeParser(), Reply("87", "")));
        }

        [Fact]
        public void NtpServer_IsEmptyWhenItsFlagIsOff()
        {
            // When the flag byte is 00 the name after it is ignored, and CustomNTPServer is empty.
            var ntp = new CloudPrntNTPServerParser();

            Assert.Equal(ParseStatus.Success, Parse(ntp, Reply("8F", Join(Hex("00"), Ascii("ntp.example")))));
            Assert.False(ntp.IsEnableCustomNTPServer);
            Assert.Equal("", ntp.CustomNTPServer);
        }

        [Fact]
        public void RemoteConfigAndSmcs_AreSetAndReadBack()
        {
            // Remote config is set with function 38 but read with 48, unlike the CloudPrnt
            // settings; SMCS uses 94 and 95.
            Assert.Equal(Hex("1B 1D 29 4E 03 00 38 01 01"), RemoteConfigCommand.CreateSetRemoteConfigIsEnabled(true));
            Assert.True(Answer(new RemoteConfigParser(), "1B 1D 29 4E 02 00 48 01", Reply("48", "01")).IsEnableRemoteConfig);
            Assert.Equal(Hex("1B 1D 29 4E 03 00 94 01 00"), SMCSCommand.CreateSetSMCSIsEnabled(false));
            Assert.False(Answer(new SMCSParser(), "1B 1D 29 4E 02 00 95 01", Reply("95", "00")).IsEnableSMCS);
        }
    }
}
