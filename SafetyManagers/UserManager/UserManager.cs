using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using SafetySystemModel;
using Utilities;

namespace SafetyManagers.UserManager
{
    /// <summary>
    /// Knows the users of the program from the users file, one "name;CRC32 of the password" a line,
    /// and which of them is logged in.
    /// </summary>
    public class UserManager
    {
        private const string USERS_FILE_NAME = "Users.txt";
        private const uint PASSWORD_CRC_SEED = 0xFFFFFFFF;

        private static UserManager _instance = null;

        private Dictionary<string, uint> passwordCRCs = new Dictionary<string, uint>();

        /// <summary>
        /// Reads the users file beside the program; throws PasswordFileCorruptedErrorException
        /// when it cannot be read.
        /// </summary>
        private UserManager()
        {
            Users = new List<User>();
            try
            {
                foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, USERS_FILE_NAME)))
                {
                    if (line.Trim().Length == 0)
                    {
                        continue;
                    }
                    string[] fields = line.Split(';');
                    passwordCRCs.Add(fields[0], uint.Parse(fields[1], NumberStyles.HexNumber));
                    Users.Add(new User(fields[0]));
                }
            }
            catch (Exception)
            {
                throw new PasswordFileCorruptedErrorException();
            }
        }

        public static UserManager Instance
        {
            get { return _instance ?? (_instance = new UserManager()); }
        }

        /// <summary>
        /// The users that can log in.
        /// </summary>
        public List<User> Users { get; private set; }

        /// <summary>
        /// The user logged in last, null before any login.
        /// </summary>
        public User CurrentUser { get; private set; }

        /// <summary>
        /// Makes the user current when the password is the user's; throws
        /// UserPasswordNotValidException otherwise, and NoUserLoginException without a user.
        /// </summary>
        public void UserLogin(User user, string password)
        {
            if (user == null)
            {
                throw new NoUserLoginException();
            }
            uint passwordCRC;
            if (!passwordCRCs.TryGetValue(user.Name, out passwordCRC) ||
                passwordCRC != CRC32Calculator.EvaluateCRC32(Encoding.UTF8.GetBytes(password), PASSWORD_CRC_SEED))
            {
                throw new UserPasswordNotValidException();
            }
            CurrentUser = user;
        }
    }
}
