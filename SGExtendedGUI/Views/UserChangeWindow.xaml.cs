/*
 * Switches the logged-in user. The user list is bound through the view model, and the password
 * comes from the password box. OK and the Return key both call UserLogin. On success the dialog
 * closes with DialogResult true. An invalid password or any other exception shows a localized
 * message, clears the password, logs the exception and leaves the dialog open. Cancel closes with
 * DialogResult false.
 */
using System;
using System.Windows;
using System.Windows.Input;

using Localization;
using SafetyManagers.UserManager;
using UIController.ViewModels;

namespace SGExtendedGUI.Views
{
    /// <summary>
    /// Interaction logic for UserChangeWindow.xaml
    /// </summary>
    public partial class UserChangeWindow : Window
    {
        #region private fields
        UserChangeViewModel _viewModel;
        #endregion

        #region constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public UserChangeWindow()
            : base()
        {
            InitializeComponent();

            _viewModel = new UserChangeViewModel();
            this.DataContext = _viewModel;
        }
        #endregion

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            UserLogin();
        }


        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Clears the password whenever the selection changes, so text typed for one user is never
        /// submitted for another.
        /// </summary>
        private void UsersComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            Password.Password = "";
        }

        private void UserLogin()
        {
            try
            {
                // DialogResult is set and the window closed only if this call returns without
                // throwing.
                SafetyManagers.UserManager.UserManager.Instance.UserLogin(_viewModel.CurrentUser, Password.Password);
                DialogResult = true;
                this.Close();
            }
            catch (UserPasswordNotValidException err)
            {
                
                string message1 = LanguageDictionary.CurrentDictionary.Translate<string>("MessageBox.User.InvalidUserPassword", "Content");
                string title1 = LanguageDictionary.CurrentDictionary.Translate<string>("MessageBox.User.InvalidUserPassword.Title", "Content");
                System.Windows.MessageBox.Show(message1, title1);
                Password.Clear();
                SafetyManagers.LogManager.Instance.persistentAndVolatileLog(err.ToString());
            }
            catch (Exception err)
            {
                string message1 = LanguageDictionary.CurrentDictionary.Translate<string>("MessageBox.User.UserChangeError", "Content");
                string title1 = LanguageDictionary.CurrentDictionary.Translate<string>("MessageBox.User.UserChangeError.Title", "Content");
                System.Windows.MessageBox.Show(message1, title1);
                Password.Clear();
                SafetyManagers.LogManager.Instance.persistentAndVolatileLog(err.ToString());
            }
        }

        private void Password_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Lets Return in the password box submit just like OK.
            if (e.Key == Key.Return)
            {
                UserLogin();
            }
        }
    }
}
