using System.Collections;
namespace Network_Place_Manager
{
    public class NetworkPlace
    {
        public string ShareName
        {
            get
            {
                return this.lf_ShareName;
            }
            set
            {
                this.lf_ShareName = value;
            }
        }
        private string lf_ShareName = "";
        public string Alias
        {
            get
            {
                return this.lf_Alias;
            }
            set
            {
                this.lf_Alias = value;
            }
        }
        private string lf_Alias = "";
        /// <summary>
        /// The ID of the saved user whose credentials connect this place; empty when the place has its own.
        /// </summary>
        public string IDSecurity
        {
            get
            {
                return this.lf_IDSecurity;
            }
            set
            {
                this.lf_IDSecurity = value;
            }
        }
        private string lf_IDSecurity = "";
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
        /// <summary>
        /// The saved users by ID, in which IDSecurity is looked up.
        /// </summary>
        public Hashtable Users
        {
            get
            {
                return this.lf_Users;
            }
            set
            {
                this.lf_Users = value;
            }
        }
        private Hashtable lf_Users = new Hashtable();
        /// <summary>
        /// Connects ShareName with the place's own credentials, or with those of the user IDSecurity names.
        /// Throws when the connection fails.
        /// </summary>
        public void Map()
        {
            string username = this.Username;
            string password = this.Password;
            if (this.IDSecurity.Length > 0)
            {
                User user = (User)this.Users[this.IDSecurity];
                username = user.Username;
                password = user.Password;
            }
            aejw.cNetworkDrive drive = new aejw.cNetworkDrive();
            drive.ShareName = this.ShareName;
            drive.MapDrive(username, password);
        }
    }
}
