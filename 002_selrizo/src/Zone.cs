/*
 * Pairs a required zone string with a list of CountryProgress entries, stored as repeated field 2,
 * in a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace selrizo
{
    [global::System.Serializable, ProtoContract(Name = @"Zone")]
    public class Zone : global::ProtoBuf.IExtensible
    {
        public Zone() { }

        private string _zone;
        [ProtoMember(1, IsRequired = true, Name = @"zone", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string zone
        {
            get { return _zone; }
            set { _zone = value; }
        }
        /// <summary>
        /// The list is created with the object and has no setter, so deserializing fills it in
        /// place and merging into a populated Zone appends entries. It may then hold several
        /// entries with the same coutryCode, since nothing here checks for duplicates.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CountryProgress> _country_progress = new global::System.Collections.Generic.List<CountryProgress>();
        [ProtoMember(2, Name = @"country_progress", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CountryProgress> country_progress
        {
            get { return _country_progress; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
