/*
 * Defines both sides of a Thrift RPC service with four calls: routes between two site ids, routes
 * between two points, a place text for a point, and address points matching a name. Client turns
 * each call into a Call message on its output protocol, flushes it, then blocks reading the reply
 * from its input protocol. Processor reads a message, finds a handler by method name, runs the
 * matching Iface implementation and writes a Reply carrying the caller's sequence id. The *_args
 * and *_result classes carry parameters and return values across the wire: their setters raise
 * __isset flags, Write emits only flagged fields, and Read skips unknown or mistyped fields.
 * Client and Processor must agree on the method names and field ids used here.
 */
using TalteTor.Protocol.Thrift;
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

namespace TalteTor.Protocol.Thrift {
  /// <summary>
  /// Use services of routing engine.
  /// </summary>
  public class RoutingService {
    /// <summary>
    /// Holds no state; the nested Client, Processor and message classes carry all the behaviour.
    /// </summary>
    public RoutingService() {
    }

    /// <summary>
    /// Blocking client. Each public call writes a request and then reads the next message on the
    /// input protocol as its reply, so calls on one instance must not overlap.
    /// </summary>
    public class Client : IDisposable, Iface {
      /// <summary>
      /// Uses one protocol object for both directions, the usual case when a single transport
      /// carries requests and replies.
      /// </summary>
      public Client(global::Thrift.Protocol.TProtocol prot) : this(prot, prot) {
      }
      /// <summary>
      /// Keeps separate protocols for reading replies and writing requests. The client owns both,
      /// and Dispose disposes them.
      /// </summary>
      public Client(global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot) {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      /// <summary>
      /// Source of reply messages; read only by the recv_* methods.
      /// </summary>
      protected global::Thrift.Protocol.TProtocol iprot_;
      /// <summary>
      /// Target of request messages; written only by the send_* methods.
      /// </summary>
      protected global::Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Written as the sequence id of every outgoing call message. No method in this class assigns
      /// it, and the recv_* methods do not compare the reply's id against it.
      /// </summary>
      protected int seqid_;

      /// <summary>
      /// Exposes the reply protocol so callers can reach its transport, for example to open or
      /// close it.
      /// </summary>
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


      /// <param name="startSiteId">
      /// site which is in a circle of start point
      /// </param>
      /// 
      /// <param name="endSiteId">
      /// site which is in a circle of end point
      /// </param>
      /// 
      /// <param name="withoutTransfers">
      /// flag which indicates that need to exclude routes with more than one bus
      /// </param>
      /// 
      /// <param name="limit">
      /// maximum number of routes
      /// </param>
      public List<RouteOption> RouteBySites(int startSiteId, int endSiteId, bool withoutTransfers, int limit) {
        // Send must finish, including the flush, before the receive starts, because
        // recv_RouteBySites blocks until a whole reply message arrives.
        send_RouteBySites(startSiteId, endSiteId, withoutTransfers, limit);
        return recv_RouteBySites();
      }

      public void send_RouteBySites(int startSiteId, int endSiteId, bool withoutTransfers, int limit) {
        // The message name is the key that Processor looks up in its processMap_, so it must match
        // the server's registered name exactly.
        oprot_.WriteMessageBegin(new global::Thrift.Protocol.TMessage("RouteBySites", global::Thrift.Protocol.TMessageType.Call, seqid_));
        // Each setter below raises its __isset flag, so Write emits all four fields even when a
        // value is 0 or false.
        var args = new RouteBySites_args();
        args.StartSiteId = startSiteId;
        args.EndSiteId = endSiteId;
        args.WithoutTransfers = withoutTransfers;
        args.Limit = limit;
        // Serializes the argument struct as fields 1 to 4 followed by a stop marker.
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Without the flush the request may stay buffered in the transport, and the following read
        // would wait for a reply that was never requested.
        oprot_.Transport.Flush();
      }

      public List<RouteOption> recv_RouteBySites() {
        {
          // The header tells whether the server answered with a Reply or with an Exception
          // message.
          var msg = iprot_.ReadMessageBegin();
          // An Exception message carries a TApplicationException body, for example UnknownMethod
          // when the server has no handler registered under this name.
          if (msg.Type == global::Thrift.Protocol.TMessageType.Exception) {
            var x = global::Thrift.TApplicationException.Read(iprot_);
            // Finishes reading the message before throwing so the input protocol stays positioned
            // at the start of the next message.
            iprot_.ReadMessageEnd();
            throw x;
          }
          var result = new RouteBySites_result();
          // Reads field 0 into Success. An unknown or mistyped field is skipped and leaves the
          // flag unset.
          result.Read(iprot_);
          iprot_.ReadMessageEnd();
          // The flag is set only when field 0 arrived as a list. An empty list still counts as a
          // result. If the server handler returned null, its Write omits the field, the flag stays
          // false here, and the call fails below.
          if (result.__isset.success) {
            return result.Success;
          }
          // Reached when the reply had no usable field 0; surfaced to the caller as a
          // MissingResult application exception.
          throw new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.MissingResult, "RouteBySites failed: unknown result");
        }
      }

