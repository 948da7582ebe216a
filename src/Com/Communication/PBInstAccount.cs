/*
 * Holds one account entry as a protobuf-net contract with twelve optional fields on tags 1 to 12.
 * These are an id and version, a name and a password string, five device and operating-system
 * descriptors, a flag int and two time strings. Each property only reads or writes its private
 * field, so any checking of these values happens in the code that fills them. On serialization,
 * members equal to their defaults (0 or "") are skipped. On deserialization, tags not declared
 * here are kept in the extension holder so they are written back unchanged.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace Com.Communication
{
    [Serializable, ProtoContract(Name=@"PBInstAccount")]
    public class PBInstAccount : IExtensible
    {
        public PBInstAccount() {}
        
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
        private string _accountName = string.Empty;
        [ProtoMember(3, IsRequired = false, Name=@"accountName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string accountName
        {
            get { return _accountName; }
            set { _accountName = value; }
        }
        /// <summary>
        /// loginPassawrd is an ordinary string field on tag 4, and the contract applies no
        /// transformation to it, so it is serialized exactly as assigned.
        /// </summary>
        private string _loginPassawrd = string.Empty;
        [ProtoMember(4, IsRequired = false, Name=@"loginPassawrd", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string loginPassawrd
        {
            get { return _loginPassawrd; }
            set { _loginPassawrd = value; }
        }
        private string _deviceModel = string.Empty;
        [ProtoMember(5, IsRequired = false, Name=@"deviceModel", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string deviceModel
        {
            get { return _deviceModel; }
            set { _deviceModel = value; }
        }
        private string _deviceName = string.Empty;
        [ProtoMember(6, IsRequired = false, Name=@"deviceName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string deviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; }
        }
        private string _deviceType = string.Empty;
        [ProtoMember(7, IsRequired = false, Name=@"deviceType", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string deviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }
        private string _operatingSystemFamily = string.Empty;
        [ProtoMember(8, IsRequired = false, Name=@"operatingSystemFamily", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string operatingSystemFamily
        {
            get { return _operatingSystemFamily; }
            set { _operatingSystemFamily = value; }
        }
        private string _operatingSystem = string.Empty;
        [ProtoMember(9, IsRequired = false, Name=@"operatingSystem", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string operatingSystem
        {
            get { return _operatingSystem; }
            set { _operatingSystem = value; }
        }
        /// <summary>
        /// isForbide is an int rather than a bool, so values other than 0 and 1 round-trip. A value
        /// of 0 matches the default and is not written.
        /// </summary>
        private int _isForbide;
        [ProtoMember(10, IsRequired = false, Name=@"isForbide", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int isForbide
        {
            get { return _isForbide; }
            set { _isForbide = value; }
        }
        /// <summary>
        /// Time values here are strings only, while PBInstPlayer carries long createTime and
        /// loginTime beside its string forms. The text here is whatever the sender produced.
        /// </summary>
        private string _createTimeStr = string.Empty;
        [ProtoMember(11, IsRequired = false, Name=@"createTimeStr", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string createTimeStr
        {
            get { return _createTimeStr; }
            set { _createTimeStr = value; }
        }
        private string _loginTimeStr = string.Empty;
        [ProtoMember(12, IsRequired = false, Name=@"loginTimeStr", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string loginTimeStr
        {
            get { return _loginTimeStr; }
            set { _loginTimeStr = value; }
        }

        private IExtension extensionObject;
    
        /// <summary>
        /// This is an explicit interface implementation, so the extension store is reachable only
        /// through an IExtensible reference, which is how protobuf-net calls it.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
