/*
 * Declares protobuf-net message contracts and PBConvert, which turns byte ranges into typed
 * messages and messages back into bytes. Each contract class is a set of optional fields with
 * fixed wire tags. Every field's initializer equals its DefaultValue, so fields at their default
 * are left off the wire and come back unchanged when read. PBConvert.toObject chooses the contract
 * type to decode from an integer opcode and returns null for any opcode that has no case. toBytes
 * serializes a contract object into a new array. The opcode travels beside the payload and is
 * never inside the bytes that either method handles.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

using ProtoBuf;
using System.ComponentModel;
namespace Com.Communication
{
	 /// <summary>
	 /// Thirteen optional fields use tags 1 to 13 in declaration order. The binary format carries
	 /// only the tag number, so renumbering or reusing a tag breaks exchange with any peer built on
	 /// the old layout. toObject has no opcode case for this type, or for any other PBInst contract
	 /// in this file, so opcode dispatch never produces them.
	 /// </summary>
	 [Serializable, ProtoContract(Name=@"PBInstPvpReport")]
	  public class PBInstPvpReport : IExtensible
	{
		 /// <summary>
		 /// protobuf-net creates instances through this parameterless constructor when
		 /// deserializing. The field initializers run first, so any field missing from the input
		 /// keeps its initial value.
		 /// </summary>
		 public PBInstPvpReport() {}
		
		/// <summary>
		/// The initializer must stay equal to the DefaultValue below. protobuf-net skips a value
		/// equal to DefaultValue on write, so if the two differed, a value left at the initializer
		/// would be omitted and would read back as something else.
		/// </summary>
		private long _id = default(long);
		 /// <summary>
		 /// TwosComplement is a plain varint. Small non-negative ids take one or a few bytes, and
		 /// any negative value is written as a full ten-byte varint.
		 /// </summary>
		 [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long id
		{
			 get { return _id; }
			 set { _id = value; }
		 }
		/// <summary>
		/// The string starts as string.Empty, matching the "" default. An empty version is
		/// therefore not written, and a message without tag 2 reads back as empty rather than null.
		/// </summary>
		private string _version = string.Empty;
		 [ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = DataFormat.Default)]
		 [global::System.ComponentModel.DefaultValueAttribute("")]
		 public string version
		{
			 get { return _version; }
			 set { _version = value; }
		 }
		private long _attackPId = default(long);
		 [ProtoMember(3, IsRequired = false, Name=@"attackPId", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long attackPId
		{
			 get { return _attackPId; }
			 set { _attackPId = value; }
		 }
		private long _attackedPId = default(long);
		 [ProtoMember(4, IsRequired = false, Name=@"attackedPId", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long attackedPId
		{
			 get { return _attackedPId; }
			 set { _attackedPId = value; }
		 }
		private long _attackTime = default(long);
		 [ProtoMember(5, IsRequired = false, Name=@"attackTime", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long attackTime
		{
			 get { return _attackTime; }
			 set { _attackTime = value; }
		 }
		/// <summary>
		/// All four rank fields are int varints. A rank of 0 equals the default and is not written,
		/// so a receiver cannot tell a 0 rank from one that was never set.
		/// </summary>
		private int _attackBeforeRank = default(int);
		 [ProtoMember(6, IsRequired = false, Name=@"attackBeforeRank", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		 public int attackBeforeRank
		{
			 get { return _attackBeforeRank; }
			 set { _attackBeforeRank = value; }
		 }
		private int _attackAfterRank = default(int);
		 [ProtoMember(7, IsRequired = false, Name=@"attackAfterRank", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		 public int attackAfterRank
		{
			 get { return _attackAfterRank; }
			 set { _attackAfterRank = value; }
		 }
		private int _attackedBeforeRank = default(int);
		 [ProtoMember(8, IsRequired = false, Name=@"attackedBeforeRank", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		 public int attackedBeforeRank
		{
			 get { return _attackedBeforeRank; }
			 set { _attackedBeforeRank = value; }
		 }
		private int _attackedAfterRank = default(int);
		 [ProtoMember(9, IsRequired = false, Name=@"attackedAfterRank", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		 public int attackedAfterRank
		{
			 get { return _attackedAfterRank; }
			 set { _attackedAfterRank = value; }
		 }
		/// <summary>
		/// The value is a long on the wire, so the full 64-bit range round-trips. Negative seeds
		/// cost ten bytes, as with the other TwosComplement fields.
		/// </summary>
		private long _randomSeed = default(long);
		 [ProtoMember(10, IsRequired = false, Name=@"randomSeed", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long randomSeed
		{
			 get { return _randomSeed; }
			 set { _randomSeed = value; }
		 }
		/// <summary>
		/// This field is independent of version at tag 2. Both default to empty, and nothing in the
		/// class links their values.
		/// </summary>
		private string _gameVersion = string.Empty;
		 [ProtoMember(11, IsRequired = false, Name=@"gameVersion", DataFormat = DataFormat.Default)]
		 [global::System.ComponentModel.DefaultValueAttribute("")]
		 public string gameVersion
		{
			 get { return _gameVersion; }
			 set { _gameVersion = value; }
		 }
		private long _attackFightPower = default(long);
		 [ProtoMember(12, IsRequired = false, Name=@"attackFightPower", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long attackFightPower
		{
			 get { return _attackFightPower; }
			 set { _attackFightPower = value; }
		 }
		private long _attackedFightPower = default(long);
		 [ProtoMember(13, IsRequired = false, Name=@"attackedFightPower", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long attackedFightPower
		{
			 get { return _attackedFightPower; }
			 set { _attackedFightPower = value; }
		 }
		 /// <summary>
		 /// The field stays null until protobuf-net needs it. It then holds fields read with tags
		 /// this class does not declare, so that data survives a decode and is written out again on
		 /// the next serialize.
		 /// </summary>
		 private IExtension extensionObject;
		 /// <summary>
		 /// Delegates to Extensible, which creates the extension store lazily only when
		 /// createIfMissing is true. Otherwise it returns the current value, which may be null.
		 /// </summary>
		 IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	 /// <summary>
	 /// Six optional fields use tags 1 to 6. sendRewardMail is an int rather than a bool, so any
	 /// integer round-trips and only 0 is omitted when written.
	 /// </summary>
	 [Serializable, ProtoContract(Name=@"PBInstPvpDateRank")]
	  public class PBInstPvpDateRank : IExtensible
	{
		 public PBInstPvpDateRank() {}
		
		private long _id = default(long);
		 [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long id
		{
			 get { return _id; }
			 set { _id = value; }
		 }
		private string _version = string.Empty;
		 [ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = DataFormat.Default)]
		 [global::System.ComponentModel.DefaultValueAttribute("")]
		 public string version
		{
			 get { return _version; }
			 set { _version = value; }
		 }
		private long _pid = default(long);
		 [ProtoMember(3, IsRequired = false, Name=@"pid", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long pid
		{
			 get { return _pid; }
			 set { _pid = value; }
		 }
		private int _ranknum = default(int);
		 [ProtoMember(4, IsRequired = false, Name=@"ranknum", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		 public int ranknum
		{
			 get { return _ranknum; }
			 set { _ranknum = value; }
		 }
		private int _sendRewardMail = default(int);
		 [ProtoMember(5, IsRequired = false, Name=@"sendRewardMail", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		 public int sendRewardMail
		{
			 get { return _sendRewardMail; }
			 set { _sendRewardMail = value; }
		 }
		/// <summary>
		/// dateDay is a long varint with default 0. A record that never set it is indistinguishable
		/// on the wire from one set to 0.
		/// </summary>
		private long _dateDay = default(long);
		 [ProtoMember(6, IsRequired = false, Name=@"dateDay", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long dateDay
		{
			 get { return _dateDay; }
			 set { _dateDay = value; }
		 }
		 private IExtension extensionObject;
		 IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	 /// <summary>
	 /// Four optional fields. playerUid (tag 3) and friendPlayerUid (tag 4) are told apart only by
	 /// tag, so swapping their tag numbers would swap their values when read by a peer on the old
	 /// layout.
	 /// </summary>
	 [Serializable, ProtoContract(Name=@"PBInstFriend")]
	  public class PBInstFriend : IExtensible
	{
		 public PBInstFriend() {}
		
		private long _id = default(long);
		 [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long id
		{
			 get { return _id; }
			 set { _id = value; }
		 }
		private string _version = string.Empty;
		 [ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = DataFormat.Default)]
		 [global::System.ComponentModel.DefaultValueAttribute("")]
		 public string version
		{
			 get { return _version; }
			 set { _version = value; }
		 }
		private long _playerUid = default(long);
		 [ProtoMember(3, IsRequired = false, Name=@"playerUid", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long playerUid
		{
			 get { return _playerUid; }
			 set { _playerUid = value; }
		 }
		private long _friendPlayerUid = default(long);
		 [ProtoMember(4, IsRequired = false, Name=@"friendPlayerUid", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long friendPlayerUid
		{
			 get { return _friendPlayerUid; }
			 set { _friendPlayerUid = value; }
		 }
		 private IExtension extensionObject;
		 IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	 /// <summary>
	 /// The smallest PBInst contract, with three fields at tags 1 to 3. A message holding only
	 /// defaults serializes to zero bytes.
	 /// </summary>
	 [Serializable, ProtoContract(Name=@"PBInstAccountBlack")]
	  public class PBInstAccountBlack : IExtensible
	{
		 public PBInstAccountBlack() {}
		
		private long _id = default(long);
		 [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long id
		{
			 get { return _id; }
			 set { _id = value; }
		 }
		private string _version = string.Empty;
		 [ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = DataFormat.Default)]
		 [global::System.ComponentModel.DefaultValueAttribute("")]
		 public string version
		{
			 get { return _version; }
			 set { _version = value; }
		 }
		private long _pid = default(long);
		 [ProtoMember(3, IsRequired = false, Name=@"pid", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long pid
		{
			 get { return _pid; }
			 set { _pid = value; }
		 }
		 private IExtension extensionObject;
		 IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	 /// <summary>
	 /// Ten optional fields use tags 1 to 10. date and rankInfos are free strings that this class
	 /// stores without parsing, so any structure inside them is left to the code that reads them.
	 /// </summary>
	 [Serializable, ProtoContract(Name=@"PBInstMenpaiBossRecord")]
	  public class PBInstMenpaiBossRecord : IExtensible
	{
		 public PBInstMenpaiBossRecord() {}
		
		private long _id = default(long);
		 [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long id
		{
			 get { return _id; }
			 set { _id = value; }
		 }
		private string _version = string.Empty;
		 [ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = DataFormat.Default)]
		 [global::System.ComponentModel.DefaultValueAttribute("")]
		 public string version
		{
			 get { return _version; }
			 set { _version = value; }
		 }
		private string _date = string.Empty;
		 [ProtoMember(3, IsRequired = false, Name=@"date", DataFormat = DataFormat.Default)]
		 [global::System.ComponentModel.DefaultValueAttribute("")]
		 public string date
		{
			 get { return _date; }
			 set { _date = value; }
		 }
		private int _bossDictId = default(int);
		 [ProtoMember(4, IsRequired = false, Name=@"bossDictId", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		 public int bossDictId
		{
			 get { return _bossDictId; }
			 set { _bossDictId = value; }
		 }
		/// <summary>
		/// totalHP and remaindHp are long, unlike the int fields here, so values beyond the int
		/// range round-trip without truncation.
		/// </summary>
		private long _totalHP = default(long);
		 [ProtoMember(5, IsRequired = false, Name=@"totalHP", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long totalHP
		{
			 get { return _totalHP; }
			 set { _totalHP = value; }
		 }
		private long _remaindHp = default(long);
		 [ProtoMember(6, IsRequired = false, Name=@"remaindHp", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long remaindHp
		{
			 get { return _remaindHp; }
			 set { _remaindHp = value; }
		 }
		/// <summary>
		/// openKey and shangXia are int varints with default 0, so a 0 value is omitted on write
		/// and reads back as 0.
		/// </summary>
		private int _openKey = default(int);
		 [ProtoMember(7, IsRequired = false, Name=@"openKey", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		 public int openKey
		{
			 get { return _openKey; }
			 set { _openKey = value; }
		 }
		private int _shangXia = default(int);
		 [ProtoMember(8, IsRequired = false, Name=@"shangXia", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		 public int shangXia
		{
			 get { return _shangXia; }
			 set { _shangXia = value; }
		 }
		private long _leatestPid = default(long);
		 [ProtoMember(9, IsRequired = false, Name=@"leatestPid", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long leatestPid
		{
			 get { return _leatestPid; }
			 set { _leatestPid = value; }
		 }
		private string _rankInfos = string.Empty;
		 [ProtoMember(10, IsRequired = false, Name=@"rankInfos", DataFormat = DataFormat.Default)]
		 [global::System.ComponentModel.DefaultValueAttribute("")]
		 public string rankInfos
		{
			 get { return _rankInfos; }
			 set { _rankInfos = value; }
		 }
		 private IExtension extensionObject;
		 IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	 /// <summary>
	 /// Thirteen optional fields use tags 1 to 13. lastAttackTimeStr (tag 7, string) and
	 /// lastAttackTime (tag 8, long) are separate fields, and nothing in this class keeps them
	 /// consistent with each other.
	 /// </summary>
	 [Serializable, ProtoContract(Name=@"PBInstMenpaiBossDateRank")]
	  public class PBInstMenpaiBossDateRank : IExtensible
	{
		 public PBInstMenpaiBossDateRank() {}
		
		private long _id = default(long);
		 [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long id
		{
			 get { return _id; }
			 set { _id = value; }
		 }
		private string _version = string.Empty;
		 [ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = DataFormat.Default)]
		 [global::System.ComponentModel.DefaultValueAttribute("")]
		 public string version
		{
			 get { return _version; }
			 set { _version = value; }
		 }
		private long _pid = default(long);
		 [ProtoMember(3, IsRequired = false, Name=@"pid", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long pid
		{
			 get { return _pid; }
			 set { _pid = value; }
		 }
		private int _ranknum = default(int);
		 [ProtoMember(4, IsRequired = false, Name=@"ranknum", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		 public int ranknum
		{
			 get { return _ranknum; }
			 set { _ranknum = value; }
		 }
		private long _damage = default(long);
		 [ProtoMember(5, IsRequired = false, Name=@"damage", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long damage
		{
			 get { return _damage; }
			 set { _damage = value; }
		 }
		private int _leatestAttack = default(int);
		 [ProtoMember(6, IsRequired = false, Name=@"leatestAttack", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		 public int leatestAttack
		{
			 get { return _leatestAttack; }
			 set { _leatestAttack = value; }
		 }
		private string _lastAttackTimeStr = string.Empty;
		 [ProtoMember(7, IsRequired = false, Name=@"lastAttackTimeStr", DataFormat = DataFormat.Default)]
		 [global::System.ComponentModel.DefaultValueAttribute("")]
		 public string lastAttackTimeStr
		{
			 get { return _lastAttackTimeStr; }
			 set { _lastAttackTimeStr = value; }
		 }
		private long _lastAttackTime = default(long);
		 [ProtoMember(8, IsRequired = false, Name=@"lastAttackTime", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long lastAttackTime
		{
			 get { return _lastAttackTime; }
			 set { _lastAttackTime = value; }
		 }
		private int _sendRewardMail = default(int);
		 [ProtoMember(9, IsRequired = false, Name=@"sendRewardMail", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		 public int sendRewardMail
		{
			 get { return _sendRewardMail; }
			 set { _sendRewardMail = value; }
		 }
		private long _bossRecordId = default(long);
		 [ProtoMember(10, IsRequired = false, Name=@"bossRecordId", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(long))]
		 public long bossRecordId
		{
			 get { return _bossRecordId; }
			 set { _bossRecordId = value; }
		 }
		/// <summary>
		/// This is a free string stored as given. Its content is neither parsed nor validated by
		/// this contract.
		/// </summary>
		private string _damageRewardGetInfo = string.Empty;
		 [ProtoMember(11, IsRequired = false, Name=@"damageRewardGetInfo", DataFormat = DataFormat.Default)]
		 [global::System.ComponentModel.DefaultValueAttribute("")]
		 public string damageRewardGetInfo
		{
			 get { return _damageRewardGetInfo; }
			 set { _damageRewardGetInfo = value; }
		 }
		private int _battleNum = default(int);
		 [ProtoMember(12, IsRequired = false, Name=@"battleNum", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		 public int battleNum
		{
			 get { return _battleNum; }
			 set { _battleNum = value; }
		 }
		private int _buyCount = default(int);
		 [ProtoMember(13, IsRequired = false, Name=@"buyCount", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		 public int buyCount
		{
			 get { return _buyCount; }
			 set { _buyCount = value; }
		 }
		 private IExtension extensionObject;
		 IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
		
}
namespace Com.Communication
{
   /// <summary>
   /// Holds no state: both methods are static and each call builds and disposes its own
   /// MemoryStream, so calls share nothing through this class.
   /// </summary>
   public class PBConvert
   {
	  public PBConvert()
	  { }
	  
 	  /// <summary>
 	  /// Decodes the whole array as one message. objectBytes must be non-null, because its Length
 	  /// is read before anything else.
 	  /// </summary>
 	  public static object toObject(int opCode, byte[] objectBytes)
  	  {
		 return toObject(opCode, objectBytes, 0, objectBytes.Length);
	  }
	  
	  /// <summary>
	  /// Decodes exactly objectBytes[start, start + count) as one message through a stream over
	  /// that slice, with no copy made. For example, start 4 and count 10 reads bytes 4 to 13. If
	  /// start + count exceeds the array length, the MemoryStream constructor throws before any
	  /// decoding. Deserialize reads to the end of the stream, so count must be exactly the message
	  /// length; trailing bytes from a following message would be parsed as extra fields of this
	  /// one.
	  /// </summary>
	  public static object toObject(int opCode, byte[] objectBytes,int start,int count)
	  {
		 // Stays null unless a case assigns it. Callers must check for null before casting the
		 // result to the type they expect.
		 object retObj = null;
		 using(MemoryStream ms = new MemoryStream (objectBytes,start,count))
		 {
			// This switch holds the only mapping from opcode to contract type. Sender and receiver
			// must agree on it, and a new message type needs its own case, or its payloads decode
			// to null.
			switch (opCode)
			{ 
			   // 10000 stands apart from the 20000 range and maps to ErrorMessage.
			   case 10000:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.ErrorMessage>(ms);
				   break;
			   // From 20000 to 20039, opcodes run in adjacent pairs: an even opcode maps to a CS
			   // type and the next odd one to the SC type with the same suffix. 20002 and 20003
			   // use GS and SG instead.
			   case 20000:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSLoginTcp>(ms);
				   break;
			   case 20001:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCLoginTcp>(ms);
				   break;
			   case 20002:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.GSRegisterTcp>(ms);
				   break;
			   case 20003:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SGRegisterTcp>(ms);
				   break;
			   case 20004:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSCheckVersion>(ms);
				   break;
			   case 20005:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCCheckVersion>(ms);
				   break;
			   case 20006:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSLogin>(ms);
				   break;
			   case 20007:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCLogin>(ms);
				   break;
			   case 20008:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSGenerateName>(ms);
				   break;
			   case 20009:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCGenerateName>(ms);
				   break;
			   case 20010:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSBeginGame>(ms);
				   break;
			   case 20011:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCBeginGame>(ms);
				   break;
			   case 20012:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSSyncInstData>(ms);
				   break;
			   case 20013:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCSyncInstData>(ms);
				   break;
			   case 20014:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSLastInteration>(ms);
				   break;
			   case 20015:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCLastInteration>(ms);
				   break;
			   case 20016:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSUpdateEveryDayData>(ms);
				   break;
			   case 20017:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCUpdateEveryDayData>(ms);
				   break;
			   case 20018:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSUpdateTickData>(ms);
				   break;
			   case 20019:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCUpdateTickData>(ms);
				   break;
			   case 20020:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSGetTopLevel>(ms);
				   break;
			   case 20021:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCGetTopLevel>(ms);
				   break;
			   case 20022:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSGetPayItemData>(ms);
				   break;
			   case 20023:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCGetPayItemData>(ms);
				   break;
			   case 20024:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSGetOtherPlayerData>(ms);
				   break;
			   case 20025:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCGetOtherPlayerData>(ms);
				   break;
			   case 20026:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSGetCodeMail>(ms);
				   break;
			   case 20027:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCGetCodeMail>(ms);
				   break;
			   case 20028:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSGuideUnitDone>(ms);
				   break;
			   case 20029:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCGuideUnitDone>(ms);
				   break;
			   case 20030:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSGuideStepChange>(ms);
				   break;
			   case 20031:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCGuideStepChange>(ms);
				   break;
			   case 20032:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSCheckPay>(ms);
				   break;
			   case 20033:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCCheckPay>(ms);
				   break;
			   case 20034:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSGetPvpRank>(ms);
				   break;
			   case 20035:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCGetPvpRank>(ms);
				   break;
			   case 20036:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSPvpStartBattle>(ms);
				   break;
			   case 20037:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCPvpStartBattle>(ms);
				   break;
			   case 20038:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSPvpEndBattle>(ms);
				   break;
			   case 20039:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCPvpEndBattle>(ms);
				   break;
			   // From 20040 on, the even and odd pairing no longer holds. For example, 20041 and
			   // 20042 are both CS types and 20043 is SCChatGet, so direction cannot be read from
			   // an opcode's parity.
			   case 20040:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSOneKeyEquipEquip>(ms);
				   break;
			   case 20041:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSChatGet>(ms);
				   break;
			   case 20042:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSChatSend>(ms);
				   break;
			   case 20043:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCChatGet>(ms);
				   break;
			   case 20044:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSMenpaiBossGet>(ms);
				   break;
			   case 20045:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSMenpaiBossRankStartBattle>(ms);
				   break;
			   case 20046:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCMenpaiBossGet>(ms);
				   break;
			   case 20047:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSMenpaiBossRankGet>(ms);
				   break;
			   case 20048:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCMenpaiBossRankGet>(ms);
				   break;
			   case 20049:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSResetMenpaiBossCoolDown>(ms);
				   break;
			   case 20050:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCResetMenpaiBossCoolDown>(ms);
				   break;
			   case 20051:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSGetMenpaiDamageReward>(ms);
				   break;
			   case 20052:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCGetMenpaiDamageReward>(ms);
				   break;
			   case 20053:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.CSBuyMenpaiBossCount>(ms);
				   break;
			   case 20054:
				   retObj = ProtoBuf.Serializer.Deserialize<Com.Communication.SCBuyMenpaiBossCount>(ms);
				   break;
			   // An opcode with no case arrives here without the stream being read. retObj stays
			   // null and no exception is raised.
			   default:
				   break; 
			 }
		  }
		  // The using block has already disposed the stream, and the returned object is fully
		  // built by then.
		  return retObj;
	   }
	  
	  /// <summary>
	  /// Returns only the serialized body of obj. Example: an SCLoginTcp with errorCode 0 and
	  /// loginRet 1 skips tag 1 as default and writes tag 2 as the key byte (2 &lt;&lt; 3) | 0 =
	  /// 0x10 followed by the varint 0x01, so len is 2 and bt is { 0x10, 0x01 }.
	  /// </summary>
	  public static byte[] toBytes(int opCode, object obj)
	  {
		 byte[] bt;
		 // The parameterless MemoryStream grows as needed, so no size has to be known before
		 // serializing.
		 using (MemoryStream ms = new MemoryStream())
		 {
			// Writes no length prefix. An object whose fields all hold their defaults produces an
			// empty array.
			ProtoBuf.Serializer.Serialize<object>(ms, obj);
			// Serialize leaves Position at the end of the written data. Rewinding is required, or
			// Read would copy nothing and bt would be returned unfilled.
			ms.Position = 0;
			int len=(int)ms.Length;
			bt = new byte[len];
			// MemoryStream.Read copies all the requested bytes still available in its buffer. With
			// Position at 0 and len equal to Length, this single call fills bt completely.
			ms.Read(bt,0,len);
		 }
		 return bt;
	   }
	}
}
namespace Com.Communication
{
	 /// <summary>
	 /// Decoded by toObject for opcode 10000. code is a string, unlike the int errorCode of
	 /// SCLoginTcp, so error codes in this message travel as text.
	 /// </summary>
	 [Serializable, ProtoContract(Name=@"ErrorMessage")]
	  public class ErrorMessage : IExtensible
	{
		 public ErrorMessage() {}
		
		private string _msg = string.Empty;
		 [ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = DataFormat.Default)]
		 [global::System.ComponentModel.DefaultValueAttribute("")]
		 public string msg
		{
			 get { return _msg; }
			 set { _msg = value; }
		 }
		private string _code = string.Empty;
		 [ProtoMember(2, IsRequired = false, Name=@"code", DataFormat = DataFormat.Default)]
		 [global::System.ComponentModel.DefaultValueAttribute("")]
		 public string code
		{
			 get { return _code; }
			 set { _code = value; }
		 }
		 private IExtension extensionObject;
		 IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	 /// <summary>
	 /// Decoded by toObject for opcode 20000. It has a single string field at tag 1, and an empty
	 /// value is the default and is not written.
	 /// </summary>
	 [Serializable, ProtoContract(Name=@"CSLoginTcp")]
	  public class CSLoginTcp : IExtensible
	{
		 public CSLoginTcp() {}
		
		private string _sessionKey = string.Empty;
		 [ProtoMember(1, IsRequired = false, Name=@"sessionKey", DataFormat = DataFormat.Default)]
		 [global::System.ComponentModel.DefaultValueAttribute("")]
		 public string sessionKey
		{
			 get { return _sessionKey; }
			 set { _sessionKey = value; }
		 }
		 private IExtension extensionObject;
		 IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	 /// <summary>
	 /// Decoded by toObject for opcode 20001. errorCode and loginRet are int varints, and 0 for
	 /// either is omitted on write and reads back as 0 when absent.
	 /// </summary>
	 [Serializable, ProtoContract(Name=@"SCLoginTcp")]
	  public class SCLoginTcp : IExtensible
	{
		 public SCLoginTcp() {}
		
		private int _errorCode = default(int);
		 [ProtoMember(1, IsRequired = false, Name=@"errorCode", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		 public int errorCode
		{
			 get { return _errorCode; }
			 set { _errorCode = value; }
		 }
		private int _loginRet = default(int);
		 [ProtoMember(2, IsRequired = false, Name=@"loginRet", DataFormat = DataFormat.TwosComplement)]
		 [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		 public int loginRet
		{
			 get { return _loginRet; }
			 set { _loginRet = value; }
		 }
		 private IExtension extensionObject;
		 IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
		
}
