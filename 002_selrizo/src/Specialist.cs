/*
 * Pairs a required string name with a required integer level in a protobuf-net message. The string
 * is written as length-prefixed UTF-8, and a new instance keeps name null until it is set.
 */
using System;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"Specialist")]
    public class Specialist : global::ProtoBuf.IExtensible
    {
        public Specialist() { }

        private string _name;
        [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _level;
        /// <summary>
        /// level is a plain varint, so values from 0 to 127 fit in one byte.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
