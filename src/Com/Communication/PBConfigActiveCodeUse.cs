/*
 * Holds one record that ties a player id, a code string and a use time, as a protobuf-net contract
 * with five optional fields on tags 1 to 5. Properties pass values straight to private fields. The
 * extension holder keeps any undeclared tags read from a payload.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace Com.Communication
{
    [Serializable, ProtoContract(Name=@"PBConfigActiveCodeUse")]
    public class PBConfigActiveCodeUse : IExtensible
    {
        public PBConfigActiveCodeUse() {}
        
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
        private long _playerUid;
        [ProtoMember(3, IsRequired = false, Name=@"playerUid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long playerUid
        {
            get { return _playerUid; }
            set { _playerUid = value; }
        }
        /// <summary>
        /// useTime travels as a string, unlike the long time fields on the other contracts here, so
        /// writers and readers must agree on its text format themselves.
        /// </summary>
        private string _useTime = string.Empty;
        [ProtoMember(4, IsRequired = false, Name=@"useTime", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string useTime
        {
            get { return _useTime; }
            set { _useTime = value; }
        }
        private string _activeCode = string.Empty;
        [ProtoMember(5, IsRequired = false, Name=@"activeCode", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string activeCode
        {
            get { return _activeCode; }
            set { _activeCode = value; }
        }

        private IExtension extensionObject;
    
        /// <summary>
        /// Delegates to protobuf-net, which creates the extension store on demand only when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
