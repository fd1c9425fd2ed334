/*
 * Holds a chat message tied to an alliance: the shared message body plus the alliance's id, title,
 * minimum manager level and emblem. All five are required protobuf members, numbered 1 to 5.
 * protobuf-net reads and writes them through the ProtoMember attributes. The IExtensible hook
 * stores fields under any other number, so a read followed by a write keeps them.
 */
using ProtoBuf;
using System;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "AdsChatMessage")]
    public class AdsChatMessage : IExtensible
    {
        private CommonChatMessage _common_message;
        private long _alliance_id;
        private string _alliance_title;
        private int _min_manager_level;
        private AllianceEmblem _emblem;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "common_message", DataFormat = DataFormat.Default)]
        public CommonChatMessage common_message
        {
            get { return this._common_message; }
            set { this._common_message = value; }
        }

        /// <summary>
        /// TwosComplement writes a plain varint, so a negative id costs ten bytes on the wire.
        /// Because the member is required, it is written even when it is 0.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "alliance_id", DataFormat = DataFormat.TwosComplement)]
        public long alliance_id
        {
            get { return this._alliance_id; }
            set { this._alliance_id = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = "alliance_title", DataFormat = DataFormat.Default)]
        public string alliance_title
        {
            get { return this._alliance_title; }
            set { this._alliance_title = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = "min_manager_level", DataFormat = DataFormat.TwosComplement)]
        public int min_manager_level
        {
            get { return this._min_manager_level; }
            set { this._min_manager_level = value; }
        }

        /// <summary>
        /// The emblem is carried whole as a nested message under field 5.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = "emblem", DataFormat = DataFormat.Default)]
        public AllianceEmblem emblem
        {
            get { return this._emblem; }
            set { this._emblem = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
