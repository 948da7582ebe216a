/*
 * Holds a piece of equipment's text id and a count as a protocol buffers message. protobuf-net
 * reads and writes the two tagged fields. Fields it does not recognise are kept in the extension
 * object, so they are not lost.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Com.Communication
{
    [Serializable, ProtoContract(Name = "AddEquipData")]
    public class AddEquipData : IExtensible
    {
        public AddEquipData()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "equipId", DataFormat = DataFormat.Default), DefaultValue("")]
        public string equipId
        {
            get { return _equipId; }
            set { _equipId = value; }
        }
        /// <summary>
        /// Starting empty rather than null matches the declared default of "", so an unset id reads
        /// back as an empty string.
        /// </summary>
        private string _equipId = string.Empty;

        [ProtoMember(2, IsRequired = false, Name = "num", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private int _num;
        private IExtension extensionObject;

        /// <summary>
        /// Gives protobuf-net the store for unrecognised fields. That store is created only when
        /// createIfMissing is true, so otherwise the result may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
