/*
 * Holds an item's text id and a count as a protocol buffers message. protobuf-net reads and writes
 * the two tagged fields. Fields it does not recognise go into the extension object, so they
 * survive being read and sent on.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Com.Communication
{
    [Serializable, ProtoContract(Name = "AddGoodData")]
    public class AddGoodData : IExtensible
    {
        public AddGoodData()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = @"goodId", DataFormat = DataFormat.Default), DefaultValue("")]
        public string goodId
        {
            get { return _goodId; }
            set { _goodId = value; }
        }
        private string _goodId = string.Empty;

        /// <summary>
        /// TwosComplement writes num as a plain varint, so a negative count takes ten bytes on the
        /// wire, while small positive counts take one or two.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private int _num;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
