using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MivaDex.StarCommandManager.CommandParser;

namespace MivaDex.StarCommandManager.Example
{
    /// <summary>
    /// Asks the printer for its firmware information. Standard input plays the printer: each line
    /// is one read of its reply, as hex bytes.
    /// </summary>
    public class Program
    {
        public static async Task<int> Main(string[] args)
        {
            var parser = new StarFirmwareInformationParser();
            try
            {
                await parser.RetrieveInformationAsync(WriteRequest, ReadReply, 3000);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return 1;
            }
            Console.WriteLine("name: " + parser.Name);
            Console.WriteLine("version: " + parser.Version);
            return 0;
        }

        private static Task WriteRequest(IEnumerable<byte> data, int timeout)
        {
            Console.WriteLine("request: " + BitConverter.ToString(data.ToArray()).Replace('-', ' '));
            return Task.CompletedTask;
        }

        private static Task<IEnumerable<byte>> ReadReply(int count)
        {
            // An ended input gives no bytes, so the library keeps waiting until its timeout.
            string line = Console.In.ReadLine() ?? string.Empty;
            IEnumerable<byte> reply = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(hex => Convert.ToByte(hex, 16)).ToArray();
            return Task.FromResult(reply);
        }
    }
}
