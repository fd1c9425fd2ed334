/*
 * Groups a required stage number with a list of WTMatch messages, written as repeated field 2 in
 * list order. This class is the element type of Tournament.history.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"TournamentHistory")]
    public class TournamentHistory : global::ProtoBuf.IExtensible
    {
        public TournamentHistory() { }

        private int _stage;
        [ProtoMember(1, IsRequired = true, Name = @"stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stage
        {
            get { return _stage; }
            set { _stage = value; }
        }
        /// <summary>
        /// The readonly list is never null, so callers can add matches directly. An empty list adds
        /// no bytes to the message.
        /// </summary>
        private readonly global::System.Collections.Generic.List<WTMatch> _match = new global::System.Collections.Generic.List<WTMatch>();
        [ProtoMember(2, Name = @"match", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WTMatch> match
        {
            get { return _match; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
