/*
 * Requests chat messages of one type, encoding that type as field 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Com.Communication
{
    [Serializable, ProtoContract(Name=@"CSChatGet")]
  public class CSChatGet : IExtensible
  {
    private int _chatType;
    /// <summary>
    /// The default is 0 and the field is optional, so a chatType of 0 is not written and reads back
    /// as 0.
    /// </summary>
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"chatType", DataFormat = DataFormat.TwosComplement)]
    public int chatType
    {
      get { return _chatType; }
      set { _chatType = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