      /// <param name="startPoint">
      /// start coordinates
      /// </param>
      /// 
      /// <param name="endPoint">
      /// end coordinates
      /// </param>
      /// 
      /// <param name="withoutTransfers">
      /// flag which indicates that need to exclude routes with more than one bus
      /// </param>
      /// 
      /// <param name="limit">
      /// maximum number of routes
      /// </param>
      public List<RouteOption> RouteByPoints(Point startPoint, Point endPoint, bool withoutTransfers, int limit) {
        // Same send-then-receive pattern as RouteBySites, with two Point structs in place of site
        // ids.
        send_RouteByPoints(startPoint, endPoint, withoutTransfers, limit);
        return recv_RouteByPoints();
      }

      /// <summary>
      /// A null startPoint or endPoint still raises its __isset flag, but RouteByPoints_args.Write
      /// skips null structs, so that field is simply absent from the request.
      /// </summary>
      public void send_RouteByPoints(Point startPoint, Point endPoint, bool withoutTransfers, int limit) {
        oprot_.WriteMessageBegin(new global::Thrift.Protocol.TMessage("RouteByPoints", global::Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new RouteByPoints_args();
        args.StartPoint = startPoint;
        args.EndPoint = endPoint;
        args.WithoutTransfers = withoutTransfers;
        args.Limit = limit;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Mirrors recv_RouteBySites: an Exception message is rethrown, and a reply without a list in
      /// field 0 raises MissingResult.
      /// </summary>
      public List<RouteOption> recv_RouteByPoints() {
        {
          var msg = iprot_.ReadMessageBegin();
          if (msg.Type == global::Thrift.Protocol.TMessageType.Exception) {
            var x = global::Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          var result = new RouteByPoints_result();
          result.Read(iprot_);
          iprot_.ReadMessageEnd();
          if (result.__isset.success) {
            return result.Success;
          }
          throw new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.MissingResult, "RouteByPoints failed: unknown result");
        }
      }

      /// <param name="point">
      /// coordinates
      /// </param>
      /// 
      /// <param name="locale">
      /// language code (view showed up when googling coordinates. Examples: "en", "ru"
      /// </param>
      public string GetPlaceInfo(Point point, string locale) {
        // Returns the string the server placed in field 0 of the reply.
        send_GetPlaceInfo(point, locale);
        return recv_GetPlaceInfo();
      }

      /// <summary>
      /// Writes point as field 1 and locale as field 2. Either one is dropped from the wire when
      /// null, because GetPlaceInfo_args.Write checks for null before the flag.
      /// </summary>
      public void send_GetPlaceInfo(Point point, string locale) {
        oprot_.WriteMessageBegin(new global::Thrift.Protocol.TMessage("GetPlaceInfo", global::Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetPlaceInfo_args();
        args.Point = point;
        args.Locale = locale;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads the reply header, rethrows a server-side application exception, and otherwise
      /// expects field 0 as a string.
      /// </summary>
      public string recv_GetPlaceInfo() {
        {
          var msg = iprot_.ReadMessageBegin();
          if (msg.Type == global::Thrift.Protocol.TMessageType.Exception) {
            var x = global::Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          var result = new GetPlaceInfo_result();
          result.Read(iprot_);
          iprot_.ReadMessageEnd();
          // A reply whose field 0 is not a string is skipped during Read, which leaves the flag
          // unset and leads to the MissingResult exception.
          if (result.__isset.success) {
            return result.Success;
          }
          throw new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.MissingResult, "GetPlaceInfo failed: unknown result");
        }
      }

      /// <param name="name">
      /// Part of street and/or house number
      /// should looks like: [part of street][house number]
      /// </param>
      /// 
      /// <param name="locale">
      /// language code (view showed up when googling coordinates. Examples: "en", "ru"
      /// </param>
      /// 
      /// <param name="crossRoadsOnly">
      /// Set true to get only crossroads
      /// </param>
      /// 
      /// <param name="limit">
      /// Result count limit
      /// </param>
      public List<AddressPoint> GetAddressPoints(string name, string locale, bool crossRoadsOnly, int limit) {
        // Same send-then-receive pattern; the result is a list of AddressPoint structs read from
        // field 0.
        send_GetAddressPoints(name, locale, crossRoadsOnly, limit);
        return recv_GetAddressPoints();
      }

      /// <summary>
      /// name and locale travel as string fields 1 and 2, crossRoadsOnly as bool field 3 and limit
      /// as i32 field 4. A null string is omitted from the request.
      /// </summary>
      public void send_GetAddressPoints(string name, string locale, bool crossRoadsOnly, int limit) {
        oprot_.WriteMessageBegin(new global::Thrift.Protocol.TMessage("GetAddressPoints", global::Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetAddressPoints_args();
        args.Name = name;
        args.Locale = locale;
        args.CrossRoadsOnly = crossRoadsOnly;
        args.Limit = limit;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Follows the same reply rules as the other recv_* methods: an Exception message is
      /// rethrown, and a missing field 0 raises MissingResult.
      /// </summary>
      public List<AddressPoint> recv_GetAddressPoints() {
        {
          var msg = iprot_.ReadMessageBegin();
          if (msg.Type == global::Thrift.Protocol.TMessageType.Exception) {
            var x = global::Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          var result = new GetAddressPoints_result();
          result.Read(iprot_);
          iprot_.ReadMessageEnd();
          if (result.__isset.success) {
            return result.Success;
          }
          throw new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.MissingResult, "GetAddressPoints failed: unknown result");
        }
      }

      /// <summary>
      /// Guards against disposing the protocols a second time when Dispose is called more than
      /// once.
      /// </summary>
      private bool _IsDisposed;

      /// <summary>
      /// Public entry point of the dispose pattern; it always passes true so the protocols are
      /// released.
      /// </summary>
      public void Dispose() {
        Dispose(true);
      }

      /// <summary>
      /// Only the first call with disposing true releases the protocols. A protocol that is not
      /// IDisposable is skipped through the null-conditional call.
      /// </summary>
      protected virtual void Dispose(bool disposing) {
        if (!_IsDisposed) {
          if (disposing) {
            (iprot_ as IDisposable)?.Dispose();
            (oprot_ as IDisposable)?.Dispose();
          }
        }
        // Set on every call, so any later call finds the flag true and does nothing.
        _IsDisposed = true;
      }
    }

    /// <summary>
    /// Use services of routing engine.
    /// </summary>
    public interface Iface {
      /// <param name="startSiteId">
      /// site which is in a circle of start point
      /// </param>
      /// 
      /// <param name="endSiteId">
      /// site which is in a circle of end point
      /// </param>
      /// 
      /// <param name="withoutTransfers">
      /// flag which indicates that need to exclude routes with more than one bus
      /// </param>
      /// 
      /// <param name="limit">
      /// maximum number of routes
      /// </param>
      List<RouteOption> RouteBySites(int startSiteId, int endSiteId, bool withoutTransfers, int limit);
      /// <param name="startPoint">
      /// start coordinates
      /// </param>
      /// 
      /// <param name="endPoint">
      /// end coordinates
      /// </param>
      /// 
      /// <param name="withoutTransfers">
      /// flag which indicates that need to exclude routes with more than one bus
      /// </param>
      /// 
      /// <param name="limit">
      /// maximum number of routes
      /// </param>
      List<RouteOption> RouteByPoints(Point startPoint, Point endPoint, bool withoutTransfers, int limit);
      /// <param name="point">
      /// coordinates
      /// </param>
      /// 
      /// <param name="locale">
      /// language code (view showed up when googling coordinates. Examples: "en", "ru"
      /// </param>
      string GetPlaceInfo(Point point, string locale);
      /// <param name="name">
      /// Part of street and/or house number
      /// should looks like: [part of street][house number]
      /// </param>
      /// 
      /// <param name="locale">
      /// language code (view showed up when googling coordinates. Examples: "en", "ru"
      /// </param>
      /// 
      /// <param name="crossRoadsOnly">
      /// Set true to get only crossroads
      /// </param>
      /// 
      /// <param name="limit">
      /// Result count limit
      /// </param>
      List<AddressPoint> GetAddressPoints(string name, string locale, bool crossRoadsOnly, int limit);
    }

    /// <summary>
    /// Server-side dispatcher. Each Process call handles exactly one incoming message and delegates
    /// the real work to the Iface implementation given to the constructor.
    /// </summary>
    public class Processor : global::Thrift.TProcessor {
      /// <summary>
      /// Registers one handler per service method. Each key must equal the name the client writes
      /// in its TMessage, or requests get an UnknownMethod reply.
      /// </summary>
      public Processor(Iface iface) {
        iface_ = iface;
        processMap_["RouteBySites"] = RouteBySites_Process;
        processMap_["RouteByPoints"] = RouteByPoints_Process;
        processMap_["GetPlaceInfo"] = GetPlaceInfo_Process;
        processMap_["GetAddressPoints"] = GetAddressPoints_Process;
      }

      /// <summary>
      /// Signature shared by the four *_Process methods. The sequence id is passed along so the
      /// reply can echo it.
      /// </summary>
      protected delegate void ProcessFunction(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot);
      private Iface iface_;
      /// <summary>
      /// Maps method names to handlers. It is protected, so a derived class can add or replace
      /// entries.
      /// </summary>
      protected System.Collections.Generic.Dictionary<string, ProcessFunction> processMap_ = new System.Collections.Generic.Dictionary<string, ProcessFunction>();

      /// <summary>
      /// Returns true after a message has been handled, including an unknown one, and false when an
      /// IOException is raised while reading or writing.
      /// </summary>
      public bool Process(global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot) {
        try {
          var msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // TryGetValue leaves fn null when the name is not registered, which selects the branch
          // below.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // Skips the whole argument struct so the input protocol ends up at the next message
            // boundary before the error reply is sent.
            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, global::Thrift.Protocol.TType.Struct);
            iprot.ReadMessageEnd();
            var x = new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The error reply reuses the incoming name and sequence id so the client can match it.
            // The client's recv_* methods rethrow it as TApplicationException.
            oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage(msg.Name, global::Thrift.Protocol.TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            // An unknown method does not end processing; the caller gets true and may keep reading
            // further messages.
            return true;
          }
          // Any exception other than IOException, including one thrown by the Iface handler,
          // propagates out of Process, and no reply is written for it.
          fn(msg.SeqID, iprot, oprot);
        } catch (System.IO.IOException) {
          // An IOException during dispatch is reported as false instead of being rethrown.
          return false;
        }
        // Reached after a registered handler has written its reply.
        return true;
      }

      /// <summary>
      /// Reads the arguments and finishes the request message, calls the handler, then writes a
      /// Reply with the same sequence id and flushes it.
      /// </summary>
      public void RouteBySites_Process(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot) {
        var args = new RouteBySites_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new RouteBySites_result();
        // A field missing from the request keeps its default value. For example, a request without
        // field 4 reaches the handler with Limit 0, and one without field 3 with WithoutTransfers
        // false.
        result.Success = iface_.RouteBySites(args.StartSiteId, args.EndSiteId, args.WithoutTransfers, args.Limit);
        // The reply uses the caller's sequence id, not a counter of its own.
        oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage("RouteBySites", global::Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same read, call, reply sequence as RouteBySites_Process, for the two-point routing call.
      /// </summary>
      public void RouteByPoints_Process(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot) {
        var args = new RouteByPoints_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new RouteByPoints_result();
        // StartPoint or EndPoint is null when the request omitted that field, and the handler
        // receives that null.
        result.Success = iface_.RouteByPoints(args.StartPoint, args.EndPoint, args.WithoutTransfers, args.Limit);
        oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage("RouteByPoints", global::Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles GetPlaceInfo. A null string from the handler sets the success flag, but Write then
      /// omits field 0, so the client raises MissingResult.
      /// </summary>
      public void GetPlaceInfo_Process(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot) {
        var args = new GetPlaceInfo_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new GetPlaceInfo_result();
        // Locale is null when field 2 was absent or had the wrong type.
        result.Success = iface_.GetPlaceInfo(args.Point, args.Locale);
        oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage("GetPlaceInfo", global::Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles GetAddressPoints the same way as the other *_Process methods.
      /// </summary>
      public void GetAddressPoints_Process(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot) {
        var args = new GetAddressPoints_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new GetAddressPoints_result();
        // Name and Locale arrive as null when their fields were absent; Limit defaults to 0 and
        // CrossRoadsOnly to false.
        result.Success = iface_.GetAddressPoints(args.Name, args.Locale, args.CrossRoadsOnly, args.Limit);
        oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage("GetAddressPoints", global::Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }


    /// <summary>
    /// Wire form of the RouteBySites parameters, with field ids 1 to 4. Client fills it through the
    /// property setters; Processor fills it through Read.
    /// </summary>
    [Serializable]
    public class RouteBySites_args : TBase {
      /// <summary>
      /// Backing fields. Their presence on the wire is tracked separately in __isset, so a 0 or
      /// false can still be written.
      /// </summary>
      private int _startSiteId;
      private int _endSiteId;
      private bool _withoutTransfers;
      private int _limit;

      /// <summary>
      /// The setter raises __isset.startSiteId, and that flag decides whether Write emits field 1.
      /// </summary>
      public int StartSiteId {
        get {
          return _startSiteId;
        }
        set {
          __isset.startSiteId = true;
          this._startSiteId = value;
        }
      }

      public int EndSiteId {
        get {
          return _endSiteId;
        }
        set {
          __isset.endSiteId = true;
          this._endSiteId = value;
        }
      }

      public bool WithoutTransfers {
        get {
          return _withoutTransfers;
        }
        set {
          __isset.withoutTransfers = true;
          this._withoutTransfers = value;
        }
      }

      public int Limit {
        get {
          return _limit;
        }
        set {
          __isset.limit = true;
          this._limit = value;
        }
      }


      /// <summary>
      /// Presence flags, one per field. Only the setters raise them, and Read reaches them through
      /// the setters.
      /// </summary>
      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool startSiteId;
        public bool endSiteId;
        public bool withoutTransfers;
        public bool limit;
      }

      public RouteBySites_args() {
      }

      /// <summary>
      /// Reads fields until the stop marker. Fields may come in any order; an unknown id or an
      /// unexpected type is skipped, so that property keeps its default and its flag stays unset.
      /// </summary>
      public void Read(global::Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
          var field = iprot.ReadFieldBegin();
          // The stop marker ends the struct. Without this break the loop would read past the end
          // of the argument struct.
          if (field.Type == global::Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID) {
            case 1:
              // The type check keeps a mismatched value from being read as an i32; such a value is
              // skipped over instead.
              if (field.Type == global::Thrift.Protocol.TType.I32) {
                StartSiteId = iprot.ReadI32();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == global::Thrift.Protocol.TType.I32) {
                EndSiteId = iprot.ReadI32();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == global::Thrift.Protocol.TType.Bool) {
                WithoutTransfers = iprot.ReadBool();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == global::Thrift.Protocol.TType.I32) {
                Limit = iprot.ReadI32();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Ids this version does not know are skipped, which lets newer senders add fields
            // without breaking this reader.
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // Each field read, including a skipped one, must be closed before the next field header
          // is read.
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes only the fields whose __isset flag is raised, in id order 1 to 4, then a stop
      /// marker.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        var struc = new global::Thrift.Protocol.TStruct("RouteBySites_args");
        oprot.WriteStructBegin(struc);
        // A single TField header is reused for every field, with its name, type and id overwritten
        // before each write.
        var field = new global::Thrift.Protocol.TField();
        if (__isset.startSiteId) {
          field.Name = "startSiteId";
          field.Type = global::Thrift.Protocol.TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(StartSiteId);
          oprot.WriteFieldEnd();
        }
        if (__isset.endSiteId) {
          field.Name = "endSiteId";
          field.Type = global::Thrift.Protocol.TType.I32;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(EndSiteId);
          oprot.WriteFieldEnd();
        }
        if (__isset.withoutTransfers) {
          field.Name = "withoutTransfers";
          field.Type = global::Thrift.Protocol.TType.Bool;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(WithoutTransfers);
          oprot.WriteFieldEnd();
        }
        if (__isset.limit) {
          field.Name = "limit";
          field.Type = global::Thrift.Protocol.TType.I32;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Limit);
          oprot.WriteFieldEnd();
        }
        // The stop marker is what lets Read on the other side leave its field loop.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Produces text such as "RouteBySites_args(StartSiteId: 3,EndSiteId: 7,WithoutTransfers:
      /// False,Limit: 5)", printing values whether or not they were set.
      /// </summary>
      public override string ToString() {
        var __sb = new StringBuilder("RouteBySites_args(");
        __sb.Append("StartSiteId: ");
        __sb.Append(StartSiteId);
        __sb.Append(",EndSiteId: ");
        __sb.Append(EndSiteId);
        __sb.Append(",WithoutTransfers: ");
        __sb.Append(WithoutTransfers);
        __sb.Append(",Limit: ");
        __sb.Append(Limit);
        __sb.Append(")");
        return __sb.ToString();
      }
    }


    /// <summary>
    /// Reply for RouteBySites. Field 0 holds the route list, and __isset.success tells the client
    /// whether a result arrived.
    /// </summary>
    [Serializable]
    public class RouteBySites_result : TBase {
      private List<RouteOption> _success;

      public List<RouteOption> Success {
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

      public RouteBySites_result() {
      }

      /// <summary>
      /// Fills Success only from a list-typed field 0. Anything else is skipped, leaving Success
      /// null and the flag false.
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
                  // A fresh list is created before the elements are read, so a zero-length list
                  // still yields an empty non-null Success with the flag raised.
                  Success = new List<RouteOption>();
                  // The list header supplies the element count. Each element is read as one
                  // RouteOption struct in order.
                  global::Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                  for( int _i1 = 0; _i1 < _list0.Count; ++_i1) {
                    RouteOption _elem2;
                    _elem2 = new RouteOption();
                    _elem2.Read(iprot);
                    Success.Add(_elem2);
                  }
                  // Closes the list before the field is closed, matching the order used by Write.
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
      /// Emits field 0 only when Success was assigned and is not null; otherwise the reply holds
      /// just the stop marker.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        var struc = new global::Thrift.Protocol.TStruct("RouteBySites_result");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();

        if (this.__isset.success) {
          // A null list assigned through the setter raises the flag but is still left out, which
          // the client then treats as a missing result.
          if (Success != null) {
            field.Name = "Success";
            field.Type = global::Thrift.Protocol.TType.List;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            {
              // The list header records the element type Struct and the count, so the reader knows
              // how many RouteOption values follow.
              oprot.WriteListBegin(new global::Thrift.Protocol.TList(global::Thrift.Protocol.TType.Struct, Success.Count));
              foreach (RouteOption _iter3 in Success) {
                _iter3.Write(oprot);
              }
              oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// StringBuilder.Append(object) prints the list object's own ToString text rather than its
      /// elements, and nothing for a null list.
      /// </summary>
      public override string ToString() {
        var __sb = new StringBuilder("RouteBySites_result(");
        __sb.Append("Success: ");
        __sb.Append(Success);
        __sb.Append(")");
        return __sb.ToString();
      }
    }


    /// <summary>
    /// Wire form of the RouteByPoints parameters: two Point structs as fields 1 and 2, then the
    /// bool and i32 fields 3 and 4.
    /// </summary>
    [Serializable]
    public class RouteByPoints_args : TBase {
      private Point _startPoint;
      private Point _endPoint;
      private bool _withoutTransfers;
      private int _limit;

      public Point StartPoint {
        get {
          return _startPoint;
        }
        set {
          __isset.startPoint = true;
          this._startPoint = value;
        }
      }

      public Point EndPoint {
        get {
          return _endPoint;
        }
        set {
          __isset.endPoint = true;
          this._endPoint = value;
        }
      }

      public bool WithoutTransfers {
        get {
          return _withoutTransfers;
        }
        set {
          __isset.withoutTransfers = true;
          this._withoutTransfers = value;
        }
      }

      public int Limit {
        get {
          return _limit;
        }
        set {
          __isset.limit = true;
          this._limit = value;
        }
      }


      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool startPoint;
        public bool endPoint;
        public bool withoutTransfers;
        public bool limit;
      }

      public RouteByPoints_args() {
      }

      public void Read(global::Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
          var field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID) {
            case 1:
              // A Point is read only when the field is typed Struct; a new Point is created for it
              // and reads its own fields.
              if (field.Type == global::Thrift.Protocol.TType.Struct) {
                StartPoint = new Point();
                StartPoint.Read(iprot);
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == global::Thrift.Protocol.TType.Struct) {
                EndPoint = new Point();
                EndPoint.Read(iprot);
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == global::Thrift.Protocol.TType.Bool) {
                WithoutTransfers = iprot.ReadBool();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == global::Thrift.Protocol.TType.I32) {
                Limit = iprot.ReadI32();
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
        var struc = new global::Thrift.Protocol.TStruct("RouteByPoints_args");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();
        // A struct field is written only if it is both flagged and non-null, so assigning null
        // through the setter keeps it off the wire.
        if (StartPoint != null && __isset.startPoint) {
          field.Name = "startPoint";
          field.Type = global::Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          StartPoint.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (EndPoint != null && __isset.endPoint) {
          field.Name = "endPoint";
          field.Type = global::Thrift.Protocol.TType.Struct;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          EndPoint.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (__isset.withoutTransfers) {
          field.Name = "withoutTransfers";
          field.Type = global::Thrift.Protocol.TType.Bool;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(WithoutTransfers);
          oprot.WriteFieldEnd();
        }
        if (__isset.limit) {
          field.Name = "limit";
          field.Type = global::Thrift.Protocol.TType.I32;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Limit);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        var __sb = new StringBuilder("RouteByPoints_args(");
        __sb.Append("StartPoint: ");
        // Null points print as "<null>" rather than throwing.
        __sb.Append(StartPoint== null ? "<null>" : StartPoint.ToString());
        __sb.Append(",EndPoint: ");
        __sb.Append(EndPoint== null ? "<null>" : EndPoint.ToString());
        __sb.Append(",WithoutTransfers: ");
        __sb.Append(WithoutTransfers);
        __sb.Append(",Limit: ");
        __sb.Append(Limit);
        __sb.Append(")");
        return __sb.ToString();
      }
    }


    /// <summary>
    /// Reply for RouteByPoints, with the same shape and null and empty-list rules as
    /// RouteBySites_result.
    /// </summary>
    [Serializable]
    public class RouteByPoints_result : TBase {
      private List<RouteOption> _success;

      public List<RouteOption> Success {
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

      public RouteByPoints_result() {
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
                  // As in RouteBySites_result, an empty list read from the wire still sets the
                  // flag and yields an empty, non-null Success.
                  Success = new List<RouteOption>();
                  global::Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5) {
                    RouteOption _elem6;
                    _elem6 = new RouteOption();
                    _elem6.Read(iprot);
                    Success.Add(_elem6);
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
      /// Emits field 0 only when Success is flagged and non-null.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        var struc = new global::Thrift.Protocol.TStruct("RouteByPoints_result");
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
              foreach (RouteOption _iter7 in Success) {
                _iter7.Write(oprot);
              }
              oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        var __sb = new StringBuilder("RouteByPoints_result(");
        __sb.Append("Success: ");
        __sb.Append(Success);
        __sb.Append(")");
        return __sb.ToString();
      }
    }


    /// <summary>
    /// Wire form of GetPlaceInfo's parameters: Point struct in field 1, locale string in field 2.
    /// </summary>
    [Serializable]
    public class GetPlaceInfo_args : TBase {
      private Point _point;
      private string _locale;

      public Point Point {
        get {
          return _point;
        }
        set {
          __isset.point = true;
          this._point = value;
        }
      }

      public string Locale {
        get {
          return _locale;
        }
        set {
          __isset.locale = true;
          this._locale = value;
        }
      }


      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool point;
        public bool locale;
      }

      public GetPlaceInfo_args() {
      }

      public void Read(global::Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
          var field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID) {
            case 1:
              if (field.Type == global::Thrift.Protocol.TType.Struct) {
                Point = new Point();
                Point.Read(iprot);
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              // The locale is accepted only as a string-typed field; any other type is skipped and
              // Locale stays null.
              if (field.Type == global::Thrift.Protocol.TType.String) {
                Locale = iprot.ReadString();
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
        var struc = new global::Thrift.Protocol.TStruct("GetPlaceInfo_args");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();
        // A null Point is omitted even when flagged, so the server sees field 1 as absent.
        if (Point != null && __isset.point) {
          field.Name = "point";
          field.Type = global::Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Point.Write(oprot);
          oprot.WriteFieldEnd();
        }
        // Same rule for Locale: a null string is not written.
        if (Locale != null && __isset.locale) {
          field.Name = "locale";
          field.Type = global::Thrift.Protocol.TType.String;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Locale);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        var __sb = new StringBuilder("GetPlaceInfo_args(");
        __sb.Append("Point: ");
        __sb.Append(Point== null ? "<null>" : Point.ToString());
        __sb.Append(",Locale: ");
        // A null Locale appends nothing after the label.
        __sb.Append(Locale);
        __sb.Append(")");
        return __sb.ToString();
      }
    }


    /// <summary>
    /// Reply for GetPlaceInfo, whose result is a single string in field 0.
    /// </summary>
    [Serializable]
    public class GetPlaceInfo_result : TBase {
      private string _success;

      public string Success {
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

      public GetPlaceInfo_result() {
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
              if (field.Type == global::Thrift.Protocol.TType.String) {
                // Only a string-typed field 0 sets Success; an empty string still counts as a
                // result.
                Success = iprot.ReadString();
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
        var struc = new global::Thrift.Protocol.TStruct("GetPlaceInfo_result");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();

        // A flagged but null Success writes no field, so the client raises MissingResult rather
        // than returning null.
        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = global::Thrift.Protocol.TType.String;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Success);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        var __sb = new StringBuilder("GetPlaceInfo_result(");
        __sb.Append("Success: ");
        __sb.Append(Success);
        __sb.Append(")");
        return __sb.ToString();
      }
    }


    /// <summary>
    /// Wire form of GetAddressPoints' parameters: name and locale strings in fields 1 and 2, bool
    /// field 3, i32 field 4.
    /// </summary>
    [Serializable]
    public class GetAddressPoints_args : TBase {
      private string _name;
      private string _locale;
      private bool _crossRoadsOnly;
      private int _limit;

      public string Name {
        get {
          return _name;
        }
        set {
          __isset.name = true;
          this._name = value;
        }
      }

      public string Locale {
        get {
          return _locale;
        }
        set {
          __isset.locale = true;
          this._locale = value;
        }
      }

      public bool CrossRoadsOnly {
        get {
          return _crossRoadsOnly;
        }
        set {
          __isset.crossRoadsOnly = true;
          this._crossRoadsOnly = value;
        }
      }

      public int Limit {
        get {
          return _limit;
        }
        set {
          __isset.limit = true;
          this._limit = value;
        }
      }


      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool name;
        public bool locale;
        public bool crossRoadsOnly;
        public bool limit;
      }

      public GetAddressPoints_args() {
      }

      public void Read(global::Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
          var field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID) {
            case 1:
              // Name is set only from a string-typed field 1. Otherwise it stays null and its flag
              // stays false.
              if (field.Type == global::Thrift.Protocol.TType.String) {
                Name = iprot.ReadString();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == global::Thrift.Protocol.TType.String) {
                Locale = iprot.ReadString();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == global::Thrift.Protocol.TType.Bool) {
                CrossRoadsOnly = iprot.ReadBool();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == global::Thrift.Protocol.TType.I32) {
                Limit = iprot.ReadI32();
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
        var struc = new global::Thrift.Protocol.TStruct("GetAddressPoints_args");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();
        // Null strings are left out even when flagged. The bool and i32 fields below need only
        // their flags.
        if (Name != null && __isset.name) {
          field.Name = "name";
          field.Type = global::Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Name);
          oprot.WriteFieldEnd();
        }
        if (Locale != null && __isset.locale) {
          field.Name = "locale";
          field.Type = global::Thrift.Protocol.TType.String;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Locale);
          oprot.WriteFieldEnd();
        }
        // Written whenever the flag is set, so an explicit false is sent rather than dropped.
        if (__isset.crossRoadsOnly) {
          field.Name = "crossRoadsOnly";
          field.Type = global::Thrift.Protocol.TType.Bool;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(CrossRoadsOnly);
          oprot.WriteFieldEnd();
        }
        if (__isset.limit) {
          field.Name = "limit";
          field.Type = global::Thrift.Protocol.TType.I32;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Limit);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override string ToString() {
        var __sb = new StringBuilder("GetAddressPoints_args(");
        __sb.Append("Name: ");
        __sb.Append(Name);
        __sb.Append(",Locale: ");
        __sb.Append(Locale);
        __sb.Append(",CrossRoadsOnly: ");
        __sb.Append(CrossRoadsOnly);
        __sb.Append(",Limit: ");
        __sb.Append(Limit);
        __sb.Append(")");
        return __sb.ToString();
      }
    }


    /// <summary>
    /// Reply for GetAddressPoints. Field 0 holds a list of AddressPoint structs.
    /// </summary>
    [Serializable]
    public class GetAddressPoints_result : TBase {
      private List<AddressPoint> _success;

      public List<AddressPoint> Success {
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

      public GetAddressPoints_result() {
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
                  // The list is created before its elements are read, so a zero-count list still
                  // yields an empty result with the flag set.
                  Success = new List<AddressPoint>();
                  global::Thrift.Protocol.TList _list8 = iprot.ReadListBegin();
                  for( int _i9 = 0; _i9 < _list8.Count; ++_i9) {
                    AddressPoint _elem10;
                    _elem10 = new AddressPoint();
                    _elem10.Read(iprot);
                    Success.Add(_elem10);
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
        var struc = new global::Thrift.Protocol.TStruct("GetAddressPoints_result");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();

        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = global::Thrift.Protocol.TType.List;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            {
              // The list header carries the count, and each AddressPoint then writes itself in
              // turn.
              oprot.WriteListBegin(new global::Thrift.Protocol.TList(global::Thrift.Protocol.TType.Struct, Success.Count));
              foreach (AddressPoint _iter11 in Success) {
                _iter11.Write(oprot);
              }
              oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Prints the list object's ToString text rather than its elements, and nothing when Success
      /// is null.
      /// </summary>
      public override string ToString() {
        var __sb = new StringBuilder("GetAddressPoints_result(");
        __sb.Append("Success: ");
        __sb.Append(Success);
        __sb.Append(")");
        return __sb.ToString();
      }
    }

  }
}
