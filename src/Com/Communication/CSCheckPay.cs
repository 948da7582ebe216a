/*
 * Holds a payment check request for protobuf-net: two repeated string fields and an optional
 * 64-bit order number, plus a store for unknown fields.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Com.Communication
{
    [Serializable, ProtoContract(Name=@"CSCheckPay")]
  public class CSCheckPay : IExtensible
  {
    private long _orderid;
    /// <summary>
    /// The list is read-only, so callers fill it with Add and deserialization appends into it;
    /// nothing here keeps keys and vals the same length.
    /// </summary>
    private readonly List<string> _keys = new List<string>();
    [ProtoMember(1, Name=@"keys", DataFormat = DataFormat.Default)]
    public List<string> keys
    {
      get { return _keys; }
    }
  
    private readonly List<string> _vals = new List<string>();
    [ProtoMember(2, Name=@"vals", DataFormat = DataFormat.Default)]
    public List<string> vals
    {
      get { return _vals; }
    }
  
    [DefaultValue(default(long))]
    [ProtoMember(3, IsRequired = false, Name=@"orderid", DataFormat = DataFormat.TwosComplement)]
    public long orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
