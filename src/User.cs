namespace Microsoft.Tools.ETools.EScrum
{
    /// <summary>
    /// A user that can own a backlog item.
    /// </summary>
    public class User
    {
        private string alias;
        private string fullName;

        /// <summary>
        /// The user's alias, shown in the owner list.
        /// </summary>
        public string Alias
        {
            get
            {
                return alias;
            }
            set
            {
                alias = value;
            }
        }

        /// <summary>
        /// The user's full name, posted as the selected owner.
        /// </summary>
        public string FullName
        {
            get
            {
                return fullName;
            }
            set
            {
                fullName = value;
            }
        }
    }
}
