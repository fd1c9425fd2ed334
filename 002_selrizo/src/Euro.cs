/*
 * Holds an on/off flag and an optional end time as a protobuf contract. active is always written,
 * while end_time is skipped when it is 0.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "Euro")]
    public class Euro : IExtensible
    {
        private bool _active;
        private long _end_time;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "active", DataFormat = DataFormat.Default)]
        public bool active
        {
            get { return this._active; }
            set { this._active = value; }
        }

        /// <summary>
        /// Because of DefaultValue(0), an end time of 0 is not written. It reads back as 0 when
        /// absent.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "end_time", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
        public long end_time
        {
            get { return this._end_time; }
            set { this._end_time = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
