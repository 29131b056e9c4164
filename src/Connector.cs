/*
 * Maps one network place and keeps the manager form's tray icon and message list in step with the
 * attempt. The caller sets NetPlace, fNDM and Browse before calling ExecuteConnect. Every UI
 * change goes through fNDM.Invoke so it runs on the form's thread. Icon 1 and an added message
 * mark the busy state, and the finally block always restores icon 0 and removes that message,
 * whether mapping succeeded or failed.
 */
using System.Windows.Forms;
using System.Drawing;
using Network_Place_Manager;
namespace Network_Place_Manager
{
    public class Connector
    {
        public NetworkPlace NetPlace
        {
        	get
        	{
        		return this.lf_NetPlace;
        	}
        	set
        	{
        		this.lf_NetPlace = value;
        	}
        }
        private NetworkPlace lf_NetPlace;
        public FormNetworkPlaceManager fNDM
        {
        	get
        	{
        		return this.lf_fNDM;
        	}
        	set
        	{
        		this.lf_fNDM = value;
        	}
        }
        private FormNetworkPlaceManager lf_fNDM;
        public bool Browse
        {
        	get
        	{
        		return this.lf_Browse;
        	}
        	set
        	{
        		this.lf_Browse = value;
        	}
        }
        private bool lf_Browse;
        public Connector()
        {
        }
        public void ExecuteConnect()
        {
        	try
        	{
        		this.fNDM.Invoke((MethodInvoker)delegate
        		{
        			this.fNDM.notifyIconNetworkPlace.Icon = this.GetIcon(1);
        			this.fNDM.AddMessage(this.NetPlace.ShareName);
        		});
        		// The form's Users are copied on every call, so a change made on the form is
        		// picked up by the next connect.
        		this.NetPlace.Users = this.fNDM.Users;
        		this.NetPlace.Map();
        		// Explorer opens only when Map returned without throwing; any exception skips
        		// straight to the error box.
        		if (this.Browse)
        		{
        			this.fNDM.OpenItemInExplorer(this.NetPlace);
        		}
        	}
        	catch(System.Exception lv_Ex)
        	{
        		this.fNDM.Invoke((MethodInvoker)delegate
        		{
        			// The title joins the form's caption with the share name, for example "Manager
        			// [Docs]".
        			MessageBox.Show("Cannot connect network place!\nError: " + lv_Ex.Message, this.fNDM.Text + " ["+this.NetPlace.ShareName+"]", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        		});
        	}
        	finally
        	{
        		// This runs after the catch as well, so a failed attempt never leaves the busy
        		// icon or a stale message behind.
        		this.fNDM.Invoke((MethodInvoker)delegate
        		{
        			this.fNDM.notifyIconNetworkPlace.Icon = this.GetIcon(0);
        			this.fNDM.RemoveMessage(this.NetPlace.ShareName);
        		});
        	}
        }
        // Each image's icon is made once and kept: Icon.FromHandle does not release the native icon that GetHicon makes.
        private static System.Drawing.Icon[] lf_Icons = new System.Drawing.Icon[2];
        /// <summary>
        /// Only indexes 0 and 1 fit the static cache. Because the cache is shared, the first form
        /// to call fills it for all instances.
        /// </summary>
        private System.Drawing.Icon GetIcon(int inIndex)
        {
        	if (lf_Icons[inIndex] == null)
        	{
        		lf_Icons[inIndex] = System.Drawing.Icon.FromHandle(((System.Drawing.Bitmap)(this.fNDM.imageListIcons.Images[inIndex])).GetHicon());
        	}
        	return lf_Icons[inIndex];
        }
 
    }
}
