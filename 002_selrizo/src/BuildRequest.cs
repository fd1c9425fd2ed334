/*
 * Describes a build action: a building id, a build type and an optional position index, serialized
 * by protobuf-net under numbers 1 to 3. The first two are required. position_index is written only
 * when it is not 0.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "BuildRequest")]
    public class BuildRequest : IExtensible
    {
        private int _building_id;
        private BuildType _type;
        private int _position_index;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "building_id", DataFormat = DataFormat.TwosComplement)]
        public int building_id
        {
            get { return this._building_id; }
            set { this._building_id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public BuildType type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// A value of 0 matches the DefaultValue, so it is not written. After reading, a sent 0 and
        /// a missing field 3 therefore both give 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "position_index", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int position_index
        {
            get { return this._position_index; }
            set { this._position_index = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
