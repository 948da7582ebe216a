#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace Com.Communication {

  // *************充值获取充值物品数据***********
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"SCGetPayItemData")]
  public partial class SCGetPayItemData : global::ProtoBuf.IExtensible
  {
  	/// <summary>
  	/// Starts as null, which matches DefaultValue(null). If field 1 is absent from the input,
  	/// deserialization leaves it null, so readers must null-check it before use.
  	/// </summary>
  	private CustomPayItem _payItemData;
  	/// <summary>
  	/// Starts as string.Empty to match DefaultValue(""). An empty value is therefore not written,
  	/// and a message without field 2 reads back as "" rather than null.
  	/// </summary>
  	private string _rechargeItemId = string.Empty;
  	/// <summary>
  	/// Because the field is TwosComplement, it is written as a plain varint. A zero order id equals
  	/// the declared default and is skipped, and a negative id takes the full ten varint bytes.
  	/// </summary>
  	private long _orderid;
  	
  	/// <summary>
  	/// protobuf-net builds instances through this parameterless constructor before it sets fields.
  	/// Removing it, or adding only constructors that take arguments, stops deserialization of this
  	/// type.
  	/// </summary>
  	public SCGetPayItemData() {}
  	
  	/// <summary>
  	/// Tag 1 is the wire identity of this field. DataFormat.Default on a nested message means it is
  	/// written as a length-prefixed sub-message. Changing the number breaks compatibility with any
  	/// peer that encodes this type.
  	/// </summary>
  	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payItemData", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	[global::System.ComponentModel.DefaultValue(null)]
  	public CustomPayItem payItemData
  	{
  	get { return _payItemData; }
  	set { _payItemData = value; }
  	}
  	/// <summary>
  	/// Field 2 uses the string's UTF-8 bytes with a length prefix. The property name can change
  	/// without affecting the wire format, but the tag number cannot.
  	/// </summary>
  	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rechargeItemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	[global::System.ComponentModel.DefaultValue("")]
  	public string rechargeItemId
  	{
  	get { return _rechargeItemId; }
  	set { _rechargeItemId = value; }
  	}
  	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(long))]
  	public long orderid
  	{
  	get { return _orderid; }
  	set { _orderid = value; }
  	}
  	/// <summary>
  	/// Stays null until protobuf-net asks for it with createIfMissing true. It then holds any
  	/// fields whose tags this class does not declare, so those fields survive a read and re-write.
  	/// </summary>
  	private global::ProtoBuf.IExtension extensionObject;
  	/// <summary>
  	/// Explicit interface implementation, so GetExtensionObject is reachable only through
  	/// IExtensible. Extensible.GetExtensionObject receives the field by ref so that it can create
  	/// the object and store it back on first use.
  	/// </summary>
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"CSGetOtherPlayerData")]
  public partial class CSGetOtherPlayerData : global::ProtoBuf.IExtensible
  {
  	/// <summary>
  	/// Required parameterless constructor, as for every contract here.
  	/// </summary>
  	public CSGetOtherPlayerData() {}
  	
  	/// <summary>
  	/// Field 1 of this contract, defaulting to "". An unset playerid and an empty one look the same
  	/// on the wire.
  	/// </summary>
  	private string _playerid = string.Empty;
  	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	[global::System.ComponentModel.DefaultValue("")]
  	public string playerid
  	{
  	get { return _playerid; }
  	set { _playerid = value; }
  	}
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"SCGetOtherPlayerData")]
  public partial class SCGetOtherPlayerData : global::ProtoBuf.IExtensible
  {
  	public SCGetOtherPlayerData() {}
  	
  	/// <summary>
  	/// Nested instPlayer message, null when tag 1 is missing from the input.
  	/// </summary>
  	private PBInstPlayer _instPlayer;
  	private string _playerKey = string.Empty;
  	/// <summary>
  	/// The list fields are readonly and created up front, so the getters never return null.
  	/// protobuf-net adds decoded items to these existing lists. Deserializing into an instance that
  	/// already holds items appends to them rather than replacing them.
  	/// </summary>
  	private readonly global::System.Collections.Generic.List<PBInstHero> _instHeros = new global::System.Collections.Generic.List<PBInstHero>();
  	private readonly global::System.Collections.Generic.List<PBInstEquip> _instEquips = new global::System.Collections.Generic.List<PBInstEquip>();
  	private readonly global::System.Collections.Generic.List<PBInstGood> _instGoods = new global::System.Collections.Generic.List<PBInstGood>();
  	private readonly global::System.Collections.Generic.List<PBInstSkill> _instSkills = new global::System.Collections.Generic.List<PBInstSkill>();
  	private readonly global::System.Collections.Generic.List<PBInstTask> _instTasks = new global::System.Collections.Generic.List<PBInstTask>();
  	private readonly global::System.Collections.Generic.List<PBInstPlayerProp> _instPlayerProps = new global::System.Collections.Generic.List<PBInstPlayerProp>();
  	private readonly global::System.Collections.Generic.List<PBInstMail> _instMails = new global::System.Collections.Generic.List<PBInstMail>();
  	private readonly global::System.Collections.Generic.List<PBInstCopy> _instCopys = new global::System.Collections.Generic.List<PBInstCopy>();
  	private readonly global::System.Collections.Generic.List<PBInstGirl> _instGirls = new global::System.Collections.Generic.List<PBInstGirl>();
  	private readonly global::System.Collections.Generic.List<PBInstChapter> _instChapters = new global::System.Collections.Generic.List<PBInstChapter>();
  	private readonly global::System.Collections.Generic.List<PBInstPlayerShop> _instPlayerShops = new global::System.Collections.Generic.List<PBInstPlayerShop>();
  	/// <summary>
  	/// Unlike the repeated fields below, this single nested message has a setter. Assigning null
  	/// causes tag 1 to be left out on serialize.
  	/// </summary>
  	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"instPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	[global::System.ComponentModel.DefaultValue(null)]
  	public PBInstPlayer instPlayer
  	{
  	get { return _instPlayer; }
  	set { _instPlayer = value; }
  	}
  	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	[global::System.ComponentModel.DefaultValue("")]
  	public string playerKey
  	{
  	get { return _playerKey; }
  	set { _playerKey = value; }
  	}
  	/// <summary>
  	/// Repeated fields carry no IsRequired or DefaultValue. An empty list writes nothing, and each
  	/// element is written as its own length-prefixed message under tag 3.
  	/// </summary>
  	[global::ProtoBuf.ProtoMember(3, Name=@"instHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<PBInstHero> instHeros
  	{
  	get { return _instHeros; }
  	}
  	
  	[global::ProtoBuf.ProtoMember(4, Name=@"instEquips", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<PBInstEquip> instEquips
  	{
  	get { return _instEquips; }
  	}
  	
  	[global::ProtoBuf.ProtoMember(5, Name=@"instGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<PBInstGood> instGoods
  	{
  	get { return _instGoods; }
  	}
  	
  	[global::ProtoBuf.ProtoMember(6, Name=@"instSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<PBInstSkill> instSkills
  	{
  	get { return _instSkills; }
  	}
  	
  	[global::ProtoBuf.ProtoMember(7, Name=@"instTasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<PBInstTask> instTasks
  	{
  	get { return _instTasks; }
  	}
  	
  	/// <summary>
  	/// Tags 3 to 13 run in sequence through the lists. Inserting a new field in the middle would
  	/// require renumbering, so new fields need an unused tag number instead.
  	/// </summary>
  	[global::ProtoBuf.ProtoMember(8, Name=@"instPlayerProps", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<PBInstPlayerProp> instPlayerProps
  	{
  	get { return _instPlayerProps; }
  	}
  	
  	[global::ProtoBuf.ProtoMember(9, Name=@"instMails", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<PBInstMail> instMails
  	{
  	get { return _instMails; }
  	}
  	
  	[global::ProtoBuf.ProtoMember(10, Name=@"instCopys", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<PBInstCopy> instCopys
  	{
  	get { return _instCopys; }
  	}
  	
  	[global::ProtoBuf.ProtoMember(11, Name=@"instGirls", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<PBInstGirl> instGirls
  	{
  	get { return _instGirls; }
  	}
  	
  	[global::ProtoBuf.ProtoMember(12, Name=@"instChapters", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<PBInstChapter> instChapters
  	{
  	get { return _instChapters; }
  	}
  	
  	[global::ProtoBuf.ProtoMember(13, Name=@"instPlayerShops", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<PBInstPlayerShop> instPlayerShops
  	{
  	// All eleven lists follow the same getter-only pattern. Callers change their contents through
  	// the returned List rather than by assignment.
  	get { return _instPlayerShops; }
  	}
  	
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  //***************发邮件***************
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"CSGetCodeMail")]
  public partial class CSGetCodeMail : global::ProtoBuf.IExtensible
  {
  	/// <summary>
  	/// Request-side contract with one string field. It is a different type from SCGetCodeMail,
  	/// although both use tag 1 for a string.
  	/// </summary>
  	public CSGetCodeMail() {}
  	
  	/// <summary>
  	/// Sent only when non-empty, because it starts as and defaults to "".
  	/// </summary>
  	private string _code = string.Empty;
  	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	[global::System.ComponentModel.DefaultValue("")]
  	public string code
  	{
  	get { return _code; }
  	set { _code = value; }
  	}
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"SCGetCodeMail")]
  public partial class SCGetCodeMail : global::ProtoBuf.IExtensible
  {
  	public SCGetCodeMail() {}
  	
  	/// <summary>
  	/// ret is a string, not a number, so any status it carries is plain text. It is "" when absent.
  	/// </summary>
  	private string _ret = string.Empty;
  	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	[global::System.ComponentModel.DefaultValue("")]
  	public string ret
  	{
  	get { return _ret; }
  	set { _ret = value; }
  	}
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  // *************guide协议**************
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"CSGuideUnitDone")]
  public partial class CSGuideUnitDone : global::ProtoBuf.IExtensible
  {
  	public CSGuideUnitDone() {}
  	
  	/// <summary>
  	/// A unitID of 0 equals the default and is never written. A receiver cannot tell an explicit 0
  	/// from a missing field; both read back as 0.
  	/// </summary>
  	private int _unitID;
  	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unitID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(int))]
  	public int unitID
  	{
  	get { return _unitID; }
  	set { _unitID = value; }
  	}
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"SCGuideUnitDone")]
  public partial class SCGuideUnitDone : global::ProtoBuf.IExtensible
  {
  	public SCGuideUnitDone() {}
  	
  	/// <summary>
  	/// Same tag, type and format as the unitID in CSGuideUnitDone, so bytes encoded from one type
  	/// decode into the other with the same value.
  	/// </summary>
  	private int _unitID;
  	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unitID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(int))]
  	public int unitID
  	{
  	get { return _unitID; }
  	set { _unitID = value; }
  	}
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"CSGuideStepChange")]
  public partial class CSGuideStepChange : global::ProtoBuf.IExtensible
  {
  	public CSGuideStepChange() {}
  	
  	/// <summary>
  	/// Tag 1 again. Tag numbers are scoped to each message, so reusing them across classes does not
  	/// conflict.
  	/// </summary>
  	private int _unitID;
  	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unitID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(int))]
  	public int unitID
  	{
  	get { return _unitID; }
  	set { _unitID = value; }
  	}
  	/// <summary>
  	/// stepID is field 2 here. Together with unitID it forms a two-int payload. Encoding 3 and 5,
  	/// for example, gives four bytes: tag byte 0x08, value 0x03, tag byte 0x10, value 0x05.
  	/// </summary>
  	private int _stepID;
  	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stepID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(int))]
  	public int stepID
  	{
  	get { return _stepID; }
  	set { _stepID = value; }
  	}
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"SCGuideStepChange")]
  public partial class SCGuideStepChange : global::ProtoBuf.IExtensible
  {
  	public SCGuideStepChange() {}
  	
  	/// <summary>
  	/// Field layout matches CSGuideStepChange exactly, tags 1 and 2 both TwosComplement ints, so
  	/// the two types are wire-compatible.
  	/// </summary>
  	private int _unitID;
  	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unitID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(int))]
  	public int unitID
  	{
  	get { return _unitID; }
  	set { _unitID = value; }
  	}
  	private int _stepID;
  	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stepID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(int))]
  	public int stepID
  	{
  	get { return _stepID; }
  	set { _stepID = value; }
  	}
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"SCCheckPay")]
  public partial class SCCheckPay : global::ProtoBuf.IExtensible
  {
  	public SCCheckPay() {}
  	
  	/// <summary>
  	/// A free-form string state defaulting to "". The code in this document does not restrict it to
  	/// any set of values.
  	/// </summary>
  	private string _checkState = string.Empty;
  	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"checkState", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	[global::System.ComponentModel.DefaultValue("")]
  	public string checkState
  	{
  	get { return _checkState; }
  	set { _checkState = value; }
  	}
  	/// <summary>
  	/// orderid is tag 2 here, but tag 3 in SCGetPayItemData. Bytes from one of these messages do
  	/// not decode correctly as the other, even though both have rechargeItemId and orderid.
  	/// </summary>
  	private long _orderid;
  	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(long))]
  	public long orderid
  	{
  	get { return _orderid; }
  	set { _orderid = value; }
  	}
  	/// <summary>
  	/// rechargeItemId is tag 3 here and tag 2 in SCGetPayItemData. The tags are swapped relative to
  	/// that class.
  	/// </summary>
  	private string _rechargeItemId = string.Empty;
  	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rechargeItemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	[global::System.ComponentModel.DefaultValue("")]
  	public string rechargeItemId
  	{
  	get { return _rechargeItemId; }
  	set { _rechargeItemId = value; }
  	}
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  // *************比武**************
  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"CSGetPvpRank")]
  public partial class CSGetPvpRank : global::ProtoBuf.IExtensible
  {
  	/// <summary>
  	/// This contract has no fields. A fresh instance serializes to zero bytes, and the message type
  	/// alone carries the meaning.
  	/// </summary>
  	public CSGetPvpRank() {}
  	
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"SCGetPvpRank")]
  public partial class SCGetPvpRank : global::ProtoBuf.IExtensible
  {
  	public SCGetPvpRank() {}
  	
  	/// <summary>
  	/// customInstplayers and rankNums are separate repeated fields. Nothing here makes their
  	/// lengths match or pairs item i of one with item i of the other, so readers must check the
  	/// counts themselves.
  	/// </summary>
  	private readonly global::System.Collections.Generic.List<CustomInstplayer> _customInstplayers = new global::System.Collections.Generic.List<CustomInstplayer>();
  	private readonly global::System.Collections.Generic.List<int> _rankNums = new global::System.Collections.Generic.List<int>();
  	[global::ProtoBuf.ProtoMember(1, Name=@"customInstplayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<CustomInstplayer> customInstplayers
  	{
  	get { return _customInstplayers; }
  	}
  	
  	/// <summary>
  	/// IsPacked is not set, so protobuf-net writes each int with its own tag 2 rather than as one
  	/// packed block. A negative rank costs ten bytes per element.
  	/// </summary>
  	[global::ProtoBuf.ProtoMember(2, Name=@"rankNums", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	public global::System.Collections.Generic.List<int> rankNums
  	{
  	get { return _rankNums; }
  	}
  	
  	/// <summary>
  	/// Scalar after the two lists, with tag 3. A playerRank of 0 is omitted and reads back as 0.
  	/// </summary>
  	private int _playerRank;
  	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(int))]
  	public int playerRank
  	{
  	get { return _playerRank; }
  	set { _playerRank = value; }
  	}
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"CSPvpStartBattle")]
  public partial class CSPvpStartBattle : global::ProtoBuf.IExtensible
  {
  	public CSPvpStartBattle() {}
  	
  	/// <summary>
  	/// Target player uid as a long varint, omitted when 0.
  	/// </summary>
  	private long _playerUid;
  	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(long))]
  	public long playerUid
  	{
  	get { return _playerUid; }
  	set { _playerUid = value; }
  	}
  	/// <summary>
  	/// isWin is an int, not a bool, so any integer can be sent. Only 0 is skipped on the wire as
  	/// the default.
  	/// </summary>
  	private int _isWin;
  	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(int))]
  	public int isWin
  	{
  	get { return _isWin; }
  	set { _isWin = value; }
  	}
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"SCPvpStartBattle")]
  public partial class SCPvpStartBattle : global::ProtoBuf.IExtensible
  {
  	public SCPvpStartBattle() {}
  	
  	/// <summary>
  	/// randomSeed is a 64-bit varint. A seed of 0 is not transmitted, and the receiver gets 0 from
  	/// the default.
  	/// </summary>
  	private long _randomSeed;
  	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"randomSeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(long))]
  	public long randomSeed
  	{
  	get { return _randomSeed; }
  	set { _randomSeed = value; }
  	}
  	private long _attackUid;
  	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attackUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(long))]
  	public long attackUid
  	{
  	get { return _attackUid; }
  	set { _attackUid = value; }
  	}
  	/// <summary>
  	/// attackUid and attackedUid are independent longs. Nothing in this class checks that they
  	/// differ or that either is non-zero.
  	/// </summary>
  	private long _attackedUid;
  	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"attackedUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(long))]
  	public long attackedUid
  	{
  	get { return _attackedUid; }
  	set { _attackedUid = value; }
  	}
  	private int _isWin;
  	[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(int))]
  	public int isWin
  	{
  	get { return _isWin; }
  	set { _isWin = value; }
  	}
  	/// <summary>
  	/// Getter-only repeated field at tag 5, appended to on decode like the other lists.
  	/// </summary>
  	private readonly global::System.Collections.Generic.List<PBInstPlayerProp> _updateInstPlayerProps = new global::System.Collections.Generic.List<PBInstPlayerProp>();
  	[global::ProtoBuf.ProtoMember(5, Name=@"updateInstPlayerProps", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<PBInstPlayerProp> updateInstPlayerProps
  	{
  	get { return _updateInstPlayerProps; }
  	}
  	
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"CSPvpEndBattle")]
  public partial class CSPvpEndBattle : global::ProtoBuf.IExtensible
  {
  	/// <summary>
  	/// Same two fields, tags and formats as CSPvpStartBattle, so the two types share a wire layout
  	/// and differ only in which class the receiver decodes into.
  	/// </summary>
  	public CSPvpEndBattle() {}
  	
  	private long _playerUid;
  	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(long))]
  	public long playerUid
  	{
  	get { return _playerUid; }
  	set { _playerUid = value; }
  	}
  	private int _isWin;
  	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(int))]
  	public int isWin
  	{
  	get { return _isWin; }
  	set { _isWin = value; }
  	}
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"SCPvpEndBattle")]
  public partial class SCPvpEndBattle : global::ProtoBuf.IExtensible
  {
  	/// <summary>
  	/// Layout identical to CSPvpEndBattle: a playerUid long at tag 1 and an isWin int at tag 2.
  	/// </summary>
  	public SCPvpEndBattle() {}
  	
  	private long _playerUid;
  	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(long))]
  	public long playerUid
  	{
  	get { return _playerUid; }
  	set { _playerUid = value; }
  	}
  	private int _isWin;
  	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(int))]
  	public int isWin
  	{
  	get { return _isWin; }
  	set { _isWin = value; }
  	}
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"CSOneKeyEquipEquip")]
  public partial class CSOneKeyEquipEquip : global::ProtoBuf.IExtensible
  {
  	public CSOneKeyEquipEquip() {}
  	
  	/// <summary>
  	/// The only field is this list. If it is empty, the serialized message is zero bytes long.
  	/// </summary>
  	private readonly global::System.Collections.Generic.List<OneKeyEquipEquip> _oneKeyEquipEquips = new global::System.Collections.Generic.List<OneKeyEquipEquip>();
  	[global::ProtoBuf.ProtoMember(1, Name=@"oneKeyEquipEquips", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<OneKeyEquipEquip> oneKeyEquipEquips
  	{
  	get { return _oneKeyEquipEquips; }
  	}
  	
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"SCChatGet")]
  public partial class SCChatGet : global::ProtoBuf.IExtensible
  {
  	public SCChatGet() {}
  	
  	/// <summary>
  	/// Decoded chat entries are appended in the order they appear in the stream. protobuf-net keeps
  	/// that order in the list.
  	/// </summary>
  	private readonly global::System.Collections.Generic.List<ChatListItem> _chatList = new global::System.Collections.Generic.List<ChatListItem>();
  	[global::ProtoBuf.ProtoMember(1, Name=@"chatList", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	public global::System.Collections.Generic.List<ChatListItem> chatList
  	{
  	get { return _chatList; }
  	}
  	
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"CSMenpaiBossGet")]
  public partial class CSMenpaiBossGet : global::ProtoBuf.IExtensible
  {
  	/// <summary>
  	/// No fields, so it encodes to nothing beyond any extension data.
  	/// </summary>
  	public CSMenpaiBossGet() {}
  	
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"CSMenpaiBossRankStartBattle")]
  public partial class CSMenpaiBossRankStartBattle : global::ProtoBuf.IExtensible
  {
  	public CSMenpaiBossRankStartBattle() {}
  	
  	/// <summary>
  	/// Tags 1 and 2 match CSPvpStartBattle. Bytes from that message decode here with damage left at
  	/// 0, and bytes from this one decode there with tag 3 kept in the extension object.
  	/// </summary>
  	private long _playerUid;
  	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(long))]
  	public long playerUid
  	{
  	get { return _playerUid; }
  	set { _playerUid = value; }
  	}
  	private int _isWin;
  	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(int))]
  	public int isWin
  	{
  	get { return _isWin; }
  	set { _isWin = value; }
  	}
  	/// <summary>
  	/// damage is a TwosComplement int. A value of 0 is omitted, and a negative value is encoded as
  	/// a ten-byte varint.
  	/// </summary>
  	private int _damage;
  	[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  	[global::System.ComponentModel.DefaultValue(default(int))]
  	public int damage
  	{
  	get { return _damage; }
  	set { _damage = value; }
  	}
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"SCMenpaiBossGet")]
  public partial class SCMenpaiBossGet : global::ProtoBuf.IExtensible
  {
  	public SCMenpaiBossGet() {}
  	
  	/// <summary>
  	/// The member name is kept exactly as written in the contract. Renaming the C# property would
  	/// leave tag 1 and the binary wire format unchanged, but any schema that uses the Name
  	/// attribute would then differ.
  	/// </summary>
  	private PBInstMenpaiBossRecord _currentBossRrward;
  	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"currentBossRrward", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	[global::System.ComponentModel.DefaultValue(null)]
  	public PBInstMenpaiBossRecord currentBossRrward
  	{
  	get { return _currentBossRrward; }
  	set { _currentBossRrward = value; }
  	}
  	/// <summary>
  	/// Second nested message, null when tag 2 is missing, independent of currentBossRrward.
  	/// </summary>
  	private PBInstMenpaiBossDateRank _selfData;
  	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"selfData", DataFormat = global::ProtoBuf.DataFormat.Default)]
  	[global::System.ComponentModel.DefaultValue(null)]
  	public PBInstMenpaiBossDateRank selfData
  	{
  	get { return _selfData; }
  	set { _selfData = value; }
  	}
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"CSMenpaiBossRankGet")]
  public partial class CSMenpaiBossRankGet : global::ProtoBuf.IExtensible
  {
  	/// <summary>
  	/// Another field-less contract. Its empty payload is told apart from CSMenpaiBossGet only by
  	/// the type the receiver decodes into.
  	/// </summary>
  	public CSMenpaiBossRankGet() {}
  	
  	private global::ProtoBuf.IExtension extensionObject;
  	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#endregion Designer generated code
