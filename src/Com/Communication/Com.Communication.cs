#pragma warning disable CS1591, CS0612
#region Designer generated code

namespace Com.Communication
{
#region Messages
/// <summary>
/// Eight fields with contiguous tags 1 to 8: three longs, two ints and three strings. A new field
/// should take tag 9 or above, because reusing a number would make bytes already written decode
/// into the wrong property.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = "PBInstPlayerShop")]
[global::System.Serializable]
public class PBInstPlayerShop : global::ProtoBuf.IExtensible
{
  /// <summary>
  /// Starts at 0, which matches the DefaultValue below. protobuf-net leaves a member out of the
  /// output when it equals its declared default, so an id of 0 is never written, and the reader
  /// gets 0 back only because the field starts at 0.
  /// </summary>
  private long _id;
  /// <summary>
  /// Tag 1 with TwosComplement makes the key (1 &lt;&lt; 3) | 0 = 0x08, followed by a varint, so id
  /// = 300 is written as 08 AC 02. A negative value is sign-extended to 64 bits and takes ten
  /// varint bytes, far more than a small positive one.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long id
  {
    get { return _id; }
    set { _id = value; }
  }

  /// <summary>
  /// Strings start as string.Empty and declare "" as default. An empty version is therefore omitted
  /// when writing, and a message without tag 2 reads back as "" rather than null. Non-empty strings
  /// go out with wire type 2: a length prefix, then the UTF-8 bytes.
  /// </summary>
  private string _version = string.Empty;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string version
  {
    get { return _version; }
    set { _version = value; }
  }

  private long _playerUid;
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long playerUid
  {
    get { return _playerUid; }
    set { _playerUid = value; }
  }

  /// <summary>
  /// Held as a plain long; the class does no unit conversion or range check, so the receiver sees
  /// exactly the number the sender set.
  /// </summary>
  private long _nextFreshTime;
  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nextFreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long nextFreshTime
  {
    get { return _nextFreshTime; }
    set { _nextFreshTime = value; }
  }

  /// <summary>
  /// currentItems and currentSealedItem each travel as one string. The class does not split, parse
  /// or validate their contents, so any structure inside them must be agreed between the code that
  /// builds them and the code that reads them.
  /// </summary>
  private string _currentItems = string.Empty;
  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"currentItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string currentItems
  {
    get { return _currentItems; }
    set { _currentItems = value; }
  }

  private string _currentSealedItem = string.Empty;
  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"currentSealedItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string currentSealedItem
  {
    get { return _currentSealedItem; }
    set { _currentSealedItem = value; }
  }

  /// <summary>
  /// int fields with TwosComplement use the same varint wire type as the longs. A negative int
  /// still costs ten bytes, because it is sign-extended to 64 bits before encoding.
  /// </summary>
  private int _shopType;
  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"shopType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int shopType
  {
    get { return _shopType; }
    set { _shopType = value; }
  }

  private int _freshCount;
  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"freshCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int freshCount
  {
    get { return _freshCount; }
    set { _freshCount = value; }
  }

  /// <summary>
  /// Holds any field read from the wire whose tag this class does not declare. If the same object
  /// is written back out, those unknown fields are carried along instead of dropped. The field
  /// stays null until a store is created for it.
  /// </summary>
  private global::ProtoBuf.IExtension extensionObject;
  /// <summary>
  /// An explicit interface implementation, so it can be reached only through an IExtensible
  /// reference. When createIfMissing is true and nothing is stored yet, the helper creates the
  /// store and assigns it through the ref parameter. With false it returns whatever is stored,
  /// which may be null.
  /// </summary>
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

/// <summary>
/// Nine fields, tags 1 to 9. The first three tags repeat PBInstPlayerShop's layout. From tag 4 on
/// the types differ: tag 4 is a string here but a long there, so bytes of one message do not line
/// up with the other past tag 3.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = "PBInstChapter")]
[global::System.Serializable]
public class PBInstChapter : global::ProtoBuf.IExtensible
{
  private long _id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long id
  {
    get { return _id; }
    set { _id = value; }
  }

  private string _version = string.Empty;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string version
  {
    get { return _version; }
    set { _version = value; }
  }

  private long _playerUid;
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long playerUid
  {
    get { return _playerUid; }
    set { _playerUid = value; }
  }

  /// <summary>
  /// The chapter key is a string, not a number, so keys compare as text. An unset key reads as ""
  /// and cannot be told apart from one explicitly set to empty.
  /// </summary>
  private string _chapterId = string.Empty;
  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"chapterId", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string chapterId
  {
    get { return _chapterId; }
    set { _chapterId = value; }
  }

  private int _battleNum;
  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"battleNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int battleNum
  {
    get { return _battleNum; }
    set { _battleNum = value; }
  }

