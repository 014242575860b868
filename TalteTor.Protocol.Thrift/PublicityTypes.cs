/*
 * Defines two Thrift data records, one for a transport vehicle and one for its driver, along with
 * three enumerations of route, stop and day kinds. Each record keeps its values in private fields
 * and a public Isset struct of flags. Every property setter raises the matching flag, and Read
 * assigns each decoded value through its property, so a value counts as present if the caller set
 * it or it arrived on the wire. Write sends only the flagged fields (string and binary fields must
 * also be non-null) and ends with a field stop. Read consumes fields until it meets that stop.
 */
namespace TalteTor.Protocol.Thrift
{
    using System;
    using System.Text;


    /// <summary>
    /// Сведения о транспортном средстве
    /// </summary>
    [Serializable]
    public class Vehicle : global::Thrift.Protocol.TBase, global::Thrift.Protocol.TAbstractBase
    {
        /// <summary>
        /// Backing fields hold plain CLR defaults (0, null, false) until assigned, so a zero here
        /// does not mean the value was received; only the matching __isset flag records that.
        /// </summary>
        private int _id;
        private string _number;
        private string _licencePlate;
        private int _providerId;
        private int _capacity;
        private int _routeId;
        private int _seatsCount;
        private string _country;
        private string _year;
        private string _model;
        /// <summary>
        /// Sent on the wire as a 64-bit integer (field 11), unlike the other numeric fields, which
        /// are 32-bit.
        /// </summary>
        private long _changeTime;
        private bool _deleted;

        /// <summary>
        /// All Isset flags start false, so Write on a freshly constructed Vehicle emits only the
        /// struct header and the field stop.
        /// </summary>
        public Vehicle()
        {
        }

