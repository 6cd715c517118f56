using System;
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    /// <summary>
    /// A contact of webwxinit and webwxbatchgetcontact: the fields of MemberInfo plus the group owner.
    /// </summary>
    public class ContactInfo : MemberInfo
    {
        /// <summary>
        /// The owner's UserName; only groups carry it.
        /// </summary>
        [JsonProperty("ChatRoomOwner")]
        public string ChatRoomOwner = string.Empty;
    }

    /// <summary>
    /// A deleted contact of webwxsync.
    /// </summary>
    public class DelContactInfo : MemberInfo
    {
    }

    /// <summary>
    /// The signed-in account of webwxinit.
    /// </summary>
    public class User : MemberInfo
    {
    }

    public class webwxbatchgetcontactData
    {
        public BaseResponse BaseResponse { get; set; }

        public long Count { get; set; }

        public ContactInfo[] ContactList = new ContactInfo[0];
    }

    /// <summary>
    /// No JsonProperty attributes, so Newtonsoft.Json matches these public fields by name when
    /// deserializing.
    /// </summary>
    public  class List_webwxbatchgetcontact
    {
        /// <summary>
        /// Both fields start as String.Empty, so they are null only if null is assigned or read in.
        /// </summary>
        public String ChatRoomId = String.Empty;
        public String UserName = String.Empty;
    }
}
