/*
 * Checks the stored-logo readers. One parser splits the list of key codes into two-character keys.
 * The other reads one logo's reply into a bitmap whose width is rounded up to whole bytes, with
 * set bits drawn black. It must skip stray bytes before the reply, succeed with no bitmap for a
 * key that has no logo, and refuse an empty key.
 */
using System;
using System.Drawing;
using Xunit;
using MivaDex.StarCommandManager.Command;
using MivaDex.StarCommandManager.CommandParser;
using static MivaDex.StarCommandManager.Tests.Printer;

namespace MivaDex.StarCommandManager.Tests
{
    public class LogoTests
    {
        // Key "2A", width 10 and height 2: two bytes a row, F0 00 then 0F 00.
        private const string LogoReply = "1B 1D 29 4C 03 00 33 32 41 00 0A 00 02 00 00 F0 00 0F 00 0A 00";

        [Fact]
        public void StoredLogos_AreListedAndReadAsABitmap()
        {
            var keys = Answer(new NVGraphicsDataAllKeycodeParser(), "1B 1D 29 4C 03 00 32 00 00",
                Join(Hex("1B 1D 29 4C 03 00 32 00 00"), Ascii("2A3B"), Hex("0A 00")));
            Assert.Equal(new[] { "2A", "3B" }, keys.KeyCodeList);

            // The request ends with the key's two ASCII bytes. Width 10 needs two bytes a row, so
            // the bitmap is 16 pixels wide: 10 rounded up to whole bytes.
            var logo = Answer(new NVGraphicsDataLogoImageParser { KeyCode = "2A" }, "1B 1D 29 4C 03 00 33 32 41", Hex(LogoReply));
            Assert.Equal(new Size(16, 2), logo.Bitmap.Size);
            // Bits are read high bit first with set bits black: F0 makes pixels 0 to 3 black and
            // pixel 4 white, and 0F in the next row flips that.
            Assert.Equal(Color.Black.ToArgb(), logo.Bitmap.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.White.ToArgb(), logo.Bitmap.GetPixel(4, 0).ToArgb());
            Assert.Equal(Color.White.ToArgb(), logo.Bitmap.GetPixel(0, 1).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), logo.Bitmap.GetPixel(4, 1).ToArgb());
        }

        [Fact]
        public void StoredLogo_IsReadAfterAStrayByte()
        {
            var plain = new NVGraphicsDataLogoImageParser { KeyCode = "2A" };
            Assert.Equal(ParseStatus.Success, Parse(plain, Hex(LogoReply)));
            var parser = new NVGraphicsDataLogoImageParser { KeyCode = "2A" };

            // The leading 00 is skipped, and the reply is read as if it started at the 1B.
            Assert.Equal(ParseStatus.Success, Parse(parser, Hex("00 " + LogoReply)));
            Assert.Equal(new Size(16, 2), parser.Bitmap.Size);
            Assert.Equal(Color.Black.ToArgb(), parser.Bitmap.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.White.ToArgb(), parser.Bitmap.GetPixel(4, 0).ToArgb());
            // The response data must be the same bytes as for the reply without the stray byte, so
            // it starts at the 1B.
            Assert.Equal(plain.CommandResponseData, parser.CommandResponseData);
        }

        [Fact]
        public void StoredLogo_KeyWithoutALogoSucceedsWithNoBitmapAndAnEmptyKeyIsRefused()
        {
            var parser = new NVGraphicsDataLogoImageParser { KeyCode = "2A" };

            // The reply ends right after the key, with no size or image bytes. The parse still
            // succeeds, but Bitmap then throws.
            Assert.Equal(ParseStatus.Success, Parse(parser, Hex("1B 1D 29 4C 03 00 33 32 41 0A 00")));
            Assert.Throws<InvalidOperationException>(() => parser.Bitmap);
            // The KeyCode setter itself throws on an empty key, before any request is built.
            Assert.Throws<InvalidOperationException>(() => parser.KeyCode = "");
        }
    }
}
