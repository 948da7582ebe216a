/*
 * Carries one player entry as a protobuf-net contract on tags 1 to 22. It holds ids and a name,
 * zone and chapter progress, hero data, several long time and counter values, level ints, a robot
 * marker and two time strings. Properties simply read and write private fields, so no range or
 * consistency rule is enforced here. Serialization omits any member equal to its default. Unknown
 * tags are kept in the extension holder, so a payload with extra tags survives a read and
 * re-write.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace Com.Communication
{
    [Serializable, ProtoContract(Name=@"PBInstPlayer")]
    public class PBInstPlayer : IExtensible
    {
        public PBInstPlayer() {}
        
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
        private string _name = string.Empty;
        [ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// accountUid is a long, the same type as PBInstAccount.id. Nothing in this class checks
        /// that the two correspond.
        /// </summary>
        private long _accountUid;
        [ProtoMember(4, IsRequired = false, Name=@"accountUid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long accountUid
        {
            get { return _accountUid; }
            set { _accountUid = value; }
        }
        /// <summary>
        /// zoneId is an int, the same width as ZoneId in PBConfigZoneDb and ServerZoneId in
        /// PBConfigClientZone.
        /// </summary>
        private int _zoneId;
        [ProtoMember(5, IsRequired = false, Name=@"zoneId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int zoneId
        {
            get { return _zoneId; }
            set { _zoneId = value; }
        }
        /// <summary>
        /// unlockedchapterId and chapterId are independent tags (6 and 7), and nothing here checks
        /// any ordering between them.
        /// </summary>
        private int _unlockedchapterId;
        [ProtoMember(6, IsRequired = false, Name=@"unlockedchapterId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int unlockedchapterId
        {
            get { return _unlockedchapterId; }
            set { _unlockedchapterId = value; }
        }
        private int _chapterId;
        [ProtoMember(7, IsRequired = false, Name=@"chapterId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int chapterId
        {
            get { return _chapterId; }
            set { _chapterId = value; }
        }
        private string _mainHeroId = string.Empty;
        [ProtoMember(8, IsRequired = false, Name=@"mainHeroId", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string mainHeroId
        {
            get { return _mainHeroId; }
            set { _mainHeroId = value; }
        }
        /// <summary>
        /// heroArray is one string rather than a repeated field, so any list it holds is packed
        /// into text by the writer and must be split by the reader. An empty string is omitted on
        /// the wire.
        /// </summary>
        private string _heroArray = string.Empty;
        [ProtoMember(9, IsRequired = false, Name=@"heroArray", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string heroArray
        {
            get { return _heroArray; }
            set { _heroArray = value; }
        }
        /// <summary>
        /// Tags 10 to 16 are longs encoded as plain varints. Small non-negative values take few
        /// bytes, while any negative value takes ten.
        /// </summary>
        private long _loginDate;
        [ProtoMember(10, IsRequired = false, Name=@"loginDate", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long loginDate
        {
            get { return _loginDate; }
            set { _loginDate = value; }
        }
        private long _loginMonth;
        [ProtoMember(11, IsRequired = false, Name=@"loginMonth", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long loginMonth
        {
            get { return _loginMonth; }
            set { _loginMonth = value; }
        }
        private long _loginTime;
        [ProtoMember(12, IsRequired = false, Name=@"loginTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long loginTime
        {
            get { return _loginTime; }
            set { _loginTime = value; }
        }
        private long _lastInterationTime;
        [ProtoMember(13, IsRequired = false, Name=@"lastInterationTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long lastInterationTime
        {
            get { return _lastInterationTime; }
            set { _lastInterationTime = value; }
        }
        private long _spaceInterationTime;
        [ProtoMember(14, IsRequired = false, Name=@"spaceInterationTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long spaceInterationTime
        {
            get { return _spaceInterationTime; }
            set { _spaceInterationTime = value; }
        }
        private long _saveExp;
        [ProtoMember(15, IsRequired = false, Name=@"saveExp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long saveExp
        {
            get { return _saveExp; }
            set { _saveExp = value; }
        }
        private long _createTime;
        [ProtoMember(16, IsRequired = false, Name=@"createTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long createTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        /// <summary>
        /// The level-style values on tags 17, 18 and 20 are ints, so they cap at int.MaxValue. A
        /// value of 0 is indistinguishable from unset after a round trip.
        /// </summary>
        private int _jingjieLev;
        [ProtoMember(17, IsRequired = false, Name=@"jingjieLev", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int jingjieLev
        {
            get { return _jingjieLev; }
            set { _jingjieLev = value; }
        }
        private int _yueliLev;
        [ProtoMember(18, IsRequired = false, Name=@"yueliLev", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int yueliLev
        {
            get { return _yueliLev; }
            set { _yueliLev = value; }
        }
        /// <summary>
        /// robot is an int rather than a bool, so any value survives serialization. Only 0 is
        /// dropped from the payload, as the default.
        /// </summary>
        private int _robot;
        [ProtoMember(19, IsRequired = false, Name=@"robot", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int robot
        {
            get { return _robot; }
            set { _robot = value; }
        }
        /// <summary>
        /// createTimeStr and loginTimeStr (tags 21 and 22) sit alongside the long createTime and
        /// loginTime on tags 16 and 12. The contract keeps the two forms separately and does not
        /// derive one from the other.
        /// </summary>
        private string _createTimeStr = string.Empty;
        [ProtoMember(21, IsRequired = false, Name=@"createTimeStr", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string createTimeStr
        {
            get { return _createTimeStr; }
            set { _createTimeStr = value; }
        }
        private string _loginTimeStr = string.Empty;
        [ProtoMember(22, IsRequired = false, Name=@"loginTimeStr", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string loginTimeStr
        {
            get { return _loginTimeStr; }
            set { _loginTimeStr = value; }
        }
        /// <summary>
        /// level is declared after tags 21 and 22 but keeps tag 20. Fields are matched by tag
        /// number, so this declaration order has no effect on the wire, while changing the number
        /// would break existing payloads.
        /// </summary>
        private int _level;
        [ProtoMember(20, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
