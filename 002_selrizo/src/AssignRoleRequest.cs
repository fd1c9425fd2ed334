/*
 * Asks for a role to be given to a player, carrying the player's id and the role as two required
 * protobuf members.
 */
using ProtoBuf;
using System;

namespace selrizo
{
    [Serializable, ProtoContract(Name = "AssignRoleRequest")]
    public class AssignRoleRequest : IExtensible
    {
        private long _player_id;
        private Role _role;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "player_id", DataFormat = DataFormat.TwosComplement)]
        public long player_id
        {
            get { return this._player_id; }
            set { this._player_id = value; }
        }

        /// <summary>
        /// Sent as the enum's integer value, so sender and receiver must agree on the numbering of
        /// Role's members.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "role", DataFormat = DataFormat.TwosComplement)]
        public Role role
        {
            get { return this._role; }
            set { this._role = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
