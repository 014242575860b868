// Stand-in for the old synchronous Thrift C# library (Thrift, Thrift.Server): processor, application
// exception, multiplexed processor and a loopback server, each handed on to ApacheThrift.
extern alias ApacheThrift;
using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Thrift.Protocol;
using A = ApacheThrift::Thrift;

namespace Thrift
{
    public interface TProcessor
    {
        bool Process(TProtocol iprot, TProtocol oprot);
    }

    public class TApplicationException : Exception
    {
        public enum ExceptionType
        {
            Unknown = 0, UnknownMethod = 1, MissingResult = 5
        }

        public TApplicationException(ExceptionType type, string message) : base(message)
        {
            Type = type;
        }

        public ExceptionType Type { get; }

        public static TApplicationException Read(TProtocol iprot)
        {
            var x = Sync.Wait(() => A.TApplicationException.ReadAsync(iprot.Inner, default));
            return new TApplicationException((ExceptionType)x.Type, x.Message);
        }

        public void Write(TProtocol oprot)
        {
            Sync.Wait(() => new A.TApplicationException((A.TApplicationException.ExceptionType)Type, Message).WriteAsync(oprot.Inner, default));
        }
    }

    /// <summary>
    /// Lets ApacheThrift's servers call a blocking processor.
    /// </summary>
    internal class AsyncProcessor : A.Processor.ITAsyncProcessor
    {
        readonly TProcessor processor;

        public AsyncProcessor(TProcessor processor)
        {
            this.processor = processor;
        }

        public Task<bool> ProcessAsync(A.Protocol.TProtocol iprot, A.Protocol.TProtocol oprot, CancellationToken cancellationToken)
        {
            return Task.FromResult(processor.Process(Wrap(iprot), Wrap(oprot)));
        }

        static TProtocol Wrap(A.Protocol.TProtocol protocol) => new TProtocol(new Transport.TTransport(protocol.Transport), protocol);
    }
}

namespace Thrift.Protocol
{
    /// <summary>
    /// Hands each call to the processor registered under the service name that leads its method
    /// name ("DataService:GetStops").
    /// </summary>
    public class TMultiplexedProcessor : TProcessor
    {
        readonly A.Processor.TMultiplexedProcessor inner = new A.Processor.TMultiplexedProcessor();

        public void RegisterProcessor(string serviceName, TProcessor processor)
        {
            inner.RegisterProcessor(serviceName, new AsyncProcessor(processor));
        }

        public bool Process(TProtocol iprot, TProtocol oprot)
        {
            return Sync.Wait(() => new ValueTask<bool>(inner.ProcessAsync(iprot.Inner, oprot.Inner)));
        }
    }
}

namespace Thrift.Server
{
    /// <summary>
    /// Serves one processor over framed binary Thrift on 127.0.0.1, each connection on a pool
    /// thread; with a certificate (its private key included) over TLS, taking any client that
    /// shows a certificate. Port 0 takes a free port; Port tells the one bound.
    /// </summary>
    public class TThreadPoolServer
    {
        readonly A.Server.TThreadPoolAsyncServer server;
        readonly CancellationTokenSource stop = new CancellationTokenSource();

        public TThreadPoolServer(TProcessor processor, int port, X509Certificate2 certificate = null)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            server = new A.Server.TThreadPoolAsyncServer(new AsyncProcessor(processor), certificate == null
                ? new A.Transport.Server.TServerSocketTransport(listener, new A.TConfiguration(), 0)
                : new A.Transport.Server.TTlsServerSocketTransport(listener, new A.TConfiguration(), certificate, (sender, client, chain, errors) => client != null),
                new A.Transport.TFramedTransport.Factory(), new A.Protocol.TBinaryProtocol.Factory());
        }

        public int Port { get; }

        /// <summary>
        /// Accepts and serves connections until Stop.
        /// </summary>
        public void Serve()
        {
            try
            {
                Sync.Wait(() => server.ServeAsync(stop.Token));
            }
            catch (OperationCanceledException)
            {
            }
        }

        public void Stop()
        {
            stop.Cancel();
            server.Stop();
        }
    }
}
