/*
 * Defines the data classes exchanged over Thrift for routes, stops, providers, route plans,
 * transport cards, route options and vehicle state, each able to read itself from and write itself
 * to a TProtocol. Every class pairs private backing fields with public properties whose setters
 * raise a matching flag in a public Isset struct. Write sends only flagged fields, and reference
 * fields must also be non-null; it ends each struct with a field stop. Read loops over incoming
 * field headers until that stop marker, storing fields whose ID and type tag match and skipping
 * the rest. Nested classes compose: State holds Location and RouteStatus, Route holds Directions,
 * which hold Segments, which hold Points, and each outer Read or Write calls the inner one where
 * that field sits in the stream. Reader and writer must agree on field IDs and type tags, so any
 * change to one side has to be mirrored in the other.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace TalteTor.Protocol.Thrift {
  /// <summary>
  /// Geographic coordinates in degrees
  /// </summary>
  [Serializable]
  public class Point : TBase {
    /// <summary>
    /// Backing values for the two coordinates. They stay 0.0 until set or read, so a real zero
    /// coordinate and a missing one look the same unless __isset is checked.
    /// </summary>
    private double _latitude;
    private double _longitude;

    /// <summary>
    /// Like every setter in this file, this one raises the matching __isset flag before storing the
    /// value. Assigning even 0.0 therefore marks the field as present, and Write will emit it.
    /// </summary>
    public double Latitude {
      get {
        return _latitude;
      }
      set {
        __isset.latitude = true;
        this._latitude = value;
      }
    }

    public double Longitude {
      get {
        return _longitude;
      }
      set {
        __isset.longitude = true;
        this._longitude = value;
      }
    }


    /// <summary>
    /// Presence flags, one per field, all false on construction; Write consults them to decide what
    /// goes on the wire. Isset is a mutable struct held in a public field, so a caller can clear a
    /// flag directly, as in point.__isset.longitude = false, to drop that field from the next Write
    /// without touching the stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool latitude;
      public bool longitude;
    }

    /// <summary>
    /// Leaves every value at its default and every flag false. An instance written straight away
    /// therefore produces an empty struct: struct begin, field stop, struct end.
    /// </summary>
    public Point() {
    }

    /// <summary>
    /// Fills this instance from the protocol. The global:: prefix is needed inside this namespace,
    /// because a bare Thrift would resolve to TalteTor.Protocol.Thrift first. Read does not reset
    /// earlier values or flags, so fields missing from the input keep whatever the instance already
    /// held.
    /// </summary>
    public void Read(global::Thrift.Protocol.TProtocol iprot) {
      iprot.ReadStructBegin();
      // Each pass consumes one field header and its value. The loop leaves only on the stop marker
      // or through an exception from the protocol.
      while (true) {
        var field = iprot.ReadFieldBegin();
        // A Stop type ends this struct's field list, and its ID carries nothing, so this check
        // must come before the switch on ID.
        if (field.Type == global::Thrift.Protocol.TType.Stop) {
          break;
        }
        // Dispatch on the numeric field ID, which must match the IDs Write uses: 1 for latitude
        // and 2 for longitude.
        switch (field.ID) {
          case 1:
            // Both the ID and the type tag must match. For example, a field 1 arriving as I32 is
            // not converted but skipped, which leaves Latitude and its flag unchanged.
            if (field.Type == global::Thrift.Protocol.TType.Double) {
              Latitude = iprot.ReadDouble();
            } else { 
              // Skip consumes the whole value of the stated type, so the next ReadFieldBegin lands
              // on the following field header rather than inside this value.
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == global::Thrift.Protocol.TType.Double) {
              Longitude = iprot.ReadDouble();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs this class does not know are skipped as well, so extra fields in the input keep
          // the stream aligned instead of breaking the read.
          default: 
            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // The field is closed after every branch, skips included, so each ReadFieldBegin is paired
        // with a ReadFieldEnd.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits struct begin, then one block per flagged field in ascending ID order, then a field
    /// stop and struct end. Example: with only Latitude = 43.25 set, the output holds field 1 as
    /// Double plus the stop marker. A reader of that output leaves Longitude at 0.0 with its flag
    /// false.
    /// </summary>
    public void Write(global::Thrift.Protocol.TProtocol oprot) {
      var struc = new global::Thrift.Protocol.TStruct("Point");
      oprot.WriteStructBegin(struc);
      // One field descriptor is reused for all fields. Each block overwrites Name, Type and ID
      // before WriteFieldBegin, so a new block must set all three.
      var field = new global::Thrift.Protocol.TField();
      if (__isset.latitude) {
        field.Name = "latitude";
        field.Type = global::Thrift.Protocol.TType.Double;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Latitude);
        oprot.WriteFieldEnd();
      }
      if (__isset.longitude) {
        field.Name = "longitude";
        field.Type = global::Thrift.Protocol.TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Longitude);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the reader's loop. Without it, Read would treat whatever
      // follows as another field header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  /// <summary>
  /// Named place found by address search
  /// </summary>
  [Serializable]
  public class AddressPoint : TBase {
    /// <summary>
    /// Name is the only reference-typed field here, so it is the only one whose Write block also
    /// checks for null.
    /// </summary>
    private string _name;
    private double _latitude;
    private double _longitude;

    /// <summary>
    /// Assigning null still raises __isset.name. Write skips a null Name, however, so the receiver
    /// sees the field as absent rather than empty.
    /// </summary>
    public string Name {
      get {
        return _name;
      }
      set {
        __isset.name = true;
        this._name = value;
      }
    }

    public double Latitude {
      get {
        return _latitude;
      }
      set {
        __isset.latitude = true;
        this._latitude = value;
      }
    }

    public double Longitude {
      get {
        return _longitude;
      }
      set {
        __isset.longitude = true;
        this._longitude = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool name;
      public bool latitude;
      public bool longitude;
    }

    public AddressPoint() {
    }

    /// <summary>
    /// Same read loop as Point, but with three fields: name as String, then the two Double
    /// coordinates.
    /// </summary>
    public void Read(global::Thrift.Protocol.TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true) {
        var field = iprot.ReadFieldBegin();
        if (field.Type == global::Thrift.Protocol.TType.Stop) {
          break;
        }
        // Field IDs differ from Point's: name is 1, so latitude and longitude move to 2 and 3. A
        // Point and an AddressPoint are therefore not interchangeable on the wire, even though
        // both carry coordinates.
        switch (field.ID) {
          case 1:
            if (field.Type == global::Thrift.Protocol.TType.String) {
              Name = iprot.ReadString();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == global::Thrift.Protocol.TType.Double) {
              Latitude = iprot.ReadDouble();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == global::Thrift.Protocol.TType.Double) {
              Longitude = iprot.ReadDouble();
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
    /// Writes the three fields in ID order. Example: with Name = "Central" and both coordinates
    /// set, the output is field 1 as String, then fields 2 and 3 as Double, then the stop marker.
    /// </summary>
    public void Write(global::Thrift.Protocol.TProtocol oprot) {
      var struc = new global::Thrift.Protocol.TStruct("AddressPoint");
      oprot.WriteStructBegin(struc);
      var field = new global::Thrift.Protocol.TField();
      // Both conditions must hold. A flagged but null Name is omitted, and so is a non-null Name
      // whose flag was cleared by hand.
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = global::Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (__isset.latitude) {
        field.Name = "latitude";
        field.Type = global::Thrift.Protocol.TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Latitude);
        oprot.WriteFieldEnd();
      }
      if (__isset.longitude) {
        field.Name = "longitude";
        field.Type = global::Thrift.Protocol.TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Longitude);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  /// <summary>
  /// Part of a route direction between two stops, with its shape points
  /// </summary>
  [Serializable]
  public class Segment : TBase {
    /// <summary>
    /// Stop IDs and length are plain ints with no range checks here; the ordered list of Points
    /// carries the segment's shape.
    /// </summary>
    private int _startStopId;
    private int _endStopId;
    private int _length;
    private List<Point> _points;

    public int StartStopId {
      get {
        return _startStopId;
      }
      set {
        __isset.startStopId = true;
        this._startStopId = value;
      }
    }

    public int EndStopId {
      get {
        return _endStopId;
      }
      set {
        __isset.endStopId = true;
        this._endStopId = value;
      }
    }

    public int Length {
      get {
        return _length;
      }
      set {
        __isset.length = true;
        this._length = value;
      }
    }

    /// <summary>
    /// The setter stores the caller's list reference itself. Later changes to that list are seen by
    /// this object and by its next Write.
    /// </summary>
    public List<Point> Points {
      get {
        return _points;
      }
      set {
        __isset.points = true;
        this._points = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool startStopId;
      public bool endStopId;
      public bool length;
      public bool points;
    }

    public Segment() {
    }

    /// <summary>
    /// Reads IDs 1 to 3 as I32 and ID 4 as a list of nested Point structs. Any other shape for
    /// those IDs is skipped, not converted.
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
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              StartStopId = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              EndStopId = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              Length = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == global::Thrift.Protocol.TType.List) {
              {
                // A new list replaces any earlier one each time field 4 arrives, so a duplicated
                // field keeps only the last list. Assigning through the setter flags points as
                // present even when the list turns out to be empty.
                Points = new List<Point>();
                // The list header supplies the element count. The loop reads exactly that many
                // Point structs, and each Point.Read consumes its own struct begin, fields, stop
                // marker and struct end.
                global::Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list1.Count; ++_i1) {
                  Point _elem1;
                  _elem1 = new Point();
                  _elem1.Read(iprot);
                  Points.Add(_elem1);
                }
                // ReadListEnd pairs with ReadListBegin and must come after the last element and
                // before the field is closed.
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
    /// Writes the three ints, then the points list, each only when flagged. A Segment whose Points
    /// were never assigned omits field 4 entirely.
    /// </summary>
    public void Write(global::Thrift.Protocol.TProtocol oprot) {
      var struc = new global::Thrift.Protocol.TStruct("Segment");
      oprot.WriteStructBegin(struc);
      var field = new global::Thrift.Protocol.TField();
      if (__isset.startStopId) {
        field.Name = "startStopId";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StartStopId);
        oprot.WriteFieldEnd();
      }
      if (__isset.endStopId) {
        field.Name = "endStopId";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EndStopId);
        oprot.WriteFieldEnd();
      }
      if (__isset.length) {
        field.Name = "length";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Length);
        oprot.WriteFieldEnd();
      }
      // The list is written only when non-null and flagged. An empty list still goes out as a
      // header with count 0, and the reader turns that into an empty, non-null list with its flag
      // set.
      if (Points != null && __isset.points) {
        field.Name = "points";
        field.Type = global::Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The header states the Struct element type and the count before any element. For three
          // points the output is a header of Struct and 3 followed by three complete Point
          // structs. Changing the list during the loop would throw from its enumerator.
          oprot.WriteListBegin(new global::Thrift.Protocol.TList(global::Thrift.Protocol.TType.Struct, Points.Count));
          foreach (Point _iter2 in Points) {
            _iter2.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  /// <summary>
  /// One direction of a route made of segments
  /// </summary>
  [Serializable]
  public class Direction : TBase {
    /// <summary>
    /// IDs 1 to 3 have the same layout as Segment. Field 4 holds Segments instead of Points, so a
    /// Direction nests two list levels: directions contain segments, which contain points.
    /// </summary>
    private int _startStopId;
    private int _endStopId;
    private int _length;
    private List<Segment> _segments;

    public int StartStopId {
      get {
        return _startStopId;
      }
      set {
        __isset.startStopId = true;
        this._startStopId = value;
      }
    }

    public int EndStopId {
      get {
        return _endStopId;
      }
      set {
        __isset.endStopId = true;
        this._endStopId = value;
      }
    }

    public int Length {
      get {
        return _length;
      }
      set {
        __isset.length = true;
        this._length = value;
      }
    }

    /// <summary>
    /// Stores the caller's list reference, just as Segment.Points does.
    /// </summary>
    public List<Segment> Segments {
      get {
        return _segments;
      }
      set {
        __isset.segments = true;
        this._segments = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool startStopId;
      public bool endStopId;
      public bool length;
      public bool segments;
    }

    public Direction() {
    }

    /// <summary>
    /// Reads IDs 1 to 3 as I32 and ID 4 as a list of Segment structs. The whole tree below this
    /// Direction is consumed from the stream before this method returns.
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
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              StartStopId = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              EndStopId = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              Length = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == global::Thrift.Protocol.TType.List) {
              {
                // Each Segment read here in turn reads its own Points list, so every nested struct
                // and list under a segment is consumed before ReadListEnd is reached.
                Segments = new List<Segment>();
                global::Thrift.Protocol.TList _list3 = iprot.ReadListBegin();
                for( int _i3 = 0; _i3 < _list3.Count; ++_i3) {
                  Segment _elem3;
                  _elem3 = new Segment();
                  _elem3.Read(iprot);
                  Segments.Add(_elem3);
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
    /// Mirrors Read: ints 1 to 3 when flagged, then the segment list when non-null and flagged,
    /// then the stop marker.
    /// </summary>
    public void Write(global::Thrift.Protocol.TProtocol oprot) {
      var struc = new global::Thrift.Protocol.TStruct("Direction");
      oprot.WriteStructBegin(struc);
      var field = new global::Thrift.Protocol.TField();
      if (__isset.startStopId) {
        field.Name = "startStopId";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StartStopId);
        oprot.WriteFieldEnd();
      }
      if (__isset.endStopId) {
        field.Name = "endStopId";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EndStopId);
        oprot.WriteFieldEnd();
      }
      if (__isset.length) {
        field.Name = "length";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Length);
        oprot.WriteFieldEnd();
      }
      if (Segments != null && __isset.segments) {
        field.Name = "segments";
        field.Type = global::Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The count comes from Segments.Count at this moment, and each Segment then writes its
          // own nested Points. For two segments with four and six points, the output holds one
          // list of 2 structs containing lists of 4 and 6.
          oprot.WriteListBegin(new global::Thrift.Protocol.TList(global::Thrift.Protocol.TType.Struct, Segments.Count));
          foreach (Segment _iter4 in Segments) {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  /// <summary>
  /// Route of a provider with its directions
  /// </summary>
  [Serializable]
  public class Route : TBase {
    /// <summary>
    /// Type is an enum carried as I32, Deleted is a Bool, and Directions holds the full Direction
    /// tree. The remaining three fields are id, provider id and name.
    /// </summary>
    private int _id;
    private int _providerId;
    private string _name;
    private RouteType _type;
    private bool _deleted;
    private List<Direction> _directions;

    public int Id {
      get {
        return _id;
      }
      set {
        __isset.id = true;
        this._id = value;
      }
    }

    public int ProviderId {
      get {
        return _providerId;
      }
      set {
        __isset.providerId = true;
        this._providerId = value;
      }
    }

    public string Name {
      get {
        return _name;
      }
      set {
        __isset.name = true;
        this._name = value;
      }
    }

    /// <summary>
    /// The enum value is stored as given; the setter raises the flag but checks nothing about the
    /// value.
    /// </summary>
    public RouteType Type {
      get {
        return _type;
      }
      set {
        __isset.type = true;
        this._type = value;
      }
    }

    public bool Deleted {
      get {
        return _deleted;
      }
      set {
        __isset.deleted = true;
        this._deleted = value;
      }
    }

    public List<Direction> Directions {
      get {
        return _directions;
      }
      set {
        __isset.directions = true;
        this._directions = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool providerId;
      public bool name;
      public bool type;
      public bool deleted;
      public bool directions;
    }

    public Route() {
    }

    /// <summary>
    /// Reads six fields: IDs 1 and 2 as I32, 3 as String, 4 as I32 cast to the enum, 5 as Bool and
    /// 6 as a list of Direction structs.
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
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              Id = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              ProviderId = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == global::Thrift.Protocol.TType.String) {
              Name = iprot.ReadString();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              // The cast accepts any integer. A number with no RouteType member is kept as-is
              // rather than rejected, so code reading Type should not assume it is one of the
              // named members.
              Type = (RouteType)iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == global::Thrift.Protocol.TType.Bool) {
              // Deleted arrives as a Bool field. When the field is missing, Deleted stays false
              // with its flag unset, which a reader can tell apart from an explicit false only by
              // checking __isset.deleted.
              Deleted = iprot.ReadBool();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == global::Thrift.Protocol.TType.List) {
              {
                // A fresh list replaces any earlier one, so a repeated field 6 keeps only its last
                // occurrence.
                Directions = new List<Direction>();
                global::Thrift.Protocol.TList _list5 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list5.Count; ++_i5) {
                  Direction _elem5;
                  _elem5 = new Direction();
                  _elem5.Read(iprot);
                  Directions.Add(_elem5);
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
    /// Writes up to six fields in ID order. Value fields need only their flag; Name and Directions
    /// also need a non-null value.
    /// </summary>
    public void Write(global::Thrift.Protocol.TProtocol oprot) {
      var struc = new global::Thrift.Protocol.TStruct("Route");
      oprot.WriteStructBegin(struc);
      var field = new global::Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.providerId) {
        field.Name = "providerId";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ProviderId);
        oprot.WriteFieldEnd();
      }
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = global::Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // The enum is cast back to int, so whatever number was read, named or not, goes out
        // unchanged on the next Write.
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.deleted) {
        field.Name = "deleted";
        field.Type = global::Thrift.Protocol.TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Deleted);
        oprot.WriteFieldEnd();
      }
      // A flagged Directions that is null is omitted. A flagged empty list is written with count
      // 0.
      if (Directions != null && __isset.directions) {
        field.Name = "directions";
        field.Type = global::Thrift.Protocol.TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new global::Thrift.Protocol.TList(global::Thrift.Protocol.TType.Struct, Directions.Count));
          foreach (Direction _iter6 in Directions) {
            _iter6.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  /// <summary>
  /// Stop with its names in three languages
  /// </summary>
  [Serializable]
  public class Stop : TBase {
    /// <summary>
    /// Three name strings, a deleted flag and a nested Point with the stop's position.
    /// </summary>
    private int _id;
    private string _nameEn;
    private string _nameKz;
    private string _nameRu;
    private bool _deleted;
    private Point _point;

    public int Id {
      get {
        return _id;
      }
      set {
        __isset.id = true;
        this._id = value;
      }
    }

    public string NameEn {
      get {
        return _nameEn;
      }
      set {
        __isset.nameEn = true;
        this._nameEn = value;
      }
    }

    public string NameKz {
      get {
        return _nameKz;
      }
      set {
        __isset.nameKz = true;
        this._nameKz = value;
      }
    }

    public string NameRu {
      get {
        return _nameRu;
      }
      set {
        __isset.nameRu = true;
        this._nameRu = value;
      }
    }

    public bool Deleted {
      get {
        return _deleted;
      }
      set {
        __isset.deleted = true;
        this._deleted = value;
      }
    }

    /// <summary>
    /// The property shares its name with the Point type. Inside this class, new Point() still names
    /// the type, because C# allows a simple name to refer to the type when a member of that same
    /// type has the same name.
    /// </summary>
    public Point Point {
      get {
        return _point;
      }
      set {
        __isset.point = true;
        this._point = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool nameEn;
      public bool nameKz;
      public bool nameRu;
      public bool deleted;
      public bool point;
    }

    public Stop() {
    }

    /// <summary>
    /// Reads the id as I32, three names as String, Deleted as Bool and the position as a nested
    /// Point struct. Each mismatched or unknown field is skipped.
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
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              Id = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == global::Thrift.Protocol.TType.String) {
              // Each name field is stored as it arrives; an empty string is kept as empty,
              // distinct from a missing name, which stays null.
              NameEn = iprot.ReadString();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == global::Thrift.Protocol.TType.String) {
              NameKz = iprot.ReadString();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == global::Thrift.Protocol.TType.String) {
              NameRu = iprot.ReadString();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == global::Thrift.Protocol.TType.Bool) {
              Deleted = iprot.ReadBool();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            // A fresh Point is created each time field 6 arrives and filled by its own Read, which
            // consumes the nested struct up to its stop marker.
            if (field.Type == global::Thrift.Protocol.TType.Struct) {
              Point = new Point();
              Point.Read(iprot);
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
    /// Writes fields in ID order, skipping null strings and a null Point even when flagged.
    /// </summary>
    public void Write(global::Thrift.Protocol.TProtocol oprot) {
      var struc = new global::Thrift.Protocol.TStruct("Stop");
      oprot.WriteStructBegin(struc);
      var field = new global::Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (NameEn != null && __isset.nameEn) {
        field.Name = "nameEn";
        field.Type = global::Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NameEn);
        oprot.WriteFieldEnd();
      }
      if (NameKz != null && __isset.nameKz) {
        field.Name = "nameKz";
        field.Type = global::Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NameKz);
        oprot.WriteFieldEnd();
      }
      if (NameRu != null && __isset.nameRu) {
        field.Name = "nameRu";
        field.Type = global::Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NameRu);
        oprot.WriteFieldEnd();
      }
      if (__isset.deleted) {
        field.Name = "deleted";
        field.Type = global::Thrift.Protocol.TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Deleted);
        oprot.WriteFieldEnd();
      }
      // The nested Point is written by its own Write, so only coordinates flagged on that Point
      // appear. A flagged Stop.Point with no flags of its own is written as an empty nested
      // struct.
      if (Point != null && __isset.point) {
        field.Name = "point";
        field.Type = global::Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Point.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  /// <summary>
  /// Transport provider
  /// </summary>
  [Serializable]
  public class Provider : TBase {
    /// <summary>
    /// Seven fields with IDs 1 through 7: id, three names, email, phone and deleted. Of these, the
    /// five strings are the ones Write checks for null.
    /// </summary>
    private int _id;
    private string _nameEn;
    private string _nameKz;
    private string _nameRu;
    private string _email;
    private string _phone;
    private bool _deleted;

    public int Id {
      get {
        return _id;
      }
      set {
        __isset.id = true;
        this._id = value;
      }
    }

    public string NameEn {
      get {
        return _nameEn;
      }
      set {
        __isset.nameEn = true;
        this._nameEn = value;
      }
    }

    public string NameKz {
      get {
        return _nameKz;
      }
      set {
        __isset.nameKz = true;
        this._nameKz = value;
      }
    }

    public string NameRu {
      get {
        return _nameRu;
      }
      set {
        __isset.nameRu = true;
        this._nameRu = value;
      }
    }

    public string Email {
      get {
        return _email;
      }
      set {
        __isset.email = true;
        this._email = value;
      }
    }

    public string Phone {
      get {
        return _phone;
      }
      set {
        __isset.phone = true;
        this._phone = value;
      }
    }

    public bool Deleted {
      get {
        return _deleted;
      }
      set {
        __isset.deleted = true;
        this._deleted = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool nameEn;
      public bool nameKz;
      public bool nameRu;
      public bool email;
      public bool phone;
      public bool deleted;
    }

    public Provider() {
    }

    /// <summary>
    /// Reads ID 1 as I32, IDs 2 through 6 as String and ID 7 as Bool. A string sent under ID 7, or
    /// a bool under ID 5, is skipped rather than converted.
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
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              Id = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == global::Thrift.Protocol.TType.String) {
              NameEn = iprot.ReadString();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == global::Thrift.Protocol.TType.String) {
              NameKz = iprot.ReadString();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == global::Thrift.Protocol.TType.String) {
              NameRu = iprot.ReadString();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == global::Thrift.Protocol.TType.String) {
              // Email and phone are stored as raw strings with no format checks here.
              Email = iprot.ReadString();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == global::Thrift.Protocol.TType.String) {
              Phone = iprot.ReadString();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == global::Thrift.Protocol.TType.Bool) {
              Deleted = iprot.ReadBool();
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
    /// Writes the seven fields in ID order; each string goes out only when it is both flagged and
    /// non-null.
    /// </summary>
    public void Write(global::Thrift.Protocol.TProtocol oprot) {
      var struc = new global::Thrift.Protocol.TStruct("Provider");
      oprot.WriteStructBegin(struc);
      var field = new global::Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (NameEn != null && __isset.nameEn) {
        field.Name = "nameEn";
        field.Type = global::Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NameEn);
        oprot.WriteFieldEnd();
      }
      if (NameKz != null && __isset.nameKz) {
        field.Name = "nameKz";
        field.Type = global::Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NameKz);
        oprot.WriteFieldEnd();
      }
      if (NameRu != null && __isset.nameRu) {
        field.Name = "nameRu";
        field.Type = global::Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NameRu);
        oprot.WriteFieldEnd();
      }
      // Email and Phone are each written only when flagged and non-null, so clearing one with null
      // removes it from the output.
      if (Email != null && __isset.email) {
        field.Name = "email";
        field.Type = global::Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Email);
        oprot.WriteFieldEnd();
      }
      if (Phone != null && __isset.phone) {
        field.Name = "phone";
        field.Type = global::Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Phone);
        oprot.WriteFieldEnd();
      }
      if (__isset.deleted) {
        field.Name = "deleted";
        field.Type = global::Thrift.Protocol.TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Deleted);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  /// <summary>
  /// Working hours of a route
  /// </summary>
  [Serializable]
  public class RoutePlan : TBase {
    /// <summary>
    /// Id and RouteId are ints; RouteId holds a route id as a plain number, with no link to a Route
    /// object in this class.
    /// </summary>
    private int _id;
    private int _routeId;
    /// <summary>
    /// Start and end times travel as strings. No format or ordering is checked here, so parsing
    /// them and comparing the two is left to the users of these properties.
    /// </summary>
    private string _startTime;
    private string _endTime;
    private bool _deleted;

    public int Id {
      get {
        return _id;
      }
      set {
        __isset.id = true;
        this._id = value;
      }
    }

    public int RouteId {
      get {
        return _routeId;
      }
      set {
        __isset.routeId = true;
        this._routeId = value;
      }
    }

    public string StartTime {
      get {
        return _startTime;
      }
      set {
        __isset.startTime = true;
        this._startTime = value;
      }
    }

    public string EndTime {
      get {
        return _endTime;
      }
      set {
        __isset.endTime = true;
        this._endTime = value;
      }
    }

    public bool Deleted {
      get {
        return _deleted;
      }
      set {
        __isset.deleted = true;
        this._deleted = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool routeId;
      public bool startTime;
      public bool endTime;
      public bool deleted;
    }

    public RoutePlan() {
    }

    /// <summary>
    /// Reads IDs 1 and 2 as I32, IDs 3 and 4 as String and ID 5 as Bool. Anything else is skipped.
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
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              Id = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              RouteId = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == global::Thrift.Protocol.TType.String) {
              StartTime = iprot.ReadString();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == global::Thrift.Protocol.TType.String) {
              EndTime = iprot.ReadString();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == global::Thrift.Protocol.TType.Bool) {
              Deleted = iprot.ReadBool();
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
    /// Writes up to five fields. The two time strings need both a flag and a non-null value; the
    /// ints and the bool need only their flags.
    /// </summary>
    public void Write(global::Thrift.Protocol.TProtocol oprot) {
      var struc = new global::Thrift.Protocol.TStruct("RoutePlan");
      oprot.WriteStructBegin(struc);
      var field = new global::Thrift.Protocol.TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.routeId) {
        field.Name = "routeId";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RouteId);
        oprot.WriteFieldEnd();
      }
      if (StartTime != null && __isset.startTime) {
        field.Name = "startTime";
        field.Type = global::Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StartTime);
        oprot.WriteFieldEnd();
      }
      if (EndTime != null && __isset.endTime) {
        field.Name = "endTime";
        field.Type = global::Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EndTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.deleted) {
        field.Name = "deleted";
        field.Type = global::Thrift.Protocol.TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Deleted);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  /// <summary>
  /// Transport card state; pass times are .NET ticks
  /// </summary>
  [Serializable]
  public class CardInfo : TBase {
    /// <summary>
    /// Success is field 1 and is stored apart from the other values. This class ties none of them
    /// to it, so a CardInfo with Success false may still carry a balance if the sender set one.
    /// </summary>
    private bool _success;
    private string _type;
    private int _balance;
    private int _ridePrice;
    /// <summary>
    /// The pass window is two 64-bit values sent as I64, with no check here that PassEndTime
    /// follows PassBeginTime.
    /// </summary>
    private long _passBeginTime;
    private long _passEndTime;

    public bool Success {
      get {
        return _success;
      }
      set {
        __isset.success = true;
        this._success = value;
      }
    }

    public string Type {
      get {
        return _type;
      }
      set {
        __isset.type = true;
        this._type = value;
      }
    }

    /// <summary>
    /// Balance and RidePrice are 32-bit ints with no unit conversion in this class; both are read
    /// and written exactly as given.
    /// </summary>
    public int Balance {
      get {
        return _balance;
      }
      set {
        __isset.balance = true;
        this._balance = value;
      }
    }

    public int RidePrice {
      get {
        return _ridePrice;
      }
      set {
        __isset.ridePrice = true;
        this._ridePrice = value;
      }
    }

    public long PassBeginTime {
      get {
        return _passBeginTime;
      }
      set {
        __isset.passBeginTime = true;
        this._passBeginTime = value;
      }
    }

    public long PassEndTime {
      get {
        return _passEndTime;
      }
      set {
        __isset.passEndTime = true;
        this._passEndTime = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool success;
      public bool type;
      public bool balance;
      public bool ridePrice;
      public bool passBeginTime;
      public bool passEndTime;
    }

    public CardInfo() {
    }

    /// <summary>
    /// Reads Success as Bool, Type as String, Balance and RidePrice as I32, and the two pass times
    /// as I64. A pass time sent as I32 does not match and is skipped.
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
            if (field.Type == global::Thrift.Protocol.TType.Bool) {
              Success = iprot.ReadBool();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == global::Thrift.Protocol.TType.String) {
              Type = iprot.ReadString();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              Balance = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              RidePrice = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            // The type tag must be I64 here. Reading with ReadI64 on any other tag would misalign
            // the stream, which is why the tag is checked first.
            if (field.Type == global::Thrift.Protocol.TType.I64) {
              PassBeginTime = iprot.ReadI64();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == global::Thrift.Protocol.TType.I64) {
              PassEndTime = iprot.ReadI64();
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
    /// Writes the six fields in ID order; Type alone also needs a non-null value.
    /// </summary>
    public void Write(global::Thrift.Protocol.TProtocol oprot) {
      var struc = new global::Thrift.Protocol.TStruct("CardInfo");
      oprot.WriteStructBegin(struc);
      var field = new global::Thrift.Protocol.TField();
      if (__isset.success) {
        field.Name = "success";
        field.Type = global::Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      }
      // A null Type is omitted even when flagged, so the receiver keeps its own Type as null with
      // its flag false.
      if (Type != null && __isset.type) {
        field.Name = "type";
        field.Type = global::Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.balance) {
        field.Name = "balance";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Balance);
        oprot.WriteFieldEnd();
      }
      if (__isset.ridePrice) {
        field.Name = "ridePrice";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RidePrice);
        oprot.WriteFieldEnd();
      }
      if (__isset.passBeginTime) {
        field.Name = "passBeginTime";
        field.Type = global::Thrift.Protocol.TType.I64;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PassBeginTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.passEndTime) {
        field.Name = "passEndTime";
        field.Type = global::Thrift.Protocol.TType.I64;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PassEndTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  /// <summary>
  /// One ride of a route option
  /// </summary>
  [Serializable]
  public class RouteOptionItem : TBase {
    /// <summary>
    /// One ride: the route, the boarding and leaving stop IDs, the length, the duration and a
    /// direction number.
    /// </summary>
    private int _routeId;
    private int _startStopId;
    private int _endStopId;
    private int _length;
    private int _duration;
    /// <summary>
    /// Direction is a signed byte sent with the Byte type tag, so only values from -128 to 127 fit.
    /// It is a plain number, separate from the Direction class.
    /// </summary>
    private sbyte _direction;

    public int RouteId {
      get {
        return _routeId;
      }
      set {
        __isset.routeId = true;
        this._routeId = value;
      }
    }

    public int StartStopId {
      get {
        return _startStopId;
      }
      set {
        __isset.startStopId = true;
        this._startStopId = value;
      }
    }

    public int EndStopId {
      get {
        return _endStopId;
      }
      set {
        __isset.endStopId = true;
        this._endStopId = value;
      }
    }

    public int Length {
      get {
        return _length;
      }
      set {
        __isset.length = true;
        this._length = value;
      }
    }

    public int Duration {
      get {
        return _duration;
      }
      set {
        __isset.duration = true;
        this._duration = value;
      }
    }

    /// <summary>
    /// Inside this class the simple name Direction refers to this sbyte property rather than to the
    /// Direction class.
    /// </summary>
    public sbyte Direction {
      get {
        return _direction;
      }
      set {
        __isset.direction = true;
        this._direction = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool routeId;
      public bool startStopId;
      public bool endStopId;
      public bool length;
      public bool duration;
      public bool direction;
    }

    public RouteOptionItem() {
    }

    /// <summary>
    /// Reads five I32 fields and one Byte field. Each tag is checked before reading, so a
    /// mismatched tag is skipped rather than misread.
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
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              RouteId = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              StartStopId = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              EndStopId = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              Length = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              Duration = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            // Only a Byte tag is accepted for field 6. A direction sent as I32 is skipped and
            // leaves Direction at 0 with its flag false.
            if (field.Type == global::Thrift.Protocol.TType.Byte) {
              Direction = iprot.ReadByte();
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
    /// Writes all six fields when flagged. None is a reference type, so no null checks appear.
    /// </summary>
    public void Write(global::Thrift.Protocol.TProtocol oprot) {
      var struc = new global::Thrift.Protocol.TStruct("RouteOptionItem");
      oprot.WriteStructBegin(struc);
      var field = new global::Thrift.Protocol.TField();
      if (__isset.routeId) {
        field.Name = "routeId";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RouteId);
        oprot.WriteFieldEnd();
      }
      if (__isset.startStopId) {
        field.Name = "startStopId";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StartStopId);
        oprot.WriteFieldEnd();
      }
      if (__isset.endStopId) {
        field.Name = "endStopId";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EndStopId);
        oprot.WriteFieldEnd();
      }
      if (__isset.length) {
        field.Name = "length";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Length);
        oprot.WriteFieldEnd();
      }
      if (__isset.duration) {
        field.Name = "duration";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Duration);
        oprot.WriteFieldEnd();
      }
      if (__isset.direction) {
        field.Name = "direction";
        field.Type = global::Thrift.Protocol.TType.Byte;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        // WriteByte takes the sbyte as-is, so a negative direction round-trips unchanged.
        oprot.WriteByte(Direction);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  /// <summary>
  /// Way between two points: rides and the stops they share
  /// </summary>
  [Serializable]
  public class RouteOption : TBase {
    private int _startStopId;
    private int _endStopId;
    private int _duration;
    private int _length;
    /// <summary>
    /// CommonStops is a list of plain I32 stop IDs, unlike the other lists in this file, which hold
    /// structs.
    /// </summary>
    private List<int> _commonStops;
    /// <summary>
    /// Items holds the rides in list order; Read and Write both keep that order.
    /// </summary>
    private List<RouteOptionItem> _items;

    public int StartStopId {
      get {
        return _startStopId;
      }
      set {
        __isset.startStopId = true;
        this._startStopId = value;
      }
    }

    public int EndStopId {
      get {
        return _endStopId;
      }
      set {
        __isset.endStopId = true;
        this._endStopId = value;
      }
    }

    public int Duration {
      get {
        return _duration;
      }
      set {
        __isset.duration = true;
        this._duration = value;
      }
    }

    public int Length {
      get {
        return _length;
      }
      set {
        __isset.length = true;
        this._length = value;
      }
    }

    public List<int> CommonStops {
      get {
        return _commonStops;
      }
      set {
        __isset.commonStops = true;
        this._commonStops = value;
      }
    }

    public List<RouteOptionItem> Items {
      get {
        return _items;
      }
      set {
        __isset.items = true;
        this._items = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool startStopId;
      public bool endStopId;
      public bool duration;
      public bool length;
      public bool commonStops;
      public bool items;
    }

    public RouteOption() {
    }

    /// <summary>
    /// Reads four I32 fields, then the common stops as an I32 list and the rides as a list of
    /// RouteOptionItem structs.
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
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              StartStopId = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              EndStopId = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              Duration = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              Length = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == global::Thrift.Protocol.TType.List) {
              {
                // A fresh list replaces any earlier one. Elements are read directly with ReadI32,
                // with no nested struct framing around each value.
                CommonStops = new List<int>();
                global::Thrift.Protocol.TList _list7 = iprot.ReadListBegin();
                // The count from the header drives the loop. A header with count 0 yields an
                // empty, non-null list with its flag set.
                for( int _i7 = 0; _i7 < _list7.Count; ++_i7) {
                  int _elem7;
                  _elem7 = iprot.ReadI32();
                  CommonStops.Add(_elem7);
                }
                iprot.ReadListEnd();
              }
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == global::Thrift.Protocol.TType.List) {
              {
                // Each RouteOptionItem consumes its own struct framing, so the loop count alone
                // keeps the stream aligned across the nested items.
                Items = new List<RouteOptionItem>();
                global::Thrift.Protocol.TList _list8 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list8.Count; ++_i8) {
                  RouteOptionItem _elem8;
                  _elem8 = new RouteOptionItem();
                  _elem8.Read(iprot);
                  Items.Add(_elem8);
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
    /// Writes the four ints, then the two lists, each list only when non-null and flagged.
    /// </summary>
    public void Write(global::Thrift.Protocol.TProtocol oprot) {
      var struc = new global::Thrift.Protocol.TStruct("RouteOption");
      oprot.WriteStructBegin(struc);
      var field = new global::Thrift.Protocol.TField();
      if (__isset.startStopId) {
        field.Name = "startStopId";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StartStopId);
        oprot.WriteFieldEnd();
      }
      if (__isset.endStopId) {
        field.Name = "endStopId";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EndStopId);
        oprot.WriteFieldEnd();
      }
      if (__isset.duration) {
        field.Name = "duration";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Duration);
        oprot.WriteFieldEnd();
      }
      if (__isset.length) {
        field.Name = "length";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Length);
        oprot.WriteFieldEnd();
      }
      if (CommonStops != null && __isset.commonStops) {
        field.Name = "commonStops";
        field.Type = global::Thrift.Protocol.TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // This header uses the I32 element type, not Struct. For stops 5, 9 and 12 the output is
          // a header of I32 and 3 followed by the three integers.
          oprot.WriteListBegin(new global::Thrift.Protocol.TList(global::Thrift.Protocol.TType.I32, CommonStops.Count));
          foreach (int _iter9 in CommonStops) {
            oprot.WriteI32(_iter9);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Items != null && __isset.items) {
        field.Name = "items";
        field.Type = global::Thrift.Protocol.TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          // This header uses the Struct element type, and each item then writes its own begin,
          // fields, stop and end.
          oprot.WriteListBegin(new global::Thrift.Protocol.TList(global::Thrift.Protocol.TType.Struct, Items.Count));
          foreach (RouteOptionItem _iter10 in Items) {
            _iter10.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  /// <summary>
  /// Vehicle position; ServerTime is .NET ticks
  /// </summary>
  [Serializable]
  public class Location : TBase {
    /// <summary>
    /// Latitude and longitude use Double, as in Point, but sit here next to azimuth, speed and a
    /// 64-bit server time.
    /// </summary>
    private double _latitude;
    private double _longitude;
    /// <summary>
    /// Azimuth and speed are plain ints; nothing here limits their range or converts their units.
    /// </summary>
    private int _azimuth;
    private int _speed;
    private long _serverTime;

    public double Latitude {
      get {
        return _latitude;
      }
      set {
        __isset.latitude = true;
        this._latitude = value;
      }
    }

    public double Longitude {
      get {
        return _longitude;
      }
      set {
        __isset.longitude = true;
        this._longitude = value;
      }
    }

    public int Azimuth {
      get {
        return _azimuth;
      }
      set {
        __isset.azimuth = true;
        this._azimuth = value;
      }
    }

    public int Speed {
      get {
        return _speed;
      }
      set {
        __isset.speed = true;
        this._speed = value;
      }
    }

    public long ServerTime {
      get {
        return _serverTime;
      }
      set {
        __isset.serverTime = true;
        this._serverTime = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool latitude;
      public bool longitude;
      public bool azimuth;
      public bool speed;
      public bool serverTime;
    }

    public Location() {
    }

    /// <summary>
    /// Reads IDs 1 and 2 as Double, 3 and 4 as I32 and 5 as I64, skipping anything else.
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
            if (field.Type == global::Thrift.Protocol.TType.Double) {
              Latitude = iprot.ReadDouble();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == global::Thrift.Protocol.TType.Double) {
              Longitude = iprot.ReadDouble();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              Azimuth = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              Speed = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == global::Thrift.Protocol.TType.I64) {
              // The server time is accepted only with an I64 tag; any other tag leaves ServerTime
              // at 0 with its flag false.
              ServerTime = iprot.ReadI64();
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
    /// Writes the five fields in ID order. Every field is a value type, so each needs only its
    /// flag.
    /// </summary>
    public void Write(global::Thrift.Protocol.TProtocol oprot) {
      var struc = new global::Thrift.Protocol.TStruct("Location");
      oprot.WriteStructBegin(struc);
      var field = new global::Thrift.Protocol.TField();
      if (__isset.latitude) {
        field.Name = "latitude";
        field.Type = global::Thrift.Protocol.TType.Double;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Latitude);
        oprot.WriteFieldEnd();
      }
      if (__isset.longitude) {
        field.Name = "longitude";
        field.Type = global::Thrift.Protocol.TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Longitude);
        oprot.WriteFieldEnd();
      }
      if (__isset.azimuth) {
        field.Name = "azimuth";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Azimuth);
        oprot.WriteFieldEnd();
      }
      if (__isset.speed) {
        field.Name = "speed";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Speed);
        oprot.WriteFieldEnd();
      }
      if (__isset.serverTime) {
        field.Name = "serverTime";
        field.Type = global::Thrift.Protocol.TType.I64;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(ServerTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  /// <summary>
  /// Route the vehicle runs on
  /// </summary>
  [Serializable]
  public class OnRoute : TBase {
    /// <summary>
    /// A single-field struct. RouteStatus holds it by reference, so a missing OnRoute can be null,
    /// which a bare int field could not be.
    /// </summary>
    private int _routeId;

    public int RouteId {
      get {
        return _routeId;
      }
      set {
        __isset.routeId = true;
        this._routeId = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool routeId;
    }

    public OnRoute() {
    }

    /// <summary>
    /// Reads field 1 as I32 and skips any other field.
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
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              RouteId = iprot.ReadI32();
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
    /// Writes the route ID only when flagged. Otherwise the output is an empty struct, which a
    /// reader turns into an OnRoute whose RouteId flag is false.
    /// </summary>
    public void Write(global::Thrift.Protocol.TProtocol oprot) {
      var struc = new global::Thrift.Protocol.TStruct("OnRoute");
      oprot.WriteStructBegin(struc);
      var field = new global::Thrift.Protocol.TField();
      if (__isset.routeId) {
        field.Name = "routeId";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RouteId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  /// <summary>
  /// Stop the vehicle is at
  /// </summary>
  [Serializable]
  public class OnStopRadius : TBase {
    /// <summary>
    /// A single stop ID wrapped in a struct so that RouteStatus can leave it null when absent.
    /// </summary>
    private int _stopId;

    public int StopId {
      get {
        return _stopId;
      }
      set {
        __isset.stopId = true;
        this._stopId = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool stopId;
    }

    public OnStopRadius() {
    }

    /// <summary>
    /// Reads field 1 as I32 and skips any other field.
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
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              StopId = iprot.ReadI32();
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
    /// An unflagged StopId produces an empty struct; the nested object still exists on the reading
    /// side, but with no stop ID set.
    /// </summary>
    public void Write(global::Thrift.Protocol.TProtocol oprot) {
      var struc = new global::Thrift.Protocol.TStruct("OnStopRadius");
      oprot.WriteStructBegin(struc);
      var field = new global::Thrift.Protocol.TField();
      if (__isset.stopId) {
        field.Name = "stopId";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StopId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  /// <summary>
  /// Last stop the vehicle passed
  /// </summary>
  [Serializable]
  public class LastStopRadius : TBase {
    /// <summary>
    /// Same shape as OnStopRadius: one I32 stop ID under field 1. The two are kept as separate
    /// classes and sit under different IDs inside RouteStatus.
    /// </summary>
    private int _stopId;

    public int StopId {
      get {
        return _stopId;
      }
      set {
        __isset.stopId = true;
        this._stopId = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool stopId;
    }

    public LastStopRadius() {
    }

    /// <summary>
    /// Reads field 1 as I32 and skips any other field.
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
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              StopId = iprot.ReadI32();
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
    /// Writes the stop ID only when flagged, followed by the stop marker.
    /// </summary>
    public void Write(global::Thrift.Protocol.TProtocol oprot) {
      var struc = new global::Thrift.Protocol.TStruct("LastStopRadius");
      oprot.WriteStructBegin(struc);
      var field = new global::Thrift.Protocol.TField();
      if (__isset.stopId) {
        field.Name = "stopId";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StopId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  /// <summary>
  /// Last end stop the vehicle left and when (.NET ticks)
  /// </summary>
  [Serializable]
  public class LastEndStopRadius : TBase {
    /// <summary>
    /// A stop ID plus a 64-bit end time. Each is optional on its own, so one may arrive without the
    /// other.
    /// </summary>
    private int _stopId;
    private long _endTime;

    public int StopId {
      get {
        return _stopId;
      }
      set {
        __isset.stopId = true;
        this._stopId = value;
      }
    }

    public long EndTime {
      get {
        return _endTime;
      }
      set {
        __isset.endTime = true;
        this._endTime = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool stopId;
      public bool endTime;
    }

    public LastEndStopRadius() {
    }

    /// <summary>
    /// Reads field 1 as I32 and field 2 as I64, skipping anything else.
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
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              StopId = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == global::Thrift.Protocol.TType.I64) {
              EndTime = iprot.ReadI64();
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
    /// Writes each of the two fields only when its own flag is set.
    /// </summary>
    public void Write(global::Thrift.Protocol.TProtocol oprot) {
      var struc = new global::Thrift.Protocol.TStruct("LastEndStopRadius");
      oprot.WriteStructBegin(struc);
      var field = new global::Thrift.Protocol.TField();
      if (__isset.stopId) {
        field.Name = "stopId";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StopId);
        oprot.WriteFieldEnd();
      }
      if (__isset.endTime) {
        field.Name = "endTime";
        field.Type = global::Thrift.Protocol.TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(EndTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  /// <summary>
  /// Vehicle state on its route; absent parts are null
  /// </summary>
  [Serializable]
  public class RouteStatus : TBase {
    /// <summary>
    /// Four optional nested parts, each under its own field ID from 1 to 4.
    /// </summary>
    private OnRoute _onRoute;
    private OnStopRadius _onStopRadius;
    private LastStopRadius _lastStopRadius;
    private LastEndStopRadius _lastEndStopRadius;

    public OnRoute OnRoute {
      get {
        return _onRoute;
      }
      set {
        __isset.onRoute = true;
        this._onRoute = value;
      }
    }

    public OnStopRadius OnStopRadius {
      get {
        return _onStopRadius;
      }
      set {
        __isset.onStopRadius = true;
        this._onStopRadius = value;
      }
    }

    public LastStopRadius LastStopRadius {
      get {
        return _lastStopRadius;
      }
      set {
        __isset.lastStopRadius = true;
        this._lastStopRadius = value;
      }
    }

    public LastEndStopRadius LastEndStopRadius {
      get {
        return _lastEndStopRadius;
      }
      set {
        __isset.lastEndStopRadius = true;
        this._lastEndStopRadius = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool onRoute;
      public bool onStopRadius;
      public bool lastStopRadius;
      public bool lastEndStopRadius;
    }

    public RouteStatus() {
    }

    /// <summary>
    /// A nested object is created only for parts that arrive with a Struct tag. Parts missing from
    /// the stream stay null when the RouteStatus is new, or keep their earlier objects when it is
    /// reused.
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
            if (field.Type == global::Thrift.Protocol.TType.Struct) {
              // A new OnRoute replaces any earlier one and reads its nested struct to the stop
              // marker. The same pattern applies to the three parts below.
              OnRoute = new OnRoute();
              OnRoute.Read(iprot);
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == global::Thrift.Protocol.TType.Struct) {
              OnStopRadius = new OnStopRadius();
              OnStopRadius.Read(iprot);
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == global::Thrift.Protocol.TType.Struct) {
              LastStopRadius = new LastStopRadius();
              LastStopRadius.Read(iprot);
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == global::Thrift.Protocol.TType.Struct) {
              LastEndStopRadius = new LastEndStopRadius();
              LastEndStopRadius.Read(iprot);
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
    /// Each part is written only when non-null and flagged. A RouteStatus with all four null writes
    /// as an empty struct.
    /// </summary>
    public void Write(global::Thrift.Protocol.TProtocol oprot) {
      var struc = new global::Thrift.Protocol.TStruct("RouteStatus");
      oprot.WriteStructBegin(struc);
      var field = new global::Thrift.Protocol.TField();
      // The nested Write sends only that part's own flagged fields, so a present but empty OnRoute
      // still appears as field 1 containing just a stop marker.
      if (OnRoute != null && __isset.onRoute) {
        field.Name = "onRoute";
        field.Type = global::Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        OnRoute.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (OnStopRadius != null && __isset.onStopRadius) {
        field.Name = "onStopRadius";
        field.Type = global::Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        OnStopRadius.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (LastStopRadius != null && __isset.lastStopRadius) {
        field.Name = "lastStopRadius";
        field.Type = global::Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        LastStopRadius.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (LastEndStopRadius != null && __isset.lastEndStopRadius) {
        field.Name = "lastEndStopRadius";
        field.Type = global::Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        LastEndStopRadius.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }


  /// <summary>
  /// Vehicle location and route status
  /// </summary>
  [Serializable]
  public class State : TBase {
    /// <summary>
    /// Vehicle ID as I32, plus two nested structs that may each be null.
    /// </summary>
    private int _vehicleId;
    private Location _location;
    private RouteStatus _routeStatus;

    public int VehicleId {
      get {
        return _vehicleId;
      }
      set {
        __isset.vehicleId = true;
        this._vehicleId = value;
      }
    }

    public Location Location {
      get {
        return _location;
      }
      set {
        __isset.location = true;
        this._location = value;
      }
    }

    public RouteStatus RouteStatus {
      get {
        return _routeStatus;
      }
      set {
        __isset.routeStatus = true;
        this._routeStatus = value;
      }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool vehicleId;
      public bool location;
      public bool routeStatus;
    }

    public State() {
    }

    /// <summary>
    /// Reads the vehicle ID as I32, then Location and RouteStatus as nested structs, each read by
    /// its own class. The whole state tree is consumed here before the closing struct end.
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
            if (field.Type == global::Thrift.Protocol.TType.I32) {
              VehicleId = iprot.ReadI32();
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == global::Thrift.Protocol.TType.Struct) {
              // A fresh Location replaces any earlier one each time field 2 arrives.
              Location = new Location();
              Location.Read(iprot);
            } else { 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == global::Thrift.Protocol.TType.Struct) {
              // RouteStatus in turn reads up to four nested parts, so this one call may consume
              // several levels of struct framing.
              RouteStatus = new RouteStatus();
              RouteStatus.Read(iprot);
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
    /// Writes the vehicle ID when flagged, then Location and RouteStatus when non-null and flagged,
    /// each through its own Write.
    /// </summary>
    public void Write(global::Thrift.Protocol.TProtocol oprot) {
      var struc = new global::Thrift.Protocol.TStruct("State");
      oprot.WriteStructBegin(struc);
      var field = new global::Thrift.Protocol.TField();
      if (__isset.vehicleId) {
        field.Name = "vehicleId";
        field.Type = global::Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VehicleId);
        oprot.WriteFieldEnd();
      }
      // A flagged Location set to null is omitted, and the receiver then keeps its own Location as
      // null.
      if (Location != null && __isset.location) {
        field.Name = "location";
        field.Type = global::Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Location.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // RouteStatus writes its own nested parts, so only the parts that are present and flagged on
      // it reach the output.
      if (RouteStatus != null && __isset.routeStatus) {
        field.Name = "routeStatus";
        field.Type = global::Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        RouteStatus.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
