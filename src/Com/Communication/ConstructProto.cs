/*
 * Defines protobuf-net message contracts: plain classes whose properties carry ProtoMember tags,
 * so the ProtoBuf serializer can turn each instance into protocol-buffer bytes and back. No member
 * runs any logic. The serializer reads values through getters, fills single-valued fields through
 * setters, and fills repeated fields by adding to the lists the getters return. Every class
 * implements IExtensible, so fields with tags a contract does not declare are kept in a
 * per-instance extension object and written out again when the instance is reserialized. Wire
 * compatibility depends only on tag numbers, element types and data formats, never on the C# or
 * contract names.
 */
using System.Collections.Generic;
using System.ComponentModel;
using global::ProtoBuf;
using System;

namespace Com.Communication
{

    #region ConstructProto
	
	
	
	/// <summary>
	/// The Name passed to ProtoContract is the message name protobuf-net uses when it describes the
	/// schema; the bytes themselves carry only tag numbers. Tags 1 to 4, 8 to 11 and 25 to 27 match
	/// SCSyncInstData in name and type. Tags 5 to 7 hold strings or AddGoodData here but full PB
	/// messages there, and tags 12 to 24 hold different fields, so one class cannot be used to read
	/// the other's bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSSyncInstData")]
	public class CSSyncInstData : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net creates the instance with this parameterless constructor before filling it.
		/// Every list field is allocated by its initializer, so a new or freshly read message has
		/// empty lists, never null ones.
		/// </summary>
		public CSSyncInstData() {}
		
