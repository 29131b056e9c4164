/*
 * Holds a group's name and the share names of its places, in an array that is replaced on each
 * change.
 */
using System;
namespace Network_Place_Manager
{
    public class Group
    {
        public string Name
        {
            get
            {
                return this.lf_Name;
            }
            set
            {
                this.lf_Name = value;
            }
        }
        private string lf_Name = "";
        /// <summary>
        /// The share names of the group's network places, in the order they were added.
        /// </summary>
        public string[] ShareName
        {
            get
            {
                return this.lf_ShareName;
            }
        }
        private string[] lf_ShareName = new string[0];
        public void AddShareName(string inShareName)
        {
            // Each add copies into a new array one longer, so an array read earlier from ShareName
            // does not see the new name.
            Array.Resize(ref this.lf_ShareName, this.lf_ShareName.Length + 1);
            this.lf_ShareName[this.lf_ShareName.Length - 1] = inShareName;
        }
        public void RemoveShareName(string inShareName)
        {
            // Every entry equal to the name is dropped, and a name that is not present leaves the
            // contents the same.
            this.lf_ShareName = Array.FindAll(this.lf_ShareName, s => s != inShareName);
        }
    }
}
