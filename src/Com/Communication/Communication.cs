/*
 * Defines protobuf-net message contracts whose only behaviour is to hold values and map each
 * property to a numbered wire field, so these classes can be serialized to and from protobuf
 * bytes. Scalar and string fields keep a backing field whose initializer matches its DefaultValue
 * attribute, so a value equal to that default is left off the wire and an absent field reads back
 * as the same default. List fields are getter-only, and the deserializer fills them by adding
 * items. Every class also keeps an extension object that holds fields it does not recognise, so
 * unknown data survives a read-then-write round trip. No class calls another; the nested and
 * element types are contracts declared elsewhere.
 */
namespace Com.Communication
{

    /// <summary>
    /// Carries one optional string at tag 1; an instance left at its defaults serializes to zero
    /// bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GSRegisterTcp")]
    public class GSRegisterTcp : global::ProtoBuf.IExtensible
    {
        public GSRegisterTcp() {}
        
        /// <summary>
        /// The string.Empty initializer must stay equal to the DefaultValue("") below. If they
        /// diverge, an empty value would be written on the wire but an absent field would read back
        /// as the initializer, so values would change across a round trip.
        /// </summary>
        private string _gatewayFlag = string.Empty;
        /// <summary>
        /// Tag 1, not the property or Name text, identifies this field on the wire. Renaming the
        /// property keeps the bytes compatible, but changing the number does not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gatewayFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gatewayFlag
        {
            get { return _gatewayFlag; }
            set { _gatewayFlag = value; }
        }
        /// <summary>
        /// This field starts null. protobuf-net stores here any incoming fields whose tags this
        /// class does not declare, and writes them back out when this instance is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through IExtensible. With
        /// createIfMissing false it can return null when no unknown fields have been seen.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Holds a single int at tag 1. The value 0 equals its default, so it is omitted and cannot be
    /// told apart from a message that never set it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SGRegisterTcp")]
  public class SGRegisterTcp : global::ProtoBuf.IExtensible
  {
    public SGRegisterTcp() {}
    
