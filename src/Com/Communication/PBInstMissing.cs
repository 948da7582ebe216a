// The protobuf messages that src names but did not hold, in the protogen style of PBInstHero/ConstructProto.
namespace Com.Communication
{

	/// <summary>
	/// An equipment record: equipId names the equip table row; heroUid/equipPos/magic say where it is worn (0 = in the bag).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBInstEquip")]
	public class PBInstEquip : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net needs a parameterless constructor: it creates the object this way and then
		/// sets each field it finds in the stream. A field missing from the message keeps the
		/// initializer below, which is 0 for numbers and string.Empty for strings.
		/// </summary>
		public PBInstEquip() {}
		
		/// <summary>
		/// Each backing field starts at the same value as the DefaultValue attribute on its
		/// property. protobuf-net treats a value equal to that default as nothing to write, so an
		/// id of 0 is left off the wire and reads back as 0.
		/// </summary>
		private long _id = default(long);
		/// <summary>
		/// The tag number, not the name, is what the peer matches on, so renumbering a member
		/// breaks decoding of data already sent. TwosComplement writes a plain varint: small
		/// positive values take few bytes and negative ones take ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// version defaults to string.Empty, not null. A record that arrives without it can still
		/// be read with string methods without a null check.
		/// </summary>
		private string _version = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string version
		{
			get { return _version; }
			set { _version = value; }
		}
		private long _playerUid = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long playerUid
		{
			get { return _playerUid; }
			set { _playerUid = value; }
		}
		/// <summary>
		/// Program.ServerHolds counts only equips whose equipId starts with "equipID". A record
		/// sent without this field reads as the empty string, never matches, and is not counted.
		/// </summary>
		private string _equipId = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"equipId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string equipId
		{
			get { return _equipId; }
			set { _equipId = value; }
		}
		private long _heroUid = default(long);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"heroUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long heroUid
		{
			get { return _heroUid; }
			set { _heroUid = value; }
		}
		private int _equipPos = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"equipPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int equipPos
		{
			get { return _equipPos; }
			set { _equipPos = value; }
		}
		private int _magic = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"magic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int magic
		{
			get { return _magic; }
			set { _magic = value; }
		}
		private int _level = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _starLev = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"starLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int starLev
		{
			get { return _starLev; }
			set { _starLev = value; }
		}
		/// <summary>
		/// baoshiGoods travels as one opaque string on tag 10. This class does not split or check
		/// its content.
		/// </summary>
		private string _baoshiGoods = string.Empty;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"baoshiGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string baoshiGoods
		{
			get { return _baoshiGoods; }
			set { _baoshiGoods = value; }
		}
		
