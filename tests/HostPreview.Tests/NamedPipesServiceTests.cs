/*
 * Plays the driver's side of the pipe in one exchange with NamedPipesService. The service's 101
 * line reaches the server, and a 102 line from the server comes back as a MessageReceived event
 * with its code and payload. Stop then sends 103 with the answer and closes the pipe.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading.Tasks;
using HostPreview.Common.Services;
using Xunit;

namespace HostPreview.Tests
{
    public class NamedPipesServiceTests
    {
        /// <summary>
        /// Every read or event wait is bounded, so a missing message fails the test instead of
        /// hanging it.
        /// </summary>
        private static readonly TimeSpan s_timeout = TimeSpan.FromSeconds(10);

        [Fact]
        public async Task SpeaksTheDriversProtocol()
        {
            string pipeName = "HostPreviewTest-" + Guid.NewGuid().ToString("N");
            using (var server = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
            {
                var service = new NamedPipesService<object>();
                var received = new TaskCompletionSource<Tuple<int, object>>();
                service.MessageReceived += (code, payload) => received.TrySetResult(Tuple.Create(code, payload));
                // Waiting starts before Connect and is awaited after it, so neither side blocks
                // the test thread while the other connects.
                Task connecting = server.WaitForConnectionAsync();
                service.Connect(pipeName);
                await connecting;
                var reader = new StreamReader(server);
                var writer = new StreamWriter(server) { AutoFlush = true };

                service.SendMessage(101, "Ready");
                Assert.Equal("101|Ready", await reader.ReadLineAsync().WaitAsync(s_timeout));

                await writer.WriteLineAsync("102|C:\\jobs\\job.xml");
                Assert.Equal(Tuple.Create(102, (object)"C:\\jobs\\job.xml"), await received.Task.WaitAsync(s_timeout));

                service.Stop(true);
                Assert.Equal("103|True", await reader.ReadLineAsync().WaitAsync(s_timeout));
                // A null line means end of stream: after sending 103, the service's end of the
                // pipe is closed.
                Assert.Null(await reader.ReadLineAsync().WaitAsync(s_timeout));
            }
        }
    }
}
