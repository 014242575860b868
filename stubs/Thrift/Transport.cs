// Stand-in for the old synchronous Thrift C# library (Thrift.Transport); each call is handed on to ApacheThrift.
extern alias ApacheThrift;
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using A = ApacheThrift::Thrift.Transport;

namespace Thrift.Transport
{
    /// <summary>
    /// Blocking transport over an ApacheThrift transport.
    /// </summary>
    public class TTransport
    {
        internal readonly A.TTransport Inner;

        internal TTransport(A.TTransport inner)
        {
            Inner = inner;
        }

        public void Open() => Sync.Wait(() => Inner.OpenAsync(default));

        public void Close() => Inner.Close();

        public void Flush() => Sync.Wait(() => Inner.FlushAsync(default));
    }

    /// <summary>
    /// Socket to host:port, connected on Open; after Close, Open connects anew.
    /// </summary>
    public class TSocket : TTransport
    {
        public TSocket(string host, int port, int timeout)
            : base(new Connection(timeout, (configuration, t) => new A.Client.TSocketTransport(host, port, false, configuration, t)))
        {
        }

        /// <summary>
        /// Makes a new ApacheThrift socket with the timeout on each Open. Open gives up after the
        /// timeout (0: never), as the old library's blocking connect and handshake did.
        /// </summary>
        internal class Connection : A.TTransport
        {
            readonly Func<ApacheThrift::Thrift.TConfiguration, int, A.TTransport> make;
            A.TTransport socket;

            public Connection(int timeout, Func<ApacheThrift::Thrift.TConfiguration, int, A.TTransport> make)
            {
                Timeout = timeout;
                this.make = make;
            }

            public int Timeout { get; set; }

            A.TTransport Socket => socket ?? throw new A.TTransportException(A.TTransportException.ExceptionType.NotOpen, "Socket not open");

            public override bool IsOpen => socket?.IsOpen == true;
            public override ApacheThrift::Thrift.TConfiguration Configuration { get; } = new ApacheThrift::Thrift.TConfiguration();
            public override void UpdateKnownMessageSize(long size) => Socket.UpdateKnownMessageSize(size);
            public override void CheckReadBytesAvailable(long numBytes) => Socket.CheckReadBytesAvailable(numBytes);
            public override void ResetMessageSizeAndConsumedBytes(long newSize = -1) => Socket.ResetMessageSizeAndConsumedBytes(newSize);

            public override async Task OpenAsync(CancellationToken cancellationToken)
            {
                Close();
                socket = make(Configuration, Timeout);
                var opening = socket.OpenAsync(cancellationToken);
                try
                {
                    await (Timeout > 0 ? opening.WaitAsync(TimeSpan.FromMilliseconds(Timeout), cancellationToken) : opening);
                }
                catch
                {
                    Close();
                    throw;
                }
            }

            public override void Close()
            {
                socket?.Close();
                socket = null;
            }

            public override ValueTask<int> ReadAsync(byte[] buffer, int offset, int length, CancellationToken cancellationToken) => Socket.ReadAsync(buffer, offset, length, cancellationToken);
            public override Task WriteAsync(byte[] buffer, int offset, int length, CancellationToken cancellationToken) => Socket.WriteAsync(buffer, offset, length, cancellationToken);
            public override Task FlushAsync(CancellationToken cancellationToken) => Socket.FlushAsync(cancellationToken);
            protected override void Dispose(bool disposing) => Close();
        }
    }

    /// <summary>
    /// TLS socket to host:port that shows the certificate and lets certValidator judge the
    /// server's; connected on Open, and after Close, Open connects anew.
    /// </summary>
    public class TTLSSocket : TTransport
    {
        public TTLSSocket(string host, int port, int timeout, X509Certificate certificate, RemoteCertificateValidationCallback certValidator = null)
            : base(new TSocket.Connection(timeout, (configuration, t) => new A.Client.TTlsSocketTransport(
                IPAddress.TryParse(host, out var address) ? address : Dns.GetHostAddresses(host)[0], port, configuration, t,
                certificate as X509Certificate2 ?? (certificate == null ? null : new X509Certificate2(certificate)), certValidator)))
        {
        }

        /// <summary>
        /// The timeout of the next Open and of the socket it opens.
        /// </summary>
        public int Timeout
        {
            set => ((TSocket.Connection)Inner).Timeout = value;
        }
    }

    /// <summary>
    /// Sends each message as one frame led by its length.
    /// </summary>
    public class TFramedTransport : TTransport
    {
        public TFramedTransport(TTransport transport)
            : base(new A.TFramedTransport(transport.Inner))
        {
        }
    }
}
