/*
 * Declares protobuf-net message contracts, each a plain class whose properties map to numbered
 * wire fields through ProtoMember tags. The three SC reply classes for cooldown reset, damage
 * reward and count purchase share one shape: tag 1 is a repeated PBInstPlayerProp list and tag 2
 * is an optional PBInstMenpaiBossDateRank, so code that reads one of them can read the others the
 * same way. The ranking reply instead pairs an optional PBInstMenpaiBossRecord with a repeated
 * CustomMenpaiBossRankInfo list. Every class implements IExtensible with its own extension field,
 * so fields this build does not know are kept rather than dropped.
 */
namespace Com.Communication
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    /// <summary>
	/// 进入散修帮-Boss榜界面
	/// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMenpaiBossRankGet")]
    public class SCMenpaiBossRankGet : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net creates the instance through this parameterless constructor and only then
        /// sets the decoded fields.
        /// </summary>
        public SCMenpaiBossRankGet() { }

        /// <summary>
        /// Stays null until tag 1 is present in an incoming message, so readers must check it for
        /// null before use.
        /// </summary>
        private PBInstMenpaiBossRecord _currentBossRrward = default(PBInstMenpaiBossRecord);
        /// <summary>
        /// With DefaultValue(null), a null value is not written, so on the wire an absent field and
        /// a null one look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"currentBossRrward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBInstMenpaiBossRecord currentBossRrward
        {
            get { return _currentBossRrward; }
            set { _currentBossRrward = value; }
        }
        /// <summary>
        /// Readonly and never null: protobuf-net appends each decoded tag-2 item to this existing
        /// list, which is why the property needs no setter, and a reply with no entries leaves it
        /// empty rather than null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CustomMenpaiBossRankInfo> _customMenpaiBossRankInfos = new global::System.Collections.Generic.List<CustomMenpaiBossRankInfo>();
        [global::ProtoBuf.ProtoMember(2, Name = @"customMenpaiBossRankInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CustomMenpaiBossRankInfo> customMenpaiBossRankInfos
        {
            get { return _customMenpaiBossRankInfos; }
        }

        /// <summary>
        /// Holds the fields that did not match any tag here; it stays null until something asks for
        /// it with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Passes the field by ref so that Extensible.GetExtensionObject can create the object on
        /// first need and store it back here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //============================================================
    /// <summary>
	/// 散修帮Boss--重置Boss挑战的时间间隔
	/// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSResetMenpaiBossCoolDown")]
    public class CSResetMenpaiBossCoolDown : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The class has no members, so sending it encodes an empty body and the message type alone
        /// carries the request.
        /// </summary>
        public CSResetMenpaiBossCoolDown() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    //============================================================
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCResetMenpaiBossCoolDown")]
    public class SCResetMenpaiBossCoolDown : global::ProtoBuf.IExtensible
    {
        public SCResetMenpaiBossCoolDown() { }

        /// <summary>
        /// Each tag-1 entry in the reply is appended here; a reply that carries none leaves the
        /// list empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBInstPlayerProp> _updateInstPlayerProps = new global::System.Collections.Generic.List<PBInstPlayerProp>();
        [global::ProtoBuf.ProtoMember(1, Name = @"updateInstPlayerProps", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBInstPlayerProp> updateInstPlayerProps
        {
            get { return _updateInstPlayerProps; }
        }

        /// <summary>
        /// Null when the reply has no tag 2, so handlers must check it before reading the player's
        /// own data.
        /// </summary>
        private PBInstMenpaiBossDateRank _selfData = default(PBInstMenpaiBossDateRank);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"selfData", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

    //============================================================
    /// <summary>
	/// 散修帮Boss--领取伤害奖励
	/// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetMenpaiDamageReward")]
    public class CSGetMenpaiDamageReward : global::ProtoBuf.IExtensible
    {
        public CSGetMenpaiDamageReward() { }

        /// <summary>
        /// TwosComplement is a plain varint, so a negative id would take ten bytes; 0 equals the
        /// declared default and is not written, and the receiver reads 0 either way.
        /// </summary>
        private int _damageRewardId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"damageRewardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int damageRewardId
        {
            get { return _damageRewardId; }
            set { _damageRewardId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    //============================================================
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetMenpaiDamageReward")]
    public class SCGetMenpaiDamageReward : global::ProtoBuf.IExtensible
    {
        public SCGetMenpaiDamageReward() { }

        /// <summary>
        /// Same tag-1 shape as the cooldown reply; it is filled by appending and is empty, not
        /// null, when nothing arrives.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBInstPlayerProp> _updateInstPlayerProps = new global::System.Collections.Generic.List<PBInstPlayerProp>();
        [global::ProtoBuf.ProtoMember(1, Name = @"updateInstPlayerProps", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBInstPlayerProp> updateInstPlayerProps
        {
            get { return _updateInstPlayerProps; }
        }

        /// <summary>
        /// Optional tag 2; it is null when absent, exactly as in the cooldown reply.
        /// </summary>
        private PBInstMenpaiBossDateRank _selfData = default(PBInstMenpaiBossDateRank);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"selfData", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

    //============================================================
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCBuyMenpaiBossCount")]
    public class SCBuyMenpaiBossCount : global::ProtoBuf.IExtensible
    {
        public SCBuyMenpaiBossCount() { }

        /// <summary>
        /// Same tag-1 list as the other replies, appended during decoding and never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBInstPlayerProp> _updateInstPlayerProps = new global::System.Collections.Generic.List<PBInstPlayerProp>();
        [global::ProtoBuf.ProtoMember(1, Name = @"updateInstPlayerProps", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBInstPlayerProp> updateInstPlayerProps
        {
            get { return _updateInstPlayerProps; }
        }

        /// <summary>
        /// Optional tag 2; callers should null-check it before use.
        /// </summary>
        private PBInstMenpaiBossDateRank _selfData = default(PBInstMenpaiBossDateRank);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"selfData", DataFormat = global::ProtoBuf.DataFormat.Default)]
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


}
