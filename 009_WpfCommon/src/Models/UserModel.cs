/*
 * Holds a user's account and profile fields for binding, with the PropertyChanged weaver adding a
 * change notice to each auto-property; UserInfo keeps a related UserInfo2 object alongside them.
 */
using Common;
using PropertyChanged;
using WpfCommon.Service;

namespace WpfCommon.Models
{
    [AddINotifyPropertyChangedInterface]
    public class UserModel
    {
        public string Account { get; set; }

        public string UserName { get; set; }

        public string NickName { get; set; }

        public string ImgUrl { get; set; }

        public string PhoneNumber { get; set; }

        public string EMail { get; set; }
        public string RealName { get; set; }

        public int Gender { get; set; } 
        public UserInfo2 UserInfo { get; set; }
    }
}
