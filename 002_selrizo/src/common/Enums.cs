/*
 * Declares protobuf-net enums shared across messages, mapping each member through ProtoEnum to an
 * explicit name and wire value. Values travel as those integers, so renumbering a member breaks
 * data already encoded. Version and SortOrder start at 1, so default(Version) and
 * default(SortOrder) are 0, a value with no named member.
 */
using System;
using ProtoBuf;

namespace common{
    [global::ProtoBuf.ProtoContract(Name=@"Version")]
    public enum Version
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"CURRENT", Value=1)]
      CURRENT = 1
    }
  
    [global::ProtoBuf.ProtoContract(Name=@"KickReason")]
    public enum KickReason
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"ANOTHER_SESSION_LOGIN", Value=0)]
      ANOTHER_SESSION_LOGIN = 0
    }
  
    [global::ProtoBuf.ProtoContract(Name=@"SortOrder")]
    public enum SortOrder
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"ASC", Value=1)]
      ASC = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DESC", Value=2)]
      DESC = 2
    }
  
    [global::ProtoBuf.ProtoContract(Name=@"AuthType")]
    public enum AuthType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
      NONE = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DEVICE", Value=1)]
      DEVICE = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GAME_CENTER", Value=2)]
      GAME_CENTER = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GOOGLE_PLAY", Value=3)]
      GOOGLE_PLAY = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"VK", Value=4)]
      VK = 4
    }
}