    private int _registerRet = default(int);
    /// <summary>
    /// TwosComplement writes a plain varint with no zigzag step. registerRet = 1 takes one tag byte
    /// plus one value byte. registerRet = -1 is sign-extended to 64 bits and takes ten value bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"registerRet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int registerRet
    {
      get { return _registerRet; }
      set { _registerRet = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
    /// <summary>
    /// Thirteen optional fields use tags 1 through 13, mixing ints and strings. A field added later
    /// needs a tag of 14 or higher, because reusing a number would make older readers decode the
    /// new data into the wrong property.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSCheckVersion")]
    public class CSCheckVersion : global::ProtoBuf.IExtensible
    {
        public CSCheckVersion() {}
        
        private int _appVersion = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"appVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int appVersion
        {
            get { return _appVersion; }
            set { _appVersion = value; }
        }
        /// <summary>
        /// The property and the Name attribute both spell resVersoin. Only tag 2 reaches the wire,
        /// so correcting the spelling in C# would break callers but not the serialized bytes.
        /// </summary>
        private int _resVersoin = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"resVersoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int resVersoin
        {
            get { return _resVersoin; }
            set { _resVersoin = value; }
        }
        private int _dataVersion = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dataVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dataVersion
        {
            get { return _dataVersion; }
            set { _dataVersion = value; }
        }
        /// <summary>
        /// Strings are written as length-prefixed UTF-8. Assigning null skips the field when
        /// writing, so the receiver sees string.Empty, not null.
        /// </summary>
        private string _deviceId = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"deviceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }
        private string _deviceDes = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"deviceDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceDes
        {
            get { return _deviceDes; }
            set { _deviceDes = value; }
        }
        private string _channelId = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"channelId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string channelId
        {
            get { return _channelId; }
            set { _channelId = value; }
        }
        private string _channelName = string.Empty;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"channelName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string channelName
        {
            get { return _channelName; }
            set { _channelName = value; }
        }
        /// <summary>
        /// funVersion is an int tag placed between string tags. Each field is encoded on its own,
        /// so mixing the kinds has no effect on neighbouring fields.
        /// </summary>
        private int _funVersion = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"funVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int funVersion
        {
            get { return _funVersion; }
            set { _funVersion = value; }
        }
        /// <summary>
        /// These device fields use tags 9 to 13 here, while same-named fields in CSLogin use tags 6
        /// to 10. Tags cannot be copied between classes by matching property names.
        /// </summary>
        private string _deviceModel = string.Empty;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"deviceModel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceModel
        {
            get { return _deviceModel; }
            set { _deviceModel = value; }
        }
        private string _deviceName = string.Empty;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"deviceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; }
        }
        private string _deviceType = string.Empty;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"deviceType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }
        private string _operatingSystemFamily = string.Empty;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"operatingSystemFamily", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string operatingSystemFamily
        {
            get { return _operatingSystemFamily; }
            set { _operatingSystemFamily = value; }
        }
        private string _operatingSystem = string.Empty;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"operatingSystem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string operatingSystem
        {
            get { return _operatingSystem; }
            set { _operatingSystem = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Four optional strings and two repeated lists, at tags 1 to 6. All of them are empty in a
    /// fresh instance.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCCheckVersion")]
  public class SCCheckVersion : global::ProtoBuf.IExtensible
  {
    public SCCheckVersion() {}
    
    /// <summary>
    /// An omitted actionMethod reads back as string.Empty, so a check for "no value" should test
    /// for empty, not for null.
    /// </summary>
    private string _actionMethod = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actionMethod", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string actionMethod
    {
      get { return _actionMethod; }
      set { _actionMethod = value; }
    }
    private string _actionParam1 = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"actionParam1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string actionParam1
    {
      get { return _actionParam1; }
      set { _actionParam1 = value; }
    }
    private string _actionParam2 = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"actionParam2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string actionParam2
    {
      get { return _actionParam2; }
      set { _actionParam2 = value; }
    }
    private string _actionParam3 = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"actionParam3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string actionParam3
    {
      get { return _actionParam3; }
      set { _actionParam3 = value; }
    }
    /// <summary>
    /// The list is readonly and has no setter, so callers clear or add to it but never replace it.
    /// Deserializing into an instance that already holds items appends to them: merging the same
    /// bytes twice doubles the entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBConfigData> _configData = new global::System.Collections.Generic.List<PBConfigData>();
    /// <summary>
    /// Repeated fields have no DefaultValue. An empty list writes nothing and reads back as an
    /// empty list, never null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"configData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBConfigData> configData
    {
      get { return _configData; }
    }
  
    /// <summary>
    /// Each ZoneInfo element is written as its own length-prefixed entry under tag 6, so ZoneInfo
    /// must itself be a type protobuf-net can serialize.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ZoneInfo> _zoneInfos = new global::System.Collections.Generic.List<ZoneInfo>();
    [global::ProtoBuf.ProtoMember(6, Name=@"zoneInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ZoneInfo> zoneInfos
    {
      get { return _zoneInfos; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
    /// <summary>
    /// Ten optional fields at tags 1 to 10, made of eight strings and two ints. Every one is
    /// omitted while it holds its default.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSLogin")]
    public class CSLogin : global::ProtoBuf.IExtensible
    {
        public CSLogin() {}
        
        private string _platformUid = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"platformUid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string platformUid
        {
            get { return _platformUid; }
            set { _platformUid = value; }
        }
        private string _authCode = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"authCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string authCode
        {
            get { return _authCode; }
            set { _authCode = value; }
        }
        /// <summary>
        /// A loginType of 0 is never sent. A receiver that gives 0 a meaning will read a missing
        /// field the same way.
        /// </summary>
        private int _loginType = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"loginType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int loginType
        {
            get { return _loginType; }
            set { _loginType = value; }
        }
        private string _activeCode = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"activeCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string activeCode
        {
            get { return _activeCode; }
            set { _activeCode = value; }
        }
        /// <summary>
        /// zoneID is tag 5 here but tag 4 in SCLogin, even though both are ints with the same name.
        /// </summary>
        private int _zoneID = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"zoneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int zoneID
        {
            get { return _zoneID; }
            set { _zoneID = value; }
        }
        private string _deviceModel = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"deviceModel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceModel
        {
            get { return _deviceModel; }
            set { _deviceModel = value; }
        }
        private string _deviceName = string.Empty;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"deviceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; }
        }
        private string _deviceType = string.Empty;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"deviceType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }
        private string _operatingSystemFamily = string.Empty;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"operatingSystemFamily", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string operatingSystemFamily
        {
            get { return _operatingSystemFamily; }
            set { _operatingSystemFamily = value; }
        }
        private string _operatingSystem = string.Empty;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"operatingSystem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string operatingSystem
        {
            get { return _operatingSystem; }
            set { _operatingSystem = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Holds a nested message, a long, a string and an int at tags 1 to 4.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLogin")]
  public class SCLogin : global::ProtoBuf.IExtensible
  {
    public SCLogin() {}
    
    /// <summary>
    /// The nested message defaults to null, and a null value is not written. Readers get null
    /// whenever the sender left it out, so callers must check before using it.
    /// </summary>
    private PBInstAccount _instAccount = default(PBInstAccount);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"instAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBInstAccount instAccount
    {
      get { return _instAccount; }
      set { _instAccount = value; }
    }
    /// <summary>
    /// A long in TwosComplement covers the full signed 64-bit range as a varint. Small non-negative
    /// values are short (1,000,000 needs three bytes), and any negative value takes ten.
    /// </summary>
    private long _serverTimeNow = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"serverTimeNow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long serverTimeNow
    {
      get { return _serverTimeNow; }
      set { _serverTimeNow = value; }
    }
    private string _accountKey = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"accountKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string accountKey
    {
      get { return _accountKey; }
      set { _accountKey = value; }
    }
    private int _zoneID = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"zoneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int zoneID
    {
      get { return _zoneID; }
      set { _zoneID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
    /// <summary>
    /// Declares no fields, so every instance serializes to zero bytes. The bytes carry no type
    /// name, so whatever reads them has to know from outside that this type is meant.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGenerateName")]
    public class CSGenerateName : global::ProtoBuf.IExtensible
    {
        public CSGenerateName() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// One optional string at tag 1; an empty playerName produces an empty payload.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGenerateName")]
  public class SCGenerateName : global::ProtoBuf.IExtensible
  {
    public SCGenerateName() {}
    
    private string _playerName = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
    /// <summary>
    /// One long at tag 1. An accountUId of 0 is omitted, so a receiver sees the same bytes as
    /// CSGenerateName sends.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSBeginGame")]
    public class CSBeginGame : global::ProtoBuf.IExtensible
    {
        public CSBeginGame() {}
        
        private long _accountUId = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"accountUId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long accountUId
        {
            get { return _accountUId; }
            set { _accountUId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// The largest contract here: a nested message at tag 1, a string at tag 2, thirteen repeated
    /// lists at tags 3 to 15 and another nested message at tag 16. Its size grows with the total
    /// number of list elements.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCBeginGame")]
  public class SCBeginGame : global::ProtoBuf.IExtensible
  {
    public SCBeginGame() {}
    
    /// <summary>
    /// Defaults to null like other nested messages, so code reading this field must allow for it
    /// being absent.
    /// </summary>
    private PBInstPlayer _instPlayer = default(PBInstPlayer);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"instPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBInstPlayer instPlayer
    {
      get { return _instPlayer; }
      set { _instPlayer = value; }
    }
    private string _playerKey = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerKey
    {
      get { return _playerKey; }
      set { _playerKey = value; }
    }
    /// <summary>
    /// These lists are not packed. Every element is written with its own tag and length prefix, so
    /// an instance with 100 heroes repeats tag 3 a hundred times.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBInstHero> _instHeros = new global::System.Collections.Generic.List<PBInstHero>();
    [global::ProtoBuf.ProtoMember(3, Name=@"instHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBInstHero> instHeros
    {
      get { return _instHeros; }
    }
  
    /// <summary>
    /// Like every list here, this one is filled by Add during deserialization, so the order of
    /// elements in the input is kept.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBInstEquip> _instEquips = new global::System.Collections.Generic.List<PBInstEquip>();
    [global::ProtoBuf.ProtoMember(4, Name=@"instEquips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBInstEquip> instEquips
    {
      get { return _instEquips; }
    }
  
    private readonly global::System.Collections.Generic.List<PBInstGood> _instGoods = new global::System.Collections.Generic.List<PBInstGood>();
    [global::ProtoBuf.ProtoMember(5, Name=@"instGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBInstGood> instGoods
    {
      get { return _instGoods; }
    }
  
    private readonly global::System.Collections.Generic.List<PBInstSkill> _instSkills = new global::System.Collections.Generic.List<PBInstSkill>();
    [global::ProtoBuf.ProtoMember(6, Name=@"instSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBInstSkill> instSkills
    {
      get { return _instSkills; }
    }
  
    private readonly global::System.Collections.Generic.List<PBInstTask> _instTasks = new global::System.Collections.Generic.List<PBInstTask>();
    [global::ProtoBuf.ProtoMember(7, Name=@"instTasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBInstTask> instTasks
    {
      get { return _instTasks; }
    }
  
    private readonly global::System.Collections.Generic.List<PBInstPlayerProp> _instPlayerProps = new global::System.Collections.Generic.List<PBInstPlayerProp>();
    [global::ProtoBuf.ProtoMember(8, Name=@"instPlayerProps", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBInstPlayerProp> instPlayerProps
    {
      get { return _instPlayerProps; }
    }
  
    private readonly global::System.Collections.Generic.List<PBInstMail> _instMails = new global::System.Collections.Generic.List<PBInstMail>();
    [global::ProtoBuf.ProtoMember(9, Name=@"instMails", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBInstMail> instMails
    {
      get { return _instMails; }
    }
  
    private readonly global::System.Collections.Generic.List<PBInstCopy> _instCopys = new global::System.Collections.Generic.List<PBInstCopy>();
    [global::ProtoBuf.ProtoMember(10, Name=@"instCopys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBInstCopy> instCopys
    {
      get { return _instCopys; }
    }
  
    private readonly global::System.Collections.Generic.List<PBInstGirl> _instGirls = new global::System.Collections.Generic.List<PBInstGirl>();
    [global::ProtoBuf.ProtoMember(11, Name=@"instGirls", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBInstGirl> instGirls
    {
      get { return _instGirls; }
    }
  
    private readonly global::System.Collections.Generic.List<PBInstChapter> _instChapters = new global::System.Collections.Generic.List<PBInstChapter>();
    [global::ProtoBuf.ProtoMember(12, Name=@"instChapters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBInstChapter> instChapters
    {
      get { return _instChapters; }
    }
  
    private readonly global::System.Collections.Generic.List<PBInstPlayerShop> _instPlayerShops = new global::System.Collections.Generic.List<PBInstPlayerShop>();
    [global::ProtoBuf.ProtoMember(13, Name=@"instPlayerShops", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBInstPlayerShop> instPlayerShops
    {
      get { return _instPlayerShops; }
    }
  
    /// <summary>
    /// Although the name is singular, this is a repeated field and can hold any number of elements,
    /// including none.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBInstConfig> _instConfig = new global::System.Collections.Generic.List<PBInstConfig>();
    [global::ProtoBuf.ProtoMember(14, Name=@"instConfig", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBInstConfig> instConfig
    {
      get { return _instConfig; }
    }
  
    /// <summary>
    /// The same element type appears in SCCheckVersion at tag 5. Here it is tag 15, so the two
    /// messages are not byte-compatible for this field.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBConfigData> _configData = new global::System.Collections.Generic.List<PBConfigData>();
    [global::ProtoBuf.ProtoMember(15, Name=@"configData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBConfigData> configData
    {
      get { return _configData; }
    }
  
    /// <summary>
    /// A single nested message placed after the lists. Unlike the lists it has a setter and can be
    /// null, and it is left off the wire when null.
    /// </summary>
    private CustomMenpaiInfo _customMenpaiInfo = default(CustomMenpaiInfo);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"customMenpaiInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CustomMenpaiInfo customMenpaiInfo
    {
      get { return _customMenpaiInfo; }
      set { _customMenpaiInfo = value; }
    }
  
    /// <summary>
    /// As in the smaller messages, unknown tags such as 17 or higher from a newer sender land here
    /// instead of raising an error.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