  private int _battleResetCount;
  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"battleResetCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int battleResetCount
  {
    get { return _battleResetCount; }
    set { _battleResetCount = value; }
  }

  /// <summary>
  /// copyOrder and maxOrder are independent ints. Nothing here ties one to the other or stops
  /// either going negative, so any ordering between them is up to the code that sets them.
  /// </summary>
  private int _copyOrder;
  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"copyOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int copyOrder
  {
    get { return _copyOrder; }
    set { _copyOrder = value; }
  }

  private int _maxOrder;
  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"maxOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int maxOrder
  {
    get { return _maxOrder; }
    set { _maxOrder = value; }
  }

  /// <summary>
  /// Setting battlePassNum back to 0 removes tag 9 from the encoded bytes, so a reader gets the
  /// same result as for a message that never set it.
  /// </summary>
  private int _battlePassNum;
  [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"battlePassNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int battlePassNum
  {
    get { return _battlePassNum; }
    set { _battlePassNum = value; }
  }

  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

/// <summary>
/// The smallest contract here: the shared id, version and playerUid header plus copyId at tag 4. A
/// fully defaulted instance (0, "", 0, "") with no extension data encodes to zero bytes, because
/// every field equals its declared default.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = "PBInstCopy")]
[global::System.Serializable]
public class PBInstCopy : global::ProtoBuf.IExtensible
{
  private long _id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long id
  {
    get { return _id; }
    set { _id = value; }
  }

  private string _version = string.Empty;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string version
  {
    get { return _version; }
    set { _version = value; }
  }

  private long _playerUid;
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long playerUid
  {
    get { return _playerUid; }
    set { _playerUid = value; }
  }

  /// <summary>
  /// Tag 4 with wire type 2 gives the key byte (4 &lt;&lt; 3) | 2 = 0x22, so copyId = "ab" is
  /// written as 22 02 61 62: key, length 2, then the two UTF-8 bytes.
  /// </summary>
  private string _copyId = string.Empty;
  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"copyId", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string copyId
  {
    get { return _copyId; }
    set { _copyId = value; }
  }

  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

/// <summary>
/// Nine contiguous tags: the shared header, three string identifiers, an int num, a long
/// startHookTime and a string hookHeros.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = "PBInstOnHookHero")]
[global::System.Serializable]
public class PBInstOnHookHero : global::ProtoBuf.IExtensible
{
  private long _id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long id
  {
    get { return _id; }
    set { _id = value; }
  }

  private string _version = string.Empty;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string version
  {
    get { return _version; }
    set { _version = value; }
  }

  private long _playerUid;
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long playerUid
  {
    get { return _playerUid; }
    set { _playerUid = value; }
  }

  /// <summary>
  /// classId, propId and objId are separate free strings. The class keeps no link between them, and
  /// each is omitted when empty, like the other strings.
  /// </summary>
  private string _classId = string.Empty;
  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"classId", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string classId
  {
    get { return _classId; }
    set { _classId = value; }
  }

  private string _propId = string.Empty;
  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"propId", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string propId
  {
    get { return _propId; }
    set { _propId = value; }
  }

  private string _objId = string.Empty;
  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"objId", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string objId
  {
    get { return _objId; }
    set { _objId = value; }
  }

  private int _num;
  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int num
  {
    get { return _num; }
    set { _num = value; }
  }

  /// <summary>
  /// A long like the other time fields in these messages, while PBInstOrder keeps its times as
  /// strings; nothing in these classes converts between the two forms.
  /// </summary>
  private long _startHookTime;
  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"startHookTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long startHookTime
  {
    get { return _startHookTime; }
    set { _startHookTime = value; }
  }

  /// <summary>
  /// A single string rather than a repeated field, so the message holds one value at tag 9. If the
  /// bytes contain tag 9 more than once, the last value read wins.
  /// </summary>
  private string _hookHeros = string.Empty;
  [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"hookHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string hookHeros
  {
    get { return _hookHeros; }
    set { _hookHeros = value; }
  }

  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

/// <summary>
/// Eleven fields: the header, a string propId, five long counters and two strings. Every tag stays
/// below 16, so each field key fits in one byte.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = "PBInstPlayerProp")]
[global::System.Serializable]
public class PBInstPlayerProp : global::ProtoBuf.IExtensible
{
  private long _id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long id
  {
    get { return _id; }
    set { _id = value; }
  }

  private string _version = string.Empty;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string version
  {
    get { return _version; }
    set { _version = value; }
  }

  private long _playerUid;
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long playerUid
  {
    get { return _playerUid; }
    set { _playerUid = value; }
  }

  private string _propId = string.Empty;
  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"propId", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string propId
  {
    get { return _propId; }
    set { _propId = value; }
  }

  /// <summary>
  /// totalCount, monthCount and dayliCount are longs with no enforced relation. The class will hold
  /// a daily count larger than the total if that is what it is given.
  /// </summary>
  private long _totalCount;
  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"totalCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long totalCount
  {
    get { return _totalCount; }
    set { _totalCount = value; }
  }

  private long _monthCount;
  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"monthCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long monthCount
  {
    get { return _monthCount; }
    set { _monthCount = value; }
  }

  private long _dayliCount;
  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"dayliCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long dayliCount
  {
    get { return _dayliCount; }
    set { _dayliCount = value; }
  }

  /// <summary>
  /// propVal and dayliVal are strings, unlike the long counters beside them. Any number kept in
  /// them has to be parsed by whoever reads them; the class neither parses nor checks them.
  /// </summary>
  private string _propVal = string.Empty;
  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"propVal", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string propVal
  {
    get { return _propVal; }
    set { _propVal = value; }
  }

  private string _dayliVal = string.Empty;
  [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"dayliVal", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string dayliVal
  {
    get { return _dayliVal; }
    set { _dayliVal = value; }
  }

  /// <summary>
  /// Tag 10 has the key byte (10 &lt;&lt; 3) | 0 = 0x50, so a value of 1 is written as 50 01, and a
  /// value of 0 is not written at all.
  /// </summary>
  private long _dailyAddCount;
  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"dailyAddCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long dailyAddCount
  {
    get { return _dailyAddCount; }
    set { _dailyAddCount = value; }
  }

  /// <summary>
  /// Tag 11 has the key byte 0x58. A value of -1 is written as 58, then nine FF bytes and a final
  /// 01, eleven bytes in all, because of the sign extension.
  /// </summary>
  private long _dailyDesCount;
  [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"dailyDesCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long dailyDesCount
  {
    get { return _dailyDesCount; }
    set { _dailyDesCount = value; }
  }

  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

/// <summary>
/// Four fields and no player field. Tag 3 here is the string name, where several other messages put
/// a long playerUid, so their bytes do not decode into this one field for field.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = "PBInstConfig")]
[global::System.Serializable]
public class PBInstConfig : global::ProtoBuf.IExtensible
{
  private long _id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long id
  {
    get { return _id; }
    set { _id = value; }
  }

  private string _version = string.Empty;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string version
  {
    get { return _version; }
    set { _version = value; }
  }

  /// <summary>
  /// name and info both default to "". A record with only id = 5 set encodes to just 08 05.
  /// </summary>
  private string _name = string.Empty;
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string name
  {
    get { return _name; }
    set { _name = value; }
  }

  private string _info = string.Empty;
  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string info
  {
    get { return _info; }
    set { _info = value; }
  }

  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

/// <summary>
/// The same shape as PBInstConfig: the id and version header, then two strings, rankClass at tag 3
/// and rankPids at tag 4.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = "PBInstRank")]
[global::System.Serializable]
public class PBInstRank : global::ProtoBuf.IExtensible
{
  private long _id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long id
  {
    get { return _id; }
    set { _id = value; }
  }

  private string _version = string.Empty;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string version
  {
    get { return _version; }
    set { _version = value; }
  }

  private string _rankClass = string.Empty;
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rankClass", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string rankClass
  {
    get { return _rankClass; }
    set { _rankClass = value; }
  }

  /// <summary>
  /// One string; if it lists several values, their separator and order are not defined here, and
  /// the class stores the text exactly as given.
  /// </summary>
  private string _rankPids = string.Empty;
  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rankPids", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string rankPids
  {
    get { return _rankPids; }
    set { _rankPids = value; }
  }

  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

/// <summary>
/// Twelve fields, the most of any message here. Tag 3 is pid, a long, while accountId at tag 12 is
/// an int, so pid can exceed 2,147,483,647 and accountId cannot.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = "PBInstOrder")]
[global::System.Serializable]
public class PBInstOrder : global::ProtoBuf.IExtensible
{
  private long _id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long id
  {
    get { return _id; }
    set { _id = value; }
  }

  private string _version = string.Empty;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string version
  {
    get { return _version; }
    set { _version = value; }
  }

  private long _pid;
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long pid
  {
    get { return _pid; }
    set { _pid = value; }
  }

  private string _orderId = string.Empty;
  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"orderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string orderId
  {
    get { return _orderId; }
    set { _orderId = value; }
  }

  private string _itemId = string.Empty;
  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string itemId
  {
    get { return _itemId; }
    set { _itemId = value; }
  }

  /// <summary>
  /// tokey and receivekey are stored and sent as plain strings; the class adds no encoding, masking
  /// or check of its own.
  /// </summary>
  private string _tokey = string.Empty;
  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"tokey", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string tokey
  {
    get { return _tokey; }
    set { _tokey = value; }
  }

  private string _receivekey = string.Empty;
  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"receivekey", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string receivekey
  {
    get { return _receivekey; }
    set { _receivekey = value; }
  }

  /// <summary>
  /// A string here, while PBInstTask keeps its state as an int, so a value from one needs
  /// converting before it goes into the other.
  /// </summary>
  private string _state = string.Empty;
  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string state
  {
    get { return _state; }
    set { _state = value; }
  }

  /// <summary>
  /// createTime and checkTime are strings in whatever format the sender used and are not parsed
  /// into dates here. Comparing them as text gives time order only if every value uses the same
  /// fixed-width format.
  /// </summary>
  private string _createTime = string.Empty;
  [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string createTime
  {
    get { return _createTime; }
    set { _createTime = value; }
  }

  private string _checkTime = string.Empty;
  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"checkTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string checkTime
  {
    get { return _checkTime; }
    set { _checkTime = value; }
  }

  private int _level;
  [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int level
  {
    get { return _level; }
    set { _level = value; }
  }

  /// <summary>
  /// Tag 12 has the key byte (12 &lt;&lt; 3) | 0 = 0x60, so accountId = 200 encodes as 60 C8 01.
  /// </summary>
  private int _accountId;
  [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"accountId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int accountId
  {
    get { return _accountId; }
    set { _accountId = value; }
  }

  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

/// <summary>
/// Six fields: the header, a string taskGroup, and two ints, taskOrder and state.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = "PBInstTask")]
[global::System.Serializable]
public class PBInstTask : global::ProtoBuf.IExtensible
{
  private long _id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long id
  {
    get { return _id; }
    set { _id = value; }
  }

  private string _version = string.Empty;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string version
  {
    get { return _version; }
    set { _version = value; }
  }

  private long _playerUid;
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long playerUid
  {
    get { return _playerUid; }
    set { _playerUid = value; }
  }

  private string _taskGroup = string.Empty;
  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"taskGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string taskGroup
  {
    get { return _taskGroup; }
    set { _taskGroup = value; }
  }

  /// <summary>
  /// taskOrder and state are omitted when 0, so a reader cannot tell a task at order or state 0
  /// from one where those fields were never set. Any meaning given to 0 must be shared by both
  /// sides.
  /// </summary>
  private int _taskOrder;
  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"taskOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int taskOrder
  {
    get { return _taskOrder; }
    set { _taskOrder = value; }
  }

  private int _state;
  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int state
  {
    get { return _state; }
    set { _state = value; }
  }

  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

/// <summary>
/// Eleven fields: the header, a string heroId, and eight int values at tags 5 to 11.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = "PBInstHero")]
[global::System.Serializable]
public class PBInstHero : global::ProtoBuf.IExtensible
{
  private long _id;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long id
  {
    get { return _id; }
    set { _id = value; }
  }

  private string _version = string.Empty;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string version
  {
    get { return _version; }
    set { _version = value; }
  }

  private long _playerUid;
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(long))]
  public long playerUid
  {
    get { return _playerUid; }
    set { _playerUid = value; }
  }

  /// <summary>
  /// heroId is a string key, while id at tag 1 is a long; the class keeps both and derives neither
  /// from the other.
  /// </summary>
  private string _heroId = string.Empty;
  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue("")]
  public string heroId
  {
    get { return _heroId; }
    set { _heroId = value; }
  }

  private int _level;
  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int level
  {
    get { return _level; }
    set { _level = value; }
  }

  private int _starLev;
  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"starLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int starLev
  {
    get { return _starLev; }
    set { _starLev = value; }
  }

  private int _exp;
  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int exp
  {
    get { return _exp; }
    set { _exp = value; }
  }

  private int _savePoint;
  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"savePoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int savePoint
  {
    get { return _savePoint; }
    set { _savePoint = value; }
  }

  /// <summary>
  /// addShenfa, addJingu and addNeili are plain ints with no bounds. The class stores each as given
  /// and computes nothing from them.
  /// </summary>
  private int _addShenfa;
  [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"addShenfa", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int addShenfa
  {
    get { return _addShenfa; }
    set { _addShenfa = value; }
  }

  private int _addJingu;
  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"addJingu", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int addJingu
  {
    get { return _addJingu; }
    set { _addJingu = value; }
  }

  private int _addNeili;
  [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"addNeili", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int addNeili
  {
    get { return _addNeili; }
    set { _addNeili = value; }
  }

  /// <summary>
  /// Unknown tags met while parsing a PBInstHero, such as tags 12 and up from a sender with more
  /// fields, land in this store and survive a read-then-write round trip.
  /// </summary>
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

#endregion
}

#endregion Designer generated code
