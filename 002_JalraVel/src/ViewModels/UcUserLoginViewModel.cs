/*
 * Runs the sign-in popup as a single shared view model. It covers password or verification-code
 * login, QR-code login polled by a timer, registration, password reset, and profile edits for
 * nickname, avatar and password, all through one UserLoginService. Each command checks the bound
 * properties and calls the service synchronously (only the QR fetch runs on the pool). Failures go
 * into Error and IsShowError. Every successful login, whether by password, code, QR scan or saved
 * token, goes through LoginSuccess, which stores the token, re-checks it with GetUserInfo, saves
 * it and raises LoginSuccessEvent. Logging out, whether from the button, a password change, a
 * failed check or the five-minute verify timer, clears state, shows the login view and requests a
 * fresh QR code.
 */
using BTSService.Services;
using Common;
using Common.Resource;
using Infrastructure.Core;
using PropertyChanged;
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using WpfCommon;
using WpfCommon.Helpers;
using WpfCommon.Models;
using WpfCommon.Service;
using WpfControl.Controls;

namespace JalraVel.ViewModels
{
    /// <summary>
    /// Change notification is woven into the auto properties, so assignments made from timer and
    /// pool threads (CountDown, IsBlink, Error, CurrUser) also reach the bindings.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class UcUserLoginViewModel
    {
        /// <summary>
        /// Holds the single service instance used by every command and timer callback.
        /// </summary>
        private readonly UserLoginService _service = new UserLoginService();
        /// <summary>
        /// Holds the result of the last successful SendVerCode. Its VerCodeId is sent along with
        /// the typed VerCode by register, code login and reset. ViewChangeCmd sets it to null, so a
        /// code requested in one view cannot be submitted from another.
        /// </summary>
        private VerCode _verCodeCache;
        /// <summary>
        /// Drives the resend countdown. It is disposed by its own callback once CountDown reaches
        /// 0, or by ViewChangeCmd.
        /// </summary>
        private Timer _verCodeTimer;
        /// <summary>
        /// Holds the QR code currently shown and being polled.
        /// </summary>
        private QRCode _qrCodeCache;
        /// <summary>
        /// Points at the polling timer of the latest QR code. GetQRCodeCmd disposes it before
        /// fetching a new code, so a replaced code stops being polled.
        /// </summary>
        private Timer _qrCodeTimer;
        /// <summary>
        /// Keeping the periodic token check in a field keeps the System.Threading.Timer referenced,
        /// so it is not collected while the singleton lives.
        /// </summary>
        private Timer _verifyTimer;

        /// <summary>
        /// Raised at the end of LoginSuccess, after the token has passed GetUserInfo and been
        /// saved; it is not raised when that check logs the user out.
        /// </summary>
        public Action LoginSuccessEvent;
        /// <summary>
        /// Raised by LogoutCmd after local state and the saved token are cleared, and before the
        /// login-refresh notice.
        /// </summary>
        public Action LogOutEvent;
        /// <summary>
        /// Raised from the IsCertificatePaid setter only on a change from false to true.
        /// </summary>
        public Action CaliPaidEvent;

        #region properties

        /// <summary>
        /// Clearing this, as ClosedCmd does, makes the QR polling timer dispose itself on its next
        /// tick.
        /// </summary>
        public bool IsDropShow { get; set; }

        /// <summary>
        /// Set true and later false by SetBlink's background task.
        /// </summary>
        public bool IsBlink { get; set; }

        /// <summary>
        /// True while a modal dialog from this class is open (the agreement popup or the avatar
        /// file picker).
        /// </summary>
        public bool IsFixedPanel { get; set; }

        public UserModel CurrUser { get; set; }

        /// <summary>
        /// Shown to the user together with IsShowError; the commands set or clear both together.
        /// </summary>
        public string Error { get; set; }

        public bool IsShowError { get; set; }

        /// <summary>
        /// Null once logged in, otherwise the localized login text.
        /// </summary>
        public string BtnToolTip => IsLogined ? null : Resource.login;

        /// <summary>
        /// True only when logged in and enterpriseId matches int and is above zero. For example, 0,
        /// a negative id or a missing UserInfo all give false.
        /// </summary>
        public bool IsEnterpriseVerify => this.IsLogined && this.CurrUser?.UserInfo?.enterpriseId is int id && id > 0;

        //登录注册
        public string VerCode { get; set; }

        /// <summary>
        /// Seconds left before another code can be requested. It is set to 60 after a successful
        /// send and decremented once per second by _verCodeTimer.
        /// </summary>
        public int CountDown { get; set; }

        public bool IsLoginView { get; set; } = true;

        /// <summary>
        /// Toggled by LoginTypeChangeCmd. LoginCmd uses it to choose whether the code or the
        /// password is required.
        /// </summary>
        public bool IsVerCodeLogin { get; set; } = false;

        /// <summary>
        /// GetQRCodeCmd does nothing past clearing the error when this is false, and the polling
        /// timer stops. LoginSuccess also uses it to pick Mobile rather than LoginUserName as the
        /// user name.
        /// </summary>
        public bool IsQRCodeLogin { get; set; } = true;

        public string LoginUserName { get; set; }

        public string LoginPassword { get; set; }

        public ImageSource QRCodeImg { get; set; }

        public bool IsRememberPsw { get; set; }

        /// <summary>
        /// Refreshed from the resources each time the language changes (see constructor).
        /// </summary>
        public string PhoneEmailStr { get; set; }

        public bool IsRegisterView { get; set; }

        public string RegisterName { get; set; }

        public string RegisterPassword { get; set; }

        public bool IsResetPwdView { get; set; }

        public string ResetPwd { get; set; }

        public string ResetPwdConfirm { get; set; }

        //用户资料
        public bool IsLogined { get; set; }

        public bool IsShowUserDetail { get; set; }

        /// <summary>
        /// Selects the branch of SaveUserInfoCmd: true saves the nickname, false changes the
        /// password.
        /// </summary>
        public bool IsEditUserInfo { get; set; } = true;

        public string NickName { get; set; }

        public string OldPassword { get; set; }

        public string NewPassword { get; set; }

        public string NewPasswordConfirm { get; set; }

        private bool _isCertificatePaid = false;

        /// <summary>
        /// 用户是否已支付
        /// </summary>
        public bool IsCertificatePaid
        {
            get
            {
                return _isCertificatePaid;
            }
            set
            {
                // Assigning the same value again does nothing, so CaliPaidEvent fires once per
                // transition to paid, not on every assignment of true. Setting it back to false
                // raises nothing.
                if (_isCertificatePaid != value)
                {
                    _isCertificatePaid = value;

                    if (_isCertificatePaid)
                    {
                        CaliPaidEvent?.Invoke();
                    }
                }
            }
        }

        #endregion properties

        #region 单例模式

        private static UcUserLoginViewModel _Instance;
        private static readonly object _lock = new object();

        /// <summary>
        /// Double-checked locking with construction marshalled to the UI dispatcher, so the
        /// instance and its timers are always created there. A first access from a worker thread
        /// blocks until the UI thread runs the constructor; Application.Current must already exist.
        /// </summary>
        public static UcUserLoginViewModel Instance
        {
            get
            {
                if (_Instance == null)
                {
                    lock (_lock)
                    {
                        if (_Instance == null)
                        {

                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                _Instance = new UcUserLoginViewModel();
                            });
                        }
                    }
                }
                return _Instance;
            }
        }

        #endregion 单例模式

        /// <summary>
        /// Creating the singleton subscribes to language changes and starts the token check. Both
        /// live as long as the instance.
        /// </summary>
        private UcUserLoginViewModel()
        {

            PhoneEmailStr = Resource.phone_email;
            RuntimeData.LanguageChangedEvent += () =>
            {
                PhoneEmailStr = Resource.phone_email;
            };

            // The first tick is immediate (due time 0) and returns early because nobody is logged
            // in yet. After that it runs every 5 × 60 × 1000 = 300000 ms, five minutes, on a pool
            // thread.
            _verifyTimer = new Timer(e => VerifyTokenValid(), null, 0, 5 * 60 * 1000);

        }

        #region commands

        public ICommand ViewChangeCmd
        {
            get
            {
                // Every read of the property builds a new RelayCommand, so callers such as
                // LogoutClear simply run this lambda directly. The parameter picks the view. Any
                // value other than "login", "register" or "reset" leaves the view flags as they
                // are and clears only the change-password fields.
                return new RelayCommand<string>(str =>
                {
                    CountDown = 0;
                    // Stops the resend countdown so that switching views allows an immediate new
                    // request, matching CountDown = 0 above.
                    _verCodeTimer?.Dispose();
                    _verCodeCache = null;
                    VerCode = string.Empty;
                    Error = string.Empty;
                    IsShowError = false;

                    if (str == "login")
                    {
                        IsLoginView = true;
                        IsRegisterView = false;
                        IsResetPwdView = false;
                        // Only the password is cleared; LoginUserName is kept, which RegisterCmd
                        // relies on when it prefills the account after registering.
                        LoginPassword = string.Empty;
                    }
                    else if (str == "register")
                    {
                        IsLoginView = false;
                        IsRegisterView = true;
                        IsResetPwdView = false;
                        RegisterName = string.Empty;
                        RegisterPassword = string.Empty;
                    }
                    else if (str == "reset")
                    {
                        IsLoginView = false;
                        IsRegisterView = false;
                        IsResetPwdView = true;
                        ResetPwd = string.Empty;
                        ResetPwdConfirm = string.Empty;
                    }
                    else
                    {
                        OldPassword = string.Empty;
                        NewPassword = string.Empty;
                        NewPasswordConfirm = string.Empty;
                    }
                });
            }
        }

        //登录方式选择切换
        public ICommand LoginTypeChangeCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Switching between password and code login clears any error but keeps the
                    // typed values and any requested code.
                    Error = string.Empty;
                    IsShowError = false;

                    IsVerCodeLogin = !IsVerCodeLogin;
                });
            }
        }

        public ICommand ShowUserAgreementCmd
        {
            get
            {
                // Shows a packed image resource in a modal 900×600 popup. ShowDialog blocks until
                // the popup closes, so IsFixedPanel is true for exactly that time.
                return new RelayCommand(() =>
                {
                    IsFixedPanel = true;

                    var ulri = @"pack://application:,,,/Resources/Image/EnterpriseCertification.png";

                    var bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    bitmap.UriSource = new Uri(ulri, UriKind.RelativeOrAbsolute);
                    // EndInit starts loading the resource; without the Begin/End pair the
                    // UriSource would not be applied.
                    bitmap.EndInit();

                    var img = new Image { Source = bitmap };

                    // With horizontal scrolling disabled, the image is laid out to the viewer's
                    // width and only scrolls vertically.
                    var sv = new ScrollViewer()
                    {
                        Padding = new Thickness(5, 0, 5, 0),
                        HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
                        Content = img
                    };

                    var wp = new WindowPopup()
                    {
                        Style = (Style)Application.Current.Resources["PopupWindowStyle"],
                        Content = sv,
                        ResizeMode = ResizeMode.NoResize,
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                        Width = 900,
                        Height = 600
                    };

                    wp.ShowDialog();

                    IsFixedPanel = false;
                });
            }
        }

        public ICommand RegisterCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Checks run in order (account, then code, then password) and the first
                    // failure is the only one shown. GetUserNameType returns 0 for phone and 1 for
                    // email; -1 (empty) and 2 (invalid) are rejected.
                    var type = GetUserNameType(RegisterName);
                    if (type == -1 || type == 2)
                    {
                        Error = Resource.pleaseInputValidPhoneOrEmail;
                        IsShowError = true;
                        return;
                    }

                    if (_verCodeCache == null || string.IsNullOrWhiteSpace(VerCode))
                    {
                        Error = Resource.pleaseInputValidVerificationCode;
                        IsShowError = true;
                        return;
                    }

                    if (string.IsNullOrWhiteSpace(RegisterPassword))
                    {
                        Error = Resource.pleaseInputPsw;
                        IsShowError = true;
                        return;
                    }

                    // The single password field is sent as both password and confirmation, with
                    // the fixed country code "86".
                    var result = _service.Register("86", RegisterName, RegisterPassword, RegisterPassword, _verCodeCache.VerCodeId, VerCode);

                    if (result == null)
                    {
                        Error = Resource.apiError;
                        IsShowError = true;
                    }
                    else if (result.Success)
                    {
                        // The view switch must come before the prefill. It clears the code cache
                        // and LoginPassword but not LoginUserName, so the new account stays in the
                        // login box.
                        ViewChangeCmd.Execute("login");
                        LoginUserName = RegisterName;
                    }
                    else
                    {
                        Error = result.Message;
                        IsShowError = true;
                    }
                });
            }
        }

        /// <summary>
        /// Serializes GetLoginQRCode calls, so overlapping refreshes on pool threads reach the
        /// service one at a time.
        /// </summary>
        public object _getQRsync = new object();

        public ICommand LoginCmd
        {
            get
            {

                return new RelayCommand(() =>
                {

                    if (string.IsNullOrWhiteSpace(LoginUserName))
                    {
                        Error = Resource.pleaseInputPhoneOrEmail;
                        IsShowError = true;
                        return;
                    }

                    if (IsVerCodeLogin)
                    {
                        // In code mode a code must have been requested in this view (_verCodeCache
                        // set) and typed. In password mode only the password is checked.
                        if (_verCodeCache == null || string.IsNullOrWhiteSpace(VerCode))
                        {
                            Error = Resource.pleaseInputValidVerificationCode;
                            IsShowError = true;
                            return;
                        }
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(LoginPassword))
                        {
                            Error = Resource.pleaseInputPsw;
                            IsShowError = true;
                            return;
                        }
                    }

                    // An empty id is sent when no code was requested, which is the normal
                    // password-login case. The service gets both the password and VerCode and is
                    // told the mode by IsVerCodeLogin.
                    var verCodeId = _verCodeCache == null ? string.Empty : _verCodeCache.VerCodeId;

                    var result = _service.Login(LoginUserName, LoginPassword, IsVerCodeLogin, verCodeId, VerCode);

                    if (result == null)
                    {
                        Error = Resource.apiError;
                        IsShowError = true;
                        return;
                    }

                    if (result.Success)
                    {
                        // LoginSuccess can itself log out if the follow-up GetUserInfo fails or
                        // returns 401. The error is cleared and the refresh notice sent in either
                        // case.
                        LoginSuccess(result.Data);
                        Error = string.Empty;
                        IsShowError = false;

                        SysconfigInit.NoticeRefreshUserLogin();
                    }
                    else
                    {
                        Error = result.Message;
                        IsShowError = true;
                    }
                });
            }
        }

        public ICommand ResetPwdCmd
        {
            get
            {
                return new RelayCommand(() =>
                {

                    // Reset uses LoginUserName as the account, the same field as the login view.
                    // The code must have been requested while the reset view was active, because
                    // any view switch clears _verCodeCache.
                    if (string.IsNullOrWhiteSpace(LoginUserName))
                    {
                        Error = Resource.pleaseInputPhoneOrEmail;
                        IsShowError = true;
                        return;
                    }

                    if (_verCodeCache == null || string.IsNullOrWhiteSpace(VerCode))
                    {
                        Error = Resource.pleaseInputValidVerificationCode;
                        IsShowError = true;
                        return;
                    }

                    if (string.IsNullOrWhiteSpace(ResetPwd))
                    {
                        Error = Resource.pleaseInputNewPsw;
                        IsShowError = true;
                        return;
                    }

                    // An exact, case-sensitive comparison; for example "abc" and "abc " do not
                    // match.
                    if (ResetPwd != ResetPwdConfirm)
                    {
                        Error = Resource.NewAndOldPswNotMatch;
                        IsShowError = true;
                        return;
                    }

                    var result = _service.ForgotPassword(LoginUserName, ResetPwd, ResetPwdConfirm, _verCodeCache.VerCodeId, VerCode);

                    if (result == null)
                    {
                        Error = Resource.apiError;
                        IsShowError = true;
                    }
                    else if (result.Success)
                    {
                        // On success the user returns to the login view with LoginUserName still
                        // filled and the password cleared.
                        ViewChangeCmd.Execute("login");
                    }
                    else
                    {
                        Error = result.Message;
                        IsShowError = true;
                    }
                });
            }
        }

        public ICommand SendVerCodeCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    string account;
                    int type;
                    string eventCode;
                    // The account and event code come from whichever view flag is set, for example
                    // "Register_" plus the typed name. If no view flag is set, the command throws
                    // instead of sending.
                    if (IsLoginView)
                    {
                        account = LoginUserName;
                        type = GetUserNameType(LoginUserName);
                        eventCode = "Login_" + account;
                    }
                    else if (IsRegisterView)
                    {
                        account = RegisterName;
                        type = GetUserNameType(RegisterName);
                        eventCode = "Register_" + account;
                    }
                    else if (IsResetPwdView)
                    {
                        account = LoginUserName;
                        type = GetUserNameType(LoginUserName);
                        eventCode = "ForgotPassword_" + account;
                    }
                    else
                    {
                        throw new Exception("SendVerCodeCmd Exception");
                    }

                    if (type == -1 || type == 2)
                    {
                        Error = Resource.pleaseInputValidPhoneOrEmail;
                        IsShowError = true;
                        return;
                    }

                    // type is 0 for phone or 1 for email here, since the other values returned
                    // above.
                    var result = _service.SendVerCode(account, type, eventCode);

                    if (result == null)
                    {
                        Error = Resource.apiError;
                        IsShowError = true;
                        return;
                    }

                    if (result.Success)
                    {
                        _verCodeCache = result.Data;
                        CountDown = 60;
                        // The first tick comes after 1000 ms and then one every 1000 ms on pool
                        // threads, so 60 ticks take CountDown from 60 to 0 in about a minute
                        // before the timer disposes itself. The state argument is not read by the
                        // callback.
                        _verCodeTimer = new Timer(e =>
                        {
                            this.CountDown--;

                            if (CountDown <= 0)
                            {
                                _verCodeTimer.Dispose();
                            }
                        }, CountDown, 1000, 1000);
                    }
                    else
                    {
                        Error = result.Message;
                        IsShowError = true;
                    }
                });
            }
        }


        //获取二维码
        public ICommand GetQRCodeCmd
        {
            get
            {
                return new RelayCommand(async () =>
                {
                    // lastRefreshQRTime is updated on every call, even one that is dropped, so a
                    // call is dropped when it comes less than a second after the previous call.
                    // For example, calls at 0 s, 0.5 s and 1.2 s: the second is 0.5 s after the
                    // first and the third is 0.7 s after the second, so only the first runs.
                    var totalSec = (DateTime.Now - lastRefreshQRTime).TotalSeconds;
                    lastRefreshQRTime = DateTime.Now;
                    if (totalSec < 1) return;
                    Error = string.Empty;
                    IsShowError = false;
                    if (!IsQRCodeLogin) { return; }
                    _qrCodeTimer?.Dispose();
                    ResultModel<QRCode> result = null;
                    // The service call runs on the pool under _getQRsync. The await then resumes
                    // on the caller's context, which is not the UI thread when the call came from
                    // a timer through LogoutClear.
                    await Task.Run(() =>
                    {
                        lock (_getQRsync)
                        {
                            result = _service.GetLoginQRCode();
                        }
                    });
                    if (result == null)
                    {
                        SetQrCodeSource(null);
                        Error = Resource.apiError;
                        IsShowError = true;
                    }
                    else if (result.Success)
                    {
                        // A successful reply without code content is treated as a failure: the
                        // image is cleared and a formatted "empty" message is shown.
                        if (result.Data == null || string.IsNullOrEmpty(result.Data.CodeContent))
                        {
                            SetQrCodeSource(null);
                            Error = string.Format(global::Common.Resource.Resource1.empty, Resource.GetResults);
                            IsShowError = true;
                            return;
                        }
                        _qrCodeCache = result.Data;
                        // The image is built from CodeContent, and polling then starts for this
                        // code's CodeId.
                        SetQrCodeSource(QRCodeHelper.GetQRCodeImg(_qrCodeCache.CodeContent, -1, 4));
                        this.RunQRCodeVerify(_qrCodeCache);
                    }
                    else
                    {
                        SetQrCodeSource(null);
                        Error = result.Message;
                        IsShowError = true;
                    }
                });
            }
        }

        //个人中心菜单点击
        public ICommand ShowUserInfoCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    IsShowUserDetail = true;
                    // Copies the current nickname into the editable field; CurrUser must be
                    // non-null, which holds only while logged in.
                    NickName = CurrUser.NickName;
                });
            }
        }

        //退出登录
        public ICommand LogoutCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // The order is: clear local state (which also requests a new QR code), remove
                    // the saved token, notify listeners, then refresh. Besides the button, this
                    // also runs from timer threads (token check, QR login) and from LoginSuccess.
                    LogoutClear();
                    SysconfigInit.SetUserToken(null);

                    LogOutEvent?.Invoke();

                    SysconfigInit.NoticeRefreshUserLogin();
                });
            }
        }

        //更改头像
        public ICommand UpdateUserImgCmd
        {
            get
            {
                // The avatar change has two calls. The upload returns a value in Data, and
                // ModifyUserImg is called with that value; CurrUser.ImgUrl is updated only when
                // both succeed. Cancelling the dialog skips both calls.
                return new RelayCommand(() =>
                {
                    IsFixedPanel = true;
                    var openFileDialog = new Microsoft.Win32.OpenFileDialog()
                    {
                        Filter = "(*.png,*.jpg,*.bmp)|*.png;*.jpg;*.bmp"
                    };

                    if (openFileDialog.ShowDialog() == true)
                    {
                        var result1 = _service.UploadFile(1, openFileDialog.FileName);

                        if (result1 == null)
                        {
                            Error = Resource.apiError;
                            IsShowError = true;
                        }
                        else if (result1.Success)
                        {
                            var result = _service.ModifyUserImg(result1.Data);
                            if (result == null)
                            {
                                Error = Resource.apiError;
                                IsShowError = true;
                            }
                            else if (result.Success)
                            {
                                CurrUser.ImgUrl = result1.Data;
                                IsShowError = false;
                                Error = string.Empty;
                            }
                            else
                            {
                                IsShowError = true;
                                Error = result.Message;
                            }
                        }
                        else
                        {
                            IsShowError = true;
                            Error = result1.Message;
                        }
                    }

                    // IsFixedPanel is cleared 200 ms after the dialog returns, on a pool thread,
                    // whatever the outcome.
                    Task.Run(() =>
                    {

                        Thread.Sleep(200);
                        IsFixedPanel = false;
                    });
                });
            }
        }

        //保存用户信息
        public ICommand SaveUserInfoCmd
        {
            get
            {
                return new RelayCommand(() =>
                {

                    // When saving the nickname, RealName and Gender are copied from CurrUser so
                    // they are sent unchanged. The local NickName in CurrUser changes only after
                    // the server accepts it.
                    if (IsEditUserInfo)
                    {
                        var user = new UserModel
                        {
                            NickName = NickName,
                            RealName = CurrUser.RealName,
                            Gender = CurrUser.Gender,
                        };

                        var result = _service.ModifyUserInfo(user);
                        if (result == null)
                        {
                            Error = Resource.apiError;
                            IsShowError = true;
                        }
                        else if (result.Success)
                        {
                            CurrUser.NickName = NickName;
                            IsShowError = false;
                            Error = string.Empty;
                        }
                        else
                        {
                            IsShowError = true;
                            Error = result.Message;
                        }
                    }
                    else
                    {

                        // Password change checks old, new and confirmation in that order and shows
                        // only the first failure.
                        if (string.IsNullOrWhiteSpace(OldPassword))
                        {
                            Error = Resource.pleaseInputOldPsw;
                            IsShowError = true;
                            return;
                        }

                        if (string.IsNullOrWhiteSpace(NewPassword))
                        {
                            Error = Resource.pleaseInputNewPsw;
                            IsShowError = true;
                            return;
                        }

                        if (NewPassword != NewPasswordConfirm)
                        {
                            Error = Resource.NewAndOldPswNotMatch;
                            IsShowError = true;
                            return;
                        }

                        var result = _service.ModifyPassword(OldPassword, NewPassword, NewPasswordConfirm);

                        if (result == null)
                        {
                            Error = Resource.apiError;
                            IsShowError = true;
                        }
                        else if (result.Success)
                        {
                            OldPassword = string.Empty;
                            NewPassword = string.Empty;
                            NewPasswordConfirm = string.Empty;
                            // A successful password change resets the panel to nickname mode and
                            // then logs out, so the next login must use the new password.
                            IsEditUserInfo = true;
                            LogoutCmd.Execute(null);
                        }
                        else
                        {
                            IsShowError = true;
                            Error = result.Message;
                        }
                    }
                });
            }
        }

        //弹窗关闭按钮点击命令
        public ICommand ClosedCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Closing while logged in leaves the detail panel and returns it to nickname
                    // mode. Otherwise it returns to the login view, but unlike ViewChangeCmd it
                    // keeps the typed fields and the code cache.
                    if (IsLogined)
                    {
                        IsShowUserDetail = false;
                        IsEditUserInfo = true;
                    }
                    else
                    {
                        IsLoginView = true;
                        IsRegisterView = false;
                        IsResetPwdView = false;
                    }
                    IsShowError = false;
                    Error = string.Empty;
                    // Hiding the popup also stops QR polling on the timer's next tick.
                    IsDropShow = false;
                });
            }
        }

        //下载APP
        public ICommand AppCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // The link is opened with the system's default handler; nothing else in this
                    // class depends on it.
                    System.Diagnostics.Process.Start("https://www.vendor.example/Smart-APP");
                });
            }
        }
        #endregion commands

        /// <summary>
        /// 二维码扫描后
        /// </summary>
        /// <param name="qRCode"></param>
        private void RunQRCodeVerify(QRCode qRCode)
        {
            // The timer is created with an infinite due time, so no tick can run before the timer
            // variable is assigned for the callback's Dispose and stored in _qrCodeTimer.
            // Change(0, 1000) then starts polling immediately, every second. tickSync keeps ticks
            // from overlapping when a service call takes more than a second. running is a captured
            // local that stops polling on the next tick after a final outcome.
            var running = true;
            var tickSync = new object();
            Timer timer = null;
            timer = new Timer(e =>
            {
                lock (tickSync)
                {
                    // 切换扫码界面，终止定时器
                    if (!IsQRCodeLogin || !running || !IsDropShow)
                    {
                        timer.Dispose();
                        return;
                    }

                    var result = _service.ValidateLoginQRCode(qRCode.CodeId);

                    if (result == null)
                    {
                        Error = Resource.apiError;
                        IsShowError = true;
                        // A null reply is final: the error is shown and the next tick disposes the
                        // timer.
                        running = false;
                    }
                    else if (result.Code == 666)
                    {
                    }
                    else if (result.Success)
                    {
                        // A success without user data is not final either; the next tick polls
                        // again.
                        if (result.Data == null)
                            return;
                        // Runs on the timer thread while tickSync is held.
                        LoginSuccess(result.Data);
                        IsShowError = false;
                        Error = string.Empty;
                        running = false;

                        SysconfigInit.NoticeRefreshUserLogin();
                    }
                    else
                    {
                        IsShowError = true;
                        Error = result.Message;
                        running = false;
                    }
                }
            }, running, Timeout.Infinite, 1000);
            _qrCodeTimer = timer;
            timer.Change(0, 1000);
        }

        /// <summary>
        /// 登录成功后的操作
        /// </summary>
        /// <param name="userInfo"></param>
        private void LoginSuccess(UserInfo userInfo)
        {
            // IsLogined is set before the token is checked. If the check fails, the logout below
            // sets it back to false and LoginSuccessEvent is not raised.
            IsLogined = true;

            // A QR or saved-token login has no typed name, so the phone number is used.
            // LoginWithCacheToken also takes this branch while IsQRCodeLogin keeps its default of
            // true.
            string loginName = this.IsQRCodeLogin ? userInfo.Mobile : this.LoginUserName;

            CurrUser = new UserModel
            {
                UserName = loginName,
                ImgUrl = userInfo.HeadImage,
                NickName = userInfo.Nickname,
                EMail = userInfo.Email,
                PhoneNumber = userInfo.Mobile,
                RealName = userInfo.Realname,
                Gender = userInfo.Gender,
            };

            NickName = CurrUser.NickName;

            // The token is stored on HttpClientHelper before GetUserInfo, and that call's result
            // and status code decide whether the login stands.
            BTSService.HttpClientHelper.Token = userInfo.IdentityToken;

            var result1 = _service.GetUserInfo(out HttpStatusCode lastHttpCode);
            // A null result or a 401 clears the saved token and logs out. Any other unsuccessful
            // reply keeps the login with only the basic data above.
            if (result1 == null || lastHttpCode == HttpStatusCode.Unauthorized)
            {
                SysconfigInit.SetUserToken(null);
                this.LogoutCmd.Execute(null);
                return;
            }

            if (result1 != null && result1.Success && result1.Data != null && CurrUser != null)
            {
                CurrUser.UserInfo = result1.Data;
                CurrUser.Account = this.CurrUser.UserInfo?.account;
                // When detailed info arrives, UserName is replaced by its realName (which may be
                // null) and Account is filled from it.
                CurrUser.UserName = this.CurrUser.UserInfo?.realName;
            }

            // Saving happens only after the check, so a token that failed it is not stored here.
            SysconfigInit.SetUserToken(userInfo);

            LoginSuccessEvent?.Invoke();
        }

        //退出登录时清理掉
        private void LogoutClear()
        {
            // Resets to a logged-out login view and asks for a new QR code; that request is
            // subject to the one-second throttle and to IsQRCodeLogin. The saved token is left to
            // the callers.
            IsShowError = false;
            Error = string.Empty;

            BTSService.HttpClientHelper.Token = string.Empty;
            CurrUser = null;
            IsLogined = false;
            ViewChangeCmd.Execute("login");
            GetQRCodeCmd.Execute(null);
        }

        //-1empty 0phone 1email 2invalid 
        private int GetUserNameType(string userName)
        {
            if (string.IsNullOrWhiteSpace(userName))
            {
                return -1;
            }
            else
            {
                var phoneReg = new Regex(@"^(1)\d{10}$");

                if (phoneReg.IsMatch(userName))
                {
                    return 0;
                }

                var emailReg = new Regex(@"^\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$");

                if (emailReg.IsMatch(userName))
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
        }

        /// <summary>
        /// Starts at MinValue so the first QR request is never throttled.
        /// </summary>
        private DateTime lastRefreshQRTime = DateTime.MinValue;

        public readonly object blinkSync = new object();
        public void SetBlink(int keepTime = 6000)
        {
            // Clearing isSetBlinking ends the wait loop of an earlier call whenever that loop
            // checks it while it is false. That call then clears IsBlink and releases blinkSync to
            // the new task.
            isSetBlinking = false;
            Task.Run(() =>
            {
                lock (blinkSync)
                {
                    isSetBlinking = true;

                    IsBlink = true;
                    // With the default 6000 ms the loop makes up to 60 sleeps of 100 ms. A
                    // keepTime of 250 makes three sleeps (i = 0, 100, 200), about 300 ms. For zero
                    // or a negative value IsBlink is set and left true.
                    if (keepTime > 0)
                    {
                        for (var i = 0; isSetBlinking && i < keepTime; i += 100)
                        {
                            Thread.Sleep(100);
                        }
                        IsBlink = false;
                    }
                }
            });
        }

        //读取本地保存的Token登录
        public void LoginWithCacheToken()
        {
            // With no saved token the user sees the logged-out view and a fresh QR code, without
            // LogOutEvent. A saved token goes through LoginSuccess, which re-checks it with
            // GetUserInfo and logs out if it is rejected.
            var token = SysconfigInit.GetUserToken();

            if (token == null)
            {
                LogoutClear();
            }
            else
            {
                LoginSuccess(token);
                IsShowError = false;
                Error = string.Empty;
            }
        }

        //定时验证Token
        private void VerifyTokenValid()
        {
            // Runs on a pool thread every five minutes and only while logged in with a token set.
            // A null reply or a 401 clears the saved token and logs out; any other failure leaves
            // the session as it is.
            if (!IsLogined || CurrUser == null || string.IsNullOrEmpty(BTSService.HttpClientHelper.Token))
            {
                return;
            }

            var result = _service.GetUserInfo(out HttpStatusCode lastHttpCode);

            if (result == null || lastHttpCode == HttpStatusCode.Unauthorized)
            {
                SysconfigInit.SetUserToken(null);
                this.LogoutCmd.Execute(null);
                return;
            }
        }

        /// <summary>
        /// The assignment is marshalled to the dispatcher because this is also reached from timer
        /// threads (verify timer, then logout, then QR refresh; the saved-token login at load runs
        /// on the thread pool). The image is frozen first, since one made on another thread cannot
        /// be set on the UI thread's Image otherwise. Any exception is logged and not rethrown,
        /// and the image is left unchanged.
        /// </summary>
        private void SetQrCodeSource(ImageSource imageSource)
        {
            try
            {
                imageSource?.Freeze();
                Application.Current.Dispatcher.Invoke(() =>
                {
                    this.QRCodeImg = imageSource;
                });
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Read by SetBlink's wait loop and written both by the caller and by the task.
        /// </summary>
        private bool isSetBlinking = false;
    }
}
