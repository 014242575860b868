// Stand-in for the old synchronous Thrift C# library (Thrift.Transport); each call is handed on to ApacheThrift.
extern alias ApacheThrift;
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
            : base(new Connection(host, port, timeout))
        {
        }

        class Connection : A.TTransport
        {
            readonly string host;
            readonly int port, timeout;
            A.Client.TSocketTransport socket;

            public Connection(string host, int port, int timeout)
            {
                this.host = host;
                this.port = port;
                this.timeout = timeout;
            }

            A.Client.TSocketTransport Socket => socket ?? throw new A.TTransportException(A.TTransportException.ExceptionType.NotOpen, "Socket not open");

            public override bool IsOpen => socket?.IsOpen == true;
            public override ApacheThrift::Thrift.TConfiguration Configuration { get; } = new ApacheThrift::Thrift.TConfiguration();
            public override void UpdateKnownMessageSize(long size) => Socket.UpdateKnownMessageSize(size);
            public override void CheckReadBytesAvailable(long numBytes) => Socket.CheckReadBytesAvailable(numBytes);
            public override void ResetMessageSizeAndConsumedBytes(long newSize = -1) => Socket.ResetMessageSizeAndConsumedBytes(newSize);

            public override async Task OpenAsync(CancellationToken cancellationToken)
            {
                Close();
                socket = new A.Client.TSocketTransport(host, port, false, Configuration, timeout);
                await socket.OpenAsync(cancellationToken);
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
