/*
 * Records one launch event as a protobuf-net contract on tags 1 to 9. It holds an id and version,
 * a client address, a launch time string, and five device and operating-system descriptors. Every
 * field is optional and all but id are strings, so an entry built with only some values set
 * serializes just those that differ from their defaults. Unknown tags from a payload are retained
 * in the extension holder and written back out.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace Com.Communication
{
    [Serializable, ProtoContract(Name=@"PBConfigLaunchLinkLog")]
    public class PBConfigLaunchLinkLog : IExtensible
    {
        public PBConfigLaunchLinkLog() {}
        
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
        /// ip is stored as free text with no parsing, so any address form and empty values pass
        /// through untouched.
        /// </summary>
        private string _ip = string.Empty;
        [ProtoMember(3, IsRequired = false, Name=@"ip", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        /// <summary>
        /// launchTime is text rather than a number, so sorting or comparing entries depends on the
        /// format the writer chose.
        /// </summary>
        private string _launchTime = string.Empty;
        [ProtoMember(4, IsRequired = false, Name=@"launchTime", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string launchTime
        {
            get { return _launchTime; }
            set { _launchTime = value; }
        }
        /// <summary>
        /// Tags 5 to 9 mirror the device fields on PBInstAccount by name and tag. The two contracts
        /// are still separate messages and can change independently.
        /// </summary>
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
        /// This holder is populated only when a payload carries tags this class does not declare.
        /// </summary>
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
