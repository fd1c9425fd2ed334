/*
 * Stores an end value as a required long in field 1 and a MasterClassType enum as required field 2
 * of a protobuf-net message.
 */
using System;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"MasterClass")]
    public class MasterClass : global::ProtoBuf.IExtensible
    {
        public MasterClass() { }

        private long _masterClassEndDate;
        [ProtoMember(1, IsRequired = true, Name = @"masterClassEndDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long masterClassEndDate
        {
            get { return _masterClassEndDate; }
            set { _masterClassEndDate = value; }
        }
        private MasterClassType _masterClassType;
        /// <summary>
        /// The enum is written as the varint of its underlying number, so renumbering
        /// MasterClassType members changes what stored or received data decodes to.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"masterClassType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MasterClassType masterClassType
        {
            get { return _masterClassType; }
            set { _masterClassType = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
