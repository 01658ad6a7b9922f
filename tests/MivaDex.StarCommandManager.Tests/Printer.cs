using System;
using System.Linq;
using System.Text;
using Xunit;
using MivaDex.StarCommandManager.CommandParser;
using Parser = MivaDex.StarCommandManager.CommandParser.CommandParser;

namespace MivaDex.StarCommandManager.Tests
{
    /// <summary>
    /// Plays the printer's side for the tests: request and reply bytes written as hex.
    /// </summary>
    internal static class Printer
    {
        public static byte[] Hex(string hex)
        {
            return hex.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(b => Convert.ToByte(b, 16)).ToArray();
        }

        public static byte[] Ascii(string text)
        {
            return Encoding.ASCII.GetBytes(text);
        }

        public static byte[] Join(params byte[][] parts)
        {
            return parts.SelectMany(part => part).ToArray();
        }

        public static ParseStatus Parse(Parser parser, byte[] reply)
        {
            return parser.Parse(reply, reply.Length).State;
        }

        /// <summary>
        /// Checks that the parser asks with the given request and reads the reply to the end.
        /// </summary>
        public static T Answer<T>(T parser, string request, byte[] reply) where T : Parser
        {
            Assert.Equal(Hex(request), parser.RequestCommands);
            Assert.Equal(ParseStatus.Success, Parse(parser, reply));
            return parser;
        }
    }
}
