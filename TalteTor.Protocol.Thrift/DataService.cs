/*
 * Serves six request-response calls over Apache Thrift: stops, routes, route plans, providers,
 * vehicles, and the vehicle states of chosen routes. A client half and a server half share one set
 * of wire structs. On the client, each public call writes a Call message holding an _args struct
 * and flushes it, then blocks to read the next message and either unwraps the _result struct or
 * throws. On the server, Processor reads a message header, looks the method name up in a
 * dictionary filled at construction, decodes the _args struct, calls the Iface implementation and
 * writes a Reply. Every struct records assigned fields in an __isset flag set, writes only flagged
 * fields, and skips unexpected field IDs or types when reading.
 */
using TalteTor.Protocol.Thrift;
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace TalteTor.Protocol.Thrift {
  /// <summary>
  /// Reference data and vehicle states.
  /// </summary>
  public class DataService {
    /// <summary>
    /// The outer class holds no state; it only groups the client, the service interface, the
    /// processor and the wire structs.
    /// </summary>
    public DataService() {
    }

    /// <summary>
    /// Blocking client: each public call runs a send_ step and its matching recv_ step on the same
    /// pair of protocols. Because a recv_ step reads whatever message comes next on the input
    /// protocol, each send_ must be followed by its own recv_ before the next send_ begins.
    /// </summary>
    public class Client : IDisposable, Iface {
      /// <summary>
      /// With one protocol given, the same object serves for reading replies and writing calls.
      /// </summary>
      public Client(global::Thrift.Protocol.TProtocol prot) : this(prot, prot) {
      }
      /// <summary>
      /// The protocols are stored as given; the client neither opens their transports nor checks
      /// them for null.
      /// </summary>
      public Client(global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot) {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      /// <summary>
      /// Replies and server exceptions are read from this protocol.
      /// </summary>
      protected global::Thrift.Protocol.TProtocol iprot_;
      /// <summary>
      /// Calls are written to this protocol, and its Transport is flushed after each one.
      /// </summary>
      protected global::Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Sequence number placed in every outgoing call header by the send_ methods; the recv_
      /// methods read the reply header but do not compare its sequence number with this value.
      /// </summary>
      protected int seqid_;

      public global::Thrift.Protocol.TProtocol InputProtocol {
        get {
          return iprot_;
        }
      }
      public global::Thrift.Protocol.TProtocol OutputProtocol {
        get {
          return oprot_;
        }
      }


      /// <summary>
      /// Returns only after the server's reply has been fully read, so the caller blocks for the
      /// whole round trip.
      /// </summary>
      public List<Stop> GetStops(long since) {
        send_GetStops(since);
        return recv_GetStops();
      }

      /// <summary>
      /// Writes the message header named "GetStops" with type Call, then the args struct and the
      /// message end. The flush at the end pushes buffered bytes to the transport, so the server
      /// receives the request before recv_GetStops blocks.
      /// </summary>
      public void send_GetStops(long since) {
        oprot_.WriteMessageBegin(new global::Thrift.Protocol.TMessage("GetStops", global::Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetStops_args();
        // Assigning through the property also sets __isset.since, so the field is always written,
        // even when since is 0.
        args.Since = since;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads exactly one message from the input protocol and turns it into a list or an
      /// exception.
      /// </summary>
      public List<Stop> recv_GetStops() {
        {
          var msg = iprot_.ReadMessageBegin();
          // A server-side failure arrives as an Exception message instead of a Reply; its body is
          // decoded as a TApplicationException and thrown.
          if (msg.Type == global::Thrift.Protocol.TMessageType.Exception) {
            var x = global::Thrift.TApplicationException.Read(iprot_);
            // The message end is consumed before the throw, so the protocol stays positioned at
            // the next message.
            iprot_.ReadMessageEnd();
            throw x;
          }
          var result = new GetStops_result();
          result.Read(iprot_);
          iprot_.ReadMessageEnd();
          // The flag is set only when the reply carried field 0 as a list. A reply whose Success
          // was null has no such field, because the result's Write skips it, so that case falls
          // through to the throw below.
          if (result.__isset.success) {
            return result.Success;
          }
          // Reached when the reply struct was empty or field 0 had an unexpected type, so a
          // missing list is never handed back as null.
          throw new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.MissingResult, "GetStops failed: unknown result");
        }
      }

      /// <summary>
      /// Same send-then-receive round trip as GetStops, but for routes.
      /// </summary>
      public List<Route> GetRoutes(long since) {
        send_GetRoutes(since);
        return recv_GetRoutes();
      }

      /// <summary>
      /// Differs from send_GetStops only in the message name and the args type; the name must match
      /// a key in the server's Processor map, or the server answers with an UnknownMethod
      /// exception.
      /// </summary>
      public void send_GetRoutes(long since) {
        oprot_.WriteMessageBegin(new global::Thrift.Protocol.TMessage("GetRoutes", global::Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetRoutes_args();
        args.Since = since;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes a GetRoutes reply. An Exception message is rethrown and a reply lacking field 0
      /// raises MissingResult.
      /// </summary>
      public List<Route> recv_GetRoutes() {
        {
          var msg = iprot_.ReadMessageBegin();
          if (msg.Type == global::Thrift.Protocol.TMessageType.Exception) {
            var x = global::Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          var result = new GetRoutes_result();
          result.Read(iprot_);
          iprot_.ReadMessageEnd();
          // Only a set flag counts as success. An empty list sent by the server still sets it and
          // comes back as an empty list, not an exception.
          if (result.__isset.success) {
            return result.Success;
          }
          throw new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.MissingResult, "GetRoutes failed: unknown result");
        }
      }

      /// <summary>
      /// Round trip for route plans, built the same way as the calls above.
      /// </summary>
      public List<RoutePlan> GetRoutePlans(long since) {
        send_GetRoutePlans(since);
        return recv_GetRoutePlans();
      }

      /// <summary>
      /// Writes the GetRoutePlans call and flushes it before any reply is awaited.
      /// </summary>
      public void send_GetRoutePlans(long since) {
        oprot_.WriteMessageBegin(new global::Thrift.Protocol.TMessage("GetRoutePlans", global::Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetRoutePlans_args();
        args.Since = since;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes a GetRoutePlans reply with the same exception and missing-result rules as
      /// recv_GetStops.
      /// </summary>
      public List<RoutePlan> recv_GetRoutePlans() {
        {
          var msg = iprot_.ReadMessageBegin();
          if (msg.Type == global::Thrift.Protocol.TMessageType.Exception) {
            var x = global::Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          var result = new GetRoutePlans_result();
          result.Read(iprot_);
          iprot_.ReadMessageEnd();
          if (result.__isset.success) {
            return result.Success;
          }
          throw new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.MissingResult, "GetRoutePlans failed: unknown result");
        }
      }

      /// <summary>
      /// Round trip for providers.
      /// </summary>
      public List<Provider> GetProviders(long since) {
        send_GetProviders(since);
        return recv_GetProviders();
      }

      /// <summary>
      /// Writes the GetProviders call header, args and message end, then flushes.
      /// </summary>
      public void send_GetProviders(long since) {
        oprot_.WriteMessageBegin(new global::Thrift.Protocol.TMessage("GetProviders", global::Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetProviders_args();
        args.Since = since;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes a GetProviders reply, throwing for an Exception message or a reply without field
      /// 0.
      /// </summary>
      public List<Provider> recv_GetProviders() {
        {
          var msg = iprot_.ReadMessageBegin();
          if (msg.Type == global::Thrift.Protocol.TMessageType.Exception) {
            var x = global::Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          var result = new GetProviders_result();
          result.Read(iprot_);
          iprot_.ReadMessageEnd();
          if (result.__isset.success) {
            return result.Success;
          }
          throw new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.MissingResult, "GetProviders failed: unknown result");
        }
      }

      /// <summary>
      /// Round trip for vehicles.
      /// </summary>
      public List<Vehicle> GetVehicles(long since) {
        send_GetVehicles(since);
        return recv_GetVehicles();
      }

      /// <summary>
      /// Writes the GetVehicles call and flushes it.
      /// </summary>
      public void send_GetVehicles(long since) {
        oprot_.WriteMessageBegin(new global::Thrift.Protocol.TMessage("GetVehicles", global::Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetVehicles_args();
        args.Since = since;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes a GetVehicles reply with the same rules as the other recv_ methods.
      /// </summary>
      public List<Vehicle> recv_GetVehicles() {
        {
          var msg = iprot_.ReadMessageBegin();
          if (msg.Type == global::Thrift.Protocol.TMessageType.Exception) {
            var x = global::Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          var result = new GetVehicles_result();
          result.Read(iprot_);
          iprot_.ReadMessageEnd();
          if (result.__isset.success) {
            return result.Success;
          }
          throw new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.MissingResult, "GetVehicles failed: unknown result");
        }
      }

      /// <summary>
      /// The one call with three arguments; the route IDs travel as a list of 32-bit integers and
      /// the two time limits as 64-bit integers.
      /// </summary>
      public List<State> GetStatesByRoutes(List<int> routeIds, long locationSince, long routeStatusSince) {
        send_GetStatesByRoutes(routeIds, locationSince, routeStatusSince);
        return recv_GetStatesByRoutes();
      }

      /// <summary>
      /// Assigns all three args properties, so every __isset flag is set. Even so, a null routeIds
      /// list is left out on the wire, because GetStatesByRoutes_args.Write also requires the list
      /// to be non-null.
      /// </summary>
      public void send_GetStatesByRoutes(List<int> routeIds, long locationSince, long routeStatusSince) {
        oprot_.WriteMessageBegin(new global::Thrift.Protocol.TMessage("GetStatesByRoutes", global::Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetStatesByRoutes_args();
        // The list is stored by reference, not copied; it is enumerated during args.Write, before
        // this method returns.
        args.RouteIds = routeIds;
        args.LocationSince = locationSince;
        args.RouteStatusSince = routeStatusSince;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes a GetStatesByRoutes reply into a list of State structs, or throws as the other
      /// recv_ methods do.
      /// </summary>
      public List<State> recv_GetStatesByRoutes() {
        {
          var msg = iprot_.ReadMessageBegin();
          if (msg.Type == global::Thrift.Protocol.TMessageType.Exception) {
            var x = global::Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          var result = new GetStatesByRoutes_result();
          result.Read(iprot_);
          iprot_.ReadMessageEnd();
          if (result.__isset.success) {
            return result.Success;
          }
          throw new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.MissingResult, "GetStatesByRoutes failed: unknown result");
        }
      }

      /// <summary>
      /// Guards against disposing the protocols twice when Dispose is called again.
      /// </summary>
      private bool _IsDisposed;

      public void Dispose() {
        Dispose(true);
      }

      /// <summary>
      /// With disposing true, the client disposes both protocols if they implement IDisposable;
      /// when one object serves as both, it is disposed twice in a row.
      /// </summary>
      protected virtual void Dispose(bool disposing) {
        if (!_IsDisposed) {
          if (disposing) {
            (iprot_ as IDisposable)?.Dispose();
            (oprot_ as IDisposable)?.Dispose();
          }
        }
        // The flag is set even when disposing is false, so a later Dispose(true) will not dispose
        // the protocols.
        _IsDisposed = true;
      }
    }

    /// <summary>
    /// Reference data and vehicle states.
    /// </summary>
    public interface Iface {
      /// <summary>
      /// Stops changed after since (.NET ticks, 0 for all), deleted ones flagged
      /// </summary>
      List<Stop> GetStops(long since);
      /// <summary>
      /// Routes changed after since
      /// </summary>
      List<Route> GetRoutes(long since);
      /// <summary>
      /// Route plans changed after since
      /// </summary>
      List<RoutePlan> GetRoutePlans(long since);
      /// <summary>
      /// Providers changed after since
      /// </summary>
      List<Provider> GetProviders(long since);
      /// <summary>
      /// Vehicles changed after since
      /// </summary>
      List<Vehicle> GetVehicles(long since);
      /// <summary>
      /// Vehicle states of the given routes newer than the given times
      /// </summary>
      List<State> GetStatesByRoutes(List<int> routeIds, long locationSince, long routeStatusSince);
    }

    /// <summary>
    /// Server-side dispatcher that turns incoming calls into calls on one Iface implementation and
    /// writes their replies. Each Process call handles exactly one message.
    /// </summary>
    public class Processor : global::Thrift.TProcessor {
      /// <summary>
      /// The map keys must equal the message names written by the client's send_ methods; any other
      /// name is answered as an unknown method.
      /// </summary>
      public Processor(Iface iface) {
        iface_ = iface;
        processMap_["GetStops"] = GetStops_Process;
        processMap_["GetRoutes"] = GetRoutes_Process;
        processMap_["GetRoutePlans"] = GetRoutePlans_Process;
        processMap_["GetProviders"] = GetProviders_Process;
        processMap_["GetVehicles"] = GetVehicles_Process;
        processMap_["GetStatesByRoutes"] = GetStatesByRoutes_Process;
      }

      /// <summary>
      /// Every handler takes the caller's sequence number so that its reply can echo it back.
      /// </summary>
      protected delegate void ProcessFunction(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot);
      private Iface iface_;
      /// <summary>
      /// Being protected, the map can be extended or overridden by a subclass after the base
      /// constructor has filled it.
      /// </summary>
      protected System.Collections.Generic.Dictionary<string, ProcessFunction> processMap_ = new System.Collections.Generic.Dictionary<string, ProcessFunction>();

      /// <summary>
      /// Returns false only when an IOException escapes, which typically means the connection is
      /// gone; it returns true after a handled message, including an unknown one. Exceptions of
      /// other types, including any thrown by the Iface implementation, propagate to the caller.
      /// </summary>
      public bool Process(global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot) {
        try {
          var msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // TryGetValue leaves fn null for a name not in the map, which selects the unknown-method
          // branch.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // The arguments of the unknown call are read past as one struct and discarded, so the
            // input stays aligned on the next message.
            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, global::Thrift.Protocol.TType.Struct);
            iprot.ReadMessageEnd();
            var x = new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The error reply reuses the incoming name and sequence number with type Exception,
            // which is exactly what a client's recv_ method checks for.
            oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage(msg.Name, global::Thrift.Protocol.TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            // True keeps the server loop reading, because the stream is still in step after the
            // skip.
            return true;
          }
          // The handler reads the arguments, calls the service and writes the reply itself.
          fn(msg.SeqID, iprot, oprot);
        } catch (System.IO.IOException) {
          return false;
        }
        return true;
      }

      /// <summary>
      /// Reads the GetStops args and consumes the message end before the handler runs, so the whole
      /// request is off the stream even if the handler is slow. If the handler throws, no reply is
      /// written for this call.
      /// </summary>
      public void GetStops_Process(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot) {
        var args = new GetStops_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new GetStops_result();
        // Assigning Success sets __isset.success even when the handler returns null; Write then
        // still leaves the field out, and the client reports MissingResult.
        result.Success = iface_.GetStops(args.Since);
        // The reply carries the caller's seqid, not one of its own.
        oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage("GetStops", global::Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same flow as GetStops_Process: read args, call GetRoutes on the implementation, write a
      /// Reply.
      /// </summary>
      public void GetRoutes_Process(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot) {
        var args = new GetRoutes_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new GetRoutes_result();
        result.Success = iface_.GetRoutes(args.Since);
        oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage("GetRoutes", global::Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles GetRoutePlans. If the request lacked field 1, the Since value passed on is 0.
      /// </summary>
      public void GetRoutePlans_Process(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot) {
        var args = new GetRoutePlans_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new GetRoutePlans_result();
        result.Success = iface_.GetRoutePlans(args.Since);
        oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage("GetRoutePlans", global::Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles GetProviders the same way, flushing after the reply so the client's blocked recv_
      /// can proceed.
      /// </summary>
      public void GetProviders_Process(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot) {
        var args = new GetProviders_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new GetProviders_result();
        result.Success = iface_.GetProviders(args.Since);
        oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage("GetProviders", global::Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles GetVehicles, passing the decoded Since value straight to the implementation.
      /// </summary>
      public void GetVehicles_Process(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot) {
        var args = new GetVehicles_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new GetVehicles_result();
        result.Success = iface_.GetVehicles(args.Since);
        oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage("GetVehicles", global::Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles GetStatesByRoutes. If the request left out the route list, RouteIds is still null
      /// when it reaches the implementation.
      /// </summary>
      public void GetStatesByRoutes_Process(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot) {
        var args = new GetStatesByRoutes_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new GetStatesByRoutes_result();
        result.Success = iface_.GetStatesByRoutes(args.RouteIds, args.LocationSince, args.RouteStatusSince);
        oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage("GetStatesByRoutes", global::Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }


    /// <summary>
    /// Argument struct for GetStops, holding one 64-bit field with ID 1.
    /// </summary>
    [Serializable]
    public class GetStops_args : TBase {
      private long _since;

      /// <summary>
      /// The setter is the only place __isset.since becomes true, so Write emits the field only
      /// after an assignment; Read assigns through this setter as well.
      /// </summary>
      public long Since {
        get {
          return _since;
        }
        set {
          __isset.since = true;
          this._since = value;
        }
      }


      /// <summary>
      /// A struct field, so a new args object starts with every flag false.
      /// </summary>
      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool since;
      }

      public GetStops_args() {
      }

      /// <summary>
      /// Loops over fields until the Stop marker and decodes only field 1 as an I64. Any other ID,
      /// or field 1 with another type, is skipped whole, leaving Since at 0 and its flag false.
      /// </summary>
      public void Read(global::Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
          var field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID) {
            case 1:
              if (field.Type == global::Thrift.Protocol.TType.I64) {
                Since = iprot.ReadI64();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // Each field, whether read or skipped, is closed before the next header is read.
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes the struct header, field 1 only if flagged, then the Stop marker that ends the Read
      /// loop on the other side.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        var struc = new global::Thrift.Protocol.TStruct("GetStops_args");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();
        if (__isset.since) {
          field.Name = "since";
          field.Type = global::Thrift.Protocol.TType.I64;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Since);
          oprot.WriteFieldEnd();
        }
        // Without this marker the reader's loop would not find the end of the struct.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }


    /// <summary>
    /// Result struct for GetStops; its only field, ID 0, is the returned list, and no declared
    /// error fields exist.
    /// </summary>
    [Serializable]
    public class GetStops_result : TBase {
      private List<Stop> _success;

      public List<Stop> Success {
        get {
          return _success;
        }
        set {
          __isset.success = true;
          this._success = value;
        }
      }


      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
      }

      public GetStops_result() {
      }

      /// <summary>
      /// Accepts field 0 only with list type; any other field is skipped, so Success stays null and
      /// unflagged.
      /// </summary>
      public void Read(global::Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
          var field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID) {
            case 0:
              if (field.Type == global::Thrift.Protocol.TType.List) {
                {
                  // A fresh list replaces any earlier value, so a repeated field 0 keeps only the
                  // last list read.
                  Success = new List<Stop>();
                  global::Thrift.Protocol.TList _list11 = iprot.ReadListBegin();
                  // The count comes from the list header; with 3 elements, three Stop structs are
                  // built and each reads its own fields from the stream.
                  for( int _i11 = 0; _i11 < _list11.Count; ++_i11) {
                    Stop _elem11;
                    _elem11 = new Stop();
                    _elem11.Read(iprot);
                    Success.Add(_elem11);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes field 0 only when it is both flagged and non-null, so an unassigned or null list
      /// yields an empty struct.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        var struc = new global::Thrift.Protocol.TStruct("GetStops_result");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();
        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = global::Thrift.Protocol.TType.List;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            {
              // The list header records the element type Struct and the element count, which the
              // reader uses to know how many elements follow.
              oprot.WriteListBegin(new global::Thrift.Protocol.TList(global::Thrift.Protocol.TType.Struct, Success.Count));
              foreach (Stop _iter12 in Success) {
                _iter12.Write(oprot);
              }
              oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }


    /// <summary>
    /// Argument struct for GetRoutes, laid out exactly like GetStops_args.
    /// </summary>
    [Serializable]
    public class GetRoutes_args : TBase {
      private long _since;

      public long Since {
        get {
          return _since;
        }
        set {
          __isset.since = true;
          this._since = value;
        }
      }


      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool since;
      }

      public GetRoutes_args() {
      }

      /// <summary>
      /// Reads only field 1 as an I64 and skips everything else.
      /// </summary>
      public void Read(global::Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
          var field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID) {
            case 1:
              if (field.Type == global::Thrift.Protocol.TType.I64) {
                Since = iprot.ReadI64();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Emits the since field only after Since has been assigned.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        var struc = new global::Thrift.Protocol.TStruct("GetRoutes_args");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();
        if (__isset.since) {
          field.Name = "since";
          field.Type = global::Thrift.Protocol.TType.I64;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Since);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }


    /// <summary>
    /// Result struct for GetRoutes, with the returned list in field 0.
    /// </summary>
    [Serializable]
    public class GetRoutes_result : TBase {
      private List<Route> _success;

      public List<Route> Success {
        get {
          return _success;
        }
        set {
          __isset.success = true;
          this._success = value;
        }
      }


      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
      }

      public GetRoutes_result() {
      }

      /// <summary>
      /// Builds one Route per element counted in the list header.
      /// </summary>
      public void Read(global::Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
          var field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID) {
            case 0:
              if (field.Type == global::Thrift.Protocol.TType.List) {
                {
                  Success = new List<Route>();
                  global::Thrift.Protocol.TList _list13 = iprot.ReadListBegin();
                  for( int _i13 = 0; _i13 < _list13.Count; ++_i13) {
                    Route _elem13;
                    _elem13 = new Route();
                    _elem13.Read(iprot);
                    Success.Add(_elem13);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Leaves field 0 out when Success is null or unflagged, which the client treats as a missing
      /// result.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        var struc = new global::Thrift.Protocol.TStruct("GetRoutes_result");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();
        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = global::Thrift.Protocol.TType.List;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            {
              oprot.WriteListBegin(new global::Thrift.Protocol.TList(global::Thrift.Protocol.TType.Struct, Success.Count));
              foreach (Route _iter14 in Success) {
                _iter14.Write(oprot);
              }
              oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }


    /// <summary>
    /// Argument struct for GetRoutePlans, holding a single since value.
    /// </summary>
    [Serializable]
    public class GetRoutePlans_args : TBase {
      private long _since;

      public long Since {
        get {
          return _since;
        }
        set {
          __isset.since = true;
          this._since = value;
        }
      }


      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool since;
      }

      public GetRoutePlans_args() {
      }

      /// <summary>
      /// A since field of the wrong type is skipped, not converted.
      /// </summary>
      public void Read(global::Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
          var field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID) {
            case 1:
              if (field.Type == global::Thrift.Protocol.TType.I64) {
                Since = iprot.ReadI64();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes field 1 under the name "since"; the reader matches on the ID, not the name.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        var struc = new global::Thrift.Protocol.TStruct("GetRoutePlans_args");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();
        if (__isset.since) {
          field.Name = "since";
          field.Type = global::Thrift.Protocol.TType.I64;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Since);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }


    /// <summary>
    /// Result struct for GetRoutePlans.
    /// </summary>
    [Serializable]
    public class GetRoutePlans_result : TBase {
      private List<RoutePlan> _success;

      public List<RoutePlan> Success {
        get {
          return _success;
        }
        set {
          __isset.success = true;
          this._success = value;
        }
      }


      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
      }

      public GetRoutePlans_result() {
      }

      /// <summary>
      /// Decodes field 0 into a new list of RoutePlan structs.
      /// </summary>
      public void Read(global::Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
          var field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID) {
            case 0:
              if (field.Type == global::Thrift.Protocol.TType.List) {
                {
                  Success = new List<RoutePlan>();
                  global::Thrift.Protocol.TList _list15 = iprot.ReadListBegin();
                  for( int _i15 = 0; _i15 < _list15.Count; ++_i15) {
                    RoutePlan _elem15;
                    _elem15 = new RoutePlan();
                    _elem15.Read(iprot);
                    Success.Add(_elem15);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes the list header followed by each RoutePlan in list order.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        var struc = new global::Thrift.Protocol.TStruct("GetRoutePlans_result");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();
        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = global::Thrift.Protocol.TType.List;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            {
              oprot.WriteListBegin(new global::Thrift.Protocol.TList(global::Thrift.Protocol.TType.Struct, Success.Count));
              foreach (RoutePlan _iter16 in Success) {
                _iter16.Write(oprot);
              }
              oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }


    /// <summary>
    /// Argument struct for GetProviders.
    /// </summary>
    [Serializable]
    public class GetProviders_args : TBase {
      private long _since;

      public long Since {
        get {
          return _since;
        }
        set {
          __isset.since = true;
          this._since = value;
        }
      }


      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool since;
      }

      public GetProviders_args() {
      }

      /// <summary>
      /// Same decoding rules as the other since-only argument structs.
      /// </summary>
      public void Read(global::Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
          var field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID) {
            case 1:
              if (field.Type == global::Thrift.Protocol.TType.I64) {
                Since = iprot.ReadI64();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes field 1 only when flagged, then the Stop marker.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        var struc = new global::Thrift.Protocol.TStruct("GetProviders_args");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();
        if (__isset.since) {
          field.Name = "since";
          field.Type = global::Thrift.Protocol.TType.I64;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Since);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }


    /// <summary>
    /// Result struct for GetProviders.
    /// </summary>
    [Serializable]
    public class GetProviders_result : TBase {
      private List<Provider> _success;

      public List<Provider> Success {
        get {
          return _success;
        }
        set {
          __isset.success = true;
          this._success = value;
        }
      }


      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
      }

      public GetProviders_result() {
      }

      /// <summary>
      /// Decodes field 0 into Provider structs; an empty list still flags the result as set.
      /// </summary>
      public void Read(global::Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
          var field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID) {
            case 0:
              if (field.Type == global::Thrift.Protocol.TType.List) {
                {
                  Success = new List<Provider>();
                  global::Thrift.Protocol.TList _list17 = iprot.ReadListBegin();
                  for( int _i17 = 0; _i17 < _list17.Count; ++_i17) {
                    Provider _elem17;
                    _elem17 = new Provider();
                    _elem17.Read(iprot);
                    Success.Add(_elem17);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes a list header whose count equals Success.Count, then each Provider.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        var struc = new global::Thrift.Protocol.TStruct("GetProviders_result");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();
        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = global::Thrift.Protocol.TType.List;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            {
              oprot.WriteListBegin(new global::Thrift.Protocol.TList(global::Thrift.Protocol.TType.Struct, Success.Count));
              foreach (Provider _iter18 in Success) {
                _iter18.Write(oprot);
              }
              oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }


    /// <summary>
    /// Argument struct for GetVehicles.
    /// </summary>
    [Serializable]
    public class GetVehicles_args : TBase {
      private long _since;

      public long Since {
        get {
          return _since;
        }
        set {
          __isset.since = true;
          this._since = value;
        }
      }


      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool since;
      }

      public GetVehicles_args() {
      }

      /// <summary>
      /// Decodes field 1 as an I64 and skips any other field.
      /// </summary>
      public void Read(global::Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
          var field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID) {
            case 1:
              if (field.Type == global::Thrift.Protocol.TType.I64) {
                Since = iprot.ReadI64();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes since as field 1 when it has been assigned.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        var struc = new global::Thrift.Protocol.TStruct("GetVehicles_args");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();
        if (__isset.since) {
          field.Name = "since";
          field.Type = global::Thrift.Protocol.TType.I64;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Since);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }


    /// <summary>
    /// Result struct for GetVehicles.
    /// </summary>
    [Serializable]
    public class GetVehicles_result : TBase {
      private List<Vehicle> _success;

      public List<Vehicle> Success {
        get {
          return _success;
        }
        set {
          __isset.success = true;
          this._success = value;
        }
      }


      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
      }

      public GetVehicles_result() {
      }

      /// <summary>
      /// Decodes field 0 into Vehicle structs.
      /// </summary>
      public void Read(global::Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
          var field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID) {
            case 0:
              if (field.Type == global::Thrift.Protocol.TType.List) {
                {
                  Success = new List<Vehicle>();
                  global::Thrift.Protocol.TList _list19 = iprot.ReadListBegin();
                  for( int _i19 = 0; _i19 < _list19.Count; ++_i19) {
                    Vehicle _elem19;
                    _elem19 = new Vehicle();
                    _elem19.Read(iprot);
                    Success.Add(_elem19);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// A null or unset Success produces a struct with no fields.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        var struc = new global::Thrift.Protocol.TStruct("GetVehicles_result");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();
        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = global::Thrift.Protocol.TType.List;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            {
              oprot.WriteListBegin(new global::Thrift.Protocol.TList(global::Thrift.Protocol.TType.Struct, Success.Count));
              foreach (Vehicle _iter20 in Success) {
                _iter20.Write(oprot);
              }
              oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }


    /// <summary>
    /// Argument struct with three fields: IDs 1 to 3 carry the route list and the two time limits,
    /// each with its own __isset flag.
    /// </summary>
    [Serializable]
    public class GetStatesByRoutes_args : TBase {
      private List<int> _routeIds;
      private long _locationSince;
      private long _routeStatusSince;

      public List<int> RouteIds {
        get {
          return _routeIds;
        }
        set {
          __isset.routeIds = true;
          this._routeIds = value;
        }
      }

      public long LocationSince {
        get {
          return _locationSince;
        }
        set {
          __isset.locationSince = true;
          this._locationSince = value;
        }
      }

      public long RouteStatusSince {
        get {
          return _routeStatusSince;
        }
        set {
          __isset.routeStatusSince = true;
          this._routeStatusSince = value;
        }
      }


      /// <summary>
      /// Each flag changes independently, so any subset of the three fields can be present on the
      /// wire.
      /// </summary>
      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool routeIds;
        public bool locationSince;
        public bool routeStatusSince;
      }

      public GetStatesByRoutes_args() {
      }

      /// <summary>
      /// Decodes field 1 as a list of I32, fields 2 and 3 as I64, and skips anything else. An
      /// absent field leaves a null list or a 0 value with its flag false.
      /// </summary>
      public void Read(global::Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
          var field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID) {
            case 1:
              if (field.Type == global::Thrift.Protocol.TType.List) {
                {
                  // A new list replaces any earlier one before the elements are read.
                  RouteIds = new List<int>();
                  global::Thrift.Protocol.TList _list21 = iprot.ReadListBegin();
                  for( int _i21 = 0; _i21 < _list21.Count; ++_i21) {
                    int _elem21;
                    // Elements are plain 32-bit integers read directly, with no nested struct.
                    _elem21 = iprot.ReadI32();
                    RouteIds.Add(_elem21);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              // Field 2 fills LocationSince only when typed I64; otherwise it is skipped.
              if (field.Type == global::Thrift.Protocol.TType.I64) {
                LocationSince = iprot.ReadI64();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              // Field 3 fills RouteStatusSince under the same type rule.
              if (field.Type == global::Thrift.Protocol.TType.I64) {
                RouteStatusSince = iprot.ReadI64();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        var struc = new global::Thrift.Protocol.TStruct("GetStatesByRoutes_args");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();
        // The list is written only when it is both flagged and non-null; a flagged null list is
        // silently left out.
        if (RouteIds != null && __isset.routeIds) {
          field.Name = "routeIds";
          field.Type = global::Thrift.Protocol.TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            // The header declares I32 elements and the list count; an empty list writes a header
            // with count 0 and no elements.
            oprot.WriteListBegin(new global::Thrift.Protocol.TList(global::Thrift.Protocol.TType.I32, RouteIds.Count));
            foreach (int _iter22 in RouteIds) {
              oprot.WriteI32(_iter22);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        // The two time fields depend only on their flags, since a long cannot be null.
        if (__isset.locationSince) {
          field.Name = "locationSince";
          field.Type = global::Thrift.Protocol.TType.I64;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(LocationSince);
          oprot.WriteFieldEnd();
        }
        if (__isset.routeStatusSince) {
          field.Name = "routeStatusSince";
          field.Type = global::Thrift.Protocol.TType.I64;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(RouteStatusSince);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }


    /// <summary>
    /// Result struct for GetStatesByRoutes, with its list of State structs in field 0.
    /// </summary>
    [Serializable]
    public class GetStatesByRoutes_result : TBase {
      private List<State> _success;

      public List<State> Success {
        get {
          return _success;
        }
        set {
          __isset.success = true;
          this._success = value;
        }
      }


      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
      }

      public GetStatesByRoutes_result() {
      }

      public void Read(global::Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
          var field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID) {
            case 0:
              if (field.Type == global::Thrift.Protocol.TType.List) {
                {
                  // Each State element is built and read in wire order, so the list keeps the
                  // server's order.
                  Success = new List<State>();
                  global::Thrift.Protocol.TList _list23 = iprot.ReadListBegin();
                  for( int _i23 = 0; _i23 < _list23.Count; ++_i23) {
                    State _elem23;
                    _elem23 = new State();
                    _elem23.Read(iprot);
                    Success.Add(_elem23);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        var struc = new global::Thrift.Protocol.TStruct("GetStatesByRoutes_result");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();
        // The outer check covers unassigned results and the inner one covers a handler that
        // returned null.
        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = global::Thrift.Protocol.TType.List;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            {
              oprot.WriteListBegin(new global::Thrift.Protocol.TList(global::Thrift.Protocol.TType.Struct, Success.Count));
              foreach (State _iter24 in Success) {
                _iter24.Write(oprot);
              }
              oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }
  }
}
