using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using SafetyManagers;
using SG4E;

namespace UIController.ViewModels
{
    /// <summary>
    /// View model of the device configuration password window: the CRC32 of the passwords as they
    /// are typed, shown while the setting EnablePswWindowCRCViewer is "True", and the SSPIDs of the
    /// configurations that an erase removes.
    /// </summary>
    public class DeviceConfigurationPasswordViewModel : ViewModelBase
    {
        private uint _crcSeed;
        private string _oldPassword;
        private string _newPassword;
        private bool _isOldPasswordEnabled;
        private List<uint> _sspids = new List<uint>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="crcSeed">Seed of the password CRC32.</param>
        public DeviceConfigurationPasswordViewModel(uint crcSeed)
        {
            _crcSeed = crcSeed;
            IsCRC32Visible = (SettingsManager.Current.GetValue(SettingsManager.KnownProperties.ENABLE_CRC_VIEWER) as string) == "True";
        }

        public bool IsEraseConfigurationDialog { get; set; }

        public bool IsAllBCM { get; set; }

        public bool IsOldPasswordEnabled
        {
            get { return _isOldPasswordEnabled; }
            set { Set(ref _isOldPasswordEnabled, value); }
        }

        /// <summary>
        /// Whether the window shows the CRC32 of the passwords.
        /// </summary>
        public bool IsCRC32Visible { get; private set; }

        public string OldPassword
        {
            get { return _oldPassword; }
            set
            {
                _oldPassword = value;
                RaisePropertyChanged("OldPasswordCRC32");
            }
        }

        public string NewPassword
        {
            get { return _newPassword; }
            set
            {
                _newPassword = value;
                RaisePropertyChanged("NewPasswordCRC32");
            }
        }

        /// <summary>
        /// The CRC32 that the device gets for the old password.
        /// </summary>
        public string OldPasswordCRC32
        {
            get { return "0x" + SG4EDriver.getPasswordCRC32(_oldPassword, _crcSeed).ToString("X8"); }
        }

        /// <summary>
        /// The CRC32 that the device gets for the new password.
        /// </summary>
        public string NewPasswordCRC32
        {
            get { return "0x" + SG4EDriver.getPasswordCRC32(_newPassword, _crcSeed).ToString("X8"); }
        }

        /// <summary>
        /// The SSPIDs added, each once.
        /// </summary>
        public string SSPIDs
        {
            get { return string.Join(", ", _sspids.Select(sspid => "0x" + sspid.ToString("X8"))); }
        }

        public void AddSSPID(uint sspid)
        {
            if (!_sspids.Contains(sspid))
            {
                _sspids.Add(sspid);
                RaisePropertyChanged("SSPIDs");
            }
        }
    }
}
