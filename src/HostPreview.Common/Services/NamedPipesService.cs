using System;
using System.Globalization;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading.Tasks;
using HostPreview.Common.Services.Interfaces;

namespace HostPreview.Common.Services
{
    /// <summary>
    /// The client side of the driver's named pipe
    /// </summary>
    /// <typeparam name="T">Type of the messages' payload</typeparam>
    public class NamedPipesService<T> : INamedPipesService<T>
    {
        #region Fields

        private const char Separator = '|';

        private const int StopCode = 103;

        private NamedPipeClientStream m_pipe;

        private StreamWriter m_writer;

        #endregion

        /// <summary>
        /// Raised, on the listening thread, with the code and the payload of each message the driver sends
        /// </summary>
        public event Action<int, T> MessageReceived;

        /// <summary>
        /// Connects as a client to the driver's pipe and starts listening to it
        /// </summary>
        public void Connect(string pipeName)
        {
            m_pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
            m_pipe.Connect();
            m_writer = new StreamWriter(m_pipe, new UTF8Encoding(false)) { AutoFlush = true };
            StreamReader reader = new StreamReader(m_pipe, Encoding.UTF8);
            // The listening task ends with the pipe: its error, once Stop has closed the pipe, is left unobserved
            Task.Run(() => Listen(reader));
        }

        /// <summary>
        /// Sends a message to the driver
        /// </summary>
        public void SendMessage(int code, T message)
        {
            Write(code, Convert.ToString(message, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Sends the 103 message with the given answer and closes the pipe
        /// </summary>
        public void Stop(bool isCancelPressed)
        {
            Write(StopCode, isCancelPressed.ToString());
            m_pipe.Dispose();
        }

        #region Private Methods

        private void Write(int code, string payload)
        {
            m_writer.WriteLine(code.ToString(CultureInfo.InvariantCulture) + Separator + payload);
        }

        private void Listen(StreamReader reader)
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                int separatorIndex = line.IndexOf(Separator);
                T payload = (T)Convert.ChangeType(line.Substring(separatorIndex + 1), typeof(T), CultureInfo.InvariantCulture);
                MessageReceived?.Invoke(int.Parse(line.Substring(0, separatorIndex), CultureInfo.InvariantCulture), payload);
            }
        }

        #endregion
    }
}