		#region IExtensible
		/// <summary>
		/// protobuf-net stores fields whose tags this class does not declare in extensionObject.
		/// Re-serializing the object writes them back, so unknown fields from the peer pass through
		/// instead of being dropped.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// protobuf-net reaches the store through this explicit IExtensible implementation.
		/// Extensible.GetExtensionObject fills the ref field lazily, so nothing is allocated while
		/// createIfMissing is false and no unknown field has arrived.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		#endregion
	}
	
	/// <summary>
	/// A stack of one good: goodId names the good table row, goodNum how many.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBInstGood")]
	public class PBInstGood : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tags 1 to 3 (id, version, playerUid) have the same numbers, names and formats as in
		/// PBInstEquip.
		/// </summary>
		public PBInstGood() {}
		
		private long _id = default(long);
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
		private long _playerUid = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long playerUid
		{
			get { return _playerUid; }
			set { _playerUid = value; }
		}
		private string _goodId = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"goodId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string goodId
		{
			get { return _goodId; }
			set { _goodId = value; }
		}
		/// <summary>
		/// goodNum is a 32-bit int per stack. Program.ServerHolds casts each stack to long before
		/// summing, so a total over many large stacks does not wrap. For example, two stacks of
		/// 2,000,000,000 sum to 4,000,000,000 instead of overflowing.
		/// </summary>
		private int _goodNum = default(int);
		/// <summary>
		/// Tag 5 is a varint like the other numeric fields. A stack count of 0 equals the default
		/// and so is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"goodNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int goodNum
		{
			get { return _goodNum; }
			set { _goodNum = value; }
		}
		
		#region IExtensible
		/// <summary>
		/// This is the same unknown-field store as in PBInstEquip, kept per message instance.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		#endregion
	}
	
	/// <summary>
	/// A mail: reward holds drops "class,prop,obj,num" joined by '#'; state 0 new, 1 read, 2 reward taken.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBInstMail")]
	public class PBInstMail : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This is the constructor protobuf-net calls before filling the mail's fields from the
		/// stream.
		/// </summary>
		public PBInstMail() {}
		
		private long _id = default(long);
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
		private long _playerUid = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long playerUid
		{
			get { return _playerUid; }
			set { _playerUid = value; }
		}
		private string _title = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}
		private string _detail = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"detail", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string detail
		{
			get { return _detail; }
			set { _detail = value; }
		}
		/// <summary>
		/// reward is kept as one string on the wire. Nothing here splits it. A mail sent without
		/// rewards reads back as the empty string.
		/// </summary>
		private string _reward = string.Empty;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reward
		{
			get { return _reward; }
			set { _reward = value; }
		}
		/// <summary>
		/// A mail whose state field is absent decodes as 0, the first state in the summary. Since 0
		/// is the default, a mail in that state is also written without the field.
		/// </summary>
		private int _state = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		
		#region IExtensible
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		#endregion
	}
	
	/// <summary>
	/// A skill of one hero (heroUid) or one equip (equipUid); skillId names the skill table row.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBInstSkill")]
	public class PBInstSkill : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// PBInstSkill repeats the id/version/playerUid header on tags 1 to 3, like the other
		/// records in this file.
		/// </summary>
		public PBInstSkill() {}
		
		private long _id = default(long);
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
		private long _playerUid = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long playerUid
		{
			get { return _playerUid; }
			set { _playerUid = value; }
		}
		private string _skillId = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string skillId
		{
			get { return _skillId; }
			set { _skillId = value; }
		}
		/// <summary>
		/// level is an int varint. A level of 0 is not written and reads back as 0.
		/// </summary>
		private int _level = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private long _heroUid = default(long);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"heroUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long heroUid
		{
			get { return _heroUid; }
			set { _heroUid = value; }
		}
		/// <summary>
		/// A skill record carries both heroUid and equipUid. The owner field that is not used stays
		/// 0, equals its default, and so adds no bytes to the message.
		/// </summary>
		private long _equipUid = default(long);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"equipUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long equipUid
		{
			get { return _equipUid; }
			set { _equipUid = value; }
		}
		/// <summary>
		/// customOrder is tag 8 and defaults to 0. This class does not use it for sorting.
		/// </summary>
		private int _customOrder = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"customOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int customOrder
		{
			get { return _customOrder; }
			set { _customOrder = value; }
		}
		
		#region IExtensible
		/// <summary>
		/// This store works as in the other records, so it also keeps any tags this class does not
		/// declare.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		#endregion
	}
	
	/// <summary>
	/// A girl: girlId names the hero table row (hero_class 1).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBInstGirl")]
	public class PBInstGirl : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This is the constructor protobuf-net calls before filling the girl record.
		/// </summary>
		public PBInstGirl() {}
		
		private long _id = default(long);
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
		private long _playerUid = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long playerUid
		{
			get { return _playerUid; }
			set { _playerUid = value; }
		}
		/// <summary>
		/// girlId is tag 4, a length-prefixed string. An absent girlId reads as the empty string,
		/// which names no table row.
		/// </summary>
		private string _girlId = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"girlId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string girlId
		{
			get { return _girlId; }
			set { _girlId = value; }
		}
		
		#region IExtensible
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		#endregion
	}
	
	/// <summary>
	/// Request to buy one more sect boss battle (reply SCBuyMenpaiBossCount).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBuyMenpaiBossCount")]
	public class CSBuyMenpaiBossCount : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The class declares no members, so it serializes to an empty body. Whatever the request
		/// means must come from the message id it is sent under.
		/// </summary>
		public CSBuyMenpaiBossCount() {}
		
		
		#region IExtensible
		/// <summary>
		/// With no declared fields, every tag in a received body of this type ends up here.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		#endregion
	}
	
	/// <summary>
	/// One entry of CSOneKeyEquipEquip.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OneKeyEquipEquip")]
	public class OneKeyEquipEquip : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This entry declares no fields and encodes to zero bytes. Any fields the peer sends for
		/// it are kept only in the extension object below.
		/// </summary>
		public OneKeyEquipEquip() {}
		
		
		#region IExtensible
		/// <summary>
		/// This store is the only place an entry's received content is held after decoding.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		#endregion
	}
	
}