        /// <summary>
        /// Id транспортного средства
        /// </summary>
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                // The flag is raised for any assigned value, including 0, so after Id = 0 Write
                // still emits field 1 with value 0.
                __isset.id = true;
                this._id = value;
            }
        }

        /// <summary>
        /// Номер ТС
        /// </summary>
        public string Number
        {
            get
            {
                return _number;
            }
            set
            {
                // Assigning null still raises the flag, but Write also checks for null, so the
                // field is then omitted rather than sent empty.
                __isset.number = true;
                this._number = value;
            }
        }

        /// <summary>
        /// Carried as Thrift field 3 of type string; like the other string properties, it is
        /// written only when it is both flagged and non-null.
        /// </summary>
        public string LicencePlate
        {
            get
            {
                return _licencePlate;
            }
            set
            {
                __isset.licencePlate = true;
                this._licencePlate = value;
            }
        }

        /// <summary>
        /// Код организации перевозчика
        /// </summary>
        public int ProviderId
        {
            get
            {
                return _providerId;
            }
            set
            {
                // Marking the field as set here is what makes Write include field 4.
                __isset.providerId = true;
                this._providerId = value;
            }
        }

        /// <summary>
        /// Вместимость ТС
        /// </summary>
        public int Capacity
        {
            get
            {
                return _capacity;
            }
            set
            {
                __isset.capacity = true;
                this._capacity = value;
            }
        }

        /// <summary>
        /// Код маршрута
        /// </summary>
        public int RouteId
        {
            get
            {
                return _routeId;
            }
            set
            {
                // Sent as field 6, a 32-bit integer; Read accepts it only when the incoming type
                // is I32.
                __isset.routeId = true;
                this._routeId = value;
            }
        }

        /// <summary>
        /// Количество мест для сидения
        /// </summary>
        public int SeatsCount
        {
            get
            {
                return _seatsCount;
            }
            set
            {
                __isset.seatsCount = true;
                this._seatsCount = value;
            }
        }

        /// <summary>
        /// Код страны
        /// </summary>
        public string Country
        {
            get
            {
                return _country;
            }
            set
            {
                __isset.country = true;
                this._country = value;
            }
        }

        /// <summary>
        /// Год выпуска
        /// </summary>
        public string Year
        {
            get
            {
                return _year;
            }
            set
            {
                __isset.year = true;
                this._year = value;
            }
        }

        /// <summary>
        /// Модель ТС
        /// </summary>
        public string Model
        {
            get
            {
                return _model;
            }
            set
            {
                __isset.model = true;
                this._model = value;
            }
        }

        /// <summary>
        /// Время последнего изменения записи
        /// </summary>
        public long ChangeTime
        {
            get
            {
                return _changeTime;
            }
            set
            {
                // Setting ChangeTime to 0 still counts as set and is written as field 11.
                __isset.changeTime = true;
                this._changeTime = value;
            }
        }

        /// <summary>
        /// Признак удаления записи, если true значит запись была удалена или перемещена в архив
        /// </summary>
        public bool Deleted
        {
            get
            {
                return _deleted;
            }
            set
            {
                // Assigning false still raises the flag, so Write emits field 12 with false
                // instead of omitting it.
                __isset.deleted = true;
                this._deleted = value;
            }
        }


        /// <summary>
        /// Public and mutable: a caller can clear a flag directly to drop a field from the next
        /// Write without changing the stored value, or raise one to force a field out. Because
        /// Isset is a struct, the flags live inline in each Vehicle instance.
        /// </summary>
        public Isset __isset;
        /// <summary>
        /// One flag per property, each false by default; a flag is raised only by the property
        /// setters, which Read also goes through.
        /// </summary>
        [Serializable]
        public struct Isset
        {
            public bool id;
            public bool number;
            public bool licencePlate;
            public bool providerId;
            public bool capacity;
            public bool routeId;
            public bool seatsCount;
            public bool country;
            public bool year;
            public bool model;
            public bool changeTime;
            public bool deleted;
        }

        /// <summary>
        /// Decodes a Vehicle from the protocol stream by reading field headers until a Stop field.
        /// It never resets existing state, so properties absent from the input keep their earlier
        /// values and flags when Read runs on a reused instance.
        /// </summary>
        public void Read(global::Thrift.Protocol.TProtocol iprot)
        {
            iprot.ReadStructBegin();
            // The loop ends only on a Stop field header; a stream without one keeps reading until
            // the protocol itself fails.
            while (true)
            {
                global::Thrift.Protocol.TField field = iprot.ReadFieldBegin();
                if (field.Type == global::Thrift.Protocol.TType.Stop)
                {
                    break;
                }
                // Field IDs 1 to 12 map to properties here and must match the IDs that Write
                // assigns, or round-tripping loses values.
                switch (field.ID)
                {
                    case 1:
                        // A known ID with an unexpected wire type is skipped rather than read, so
                        // that property and its flag stay unchanged.
                        if (field.Type == global::Thrift.Protocol.TType.I32) {
                            // Assigning through the property, not the backing field, is what
                            // raises __isset.id for a decoded value.
                            Id = iprot.ReadI32();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == global::Thrift.Protocol.TType.String) {
                            Number = iprot.ReadString();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == global::Thrift.Protocol.TType.String) {
                            LicencePlate = iprot.ReadString();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 4:
                        if (field.Type == global::Thrift.Protocol.TType.I32) {
                            ProviderId = iprot.ReadI32();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 5:
                        if (field.Type == global::Thrift.Protocol.TType.I32) {
                            Capacity = iprot.ReadI32();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 6:
                        if (field.Type == global::Thrift.Protocol.TType.I32) {
                            RouteId = iprot.ReadI32();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 7:
                        if (field.Type == global::Thrift.Protocol.TType.I32) {
                            SeatsCount = iprot.ReadI32();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 8:
                        if (field.Type == global::Thrift.Protocol.TType.String) {
                            Country = iprot.ReadString();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 9:
                        if (field.Type == global::Thrift.Protocol.TType.String) {
                            Year = iprot.ReadString();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 10:
                        if (field.Type == global::Thrift.Protocol.TType.String) {
                            Model = iprot.ReadString();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 11:
                        // ChangeTime requires I64; an I32 value under ID 11 would be skipped, not
                        // widened.
                        if (field.Type == global::Thrift.Protocol.TType.I64) {
                            ChangeTime = iprot.ReadI64();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 12:
                        if (field.Type == global::Thrift.Protocol.TType.Bool) {
                            Deleted = iprot.ReadBool();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Unknown field IDs are consumed with Skip so the reader stays positioned at
                    // the next field header.
                    default: 
                        global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                // Called after every field, including skipped ones, to keep the protocol's field
                // framing balanced.
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
        }

        /// <summary>
        /// Encodes the struct using the same IDs and types that Read expects, emitting fields in
        /// ascending ID order and only those whose flags are set.
        /// </summary>
        public void Write(global::Thrift.Protocol.TProtocol oprot) {
            global::Thrift.Protocol.TStruct struc = new global::Thrift.Protocol.TStruct("Vehicle");
            oprot.WriteStructBegin(struc);
            // A single TField is reused for every field; each block overwrites Name, Type and ID
            // before WriteFieldBegin, so all three must be set in every block.
            global::Thrift.Protocol.TField field = new global::Thrift.Protocol.TField();
            // Integer fields check only the flag, because value types cannot be null.
            if (__isset.id) {
                field.Name = "id";
                field.Type = global::Thrift.Protocol.TType.I32;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(Id);
                oprot.WriteFieldEnd();
            }
            // String fields need both a non-null value and a raised flag; for example, Number set
            // to null gives a raised flag but nothing written for field 2.
            if (Number != null && __isset.number) {
                field.Name = "number";
                field.Type = global::Thrift.Protocol.TType.String;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Number);
                oprot.WriteFieldEnd();
            }
            if (LicencePlate != null && __isset.licencePlate) {
                field.Name = "licencePlate";
                field.Type = global::Thrift.Protocol.TType.String;
                field.ID = 3;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(LicencePlate);
                oprot.WriteFieldEnd();
            }
            if (__isset.providerId) {
                field.Name = "providerId";
                field.Type = global::Thrift.Protocol.TType.I32;
                field.ID = 4;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(ProviderId);
                oprot.WriteFieldEnd();
            }
            if (__isset.capacity) {
                field.Name = "capacity";
                field.Type = global::Thrift.Protocol.TType.I32;
                field.ID = 5;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(Capacity);
                oprot.WriteFieldEnd();
            }
            if (__isset.routeId) {
                field.Name = "routeId";
                field.Type = global::Thrift.Protocol.TType.I32;
                field.ID = 6;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(RouteId);
                oprot.WriteFieldEnd();
            }
            if (__isset.seatsCount) {
                field.Name = "seatsCount";
                field.Type = global::Thrift.Protocol.TType.I32;
                field.ID = 7;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(SeatsCount);
                oprot.WriteFieldEnd();
            }
            if (Country != null && __isset.country) {
                field.Name = "country";
                field.Type = global::Thrift.Protocol.TType.String;
                field.ID = 8;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Country);
                oprot.WriteFieldEnd();
            }
            if (Year != null && __isset.year) {
                field.Name = "year";
                field.Type = global::Thrift.Protocol.TType.String;
                field.ID = 9;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Year);
                oprot.WriteFieldEnd();
            }
            if (Model != null && __isset.model) {
                field.Name = "model";
                field.Type = global::Thrift.Protocol.TType.String;
                field.ID = 10;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Model);
                oprot.WriteFieldEnd();
            }
            if (__isset.changeTime) {
                field.Name = "changeTime";
                field.Type = global::Thrift.Protocol.TType.I64;
                field.ID = 11;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(ChangeTime);
                oprot.WriteFieldEnd();
            }
            if (__isset.deleted) {
                field.Name = "deleted";
                field.Type = global::Thrift.Protocol.TType.Bool;
                field.ID = 12;
                oprot.WriteFieldBegin(field);
                oprot.WriteBool(Deleted);
                oprot.WriteFieldEnd();
            }
            // The Stop marker is what ends the field loop in Read; without it a reader would treat
            // the following bytes as another field header.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Lists every property whatever its Isset flag, so unset fields appear with their
        /// defaults. Null strings append nothing, which gives output such as "Vehicle(Id: 5,Number:
        /// ,LicencePlate: ,...".
        /// </summary>
        public override string ToString() {
            StringBuilder __sb = new StringBuilder("Vehicle(");
            __sb.Append("Id: ");
            __sb.Append(Id);
            __sb.Append(",Number: ");
            __sb.Append(Number);
            __sb.Append(",LicencePlate: ");
            __sb.Append(LicencePlate);
            __sb.Append(",ProviderId: ");
            __sb.Append(ProviderId);
            __sb.Append(",Capacity: ");
            __sb.Append(Capacity);
            __sb.Append(",RouteId: ");
            __sb.Append(RouteId);
            __sb.Append(",SeatsCount: ");
            __sb.Append(SeatsCount);
            __sb.Append(",Country: ");
            __sb.Append(Country);
            __sb.Append(",Year: ");
            __sb.Append(Year);
            __sb.Append(",Model: ");
            __sb.Append(Model);
            __sb.Append(",ChangeTime: ");
            __sb.Append(ChangeTime);
            __sb.Append(",Deleted: ");
            // StringBuilder renders a bool as "True" or "False".
            __sb.Append(Deleted);
            __sb.Append(")");
            return __sb.ToString();
        }
    }


    /// <summary>
    /// Данные о водителе транспортного средства
    /// </summary>
    [Serializable]
    public class VehicleDriver : global::Thrift.Protocol.TBase, global::Thrift.Protocol.TAbstractBase
    {
        /// <summary>
        /// Same layout as Vehicle: private values plus Isset flags raised by the setters, with
        /// field IDs 1 to 9 on the wire.
        /// </summary>
        private int _vehicleId;
        private string _name;
        private string _surname;
        private string _patronymic;
        /// <summary>
        /// Holds the array reference given to the setter or produced by ReadBinary; the setter
        /// stores that reference as-is, so later changes to the caller's array show up here.
        /// </summary>
        private byte[] _photo;
        private string _photoImageType;
        private string _licence;
        private long _changeTime;
        private bool _deleted;

        /// <summary>
        /// Leaves all flags false, so Write on a fresh instance emits no fields.
        /// </summary>
        public VehicleDriver()
        {
        }

        /// <summary>
        /// Код транспортного средства
        /// </summary>
        public int VehicleId
        {
            get
            {
                return _vehicleId;
            }
            set
            {
                // As in Vehicle, assigning 0 still marks field 1 as set and it is written.
                __isset.vehicleId = true;
                this._vehicleId = value;
            }
        }

        /// <summary>
        /// Имя водителя
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                __isset.name = true;
                this._name = value;
            }
        }

        /// <summary>
        /// Фамилия водителя
        /// </summary>
        public string Surname
        {
            get
            {
                return _surname;
            }
            set
            {
                __isset.surname = true;
                this._surname = value;
            }
        }

        /// <summary>
        /// Отчество водителя
        /// </summary>
        public string Patronymic
        {
            get
            {
                return _patronymic;
            }
            set
            {
                __isset.patronymic = true;
                this._patronymic = value;
            }
        }

        /// <summary>
        /// Фотография водителя
        /// </summary>
        public byte[] Photo
        {
            get
            {
                return _photo;
            }
            set
            {
                // Assigning a null array raises the flag, but Write skips field 5 while Photo is
                // null.
                __isset.photo = true;
                this._photo = value;
            }
        }

        /// <summary>
        /// Тип изображения фотографии водителя
        /// </summary>
        public string PhotoImageType
        {
            get
            {
                return _photoImageType;
            }
            set
            {
                __isset.photoImageType = true;
                this._photoImageType = value;
            }
        }

        /// <summary>
        /// Номер удостоверения водителя
        /// </summary>
        public string Licence
        {
            get
            {
                return _licence;
            }
            set
            {
                __isset.licence = true;
                this._licence = value;
            }
        }

        /// <summary>
        /// Время последнего изменения записи
        /// </summary>
        public long ChangeTime
        {
            get
            {
                return _changeTime;
            }
            set
            {
                __isset.changeTime = true;
                this._changeTime = value;
            }
        }

        /// <summary>
        /// Признак удаления записи, если true значит запись была удалена или перемещена в архив
        /// </summary>
        public bool Deleted
        {
            get
            {
                return _deleted;
            }
            set
            {
                __isset.deleted = true;
                this._deleted = value;
            }
        }


        /// <summary>
        /// Public flags that callers can set or clear directly to control which fields Write emits;
        /// the struct lives inline in each instance.
        /// </summary>
        public Isset __isset;
        /// <summary>
        /// One flag per property, all false until a setter runs.
        /// </summary>
        [Serializable]
        public struct Isset
        {
            public bool vehicleId;
            public bool name;
            public bool surname;
            public bool patronymic;
            public bool photo;
            public bool photoImageType;
            public bool licence;
            public bool changeTime;
            public bool deleted;
        }

        /// <summary>
        /// Same decoding scheme as Vehicle.Read: fields are read until Stop, known IDs with the
        /// expected type are assigned through properties, and everything else is skipped.
        /// Properties absent from the input keep whatever they held before.
        /// </summary>
        public void Read(global::Thrift.Protocol.TProtocol iprot)
        {
            iprot.ReadStructBegin();
            while (true)
            {
                global::Thrift.Protocol.TField field = iprot.ReadFieldBegin();
                if (field.Type == global::Thrift.Protocol.TType.Stop)
                {
                    break;
                }
                switch (field.ID)
                {
                    case 1:
                        if (field.Type == global::Thrift.Protocol.TType.I32) {
                            VehicleId = iprot.ReadI32();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == global::Thrift.Protocol.TType.String) {
                            Name = iprot.ReadString();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == global::Thrift.Protocol.TType.String) {
                            Surname = iprot.ReadString();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 4:
                        if (field.Type == global::Thrift.Protocol.TType.String) {
                            Patronymic = iprot.ReadString();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // The photo arrives under the String wire type, since Thrift carries binary
                    // data as a string type; ReadBinary returns the raw bytes without text
                    // decoding.
                    case 5:
                        if (field.Type == global::Thrift.Protocol.TType.String) {
                            // Going through the Photo property raises __isset.photo for the
                            // decoded bytes.
                            Photo = iprot.ReadBinary();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 6:
                        if (field.Type == global::Thrift.Protocol.TType.String) {
                            PhotoImageType = iprot.ReadString();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 7:
                        if (field.Type == global::Thrift.Protocol.TType.String) {
                            Licence = iprot.ReadString();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // ID 8 here is ChangeTime, while in Vehicle ChangeTime is ID 11; IDs are per
                    // struct and are not shared between the two types.
                    case 8:
                        if (field.Type == global::Thrift.Protocol.TType.I64) {
                            ChangeTime = iprot.ReadI64();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 9:
                        if (field.Type == global::Thrift.Protocol.TType.Bool) {
                            Deleted = iprot.ReadBool();
                        } else { 
                            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Unknown IDs are skipped so that any later known fields can still be read.
                    default: 
                        global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
        }

        /// <summary>
        /// Writes the flagged, non-null fields in ascending ID order and ends with a field stop,
        /// mirroring VehicleDriver.Read.
        /// </summary>
        public void Write(global::Thrift.Protocol.TProtocol oprot) {
            global::Thrift.Protocol.TStruct struc = new global::Thrift.Protocol.TStruct("VehicleDriver");
            oprot.WriteStructBegin(struc);
            global::Thrift.Protocol.TField field = new global::Thrift.Protocol.TField();
            if (__isset.vehicleId) {
                field.Name = "vehicleId";
                field.Type = global::Thrift.Protocol.TType.I32;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(VehicleId);
                oprot.WriteFieldEnd();
            }
            if (Name != null && __isset.name) {
                field.Name = "name";
                field.Type = global::Thrift.Protocol.TType.String;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Name);
                oprot.WriteFieldEnd();
            }
            if (Surname != null && __isset.surname) {
                field.Name = "surname";
                field.Type = global::Thrift.Protocol.TType.String;
                field.ID = 3;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Surname);
                oprot.WriteFieldEnd();
            }
            if (Patronymic != null && __isset.patronymic) {
                field.Name = "patronymic";
                field.Type = global::Thrift.Protocol.TType.String;
                field.ID = 4;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Patronymic);
                oprot.WriteFieldEnd();
            }
            // Type String paired with WriteBinary matches how Read expects field 5, so Read's type
            // check accepts the photo on the way back.
            if (Photo != null && __isset.photo) {
                field.Name = "photo";
                field.Type = global::Thrift.Protocol.TType.String;
                field.ID = 5;
                oprot.WriteFieldBegin(field);
                oprot.WriteBinary(Photo);
                oprot.WriteFieldEnd();
            }
            if (PhotoImageType != null && __isset.photoImageType) {
                field.Name = "photoImageType";
                field.Type = global::Thrift.Protocol.TType.String;
                field.ID = 6;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(PhotoImageType);
                oprot.WriteFieldEnd();
            }
            if (Licence != null && __isset.licence) {
                field.Name = "licence";
                field.Type = global::Thrift.Protocol.TType.String;
                field.ID = 7;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Licence);
                oprot.WriteFieldEnd();
            }
            if (__isset.changeTime) {
                field.Name = "changeTime";
                field.Type = global::Thrift.Protocol.TType.I64;
                field.ID = 8;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(ChangeTime);
                oprot.WriteFieldEnd();
            }
            if (__isset.deleted) {
                field.Name = "deleted";
                field.Type = global::Thrift.Protocol.TType.Bool;
                field.ID = 9;
                oprot.WriteFieldBegin(field);
                oprot.WriteBool(Deleted);
                oprot.WriteFieldEnd();
            }
            // Required so that VehicleDriver.Read leaves its loop.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Renders every property regardless of flags.
        /// </summary>
        public override string ToString() {
            StringBuilder __sb = new StringBuilder("VehicleDriver(");
            __sb.Append("VehicleId: ");
            __sb.Append(VehicleId);
            __sb.Append(",Name: ");
            __sb.Append(Name);
            __sb.Append(",Surname: ");
            __sb.Append(Surname);
            __sb.Append(",Patronymic: ");
            __sb.Append(Patronymic);
            __sb.Append(",Photo: ");
            // Append with a byte array goes through object.ToString, so this prints the type name
            // "System.Byte[]" rather than the photo bytes or their length.
            __sb.Append(Photo);
            __sb.Append(",PhotoImageType: ");
            __sb.Append(PhotoImageType);
            __sb.Append(",Licence: ");
            __sb.Append(Licence);
            __sb.Append(",ChangeTime: ");
            __sb.Append(ChangeTime);
            __sb.Append(",Deleted: ");
            __sb.Append(Deleted);
            __sb.Append(")");
            return __sb.ToString();
        }
    }


    /// <summary>
    /// Тип маршрута (автобусный, троллейбусный, трамвайный)
    /// </summary>
    public enum RouteType
    {
        /// <summary>
        /// Explicit numeric codes fix the value of each member; reordering or renumbering would
        /// change what any stored or exchanged code means.
        /// </summary>
        BUS = 0,
        TROLLEYBUS = 1,
        TRAM = 2,
    }

    /// <summary>
    /// Тип посадочной площадки (обычный, конечный, контрольный)
    /// </summary>
    public enum StopType
    {
        /// <summary>
        /// Codes 0 to 2 are fixed explicitly, as with RouteType.
        /// </summary>
        NORMAL = 0,
        END_STOP = 1,
        CONTROL_STOP = 2,
    }

    /// <summary>
    /// Тип дня (рабочий, суббота, воскресенье, праздник которые приходятся на будни)
    /// </summary>
    public enum DayType
    {
        /// <summary>
        /// Codes 0 to 3 are day categories, and codes 4 to 8 name the individual weekdays Monday to
        /// Friday. A value can therefore be either a category or one specific weekday, and code
        /// that switches on DayType must handle both groups.
        /// </summary>
        WORK = 0,
        SATURDAY = 1,
        SUNDAY = 2,
        HOLIDAY = 3,
        MONDAY = 4,
        TUESDAY = 5,
        WEDNESDAY = 6,
        THURSDAY = 7,
        FRIDAY = 8,
    }

}
