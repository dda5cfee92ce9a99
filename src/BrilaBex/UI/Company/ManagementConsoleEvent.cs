using System;
using System.Web;
using System.Web.SessionState;

namespace BrilaBex.UI.Company
{
    /// <summary>
    /// ManagementConsoleEvent Class
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    public delegate void ManagementConsoleEvent(object sender, System.EventArgs e);
}
