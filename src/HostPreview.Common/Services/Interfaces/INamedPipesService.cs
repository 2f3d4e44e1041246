using System;

namespace HostPreview.Common.Services.Interfaces
{
    /// <summary>
    /// Talks with the driver over its named pipe: one "code|payload" line a message
    /// </summary>
    /// <typeparam name="T">Type of the messages' payload</typeparam>
    public interface INamedPipesService<T>
    {
        /// <summary>
        /// Raised with the code and the payload of each message the driver sends
        /// </summary>
        event Action<int, T> MessageReceived;

        /// <summary>
        /// Connects as a client to the driver's pipe and starts listening to it
        /// </summary>
        void Connect(string pipeName);

        /// <summary>
        /// Sends a message to the driver
        /// </summary>
        void SendMessage(int code, T message);

        /// <summary>
        /// Sends the 103 message with the given answer and closes the pipe
        /// </summary>
        void Stop(bool isCancelPressed);
    }
}
