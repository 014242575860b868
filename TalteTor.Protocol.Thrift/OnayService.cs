/*
 * Both ends of a one-method Thrift call that looks up a transport card by its number are defined
 * here. The client writes a "GetCardInfo" call message holding the argument struct, flushes it,
 * then blocks reading the reply. On the other side, the processor reads the same argument struct,
 * asks an Iface implementation for the answer, and writes the result struct back as a reply
 * carrying the caller's sequence id. Both sides share the field layout in the args and result
 * classes: pan is field 1 as a string, and the returned CardInfo is field 0 as a struct. The
 * receive step checks neither the reply's name nor its id, so each send must be followed by its
 * own receive on the same protocol pair.
 */
using TalteTor.Protocol.Thrift;
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace TalteTor.Protocol.Thrift {
  /// <summary>
  /// Transport card service.
  /// </summary>
  public class OnayService {
    public OnayService() {
    }

    public class Client : IDisposable, Iface {
      /// <summary>
      /// Using one protocol for both directions suits a single bidirectional transport.
      /// </summary>
      public Client(global::Thrift.Protocol.TProtocol prot) : this(prot, prot) {
      }
      public Client(global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot) {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      protected global::Thrift.Protocol.TProtocol iprot_;
      protected global::Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Sent as the sequence id of each call; the receive step never compares the reply's id
      /// against it.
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
      /// Synchronous round trip: a server-side TApplicationException, or a reply without a result,
      /// surfaces as an exception thrown from here.
      /// </summary>
      public CardInfo GetCardInfo(string pan) {
        send_GetCardInfo(pan);
        return recv_GetCardInfo();
      }

      public void send_GetCardInfo(string pan) {
        oprot_.WriteMessageBegin(new global::Thrift.Protocol.TMessage("GetCardInfo", global::Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetCardInfo_args();
        args.Pan = pan;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Without the flush the call could stay buffered, and the following receive would wait for
        // a reply to a request that never left.
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// The message end is read before throwing, so the input stream stays aligned on the next
      /// message.
      /// </summary>
      public CardInfo recv_GetCardInfo() {
        {
          var msg = iprot_.ReadMessageBegin();
          if (msg.Type == global::Thrift.Protocol.TMessageType.Exception) {
            var x = global::Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          var result = new GetCardInfo_result();
          result.Read(iprot_);
          iprot_.ReadMessageEnd();
          // Example: the implementation returns null, so the setter marks success as set, but the
          // result's Write skips null values. No field 0 arrives, the flag read here stays false,
          // and MissingResult is thrown.
          if (result.__isset.success) {
            return result.Success;
          }
          throw new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.MissingResult, "GetCardInfo failed: unknown result");
        }
      }

      private bool _IsDisposed;

      public void Dispose() {
        Dispose(true);
      }

      /// <summary>
      /// The protocols are released only on the Dispose(true) path and only while the client is not
      /// yet marked disposed.
      /// </summary>
      protected virtual void Dispose(bool disposing) {
        if (!_IsDisposed) {
          if (disposing) {
            (iprot_ as IDisposable)?.Dispose();
            (oprot_ as IDisposable)?.Dispose();
          }
        }
        _IsDisposed = true;
      }
    }

    /// <summary>
    /// Transport card service.
    /// </summary>
    public interface Iface {
      /// <summary>
      /// Balance and type of a transport card by its number
      /// </summary>
      CardInfo GetCardInfo(string pan);
    }

    public class Processor : global::Thrift.TProcessor {
      public Processor(Iface iface) {
        iface_ = iface;
        // Dispatch keys on the exact method name that the client writes into its call message.
        processMap_["GetCardInfo"] = GetCardInfo_Process;
      }

      protected delegate void ProcessFunction(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot);
      private Iface iface_;
      protected System.Collections.Generic.Dictionary<string, ProcessFunction> processMap_ = new System.Collections.Generic.Dictionary<string, ProcessFunction>();

      /// <summary>
      /// Handles one incoming message per call. It returns false only on an IOException, which
      /// tells the serving loop to stop. Any other exception, including one thrown by the Iface
      /// implementation, propagates to the caller.
      /// </summary>
      public bool Process(global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot) {
        try {
          var msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          processMap_.TryGetValue(msg.Name, out fn);
          // For an unknown name, the argument struct is skipped so the input is positioned at the
          // next message. The caller then gets an UnknownMethod exception reply with its own
          // sequence id, and returning true keeps the connection serving.
          if (fn == null) {
            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, global::Thrift.Protocol.TType.Struct);
            iprot.ReadMessageEnd();
            var x = new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage(msg.Name, global::Thrift.Protocol.TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            return true;
          }
          fn(msg.SeqID, iprot, oprot);
        } catch (System.IO.IOException) {
          return false;
        }
        return true;
      }

      /// <summary>
      /// The message end is consumed before the implementation runs, and the reply echoes the
      /// incoming seqid so the client can pair it with its call.
      /// </summary>
      public void GetCardInfo_Process(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot) {
        var args = new GetCardInfo_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new GetCardInfo_result();
        result.Success = iface_.GetCardInfo(args.Pan);
        oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage("GetCardInfo", global::Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }


    [Serializable]
    public class GetCardInfo_args : TBase {
      private string _pan;

      public string Pan {
        get {
          return _pan;
        }
        set {
          // The setter records presence even for null, but Write still omits a null value.
          __isset.pan = true;
          this._pan = value;
        }
      }


      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool pan;
      }

      public GetCardInfo_args() {
      }

      /// <summary>
      /// Reads fields until the Stop marker. Field 1 with the wrong type, and any other field id,
      /// is skipped. In that case Pan stays null and its flag stays false, so unexpected fields
      /// from a peer do not break decoding.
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
              if (field.Type == global::Thrift.Protocol.TType.String) {
                Pan = iprot.ReadString();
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
        var struc = new global::Thrift.Protocol.TStruct("GetCardInfo_args");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();
        // With a null or never-set Pan, only the Stop marker is written, and the server reads Pan
        // as null.
        if (Pan != null && __isset.pan) {
          field.Name = "pan";
          field.Type = global::Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Pan);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }


    [Serializable]
    public class GetCardInfo_result : TBase {
      private CardInfo _success;

      public CardInfo Success {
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

      public GetCardInfo_result() {
      }

      /// <summary>
      /// Only field 0 of struct type fills Success. Anything else is skipped, which leaves the
      /// success flag false and makes the client throw MissingResult.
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
              if (field.Type == global::Thrift.Protocol.TType.Struct) {
                Success = new CardInfo();
                Success.Read(iprot);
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
        var struc = new global::Thrift.Protocol.TStruct("GetCardInfo_result");
        oprot.WriteStructBegin(struc);
        var field = new global::Thrift.Protocol.TField();
        // A field is written only when the flag is set and the value is non-null; otherwise the
        // struct holds just the Stop marker.
        if (this.__isset.success) {
          if (Success != null) {
            field.Name = "Success";
            field.Type = global::Thrift.Protocol.TType.Struct;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            Success.Write(oprot);
            oprot.WriteFieldEnd();
          }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }
  }
}
