#pragma warning disable 1591

using pb = global::ProtoBuf;

namespace Com.Communication {

  /// <summary>
  /// Compact player summary: the nested PBInstPlayer record followed by counters held as long and
  /// levels held as int, under tags 1 to 21 in declaration order. The ProtoContract Name is the
  /// message name protobuf-net reports for the schema. Serializable only opts the type into .NET
  /// runtime serialization and has no effect on the protobuf wire form.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CustomInstplayer")]
  public class CustomInstplayer : pb::IExtensible {
    /// <summary>
    /// Starts as null. With DefaultValue(null), a null instPlayer is simply not written, and a
    /// reader that finds no tag 1 leaves it null. Code that reads nested fields must therefore
    /// check for null first.
    /// </summary>
    private Com.Communication.PBInstPlayer _instPlayer;
    /// <summary>
    /// DataFormat.Default on a class-typed member encodes PBInstPlayer as a length-delimited nested
    /// message under tag 1. Renumbering this tag makes the field unreadable by any peer still using
    /// tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"instPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public Com.Communication.PBInstPlayer instPlayer
    {
      get { return _instPlayer; }
      set { _instPlayer = value; }
    }

    /// <summary>
    /// The initializer and DefaultValue are both 0, so a coin of 0 is never put on the wire, and a
    /// missing tag 2 decodes back to 0. A receiver cannot tell an explicit zero from a field that
    /// was never sent. The same holds for every long and int field below.
    /// </summary>
    private long _coin = default(long);
    /// <summary>
    /// TwosComplement writes the long as a plain varint. A value such as 300 takes two bytes, but
    /// any negative value, for example -1, is sign-extended to 64 bits and always takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long coin
    {
      get { return _coin; }
      set { _coin = value; }
    }

    private long _ruby = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ruby", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long ruby
    {
      get { return _ruby; }
      set { _ruby = value; }
    }

    private long _skill_point = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"skill_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long skill_point
    {
      get { return _skill_point; }
      set { _skill_point = value; }
    }

    private long _equip_val = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"equip_val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long equip_val
    {
      get { return _equip_val; }
      set { _equip_val = value; }
    }

    private long _exp = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    private long _hero_val = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"hero_val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long hero_val
    {
      get { return _hero_val; }
      set { _hero_val = value; }
    }

    private long _girl_val = default(long);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"girl_val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long girl_val
    {
      get { return _girl_val; }
      set { _girl_val = value; }
    }

    private long _xiuwei_val = default(long);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"xiuwei_val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long xiuwei_val
    {
        get { return _xiuwei_val; }
        set { _xiuwei_val = value; }
    }

    private long _yueli_val = default(long);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"yueli_val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long yueli_val
    {
        get { return _yueli_val; }
        set { _yueli_val = value; }
    }

    private long _wencai_val = default(long);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"wencai_val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long wencai_val
    {
        get { return _wencai_val; }
        set { _wencai_val = value; }
    }
    
    private long _menpai_weiwang = default(long);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"menpai_weiwang", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long menpai_weiwang
    {
      get { return _menpai_weiwang; }
      set { _menpai_weiwang = value; }
    }

    private long _menpai_gongxian = default(long);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"menpai_gongxian", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long menpai_gongxian
    {
      get { return _menpai_gongxian; }
      set { _menpai_gongxian = value; }
    }

