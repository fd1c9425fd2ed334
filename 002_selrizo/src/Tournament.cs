/*
 * Describes tournament state as a protobuf-net message: a finished flag, a zone string, a country
 * and a stage number, and a list of TournamentHistory entries. The four scalar fields are
 * required. The history list is repeated field 5, and each entry nests its own list of WTMatch
 * records, so the data forms a two-level tree.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"Tournament")]
    public class Tournament : global::ProtoBuf.IExtensible
    {
        public Tournament() { }

        private bool _finished;
        [ProtoMember(1, IsRequired = true, Name = @"finished", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool finished
        {
            get { return _finished; }
            set { _finished = value; }
        }
        private string _zone;
        /// <summary>
        /// zone starts null on a new instance and is written as length-prefixed UTF-8.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"zone", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string zone
        {
            get { return _zone; }
            set { _zone = value; }
        }
        private int _country;
        [ProtoMember(3, IsRequired = true, Name = @"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int country
        {
            get { return _country; }
            set { _country = value; }
        }
        private int _stage;
        [ProtoMember(4, IsRequired = true, Name = @"stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stage
        {
            get { return _stage; }
            set { _stage = value; }
        }
        /// <summary>
        /// The deserializer fills this getter-only list in place, keeping entries in the order they
        /// were written. Reading into an instance that already holds entries appends to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TournamentHistory> _history = new global::System.Collections.Generic.List<TournamentHistory>();
        [ProtoMember(5, Name = @"history", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TournamentHistory> history
        {
            get { return _history; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
