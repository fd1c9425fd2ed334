/*
 * Describes one quest record for protobuf-net with five required fields (id, a QuestType, two
 * flags and a nested Reward) and three optional longs. Required fields are always written. The
 * optional ones are omitted when they equal 0 and read back as 0 when absent, so the reader sees
 * no difference between 0 and not sent. Quests holds a list of these records.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"Quest")]
    public class Quest : global::ProtoBuf.IExtensible
    {
        public Quest() { }

        private int _id;
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private QuestType _type;
        [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public QuestType type
        {
            get { return _type; }
            set { _type = value; }
        }
        private bool _complete;
        /// <summary>
        /// A bool in Default format is written as a varint of 0 or 1.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"complete", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool complete
        {
            get { return _complete; }
            set { _complete = value; }
        }
        private bool _show;
        [ProtoMember(4, IsRequired = true, Name = @"show", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool show
        {
            get { return _show; }
            set { _show = value; }
        }
        private Reward _reward;
        /// <summary>
        /// reward is a nested message, and a new Quest holds null here until it is assigned.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Reward reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private long _description_param;
        /// <summary>
        /// DefaultValue(0) together with IsRequired false makes the serializer skip this field
        /// whenever it is 0. The same holds for current_progress and total_progress below.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"description_param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long description_param
        {
            get { return _description_param; }
            set { _description_param = value; }
        }
        private long _current_progress;
        [ProtoMember(7, IsRequired = false, Name = @"current_progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long current_progress
        {
            get { return _current_progress; }
            set { _current_progress = value; }
        }
        private long _total_progress;
        [ProtoMember(8, IsRequired = false, Name = @"total_progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long total_progress
        {
            get { return _total_progress; }
            set { _total_progress = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
