using BRARITIA.bll;
using BRARITIA.webtool;

namespace BRARITIA.MyForm.manage
{
    public class MyConvertDataClass
    {
        /// <summary>
        /// Puts fetched contact details (webwxbatchgetcontact) into MainForm.wx's UserList and
        /// GroupList: a group with its owner and members, or a person (a friend stays a friend).
        /// </summary>
        public void UpdateContacts(webwxbatchgetcontactData data)
        {
            foreach (ContactInfo contact in data.ContactList ?? new ContactInfo[0])
            {
                if (!string.IsNullOrEmpty(contact.UserName))
                {
                    MainForm.wx.ApplyContact(contact, false);
                }
            }
        }
    }
}
