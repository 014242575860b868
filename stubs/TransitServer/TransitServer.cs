// A small working replacement of the app's transit server (which cannot be had): DataService, OnayService
// and RoutingService under their multiplexed names, framed transport and binary protocol over TLS with its
// own self-made certificate (server.pfx, no password; the app's taltetor.cfg pins its SHA-1 hash), on
// 127.0.0.1, answering from its own data file (city.json) through the protocol's generated Processor classes.
// Run it: dotnet run --project stubs/TransitServer -- 7443   (the port; default 7443)
// In a test: using var server = new TransitServer(); (a free port) ... server.Port, server.City, Dispose.
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using TalteTor.Protocol.Thrift;
using Thrift.Protocol;
using Thrift.Server;

namespace TalteTor.Server
{
    public class TransitServer : IDisposable
    {
        // CommunicationManager.DEFAULT_PORT
        public const int DEFAULT_PORT = 7443;

        readonly TThreadPoolServer server;

        // The served data; change it under lock (City) to change what the next calls get.
        public City City { get; }

        public int Port => server.Port;

        // Starts serving at once; port 0 takes a free port.
        public TransitServer(int port = 0, City city = null)
        {
            City = city ?? City.Load();
            var handler = new TransitHandler(City);
            var processor = new TMultiplexedProcessor();
            processor.RegisterProcessor("DataService", new DataService.Processor(handler));
            processor.RegisterProcessor("OnayService", new OnayService.Processor(handler));
            processor.RegisterProcessor("RoutingService", new RoutingService.Processor(handler));
            server = new TThreadPoolServer(processor, port, X509CertificateLoader.LoadPkcs12FromFile(Path.Combine(AppContext.BaseDirectory, "server.pfx"), null));
            new Thread(server.Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            server.Stop();
        }

        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : DEFAULT_PORT;
            using (var server = new TransitServer(port))
            {
                Console.WriteLine($"Transit server stand-in on 127.0.0.1:{server.Port}; Ctrl+C stops it.");
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
        }
    }
}
