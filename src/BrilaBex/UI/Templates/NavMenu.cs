/*
 * Tracks which menu node of a ComponentArt TreeView the user is on by keeping the node and its
 * text in session under CURRENT_PAGENODE and CURRENT_PAGETITLE. The instance wraps the tree given
 * to its constructor: SetNode records a node by id. ShowNode either saves the tree's selected node
 * or, when nothing is selected, finds the saved node again by ID; it then expands that node's
 * ancestors and styles it as selected. The static methods read the saved node from session to give
 * the current text and the URL or text of its neighbouring siblings, returning an empty string
 * when there is none.
 */
namespace BrilaBex.UI.Templates
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Xml;
	using System.Xml.Xsl;
	using BrilaBex.CommonClasses;
	using BrilaBex.DBUtils;
	using ComponentArt.Web.UI;
    using System.Xml.Xsl;

    /// <summary>
	///		Summary description for NavMenu.
	/// </summary>
	public class NavMenu : System.Web.UI.UserControl
	{

		public const string CURRENT_PAGENODE = "currentPageNode";
		public const string CURRENT_PAGETITLE = "currentPageTitle";
	
		private ComponentArt.Web.UI.TreeView TreeView1 = null;

		public NavMenu(ComponentArt.Web.UI.TreeView TreeView1)
		{
			this.TreeView1 =TreeView1;
		}

		public void ShowNode()
		{
			System.Web.SessionState.HttpSessionState session= null;;
			
			try
			{
				ComponentArt.Web.UI.TreeViewNode tvNode= TreeView1.SelectedNode;
				session =System.Web.HttpContext.Current.Session;
				if (tvNode== null) 
				{
					if (session[CURRENT_PAGENODE] != null )
					{
						TreeViewNode ptvNode=(TreeViewNode) session[CURRENT_PAGENODE];
						// The saved node is matched by ID against this TreeView1, so the node
						// styled below belongs to the current tree.
						tvNode = TreeView1.FindNodeById(ptvNode.ID);
					}		
				
				}
				else 
				{
					session[CURRENT_PAGENODE]=tvNode;
					session[CURRENT_PAGETITLE]=tvNode.Text;
				}
			
			
				if (tvNode !=null )
				{
					// The selected style is applied only when every ancestor was expanded without
					// error and the node has at most ten ancestors.
					if (ExpandParentNode(tvNode,0))
						tvNode.CssClass= "SelectedTreeNode";
				}
		    }
			catch(Exception e)
			{
				session[CURRENT_PAGETITLE]= "Error: " + e.Message;
			}
			
		}

		public void SetNode(string menuNode)
		{
			System.Web.SessionState.HttpSessionState session= null;;
			
			try
			{
				// An id not found in the tree leaves the saved node and title unchanged.
				ComponentArt.Web.UI.TreeViewNode tvNode= TreeView1.FindNodeById(menuNode);

				if (tvNode !=null )
				{
					session =System.Web.HttpContext.Current.Session;
					session[CURRENT_PAGENODE]=tvNode;
					session[CURRENT_PAGETITLE]=tvNode.Text;
				}
		    }
			catch(Exception e)
			{
				ErrorHandler.HandleError(e);
			}
			
		}

		
		/// <summary>
		/// Walks up from tvNode, expanding each parent, and returns false on an exception or past
		/// the depth limit; e.g. starting at level 0, the call for the tenth ancestor runs at -10
		/// and, if an eleventh exists, the next call at -11 returns false, so up to ten ancestors
		/// give true.
		/// </summary>
		private bool ExpandParentNode(ComponentArt.Web.UI.TreeViewNode tvNode, int menuLevel)
		{
			bool foundNode =true;

			if (menuLevel<-10)
				return false;


			try
			{
				ComponentArt.Web.UI.TreeViewNode parentNode = tvNode.ParentNode;
				if (parentNode !=null)
				{
					parentNode.ExpandAll();
					foundNode = ExpandParentNode(parentNode,menuLevel=menuLevel-1);
				}
			}
			catch 
			{
				foundNode = false;
			}

			return foundNode;

		}

        private XmlDocument xmlFilterNodes(string sXslt)
        {
            XmlDocument xmlViewDoc = new XmlDocument();
            // Without a resolver, LoadXml does not fetch external DTDs or entities referenced by
            // the string.
            xmlViewDoc.XmlResolver = null;

            try
            {
                // Load the passed in XSLT string and construct 
                //  the XmlDocument object.
                xmlViewDoc.LoadXml(sXslt);

                // Create the Transformation 
                XslCompiledTransform xmlTransform = new System.Xml.Xsl.XslCompiledTransform();
            } 
            catch(Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }

            // The document is returned even when parsing failed, after the error is handled.
            return xmlViewDoc;
        }

        #region staticMethod

		public static string GetNextMenuUrl()
		{
			string menuUrl ="";
			ComponentArt.Web.UI.TreeViewNode tvNode=null;

			System.Web.SessionState.HttpSessionState session= System.Web.HttpContext.Current.Session;

			if (session != null && session[CURRENT_PAGENODE]!=null )
			{
				tvNode = (TreeViewNode)session[CURRENT_PAGENODE];
				// The sibling comes from the node object kept in session, not from a node of a
				// current tree.
				TreeViewNode nextSiblingNode =tvNode.NextSibling;
				if (nextSiblingNode != null)
				{
					menuUrl =nextSiblingNode.NavigateUrl;
				}
			}

			return menuUrl;
		}

		public static string GetPrevMenuUrl()
		{
			string menuUrl ="";
			ComponentArt.Web.UI.TreeViewNode tvNode=null;

			System.Web.SessionState.HttpSessionState session= System.Web.HttpContext.Current.Session;

			if (session[CURRENT_PAGENODE]!=null )
			{
				tvNode = (TreeViewNode)session[CURRENT_PAGENODE];
				TreeViewNode preSiblingNode =tvNode.PreviousSibling;
				if (preSiblingNode != null)
				{
					menuUrl =preSiblingNode.NavigateUrl;
				}
			}

			return menuUrl;
		}

		public static string GetCurrentMenuText()
		{
			string menuText ="";
			ComponentArt.Web.UI.TreeViewNode tvNode=null;

			System.Web.SessionState.HttpSessionState session= System.Web.HttpContext.Current.Session;

			if (session[CURRENT_PAGENODE]!=null )
			{
				tvNode = (TreeViewNode)session[CURRENT_PAGENODE];
				menuText =tvNode.Text;
			}

			return menuText;
		}

		public static string GetNextMenuText()
		{
			string menuText ="";
			ComponentArt.Web.UI.TreeViewNode tvNode=null;

			System.Web.SessionState.HttpSessionState session= System.Web.HttpContext.Current.Session;

			if (session[CURRENT_PAGENODE]!=null )
			{
				tvNode = (TreeViewNode)session[CURRENT_PAGENODE];
				TreeViewNode nextSiblingNode =tvNode.NextSibling;
				if (nextSiblingNode != null)
				{
					menuText = nextSiblingNode.Text;
				}
			}

			return menuText;
		}

        #endregion
	}
}
