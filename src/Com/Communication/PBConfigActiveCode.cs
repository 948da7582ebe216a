/*
 * Describes one active-code record as a protobuf-net contract with nine optional fields keyed by
 * tags 1 to 9, plus a holder for fields the class does not declare. Each property is a plain
 * get/set over a private field. Serializing reads those fields, and deserializing writes values
 * back through the setters. Integer fields use plain varint encoding and strings use
 * length-prefixed encoding. Any member still equal to its declared default is left off the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace Com.Communication
{
    [Serializable, ProtoContract(Name=@"PBConfigActiveCode")]
    public class PBConfigActiveCode : IExtensible
    {
        public PBConfigActiveCode() {}
        
        /// <summary>
        /// Tag 1 identifies this value on the wire, and the Name only matters for schema output.
        /// Renaming the property is harmless, but renumbering breaks existing payloads.
        /// </summary>
        private long _id;
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Starting at string.Empty means a message that omits tag 2 reads back as "" rather than
        /// null. This matches the DefaultValue below, so an empty version is not written.
        /// </summary>
        private string _version = string.Empty;
        [ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }
        private long _usedCount;
        [ProtoMember(3, IsRequired = false, Name=@"usedCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long usedCount
        {
            get { return _usedCount; }
            set { _usedCount = value; }
        }
        private long _maxUsedCount;
        [ProtoMember(4, IsRequired = false, Name=@"maxUsedCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long maxUsedCount
        {
            get { return _maxUsedCount; }
            set { _maxUsedCount = value; }
        }
        private string _rewardId = string.Empty;
        [ProtoMember(5, IsRequired = false, Name=@"rewardId", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string rewardId
        {
            get { return _rewardId; }
            set { _rewardId = value; }
        }
        private long _beginTime;
        [ProtoMember(6, IsRequired = false, Name=@"beginTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long beginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; }
        }
        private long _endTime;
        [ProtoMember(7, IsRequired = false, Name=@"endTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        private string _activeCode = string.Empty;
        [ProtoMember(8, IsRequired = false, Name=@"activeCode", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string activeCode
        {
            get { return _activeCode; }
            set { _activeCode = value; }
        }
        private string _leatestUserId = string.Empty;
        [ProtoMember(9, IsRequired = false, Name=@"leatestUserId", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string leatestUserId
        {
            get { return _leatestUserId; }
            set { _leatestUserId = value; }
        }

        /// <summary>
        /// Stores fields from a payload whose tags this class does not declare, so they survive a
        /// read-then-write round trip. It stays null until something asks for it.
        /// </summary>
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
