/*
 * Carries a zone entry as a protobuf-net contract with an id and version, a server address string,
 * and a zone number, name, state and type, on tags 1 to 7. Values sit in private fields behind
 * plain properties. Undeclared tags read during deserialization are kept in the extension holder.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace Com.Communication
{
    [Serializable, ProtoContract(Name=@"PBConfigClientZone")]
    public class PBConfigClientZone : IExtensible
    {
        public PBConfigClientZone() {}
        
        private long _id;
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _version = string.Empty;
        [ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }
        private string _ServerIp = string.Empty;
        [ProtoMember(3, IsRequired = false, Name=@"ServerIp", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string ServerIp
        {
            get { return _ServerIp; }
            set { _ServerIp = value; }
        }
        /// <summary>
        /// A 32-bit int under TwosComplement is written as a plain varint, so a negative zone id
        /// costs ten bytes. A value of 0 equals the default and is omitted entirely.
        /// </summary>
        private int _ServerZoneId;
        [ProtoMember(4, IsRequired = false, Name=@"ServerZoneId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ServerZoneId
        {
            get { return _ServerZoneId; }
            set { _ServerZoneId = value; }
        }
        private string _ZoneName = string.Empty;
        [ProtoMember(5, IsRequired = false, Name=@"ZoneName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string ZoneName
        {
            get { return _ZoneName; }
            set { _ZoneName = value; }
        }
        /// <summary>
        /// ZoneState is a bare int with no checks, so any number round-trips unchanged. A state of
        /// 0 is indistinguishable on the wire from an unset state.
        /// </summary>
        private int _ZoneState;
        [ProtoMember(6, IsRequired = false, Name=@"ZoneState", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ZoneState
        {
            get { return _ZoneState; }
            set { _ZoneState = value; }
        }
        private string _ZoneType = string.Empty;
        [ProtoMember(7, IsRequired = false, Name=@"ZoneType", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string ZoneType
        {
            get { return _ZoneType; }
            set { _ZoneType = value; }
        }

        /// <summary>
        /// This holder is filled lazily by Extensible.GetExtensionObject. It carries no
        /// ProtoMember, so it is not one of the contract's own fields.
        /// </summary>
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
