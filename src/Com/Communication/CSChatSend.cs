/*
 * Carries one chat message to send, written as the nested message in field 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Com.Communication
{
    [Serializable, ProtoContract(Name=@"CSChatSend")]
  public class CSChatSend : IExtensible
  {
    private ChatBaseInfo _baseInfo = null;
    /// <summary>
    /// A null baseInfo is left out of the output entirely.
    /// </summary>
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"baseInfo", DataFormat = DataFormat.Default)]
    public ChatBaseInfo baseInfo
    {
      get { return _baseInfo; }
      set { _baseInfo = value; }
    }
    /// <summary>
    /// Unknown fields met while reading are kept here so they survive re-serialization.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
