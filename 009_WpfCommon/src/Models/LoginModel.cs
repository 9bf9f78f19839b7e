/*
 * Holds login form state for binding: the credentials, whether to save the password, an error
 * message, the logged-in user's display text and the login mode. Properties notify through
 * OnPropertyChanged from ModelBase, and each setter returns early when the value is unchanged.
 */
using Infrastructure;
using Infrastructure.Core;

namespace WpfCommon.Models
{
    public class LoginModel : ModelBase
    {
        private bool _isLogined;
        private string _userName;
        private string _password;
        /// <summary>
        /// Starts as the localized not-logged-in text from the resources, so a view bound to
        /// LoginedUser shows that text before any login.
        /// </summary>
        private string _loginedUser= Common.Resource.Resource.NotLogin;
        private bool _isSavePwd;
        private string _errorMsg;
        /// <summary>
        /// Account login is the default mode until IsAccountLogin is set to false.
        /// </summary>
        private bool _isAccountLogin = true;


        public bool IsLogined
        {
            get => _isLogined;
            set
            {
                if (_isLogined == value) return;
                _isLogined = value;
                // nameof keeps the event's property name in step with the property if it is
                // renamed.
                OnPropertyChanged(nameof(IsLogined));
            }
        }


        public string UserName
        {
            get => _userName;
            set
            {
                if (_userName == value) return;
                _userName = value;
                OnPropertyChanged(nameof(UserName));
            }
        }


        public string Password
        {
            get => _password;
            set
            {
                // String == compares ordinally, so null and empty count as different values, and
                // replacing one with the other raises a notification.
                if (_password == value) return;
                _password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        public bool IsSavePwd
        {
            get => _isSavePwd;
            set
            {
                if (_isSavePwd == value) return;
                _isSavePwd = value;
                OnPropertyChanged(nameof(IsSavePwd));
            }
        }



        public string ErrorMsg
        {
            get => _errorMsg;
            set
            {
                if (_errorMsg == value) return;
                _errorMsg = value;
                OnPropertyChanged(nameof(ErrorMsg));
            }
        }

        public string LoginedUser
        {
            get => _loginedUser;
            set
            {
                if (_loginedUser == value) return;
                _loginedUser = value;
                OnPropertyChanged(nameof(LoginedUser));
            }
        }

        public bool IsAccountLogin
        {
            get => _isAccountLogin;
            set
            {
                if (_isAccountLogin == value) return;
                _isAccountLogin = value;
                OnPropertyChanged(nameof(IsAccountLogin));
            }
        }
    }
}
