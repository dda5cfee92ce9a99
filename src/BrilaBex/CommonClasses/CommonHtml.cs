/*
 * Static factory methods create ASP.NET web controls and fill in the single string argument: Label
 * and Literal get it as Text, and Table, TableRow, TableCell and Image get it as ID. The
 * assignment is skipped when the string is empty. Each call returns a new control that is not
 * attached to anything, so the caller must add it to a control tree.
 */
using System.Data.SqlTypes;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using BrilaBex.CommonClasses;


namespace BrilaBex.CommonClasses {
/// <summary>
/// Summary description for CommonHtml
/// </summary>
public class CommonHtml:System.Web.UI.Page {

    #region Constructor

    /// <summary>
    /// Private, so the class is used only through its static methods.
    /// </summary>
    private CommonHtml() {
    }

    #endregion


    #region Public methods
    public static Label BuildHtmlControl_Label(string Val) {
        Label l = new Label();

        // An empty Val leaves Text at its default, while a null Val throws NullReferenceException
        // here; the Id checks below behave the same way.
        if (Val.Length > 0) {
            l.Text = Val;
        }
        return l;
    }

    public static Table BuildHtmlControl_Table(string Id) {
        Table t = new Table();

        if (Id.Length > 0) {
            t.ID = Id;
        }
        return t;
    }



    public static TableRow BuildHtmlControl_TableRow(string Id) {
        TableRow t = new TableRow();

        if (Id.Length > 0) {
            t.ID = Id;
        }
        return t;
    }

   
    public static TableCell BuildHtmlControl_TableCell(string Id) {
        TableCell t = new TableCell();

        if (Id.Length > 0) {
            t.ID = Id;
        }
        return t;
    }


    public static System.Web.UI.WebControls.Image BuildHtmlControl_Image(string Id) {
        System.Web.UI.WebControls.Image t = new System.Web.UI.WebControls.Image();

        if (Id.Length > 0) {
            t.ID = Id;
        }
        return t;
    }

    public static Literal BuildHtmlControl_Literal(string Val) {
        Literal l = new Literal();

        if (Val.Length > 0) {
            l.Text = Val;
        }
        return l;
    }


    #endregion
}
}
