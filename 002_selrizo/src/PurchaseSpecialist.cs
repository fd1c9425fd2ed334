/*
 * Names a SpecialistType as required field 1 and can also carry an Int32ValueAndDelta boosters as
 * field 2 of a protobuf-net message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"PurchaseSpecialist")]
    public class PurchaseSpecialist : global::ProtoBuf.IExtensible
    {
        public PurchaseSpecialist() { }

        private SpecialistType _specialist;
        [ProtoMember(1, IsRequired = true, Name = @"specialist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SpecialistType specialist
        {
            get { return _specialist; }
            set { _specialist = value; }
        }
        private Int32ValueAndDelta _boosters;
        /// <summary>
        /// boosters is optional with a null default, so it is left out of the output while it is
        /// null. It stays null after reading a message that lacks field 2.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"boosters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Int32ValueAndDelta boosters
        {
            get { return _boosters; }
            set { _boosters = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
