/*
 * Wraps a named text entry (id, version, name, info) as a protobuf-net contract on tags 1 to 4.
 * Each property reads and writes its own private field, and unknown tags are kept in the extension
 * holder.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace Com.Communication
{
    [Serializable, ProtoContract(Name=@"PBConfigData")]
    public class PBConfigData : IExtensible
    {
        public PBConfigData() {}
        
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
        private string _name = string.Empty;
        [ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// info is an opaque string, so any structure inside it is for callers to parse. An empty
        /// value is skipped when serializing because it equals the default.
        /// </summary>
        private string _info = string.Empty;
        [ProtoMember(4, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string info
        {
            get { return _info; }
            set { _info = value; }
        }

        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
