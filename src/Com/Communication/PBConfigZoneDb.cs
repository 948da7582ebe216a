/*
 * Describes a zone's database connection as a protobuf-net contract on tags 1 to 11. It holds an
 * id and version, two integer ids, a driver name, URL, user and password string, and a zone name,
 * state and type. Properties are straight field accessors with no validation, so whatever a sender
 * puts in travels through as is. Fields equal to their defaults are not written, and undeclared
 * tags land in the extension holder.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace Com.Communication
{
    [Serializable, ProtoContract(Name=@"PBConfigZoneDb")]
    public class PBConfigZoneDb : IExtensible
    {
        public PBConfigZoneDb() {}
        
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
        /// <summary>
        /// ZDId and ZoneId are separate tags (3 and 4). Nothing here ties one to the other, so any
        /// link between them must be kept by callers.
        /// </summary>
        private int _ZDId;
        [ProtoMember(3, IsRequired = false, Name=@"ZDId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ZDId
        {
            get { return _ZDId; }
            set { _ZDId = value; }
        }
        private int _ZoneId;
        [ProtoMember(4, IsRequired = false, Name=@"ZoneId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ZoneId
        {
            get { return _ZoneId; }
            set { _ZoneId = value; }
        }
        /// <summary>
        /// The four Db strings on tags 5 to 8 are carried as plain length-prefixed text. An empty
        /// string is not serialized, so a reader cannot tell "set to empty" from "never set".
        /// </summary>
        private string _DbDriverName = string.Empty;
        [ProtoMember(5, IsRequired = false, Name=@"DbDriverName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string DbDriverName
        {
            get { return _DbDriverName; }
            set { _DbDriverName = value; }
        }
        private string _DbUrl = string.Empty;
        [ProtoMember(6, IsRequired = false, Name=@"DbUrl", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string DbUrl
        {
            get { return _DbUrl; }
            set { _DbUrl = value; }
        }
        private string _DbUser = string.Empty;
        [ProtoMember(7, IsRequired = false, Name=@"DbUser", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string DbUser
        {
            get { return _DbUser; }
            set { _DbUser = value; }
        }
        private string _DbPwd = string.Empty;
        [ProtoMember(8, IsRequired = false, Name=@"DbPwd", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string DbPwd
        {
            get { return _DbPwd; }
            set { _DbPwd = value; }
        }
        private string _ZoneName = string.Empty;
        [ProtoMember(9, IsRequired = false, Name=@"ZoneName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string ZoneName
        {
            get { return _ZoneName; }
            set { _ZoneName = value; }
        }
        /// <summary>
        /// Tags 9 to 11 repeat the ZoneName, ZoneState and ZoneType fields of PBConfigClientZone
        /// with the same types but different tag numbers (5 to 7 there). The two messages are
        /// therefore not wire-compatible with each other.
        /// </summary>
        private int _ZoneState;
        [ProtoMember(10, IsRequired = false, Name=@"ZoneState", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ZoneState
        {
            get { return _ZoneState; }
            set { _ZoneState = value; }
        }
        private string _ZoneType = string.Empty;
        [ProtoMember(11, IsRequired = false, Name=@"ZoneType", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string ZoneType
        {
            get { return _ZoneType; }
            set { _ZoneType = value; }
        }

        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
