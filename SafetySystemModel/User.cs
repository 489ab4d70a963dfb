namespace SafetySystemModel
{
    /// <summary>
    /// A user of the program, known by name.
    /// </summary>
    public class User
    {
        /// <summary>
        /// Initializes an instance of the <see cref="SafetySystemModel.User"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public User(string name)
        {
            this.Name = name;
        }

        /// <summary>
        /// The name of the user.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The name, as the login combo shows it.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