		/// <summary>
		/// Stays null unless code assigns it or the received bytes contain tag 1. Because the
		/// default is null and IsRequired is false, a null value writes nothing, so readers must
		/// null-check it.
		/// </summary>
		private Com.Communication.PBInstPlayer _updateInstPlayer = null;
		/// <summary>
		/// DataFormat.Default writes the nested message length-prefixed. If tag 1 appears more than
		/// once in the input, protobuf-net merges the later copy into the existing object instead
		/// of replacing it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"updateInstPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Com.Communication.PBInstPlayer updateInstPlayer
		{
			get { return _updateInstPlayer; }
			set { _updateInstPlayer = value; }
		}
		/// <summary>
		/// Repeated fields are readonly and have no setter, so protobuf-net deserializes by calling
		/// Add on the list the getter returns. Merging a payload into an instance that already
		/// holds items therefore appends rather than replaces, and a reused instance must have its
		/// lists cleared first. An empty list writes no bytes and reads back as empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstHero> _updateInstHeros = new global::System.Collections.Generic.List<Com.Communication.PBInstHero>();
		[global::ProtoBuf.ProtoMember(2, Name=@"updateInstHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstHero> updateInstHeros
		{
			get { return _updateInstHeros; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstEquip> _updateInstEquips = new global::System.Collections.Generic.List<Com.Communication.PBInstEquip>();
		[global::ProtoBuf.ProtoMember(3, Name=@"updateInstEquips", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstEquip> updateInstEquips
		{
			get { return _updateInstEquips; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstGood> _updateInstGoods = new global::System.Collections.Generic.List<Com.Communication.PBInstGood>();
		[global::ProtoBuf.ProtoMember(4, Name=@"updateInstGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstGood> updateInstGoods
		{
			get { return _updateInstGoods; }
		}
		  
		/// <summary>
		/// Holds plain strings, whereas tag 5 in SCSyncInstData holds whole PBInstHero messages.
		/// Both use the length-delimited wire type, so the wire-type check alone does not keep a
		/// read under the wrong contract from misinterpreting these bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _addHeros = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(5, Name=@"addHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> addHeros
		{
			get { return _addHeros; }
		}
		  
		private readonly global::System.Collections.Generic.List<string> _addEquips = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(6, Name=@"addEquips", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> addEquips
		{
			get { return _addEquips; }
		}
		  
		/// <summary>
		/// Each AddGoodData element is written as its own length-delimited entry under tag 7. Item
		/// order is kept on the wire and on reading.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Com.Communication.AddGoodData> _addGoods = new global::System.Collections.Generic.List<Com.Communication.AddGoodData>();
		[global::ProtoBuf.ProtoMember(7, Name=@"addGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.AddGoodData> addGoods
		{
			get { return _addGoods; }
		}
		  
		/// <summary>
		/// TwosComplement writes each long as a plain varint, not ZigZag. A non-negative id takes 1
		/// to 10 bytes by size (300 takes 2), while any negative value takes the full 10. The list
		/// is not packed, so every element repeats its one-byte key: three ids cost three key bytes
		/// plus their varints.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _deleteHeros = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(8, Name=@"deleteHeros", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> deleteHeros
		{
			get { return _deleteHeros; }
		}
		  
		private readonly global::System.Collections.Generic.List<long> _deleteEquips = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(9, Name=@"deleteEquips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> deleteEquips
		{
			get { return _deleteEquips; }
		}
		  
		private readonly global::System.Collections.Generic.List<long> _deleteGoods = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(10, Name=@"deleteGoods", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> deleteGoods
		{
			get { return _deleteGoods; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstSkill> _updateInstSkills = new global::System.Collections.Generic.List<Com.Communication.PBInstSkill>();
		[global::ProtoBuf.ProtoMember(11, Name=@"updateInstSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstSkill> updateInstSkills
		{
			get { return _updateInstSkills; }
		}
		  
		/// <summary>
		/// From here through updateInstPlayerShops, each field sits one tag lower than its
		/// same-named counterpart in SCSyncInstData. For example, updateInstTasks is 12 here and 13
		/// there, because SCSyncInstData inserts addInstSkills at 12.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstTask> _updateInstTasks = new global::System.Collections.Generic.List<Com.Communication.PBInstTask>();
		[global::ProtoBuf.ProtoMember(12, Name=@"updateInstTasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstTask> updateInstTasks
		{
			get { return _updateInstTasks; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstPlayerProp> _updateInstPlayerProps = new global::System.Collections.Generic.List<Com.Communication.PBInstPlayerProp>();
		[global::ProtoBuf.ProtoMember(13, Name=@"updateInstPlayerProps", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstPlayerProp> updateInstPlayerProps
		{
			get { return _updateInstPlayerProps; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstMail> _updateInstMails = new global::System.Collections.Generic.List<Com.Communication.PBInstMail>();
		[global::ProtoBuf.ProtoMember(14, Name=@"updateInstMails", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstMail> updateInstMails
		{
			get { return _updateInstMails; }
		}
		  
		/// <summary>
		/// Same unpacked varint encoding as the other id lists. Tag 15 still fits a one-byte key,
		/// but tags 16 and above need two-byte keys.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _deleteMails = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(15, Name=@"deleteMails", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> deleteMails
		{
			get { return _deleteMails; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstCopy> _updateInstCopys = new global::System.Collections.Generic.List<Com.Communication.PBInstCopy>();
		[global::ProtoBuf.ProtoMember(16, Name=@"updateInstCopys", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstCopy> updateInstCopys
		{
			get { return _updateInstCopys; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstGirl> _updateInstGirls = new global::System.Collections.Generic.List<Com.Communication.PBInstGirl>();
		[global::ProtoBuf.ProtoMember(17, Name=@"updateInstGirls", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstGirl> updateInstGirls
		{
			get { return _updateInstGirls; }
		}
		  
		/// <summary>
		/// Strings again, like addHeros. The SCSyncInstData field at the matching position,
		/// addInstGirls, carries PBInstGirl messages under tag 19.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _addGirls = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(18, Name=@"addGirls", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> addGirls
		{
			get { return _addGirls; }
		}
		  
		private readonly global::System.Collections.Generic.List<long> _deleteGirls = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(19, Name=@"deleteGirls", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> deleteGirls
		{
			get { return _deleteGirls; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstChapter> _updateInstChapters = new global::System.Collections.Generic.List<Com.Communication.PBInstChapter>();
		[global::ProtoBuf.ProtoMember(20, Name=@"updateInstChapters", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstChapter> updateInstChapters
		{
			get { return _updateInstChapters; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstPlayerShop> _updateInstPlayerShops = new global::System.Collections.Generic.List<Com.Communication.PBInstPlayerShop>();
		[global::ProtoBuf.ProtoMember(21, Name=@"updateInstPlayerShops", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstPlayerShop> updateInstPlayerShops
		{
			get { return _updateInstPlayerShops; }
		}
		  
		/// <summary>
		/// Starts as string.Empty, not null. Because that matches DefaultValue(""), an empty value
		/// writes nothing and an absent tag 22 reads back as empty, so absent and empty cannot be
		/// told apart. A null assigned by code also writes nothing.
		/// </summary>
		private string _dictVersion = string.Empty;
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"dictVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string dictVersion
		{
			get { return _dictVersion; }
			set { _dictVersion = value; }
		}
		/// <summary>
		/// A csType of 0 equals the default and is never written. Tag 23 is above 15, so its key
		/// takes two bytes: a value of 5 costs those two bytes plus one data byte, while -1 costs
		/// two plus ten.
		/// </summary>
		private int _csType = default(int);
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"csType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int csType
		{
			get { return _csType; }
			set { _csType = value; }
		}
		/// <summary>
		/// Tag 24 holds AddEquipData messages here. In SCSyncInstData the same tag is spaceDebug, a
		/// list of varint longs, so the wire types at this tag differ between the two contracts.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Com.Communication.AddEquipData> _addEquipDatas = new global::System.Collections.Generic.List<Com.Communication.AddEquipData>();
		[global::ProtoBuf.ProtoMember(24, Name=@"addEquipDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.AddEquipData> addEquipDatas
		{
			get { return _addEquipDatas; }
		}
		  
		/// <summary>
		/// Tags 25 to 27 use the same names, element types and formats in both sync classes. These
		/// three fields are the only ones from tag 12 upward that read the same under either
		/// contract.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstOnHookHero> _addInstOnHookHeros = new global::System.Collections.Generic.List<Com.Communication.PBInstOnHookHero>();
		[global::ProtoBuf.ProtoMember(25, Name=@"addInstOnHookHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstOnHookHero> addInstOnHookHeros
		{
			get { return _addInstOnHookHeros; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstOnHookHero> _updateInstOnHookHeros = new global::System.Collections.Generic.List<Com.Communication.PBInstOnHookHero>();
		[global::ProtoBuf.ProtoMember(26, Name=@"updateInstOnHookHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstOnHookHero> updateInstOnHookHeros
		{
			get { return _updateInstOnHookHeros; }
		}
		  
		/// <summary>
		/// Each id needs a two-byte key because tag 27 exceeds 15, and the list is unpacked, so a
		/// list of n ids spends 2n bytes on keys alone.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _deleteInstOnHookHeros = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(27, Name=@"deleteInstOnHookHeros", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> deleteInstOnHookHeros
		{
			get { return _deleteInstOnHookHeros; }
		}
		
		#region IExtensible
		/// <summary>
		/// protobuf-net fills this lazily to hold fields whose tags the contract does not declare.
		/// It stays null until such a field is read or an extension is requested with
		/// createIfMissing set.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This is an explicit interface implementation, reachable only through an IExtensible
		/// reference. Extensible.GetExtensionObject allocates into the field by ref when
		/// createIfMissing is true; otherwise it returns whatever is stored, which may be null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		#endregion
	}
	
	/// <summary>
	/// Apart from updateInstPlayer, every field here is a repeated list; there are no string or int
	/// scalars like dictVersion or csType. Compared with CSSyncInstData, the add lists carry full
	/// PB messages, and skills get both an add list and a delete list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCSyncInstData")]
	public class SCSyncInstData : global::ProtoBuf.IExtensible
	{
		public SCSyncInstData() {}
		
		/// <summary>
		/// An absent tag 1 leaves this null after reading, so consumers must check it before
		/// dereferencing.
		/// </summary>
		private Com.Communication.PBInstPlayer _updateInstPlayer = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"updateInstPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Com.Communication.PBInstPlayer updateInstPlayer
		{
			get { return _updateInstPlayer; }
			set { _updateInstPlayer = value; }
		}
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstHero> _updateInstHeros = new global::System.Collections.Generic.List<Com.Communication.PBInstHero>();
		[global::ProtoBuf.ProtoMember(2, Name=@"updateInstHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstHero> updateInstHeros
		{
			get { return _updateInstHeros; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstEquip> _updateInstEquips = new global::System.Collections.Generic.List<Com.Communication.PBInstEquip>();
		[global::ProtoBuf.ProtoMember(3, Name=@"updateInstEquips", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstEquip> updateInstEquips
		{
			get { return _updateInstEquips; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstGood> _updateInstGoods = new global::System.Collections.Generic.List<Com.Communication.PBInstGood>();
		[global::ProtoBuf.ProtoMember(4, Name=@"updateInstGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstGood> updateInstGoods
		{
			get { return _updateInstGoods; }
		}
		  
		/// <summary>
		/// Tag 5 carries whole PBInstHero messages here, while CSSyncInstData puts plain strings
		/// under the same tag.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstHero> _addInstHeros = new global::System.Collections.Generic.List<Com.Communication.PBInstHero>();
		[global::ProtoBuf.ProtoMember(5, Name=@"addInstHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstHero> addInstHeros
		{
			get { return _addInstHeros; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstEquip> _addInstEquips = new global::System.Collections.Generic.List<Com.Communication.PBInstEquip>();
		[global::ProtoBuf.ProtoMember(6, Name=@"addInstEquips", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstEquip> addInstEquips
		{
			get { return _addInstEquips; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstGood> _addInstGoods = new global::System.Collections.Generic.List<Com.Communication.PBInstGood>();
		[global::ProtoBuf.ProtoMember(7, Name=@"addInstGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstGood> addInstGoods
		{
			get { return _addInstGoods; }
		}
		  
		private readonly global::System.Collections.Generic.List<long> _deleteHeros = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(8, Name=@"deleteHeros", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> deleteHeros
		{
			get { return _deleteHeros; }
		}
		  
		private readonly global::System.Collections.Generic.List<long> _deleteEquips = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(9, Name=@"deleteEquips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> deleteEquips
		{
			get { return _deleteEquips; }
		}
		  
		private readonly global::System.Collections.Generic.List<long> _deleteGoods = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(10, Name=@"deleteGoods", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> deleteGoods
		{
			get { return _deleteGoods; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstSkill> _updateInstSkills = new global::System.Collections.Generic.List<Com.Communication.PBInstSkill>();
		[global::ProtoBuf.ProtoMember(11, Name=@"updateInstSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstSkill> updateInstSkills
		{
			get { return _updateInstSkills; }
		}
		  
		/// <summary>
		/// Inserting addInstSkills at tag 12 pushes every later field up to deleteGirls and the two
		/// lists after it one tag above its CSSyncInstData counterpart.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstSkill> _addInstSkills = new global::System.Collections.Generic.List<Com.Communication.PBInstSkill>();
		[global::ProtoBuf.ProtoMember(12, Name=@"addInstSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstSkill> addInstSkills
		{
			get { return _addInstSkills; }
		}
		  
		/// <summary>
		/// Tag 13 here; the same-named list in CSSyncInstData is tag 12.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstTask> _updateInstTasks = new global::System.Collections.Generic.List<Com.Communication.PBInstTask>();
		[global::ProtoBuf.ProtoMember(13, Name=@"updateInstTasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstTask> updateInstTasks
		{
			get { return _updateInstTasks; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstPlayerProp> _updateInstPlayerProps = new global::System.Collections.Generic.List<Com.Communication.PBInstPlayerProp>();
		[global::ProtoBuf.ProtoMember(14, Name=@"updateInstPlayerProps", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstPlayerProp> updateInstPlayerProps
		{
			get { return _updateInstPlayerProps; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstMail> _updateInstMails = new global::System.Collections.Generic.List<Com.Communication.PBInstMail>();
		[global::ProtoBuf.ProtoMember(15, Name=@"updateInstMails", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstMail> updateInstMails
		{
			get { return _updateInstMails; }
		}
		  
		private readonly global::System.Collections.Generic.List<long> _deleteMails = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(16, Name=@"deleteMails", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> deleteMails
		{
			get { return _deleteMails; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstCopy> _updateInstCopys = new global::System.Collections.Generic.List<Com.Communication.PBInstCopy>();
		[global::ProtoBuf.ProtoMember(17, Name=@"updateInstCopys", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstCopy> updateInstCopys
		{
			get { return _updateInstCopys; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstGirl> _updateInstGirls = new global::System.Collections.Generic.List<Com.Communication.PBInstGirl>();
		[global::ProtoBuf.ProtoMember(18, Name=@"updateInstGirls", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstGirl> updateInstGirls
		{
			get { return _updateInstGirls; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstGirl> _addInstGirls = new global::System.Collections.Generic.List<Com.Communication.PBInstGirl>();
		[global::ProtoBuf.ProtoMember(19, Name=@"addInstGirls", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstGirl> addInstGirls
		{
			get { return _addInstGirls; }
		}
		  
		private readonly global::System.Collections.Generic.List<long> _deleteGirls = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(20, Name=@"deleteGirls", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> deleteGirls
		{
			get { return _deleteGirls; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstChapter> _updateInstChapters = new global::System.Collections.Generic.List<Com.Communication.PBInstChapter>();
		[global::ProtoBuf.ProtoMember(21, Name=@"updateInstChapters", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstChapter> updateInstChapters
		{
			get { return _updateInstChapters; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstPlayerShop> _updateInstPlayerShops = new global::System.Collections.Generic.List<Com.Communication.PBInstPlayerShop>();
		[global::ProtoBuf.ProtoMember(22, Name=@"updateInstPlayerShops", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstPlayerShop> updateInstPlayerShops
		{
			get { return _updateInstPlayerShops; }
		}
		  
		/// <summary>
		/// Tag 23 is csType, a single int, in CSSyncInstData. Both are varints, so CSSyncInstData
		/// bytes read with this contract would put the csType value into this list as one element
		/// rather than fail.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _deleteSkills = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(23, Name=@"deleteSkills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> deleteSkills
		{
			get { return _deleteSkills; }
		}
		  
		/// <summary>
		/// Unpacked varint longs under tag 24. Negative entries cost ten bytes each because
		/// TwosComplement does no ZigZag mapping.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _spaceDebug = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(24, Name=@"spaceDebug", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> spaceDebug
		{
			get { return _spaceDebug; }
		}
		  
		/// <summary>
		/// Matches tag 25 in CSSyncInstData exactly, and tags 26 and 27 below match as well.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstOnHookHero> _addInstOnHookHeros = new global::System.Collections.Generic.List<Com.Communication.PBInstOnHookHero>();
		[global::ProtoBuf.ProtoMember(25, Name=@"addInstOnHookHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstOnHookHero> addInstOnHookHeros
		{
			get { return _addInstOnHookHeros; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstOnHookHero> _updateInstOnHookHeros = new global::System.Collections.Generic.List<Com.Communication.PBInstOnHookHero>();
		[global::ProtoBuf.ProtoMember(26, Name=@"updateInstOnHookHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstOnHookHero> updateInstOnHookHeros
		{
			get { return _updateInstOnHookHeros; }
		}
		  
		private readonly global::System.Collections.Generic.List<long> _deleteInstOnHookHeros = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(27, Name=@"deleteInstOnHookHeros", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> deleteInstOnHookHeros
		{
			get { return _deleteInstOnHookHeros; }
		}
		
		#region IExtensible
		/// <summary>
		/// Each instance has its own storage for unknown fields; two instances never share it.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		#endregion
	}
	
	/// <summary>
	/// Declares no fields, so an instance serializes to zero bytes unless it carries retained
	/// unknown fields. Reading zero bytes yields a default instance.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLastInteration")]
	public class CSLastInteration : global::ProtoBuf.IExtensible
	{
		public CSLastInteration() {}
		
		#region IExtensible
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		#endregion
	}
	
	/// <summary>
	/// Only two single-valued fields, both below tag 16, so each key fits in one byte.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCLastInteration")]
	public class SCLastInteration : global::ProtoBuf.IExtensible
	{
		public SCLastInteration() {}
		
		/// <summary>
		/// Null when tag 1 is absent, so it must be null-checked after reading.
		/// </summary>
		private Com.Communication.PBInstPlayer _updateInstPlayer = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"updateInstPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Com.Communication.PBInstPlayer updateInstPlayer
		{
			get { return _updateInstPlayer; }
			set { _updateInstPlayer = value; }
		}
		/// <summary>
		/// A battleCount of 3 is written as two bytes, key 0x10 (tag 2, varint) then 0x03. A count
		/// of 0 writes nothing and reads back as 0, and a negative count takes ten data bytes.
		/// </summary>
		private int _battleCount = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"battleCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int battleCount
		{
			get { return _battleCount; }
			set { _battleCount = value; }
		}
		
		#region IExtensible
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		#endregion
	}
	
	/// <summary>
	/// No fields, so it encodes as zero bytes apart from any retained unknown fields, just like
	/// CSLastInteration.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSUpdateEveryDayData")]
	public class CSUpdateEveryDayData : global::ProtoBuf.IExtensible
	{
		public CSUpdateEveryDayData() {}
		
		#region IExtensible
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		#endregion
	}
	
	/// <summary>
	/// Five repeated message lists and no scalars. An empty payload yields five empty lists, never
	/// nulls.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCUpdateEveryDayData")]
	public class SCUpdateEveryDayData : global::ProtoBuf.IExtensible
	{
		public SCUpdateEveryDayData() {}
		
		/// <summary>
		/// The element types match lists in SCSyncInstData, but the tags here are 1 to 5. Only the
		/// element contracts are shared, not the field layout.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstTask> _instTasks = new global::System.Collections.Generic.List<Com.Communication.PBInstTask>();
		[global::ProtoBuf.ProtoMember(1, Name=@"instTasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstTask> instTasks
		{
			get { return _instTasks; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstPlayerProp> _instPlayerProps = new global::System.Collections.Generic.List<Com.Communication.PBInstPlayerProp>();
		[global::ProtoBuf.ProtoMember(2, Name=@"instPlayerProps", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstPlayerProp> instPlayerProps
		{
			get { return _instPlayerProps; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstCopy> _instCopys = new global::System.Collections.Generic.List<Com.Communication.PBInstCopy>();
		[global::ProtoBuf.ProtoMember(3, Name=@"instCopys", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstCopy> instCopys
		{
			get { return _instCopys; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstChapter> _instChapters = new global::System.Collections.Generic.List<Com.Communication.PBInstChapter>();
		[global::ProtoBuf.ProtoMember(4, Name=@"instChapters", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstChapter> instChapters
		{
			get { return _instChapters; }
		}
		  
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstPlayerShop> _instPlayerShops = new global::System.Collections.Generic.List<Com.Communication.PBInstPlayerShop>();
		[global::ProtoBuf.ProtoMember(5, Name=@"instPlayerShops", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstPlayerShop> instPlayerShops
		{
			get { return _instPlayerShops; }
		}
		  
		#region IExtensible
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		#endregion
	}
	
	/// <summary>
	/// Another field-less contract. It serializes to zero bytes when it holds no extension data.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSUpdateTickData")]
	public class CSUpdateTickData : global::ProtoBuf.IExtensible
	{
		public CSUpdateTickData() {}
		
		#region IExtensible
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		#endregion
	}
	
	/// <summary>
	/// Two repeated fields, both with one-byte keys. An instance with both lists empty serializes
	/// to zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCUpdateTickData")]
	public class SCUpdateTickData : global::ProtoBuf.IExtensible
	{
		public SCUpdateTickData() {}
		
		private readonly global::System.Collections.Generic.List<Com.Communication.PBInstMail> _instMails = new global::System.Collections.Generic.List<Com.Communication.PBInstMail>();
		[global::ProtoBuf.ProtoMember(1, Name=@"instMails", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.PBInstMail> instMails
		{
			get { return _instMails; }
		}
		  
		/// <summary>
		/// Each string is written as UTF-8 with its own key and length prefix under tag 2. The
		/// default-skipping rule applies only to single-valued fields, so an empty string element
		/// is still written as a key plus a zero length.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _serverPushMessages = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(2, Name=@"serverPushMessages", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> serverPushMessages
		{
			get { return _serverPushMessages; }
		}
		  
		#region IExtensible
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		#endregion
	}
	
	/// <summary>
	/// A single optional string. An instance whose topLevelType is empty encodes as zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetTopLevel")]
	public class CSGetTopLevel : global::ProtoBuf.IExtensible
	{
		public CSGetTopLevel() {}
		
		/// <summary>
		/// An unset or empty value writes nothing. The value "abc" would be written as key 0x0A
		/// (tag 1, length-delimited), length 0x03, then its three bytes.
		/// </summary>
		private string _topLevelType = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"topLevelType", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string topLevelType
		{
			get { return _topLevelType; }
			set { _topLevelType = value; }
		}
		#region IExtensible
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		#endregion
	}
	
	/// <summary>
	/// Combines a repeated message list with two scalars. Each scalar follows the default-skipping
	/// rule, so an empty string or a rank of 0 is never written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetTopLevel")]
	public class SCGetTopLevel : global::ProtoBuf.IExtensible
	{
		public SCGetTopLevel() {}
		
		private readonly global::System.Collections.Generic.List<Com.Communication.CustomInstplayer> _customInstplayers = new global::System.Collections.Generic.List<Com.Communication.CustomInstplayer>();
		[global::ProtoBuf.ProtoMember(1, Name=@"customInstplayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Com.Communication.CustomInstplayer> customInstplayers
		{
			get { return _customInstplayers; }
		}
		  
		/// <summary>
		/// Tag 2 here but tag 1 in CSGetTopLevel. The two classes share this property name but not
		/// its wire position.
		/// </summary>
		private string _topLevelType = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"topLevelType", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string topLevelType
		{
			get { return _topLevelType; }
			set { _topLevelType = value; }
		}
		/// <summary>
		/// A selfRank of 0 cannot be told apart from an absent field. Under TwosComplement a
		/// negative rank costs ten data bytes after its one-byte key.
		/// </summary>
		private int _selfRank = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"selfRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int selfRank
		{
			get { return _selfRank; }
			set { _selfRank = value; }
		}
		#region IExtensible
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		#endregion
	}
	
	/// <summary>
	/// A single optional string under tag 1. The message has no other content.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetPayItemData")]
	public class CSGetPayItemData : global::ProtoBuf.IExtensible
	{
		public CSGetPayItemData() {}
		
		/// <summary>
		/// Readers get string.Empty, never null, when tag 1 is absent, because the field
		/// initializer runs before deserialization and nothing then overwrites it.
		/// </summary>
		private string _rechargeItemId = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rechargeItemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string rechargeItemId
		{
			get { return _rechargeItemId; }
			set { _rechargeItemId = value; }
		}
		#region IExtensible
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		#endregion
	}
	
	
	
	#endregion
	
}
