// Stand-in for the old synchronous Thrift C# library (Thrift.Protocol); each call is handed on to ApacheThrift.
extern alias ApacheThrift;
using A = ApacheThrift::Thrift.Protocol;
using E = ApacheThrift::Thrift.Protocol.Entities;

namespace Thrift.Protocol
{
    public enum TType : byte
    {
        Stop = 0, Void = 1, Bool = 2, Byte = 3, Double = 4, I16 = 6, I32 = 8, I64 = 10,
        String = 11, Struct = 12, Map = 13, Set = 14, List = 15
    }

    public enum TMessageType
    {
        Call = 1, Reply = 2, Exception = 3, Oneway = 4
    }

    public struct TField
    {
        public TField(string name, TType type, short id)
        {
            Name = name;
            Type = type;
            ID = id;
        }

        public string Name { get; set; }
        public TType Type { get; set; }
        public short ID { get; set; }
    }

    public struct TStruct
    {
        public TStruct(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    public struct TMessage
    {
        public TMessage(string name, TMessageType type, int seqid)
        {
            Name = name;
            Type = type;
            SeqID = seqid;
        }

        public string Name { get; set; }
        public TMessageType Type { get; set; }
        public int SeqID { get; set; }
    }

    public struct TList
    {
        public TList(TType elementType, int count)
        {
            ElementType = elementType;
            Count = count;
        }

        public TType ElementType { get; set; }
        public int Count { get; set; }
    }

    public interface TAbstractBase
    {
        void Write(TProtocol oprot);
    }

    public interface TBase : TAbstractBase
    {
        void Read(TProtocol iprot);
    }

    /// <summary>
    /// Blocking protocol over an ApacheThrift protocol.
    /// </summary>
    public class TProtocol
    {
        /// <summary>
        /// Unlike the Thrift library's abstract TProtocol, whose subclasses each encode the calls
        /// themselves, this class does all the work by handing every call to this ApacheThrift
        /// protocol and blocking until it ends. It offers no I16, map or set calls, which the
        /// library's TProtocol declares.
        /// </summary>
        internal readonly A.TProtocol Inner;

        internal TProtocol(Transport.TTransport transport, A.TProtocol inner)
        {
            Transport = transport;
            Inner = inner;
        }

        public Transport.TTransport Transport { get; }

        public void WriteMessageBegin(TMessage message) => Sync.Wait(() => Inner.WriteMessageBeginAsync(new E.TMessage(message.Name, (E.TMessageType)message.Type, message.SeqID), default));
        public void WriteMessageEnd() => Sync.Wait(() => Inner.WriteMessageEndAsync(default));
        public void WriteStructBegin(TStruct struc) => Sync.Wait(() => Inner.WriteStructBeginAsync(new E.TStruct(struc.Name), default));
        public void WriteStructEnd() => Sync.Wait(() => Inner.WriteStructEndAsync(default));
        public void WriteFieldBegin(TField field) => Sync.Wait(() => Inner.WriteFieldBeginAsync(new E.TField(field.Name, (E.TType)field.Type, field.ID), default));
        public void WriteFieldEnd() => Sync.Wait(() => Inner.WriteFieldEndAsync(default));
        public void WriteFieldStop() => Sync.Wait(() => Inner.WriteFieldStopAsync(default));
        public void WriteListBegin(TList list) => Sync.Wait(() => Inner.WriteListBeginAsync(new E.TList((E.TType)list.ElementType, list.Count), default));
        public void WriteListEnd() => Sync.Wait(() => Inner.WriteListEndAsync(default));
        public void WriteBool(bool b) => Sync.Wait(() => Inner.WriteBoolAsync(b, default));
        public void WriteByte(sbyte b) => Sync.Wait(() => Inner.WriteByteAsync(b, default));
        public void WriteI32(int i32) => Sync.Wait(() => Inner.WriteI32Async(i32, default));
        public void WriteI64(long i64) => Sync.Wait(() => Inner.WriteI64Async(i64, default));
        public void WriteDouble(double d) => Sync.Wait(() => Inner.WriteDoubleAsync(d, default));
        public void WriteString(string s) => Sync.Wait(() => Inner.WriteStringAsync(s, default));
        public void WriteBinary(byte[] b) => Sync.Wait(() => Inner.WriteBinaryAsync(b, default));

        public TMessage ReadMessageBegin()
        {
            var m = Sync.Wait(() => Inner.ReadMessageBeginAsync(default));
            return new TMessage(m.Name, (TMessageType)m.Type, m.SeqID);
        }

        public void ReadMessageEnd() => Sync.Wait(() => Inner.ReadMessageEndAsync(default));

        public TStruct ReadStructBegin() => new TStruct(Sync.Wait(() => Inner.ReadStructBeginAsync(default)).Name);
        public void ReadStructEnd() => Sync.Wait(() => Inner.ReadStructEndAsync(default));

        public TField ReadFieldBegin()
        {
            var f = Sync.Wait(() => Inner.ReadFieldBeginAsync(default));
            return new TField(f.Name, (TType)f.Type, f.ID);
        }

        public void ReadFieldEnd() => Sync.Wait(() => Inner.ReadFieldEndAsync(default));

        public TList ReadListBegin()
        {
            var l = Sync.Wait(() => Inner.ReadListBeginAsync(default));
            return new TList((TType)l.ElementType, l.Count);
        }

        public void ReadListEnd() => Sync.Wait(() => Inner.ReadListEndAsync(default));
        public bool ReadBool() => Sync.Wait(() => Inner.ReadBoolAsync(default));
        public sbyte ReadByte() => Sync.Wait(() => Inner.ReadByteAsync(default));
        public int ReadI32() => Sync.Wait(() => Inner.ReadI32Async(default));
        public long ReadI64() => Sync.Wait(() => Inner.ReadI64Async(default));
        public double ReadDouble() => Sync.Wait(() => Inner.ReadDoubleAsync(default));
        public string ReadString() => Sync.Wait(() => Inner.ReadStringAsync(default));
        public byte[] ReadBinary() => Sync.Wait(() => Inner.ReadBinaryAsync(default));
    }

    public class TBinaryProtocol : TProtocol
    {
        /// <summary>
        /// Only this three-argument form is given here, while the Thrift library also has a
        /// constructor taking just the transport, which reads non-strictly and writes strictly.
        /// </summary>
        public TBinaryProtocol(Transport.TTransport transport, bool strictRead, bool strictWrite)
            : base(transport, new A.TBinaryProtocol(transport.Inner, strictRead, strictWrite))
        {
        }
    }

    /// <summary>
    /// Prefixes each call's name with the service name ("DataService:GetStops").
    /// </summary>
    public class TMultiplexedProtocol : TProtocol
    {
        public TMultiplexedProtocol(TProtocol protocol, string serviceName)
            : base(protocol.Transport, new A.TMultiplexedProtocol(protocol.Inner, serviceName))
        {
        }
    }

    public static class TProtocolUtil
    {
        public static void Skip(TProtocol prot, TType type) => Sync.Wait(() => A.Utilities.TProtocolUtil.SkipAsync(prot.Inner, (E.TType)type, default));
    }
}