    /// <summary>
    /// Tags 14 to 17 are 32-bit int rather than long, so values above 2,147,483,647 cannot be held
    /// here. Under TwosComplement a negative int is still written sign-extended, taking ten bytes
    /// just like a negative long.
    /// </summary>
    private int _main_hero_level = default(int);
      [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"main_hero_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValueAttribute(default(int))]
      public int main_hero_level
      {
          get { return _main_hero_level; }
          set { _main_hero_level = value; }
      }

      private int _jingjie_level = default(int);
      [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"jingjie_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValueAttribute(default(int))]
      public int jingjie_level
      {
          get { return _jingjie_level; }
          set { _jingjie_level = value; }
      }
    
    
    private int _yueli_level = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"yueli_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int yueli_level
    {
      get { return _yueli_level; }
      set { _yueli_level = value; }
    }

    private int _hero_icon_id = default(int);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"hero_icon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int hero_icon_id
    {
      get { return _hero_icon_id; }
      set { _hero_icon_id = value; }
    }

    /// <summary>
    /// Second nested message, PBInstHero under tag 18. It follows the same rule as instPlayer: null
    /// until assigned, and omitted from the output while null.
    /// </summary>
    private Com.Communication.PBInstHero _mainPlayerHero;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"mainPlayerHero", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public Com.Communication.PBInstHero mainPlayerHero
    {
      get { return _mainPlayerHero; }
      set { _mainPlayerHero = value; }
    }

    /// <summary>
    /// Tags 19 to 21 continue the long counters with the same varint encoding. Because each tag is
    /// optional, a peer that knows only tags 1 to 18 still decodes the message and keeps these
    /// values as unknown data through the extension object.
    /// </summary>
    private long _xiuzhenDays = default(long);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"xiuzhenDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long xiuzhenDays
    {
        get { return _xiuzhenDays; }
        set { _xiuzhenDays = value; }
    }

    private long _mingsheng_val = default(long);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"mingsheng_val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long mingsheng_val
    {
        get { return _mingsheng_val; }
        set { _mingsheng_val = value; }
    }

    private long _pvp_rank = default(long);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"pvp_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long pvp_rank
    {
        get { return _pvp_rank; }
        set { _pvp_rank = value; }
    }

    /// <summary>
    /// Created lazily by the library helper and left null when no unknown tags ever arrive. When
    /// the deserializer meets tags this class does not declare, it stores their raw bytes here so
    /// they can be written back out on the next serialize.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so the method is reachable only through an IExtensible
    /// reference. The field is passed by ref so the helper can create the extension and store it
    /// back into this instance when createIfMissing is true. When the flag is false it returns the
    /// current value, which may be null.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Wraps a repeated list of CustomInstplayer summaries under tag 1. It is the only container
    /// type in this file that holds many player summaries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CustomMenpaiInfo")]
    public class CustomMenpaiInfo : pb::IExtensible {
    /// <summary>
    /// The list is readonly and created in the initializer, so the property never returns null.
    /// protobuf-net adds decoded items to the existing list rather than replacing it. Deserializing
    /// into an instance that already holds entries therefore appends to them, and callers reusing
    /// an instance must clear it first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Com.Communication.CustomInstplayer> _instplayers = new global::System.Collections.Generic.List<Com.Communication.CustomInstplayer>();
    /// <summary>
    /// A repeated member has no IsRequired or DefaultValue. Each element is written as its own
    /// tag-1 record in list order, and an empty list produces no bytes at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"instplayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Com.Communication.CustomInstplayer> instplayers {
      get { return _instplayers; }
    }

    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Payment order record made of eight strings under tags 1 and 4 to 9, one float amount and one
    /// int type. This class only carries the values and does not check or transform any of them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CustomPayItem")]
    public class CustomPayItem : pb::IExtensible {
    /// <summary>
    /// String fields start as string.Empty and declare DefaultValue(""), so an empty string is
    /// omitted on write and a missing tag reads back as "" rather than null. A caller can still
    /// assign null, and protobuf-net then skips the field as well.
    /// </summary>
    private string _uid = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string uid
    {
      get { return _uid; }
      set { _uid = value; }
    }

    private float _amount = default(float);
    /// <summary>
    /// FixedSize stores the float as a 4-byte fixed32 field. A float keeps only about 7 significant
    /// digits: 16777217 is stored as 16777216, because 2^24 + 1 has no exact float form. Large or
    /// finely divided amounts are rounded before they ever reach the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValueAttribute(default(float))]
    public float amount
    {
      get { return _amount; }
      set { _amount = value; }
    }

    /// <summary>
    /// Plain int under tag 3 using varint encoding. Its meaning is not defined in this file, and 0
    /// is the omitted default.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// Passed through as text under tag 4. Tag 5 below is handled the same way, and nothing in this
    /// class parses or checks the format of either value.
    /// </summary>
    private string _notifyurl = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"notifyurl", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string notifyurl
    {
      get { return _notifyurl; }
      set { _notifyurl = value; }
    }

    private string _returnurl = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"returnurl", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string returnurl
    {
      get { return _returnurl; }
      set { _returnurl = value; }
    }

    private string _ordernum = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ordernum", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string ordernum
    {
      get { return _ordernum; }
      set { _ordernum = value; }
    }

    private string _orderuid = string.Empty;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"orderuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string orderuid
    {
      get { return _orderuid; }
      set { _orderuid = value; }
    }

    private string _goodname = string.Empty;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"goodname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string goodname
    {
      get { return _goodname; }
      set { _goodname = value; }
    }

    /// <summary>
    /// Tag 9 is carried exactly like the other strings: it defaults to empty and is omitted when
    /// empty.
    /// </summary>
    private string _key = string.Empty;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }

    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Zone listing entry. Identifier, name, state and address are all strings under tags 1 to 4,
    /// and globalGUID is an int under tag 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ZoneInfo")]
    public class ZoneInfo : pb::IExtensible {
    private string _zoneId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"zoneId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string zoneId
    {
      get { return _zoneId; }
      set { _zoneId = value; }
    }

    private string _zoneName = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"zoneName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string zoneName
    {
      get { return _zoneName; }
      set { _zoneName = value; }
    }

    /// <summary>
    /// zoneState is a free-form string rather than an enum or number, so the two ends must agree on
    /// its exact text values.
    /// </summary>
    private string _zoneState = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"zoneState", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string zoneState
    {
      get { return _zoneState; }
      set { _zoneState = value; }
    }

    /// <summary>
    /// The address is held as text. No parsing or port handling happens in this class.
    /// </summary>
    private string _zoneIP = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"zoneIP", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string zoneIP
    {
      get { return _zoneIP; }
      set { _zoneIP = value; }
    }

    /// <summary>
    /// Despite its name, globalGUID is a 32-bit int encoded as a varint, not a System.Guid. A value
    /// of 0 is the omitted default.
    /// </summary>
    private int _globalGUID = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"globalGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int globalGUID
    {
      get { return _globalGUID; }
      set { _globalGUID = value; }
    }

    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Full player snapshot: the PBInstPlayer record and a key string, followed by eleven repeated
    /// collections under tags 3 to 13. These cover heroes, equipment, goods, skills, tasks,
    /// properties, mail, copies, girls, chapters and shops. All list members share the readonly,
    /// append-on-deserialize behaviour described for CustomMenpaiInfo.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CustomFullInstPlayer")]
    public class CustomFullInstPlayer : pb::IExtensible {
    private Com.Communication.PBInstPlayer _instPlayer;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"instPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public Com.Communication.PBInstPlayer instPlayer
    {
      get { return _instPlayer; }
      set { _instPlayer = value; }
    }

    /// <summary>
    /// Tag 2 string with an empty default, so it is omitted when empty.
    /// </summary>
    private string _playerKey = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string playerKey
    {
      get { return _playerKey; }
      set { _playerKey = value; }
    }

    /// <summary>
    /// Readonly and pre-allocated, so instHeros is never null, and there is no setter. Callers can
    /// only change the contents through the list itself.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Com.Communication.PBInstHero> _instHeros = new global::System.Collections.Generic.List<Com.Communication.PBInstHero>();
    /// <summary>
    /// Each PBInstHero is written as a separate length-delimited tag-3 record, keeping list order.
    /// Merging a second snapshot into the same object appends its heroes after the existing ones
    /// instead of replacing them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"instHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Com.Communication.PBInstHero> instHeros {
      get { return _instHeros; }
    }

    private readonly global::System.Collections.Generic.List<Com.Communication.PBInstEquip> _instEquips = new global::System.Collections.Generic.List<Com.Communication.PBInstEquip>();
    [global::ProtoBuf.ProtoMember(4, Name=@"instEquips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Com.Communication.PBInstEquip> instEquips {
      get { return _instEquips; }
    }

    private readonly global::System.Collections.Generic.List<Com.Communication.PBInstGood> _instGoods = new global::System.Collections.Generic.List<Com.Communication.PBInstGood>();
    [global::ProtoBuf.ProtoMember(5, Name=@"instGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Com.Communication.PBInstGood> instGoods {
      get { return _instGoods; }
    }

    private readonly global::System.Collections.Generic.List<Com.Communication.PBInstSkill> _instSkills = new global::System.Collections.Generic.List<Com.Communication.PBInstSkill>();
    [global::ProtoBuf.ProtoMember(6, Name=@"instSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Com.Communication.PBInstSkill> instSkills {
      get { return _instSkills; }
    }

    private readonly global::System.Collections.Generic.List<Com.Communication.PBInstTask> _instTasks = new global::System.Collections.Generic.List<Com.Communication.PBInstTask>();
    [global::ProtoBuf.ProtoMember(7, Name=@"instTasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Com.Communication.PBInstTask> instTasks {
      get { return _instTasks; }
    }

    private readonly global::System.Collections.Generic.List<Com.Communication.PBInstPlayerProp> _instPlayerProps = new global::System.Collections.Generic.List<Com.Communication.PBInstPlayerProp>();
    [global::ProtoBuf.ProtoMember(8, Name=@"instPlayerProps", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Com.Communication.PBInstPlayerProp> instPlayerProps {
      get { return _instPlayerProps; }
    }

    private readonly global::System.Collections.Generic.List<Com.Communication.PBInstMail> _instMails = new global::System.Collections.Generic.List<Com.Communication.PBInstMail>();
    [global::ProtoBuf.ProtoMember(9, Name=@"instMails", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Com.Communication.PBInstMail> instMails {
      get { return _instMails; }
    }

    /// <summary>
    /// Tag 10 continues the unbroken tag sequence 3 to 13. When adding a collection, take a new tag
    /// above 13 rather than reusing one.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Com.Communication.PBInstCopy> _instCopys = new global::System.Collections.Generic.List<Com.Communication.PBInstCopy>();
      [global::ProtoBuf.ProtoMember(10, Name = @"instCopys", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Com.Communication.PBInstCopy> instCopys {
      get { return _instCopys; }
    }

    private readonly global::System.Collections.Generic.List<Com.Communication.PBInstGirl> _instGirls = new global::System.Collections.Generic.List<Com.Communication.PBInstGirl>();
    [global::ProtoBuf.ProtoMember(11, Name=@"instGirls", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Com.Communication.PBInstGirl> instGirls {
      get { return _instGirls; }
    }

    private readonly global::System.Collections.Generic.List<Com.Communication.PBInstChapter> _instChapters = new global::System.Collections.Generic.List<Com.Communication.PBInstChapter>();
    [global::ProtoBuf.ProtoMember(12, Name=@"instChapters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Com.Communication.PBInstChapter> instChapters {
      get { return _instChapters; }
    }

    private readonly global::System.Collections.Generic.List<Com.Communication.PBInstPlayerShop> _instPlayerShops = new global::System.Collections.Generic.List<Com.Communication.PBInstPlayerShop>();
      [global::ProtoBuf.ProtoMember(13, Name = @"instPlayerShops", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Com.Communication.PBInstPlayerShop> instPlayerShops {
      get { return _instPlayerShops; }
    }

    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Chat payload shared by sending and listing. It holds the channel and content type as ints, a
    /// title and body as strings, target identifiers, a send time, and a repeated list of string
    /// parameters.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatBaseInfo")]
    public class ChatBaseInfo : pb::IExtensible {
    private int _chatType = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chatType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int chatType
    {
      get { return _chatType; }
      set { _chatType = value; }
    }

    private int _contentType = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"contentType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int contentType
    {
      get { return _contentType; }
      set { _contentType = value; }
    }

    private string _chatTitle = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"chatTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string chatTitle
    {
      get { return _chatTitle; }
      set { _chatTitle = value; }
    }

    private string _chatContent = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"chatContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string chatContent
    {
      get { return _chatContent; }
      set { _chatContent = value; }
    }

    /// <summary>
    /// targetPid and targetPLId (tag 7) are long, while targetHPId (tag 8) is int. Values copied
    /// between them must respect the narrower 32-bit range of the int field.
    /// </summary>
    private long _targetPid = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"targetPid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long targetPid
    {
      get { return _targetPid; }
      set { _targetPid = value; }
    }

    private string _targetNickName = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"targetNickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string targetNickName
    {
      get { return _targetNickName; }
      set { _targetNickName = value; }
    }

    private long _targetPLId = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"targetPLId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long targetPLId
    {
      get { return _targetPLId; }
      set { _targetPLId = value; }
    }

    private int _targetHPId = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"targetHPId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int targetHPId
    {
      get { return _targetHPId; }
      set { _targetHPId = value; }
    }

    /// <summary>
    /// sendTime is a long varint. Its unit and epoch are not defined in this file, and 0 is the
    /// omitted default.
    /// </summary>
    private long _sendTime = default(long);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"sendTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long sendTime
    {
      get { return _sendTime; }
      set { _sendTime = value; }
    }

    /// <summary>
    /// Repeated strings under tag 10, one wire record per element in list order. Like the other
    /// readonly lists, deserializing into a used instance appends rather than replaces.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _actionParams = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(10, Name=@"actionParams", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> actionParams {
      get { return _actionParams; }
    }

    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// One chat list entry: a nested ChatBaseInfo plus sender identity fields and a send time.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatListItem")]
    public class ChatListItem : pb::IExtensible {
    /// <summary>
    /// Null until assigned, and not written while null. A decoded entry with no tag 1 has a null
    /// baseInfo.
    /// </summary>
    private Com.Communication.ChatBaseInfo _baseInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"baseInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public Com.Communication.ChatBaseInfo baseInfo
    {
      get { return _baseInfo; }
      set { _baseInfo = value; }
    }

    private long _sendPid = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sendPid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long sendPid
    {
      get { return _sendPid; }
      set { _sendPid = value; }
    }

    private string _sendNickName = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sendNickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string sendNickName
    {
      get { return _sendNickName; }
      set { _sendNickName = value; }
    }

    private int _sendHPId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sendHPId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int sendHPId
    {
      get { return _sendHPId; }
      set { _sendHPId = value; }
    }

    private long _sendPLId = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sendPLId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long sendPLId
    {
      get { return _sendPLId; }
      set { _sendPLId = value; }
    }

    /// <summary>
    /// This sendTime (tag 6) is separate from baseInfo.sendTime (tag 9 of ChatBaseInfo). Nothing in
    /// these classes keeps the two values equal.
    /// </summary>
    private long _sendTime = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sendTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long sendTime
    {
      get { return _sendTime; }
      set { _sendTime = value; }
    }

    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Pairs one player summary with a PBInstMenpaiBossDateRank record. Both are nested messages
    /// that default to null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CustomMenpaiBossRankInfo")]
    public class CustomMenpaiBossRankInfo : pb::IExtensible {
    /// <summary>
    /// Although the name is plural, this member holds a single CustomInstplayer, not a list. Only
    /// one summary can be sent per rank entry.
    /// </summary>
    private Com.Communication.CustomInstplayer _instplayers;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"instplayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public Com.Communication.CustomInstplayer instplayers
    {
      get { return _instplayers; }
      set { _instplayers = value; }
    }

    /// <summary>
    /// Tag 2, length-delimited nested message. Like every class-typed member here it is omitted
    /// when null, so readers must null-check it.
    /// </summary>
    private Com.Communication.PBInstMenpaiBossDateRank _pbInstMenpaiBossDateRank;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pbInstMenpaiBossDateRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public Com.Communication.PBInstMenpaiBossDateRank pbInstMenpaiBossDateRank
    {
      get { return _pbInstMenpaiBossDateRank; }
      set { _pbInstMenpaiBossDateRank = value; }
    }

    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
    /// <summary>
    /// Operation code table made of public const ints. Const values are copied into each calling
    /// assembly at compile time, so changing one requires recompiling every user, and the values
    /// must stay unique and match the other end. From 20000 to 20039 the CS codes are even and the
    /// SC codes odd. From 20040 onward that breaks: CSChatGet is 20041 (odd) and SCMenpaiBossGet is
    /// 20046 (even), and 20040 has no SC partner. Direction is therefore known only from the
    /// prefix, never from parity. 20054 is the highest code defined here.
    /// </summary>
    public class OpDefine {
	///<summary>
	//错误消息
	//</summary>
	public const int ErrorMessage=10000;
    ///<summary>
	//TCP连接请求
	//</summary>
	public const int CSLoginTcp=20000;
    ///<summary>
	//TCP连接回复
	//</summary>
	public const int SCLoginTcp=20001;
    ///<summary>
	//大区连接服务器注册TCP
	//</summary>
	public const int GSRegisterTcp=20002;
    ///<summary>
	//大区服务器连接回应TCP
	//</summary>
	public const int SGRegisterTcp=20003;
    ///<summary>
	//检测版本请求
	//</summary>
	public const int CSCheckVersion=20004;
    ///<summary>
	//检测版本应答
	//</summary>
	public const int SCCheckVersion=20005;
    ///<summary>
	//登录请求
	//</summary>
	public const int CSLogin=20006;
    ///<summary>
	//登录应答
	//</summary>
	public const int SCLogin=20007;
    ///<summary>
	//获取随机名请求
	//</summary>
	public const int CSGenerateName=20008;
    ///<summary>
	//获取随机名应答
	//</summary>
	public const int SCGenerateName=20009;
    ///<summary>
	//开始游戏请求
	//</summary>
	public const int CSBeginGame=20010;
    ///<summary>
	//开始游戏应答
	//</summary>
	public const int SCBeginGame=20011;
    ///<summary>
	//同步玩家数据
	//</summary>
	public const int CSSyncInstData=20012;
    ///<summary>
	//同步玩家数据
	//</summary>
	public const int SCSyncInstData=20013;
    ///<summary>
	//玩家最后交互一次
	//</summary>
	public const int CSLastInteration=20014;
    ///<summary>
	//玩家最后交互一次
	//</summary>
	public const int SCLastInteration=20015;
    ///<summary>
	//更新每日数据
	//</summary>
	public const int CSUpdateEveryDayData=20016;
    ///<summary>
	//更新每日数据
	//</summary>
	public const int SCUpdateEveryDayData=20017;
	/// <summary>
	/// 20018 to 20021 have no descriptions but keep the request/reply pairing of their neighbours,
	/// with an even CS code followed by the odd SC code.
	/// </summary>
	public const int CSUpdateTickData=20018;
	public const int SCUpdateTickData=20019;
	public const int CSGetTopLevel=20020;
	public const int SCGetTopLevel=20021;
    ///<summary>
	//玩家支付单子
	//</summary>
	public const int CSGetPayItemData=20022;
    ///<summary>
	//玩家支付单子
	//</summary>
	public const int SCGetPayItemData=20023;
	/// <summary>
	/// Another undocumented pair, 20024 and 20025, placed between the payment pair and the
	/// code-mail pair.
	/// </summary>
	public const int CSGetOtherPlayerData=20024;
	public const int SCGetOtherPlayerData=20025;
    ///<summary>
	//使用关卡码请求
	//</summary>
	public const int CSGetCodeMail=20026;
    ///<summary>
	//使用关卡码应答
	//</summary>
	public const int SCGetCodeMail=20027;
	/// <summary>
	/// 20028 and 20029 are undocumented and sit just before the guide-step pair at 20030 and 20031.
	/// </summary>
	public const int CSGuideUnitDone=20028;
	public const int SCGuideUnitDone=20029;
    ///<summary>
	//更新新手引导数据
	//</summary>
	public const int CSGuideStepChange=20030;
    ///<summary>
	//更新新手引导数据
	//</summary>
	public const int SCGuideStepChange=20031;
    ///<summary>
	//请求校验
	//</summary>
	public const int CSCheckPay=20032;
    ///<summary>
	//请求校验
	//</summary>
	public const int SCCheckPay=20033;
    ///<summary>
	//请求PVP排行数据
	//</summary>
	public const int CSGetPvpRank=20034;
    ///<summary>
	//请求PVP排行数据
	//</summary>
	public const int SCGetPvpRank=20035;
    ///<summary>
	//请求PVP开始战斗
	//</summary>
	public const int CSPvpStartBattle=20036;
    ///<summary>
	//请求PVP开始战斗
	//</summary>
	public const int SCPvpStartBattle=20037;
    ///<summary>
	//请求PVP场景结束
	//</summary>
	public const int CSPvpEndBattle=20038;
    ///<summary>
	//请求PVP场景结束
	//</summary>
	public const int SCPvpEndBattle=20039;
    ///<summary>
	//所有更优装备
	//</summary>
	public const int CSOneKeyEquipEquip=20040;
    ///<summary>
	//聊天信息更新
	//</summary>
	public const int CSChatGet=20041;
    ///<summary>
	//发送聊天信息
	//</summary>
	public const int CSChatSend=20042;
    ///<summary>
	//聊天信息广播
	//</summary>
	public const int SCChatGet=20043;
    ///<summary>
	//获取BOSS副本信息（派系副本）
	//</summary>
	public const int CSMenpaiBossGet=20044;
    ///<summary>
	//派系副本发起请求战斗
	//</summary>
	public const int CSMenpaiBossRankStartBattle=20045;
    ///<summary>
	//获取BOSS副本信息（派系副本）
	//</summary>
	public const int SCMenpaiBossGet=20046;
    ///<summary>
	//请求派系副本数据
	//</summary>
	public const int CSMenpaiBossRankGet=20047;
    ///<summary>
	//派系副本排名信息
	//</summary>
	public const int SCMenpaiBossRankGet=20048;
    ///<summary>
	//请求清楚BOSS关卡间时间
	//</summary>
	public const int CSResetMenpaiBossCoolDown=20049;
    ///<summary>
	//请求清楚BOSS关卡间时间
	//</summary>
	public const int SCResetMenpaiBossCoolDown=20050;
    ///<summary>
	//请求领取派系奖励
	//</summary>
	public const int CSGetMenpaiDamageReward=20051;
    ///<summary>
	//客户端请求领取伤害奖励
	//</summary>
	public const int SCGetMenpaiDamageReward=20052;
    ///<summary>
	//请求购买副本挑战次数
	//</summary>
	public const int CSBuyMenpaiBossCount=20053;
    ///<summary>
	//请求购买副本挑战次数
	//</summary>
	public const int SCBuyMenpaiBossCount=20054;
	}
	
}

#pragma warning restore 1591
