/*
 * Base for parsers that send a request to a device and find the matching reply in the raw bytes it
 * returns. Subclasses supply RequestCommands and Parse, and RetrieveInformationAsync runs the
 * exchange. The parsed values are left in each subclass's properties rather than returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MivaDex.StarCommandManager.CommandParser
{
    /// <summary>
    /// A base command parser class.
    /// </summary>
    public abstract class CommandParser
    {
        public abstract IReadOnlyList<byte> RequestCommands { get; }

        public abstract ParseResult Parse(IEnumerable<byte> data, int length);

        /// <summary>
        /// timeout is in milliseconds and covers the whole exchange. The bytes from each read are
        /// added to one buffer that is parsed again in full, so a reply split across reads is still
        /// found. The timeout is checked after every read, empty or not.
        /// </summary>
        public async Task RetrieveInformationAsync(Func<IEnumerable<byte>, int, Task> writeDelegate, Func<int, Task<IEnumerable<byte>>> readDelegate, int timeout)
        {
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            await writeDelegate(RequestCommands, timeout - (int)stopwatch.ElapsedMilliseconds);

            var buffer = new List<byte>();

            while (true)
            {
                var responseBytes = await readDelegate(1024);

                if (responseBytes.Any())
                {
                    buffer.AddRange(responseBytes);

                    var result = Parse(buffer.ToArray(), buffer.Count());

                    if (result.State == ParseStatus.Success) break;

                    if (result.State == ParseStatus.Failure) throw new Exception("Bad response from device.");
                }

                if (timeout < stopwatch.ElapsedMilliseconds) throw new Exception("Request timed out.");

                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
