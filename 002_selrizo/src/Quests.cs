/*
 * Bundles an update_time long with a list of Quest messages. The list is repeated field 2, and
 * each Quest is written as its own nested entry in list order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"Quests")]
    public class Quests : global::ProtoBuf.IExtensible
    {
        public Quests() { }

        private long _update_time;
        [ProtoMember(1, IsRequired = true, Name = @"update_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long update_time
        {
            get { return _update_time; }
            set { _update_time = value; }
        }
        /// <summary>
        /// The list is readonly and has only a getter, so deserialization fills it in place.
        /// Merging into an instance that already holds quests appends to them instead of replacing
        /// them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Quest> _quests = new global::System.Collections.Generic.List<Quest>();
        [ProtoMember(2, Name = @"quests", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Quest> quests
        {
            get { return _quests; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
