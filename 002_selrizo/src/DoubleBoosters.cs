/*
 * Tells whether a double-boosters promotion is active, with an optional pack id. active is
 * required, so false is still written. pack_id is written only when it is not 0.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "DoubleBoosters")]
    public class DoubleBoosters : IExtensible
    {
        private bool _active;
        private int _pack_id;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "active", DataFormat = DataFormat.Default)]
        public bool active
        {
            get { return this._active; }
            set { this._active = value; }
        }

        /// <summary>
        /// A missing field 2 reads back as 0, the same as an explicit 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "pack_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int pack_id
        {
            get { return this._pack_id; }
            set { this._pack_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
