/*
 * Holds five numeric counters as a protobuf-net message, read and written through the ProtoMember
 * attributes on its properties. Every member is required, so all five are written on each
 * serialization even when they are zero. Wire fields not listed here are kept in the extension
 * object, so they survive a read followed by a write.
 */
using System;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"ActivityInfo")]
    public class ActivityInfo : global::ProtoBuf.IExtensible
    {
        public ActivityInfo() { }

        private long _all_time;
        /// <summary>
        /// Field number 1 identifies this value on the wire, not the property name or Name;
        /// changing a number breaks reading of data already written. TwosComplement is the plain
        /// varint form, so a negative value takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"all_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long all_time
        {
            get { return _all_time; }
            set { _all_time = value; }
        }
        private long _active_time;
        [ProtoMember(2, IsRequired = true, Name = @"active_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long active_time
        {
            get { return _active_time; }
            set { _active_time = value; }
        }
        private int _launches;
        [ProtoMember(3, IsRequired = true, Name = @"launches", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int launches
        {
            get { return _launches; }
            set { _launches = value; }
        }
        private long _last_active_date;
        [ProtoMember(4, IsRequired = true, Name = @"last_active_date", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long last_active_date
        {
            get { return _last_active_date; }
            set { _last_active_date = value; }
        }
        private int _speed;
        [ProtoMember(5, IsRequired = true, Name = @"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
