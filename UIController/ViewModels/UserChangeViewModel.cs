using System.Collections.Generic;
using GalaSoft.MvvmLight;
using SafetySystemModel;

namespace UIController.ViewModels
{
    /// <summary>
    /// View model of the user change window: the users to choose from and the one chosen.
    /// </summary>
    public class UserChangeViewModel : ViewModelBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UserChangeViewModel()
        {
            Users = SafetyManagers.UserManager.UserManager.Instance.Users;
        }

        public List<User> Users { get; private set; }

        public User CurrentUser { get; set; }
    }
}
