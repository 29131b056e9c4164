/*
 * A plain holder for one saved user's ID, alias, username and password, each empty by default.
 */
namespace Network_Place_Manager
{
    public class User
    {
        /// <summary>
        /// Used as the key in the users table and as the Name of the user's row in FormUserManager;
        /// a place points to it through IDSecurity.
        /// </summary>
        public string ID
        {
            get
            {
                return this.lf_ID;
            }
            set
            {
                this.lf_ID = value;
            }
        }
        private string lf_ID = "";
        public string UserAlias
        {
            get
            {
                return this.lf_UserAlias;
            }
            set
            {
                this.lf_UserAlias = value;
            }
        }
        private string lf_UserAlias = "";
        public string Username
        {
            get
            {
                return this.lf_Username;
            }
            set
            {
                this.lf_Username = value;
            }
        }
        private string lf_Username = "";
        /// <summary>
        /// Held here as plain text; the tests read it back encrypted from settings.xml.
        /// </summary>
        public string Password
        {
            get
            {
                return this.lf_Password;
            }
            set
            {
                this.lf_Password = value;
            }
        }
        private string lf_Password = "";
    }
}
