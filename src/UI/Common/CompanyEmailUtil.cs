/*
 * Builds a complete XHTML document as one string, holding a styled table with one row per company
 * in the given list, for use as an HTML email body. GetHtmlEmail appends the doctype and head with
 * an embedded stylesheet, then a header row. It then appends data rows whose cells alternate
 * between two style classes, and finally closes the table and document.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Brilabex.Admin.Biz.Entity;
    
namespace UI.Common
{
    public class CompanyEmailUtil
    {
        /// <summary>
        /// An empty list still yields a full document with only the header row, while a null list
        /// throws when the foreach starts enumerating it.
        /// </summary>
        public string GetHtmlEmail(List<Brilabex.Admin.Biz.Entity.Company> companyList)
        {
            StringBuilder str = new StringBuilder();

            str.Append("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\"> ");
            str.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\" > ");
            str.Append("<head> ");
            str.Append("<title>Untitled Page</title> ");
            // The embedded stylesheet defines the classes that the table and cells reference by
            // name below; the even-row class differs from the plain one only by its grey
            // background-color.
            str.Append("<style type=\"text/css\"> ");

            str.Append("th.tableDataHead ");
            str.Append("{background:#7ba6de; ");
            str.Append("padding:5px; ");
            str.Append("border-top:#1E3C72 1px solid; ");
            str.Append("border-right:#1E3C72 1px solid;  ");
            str.Append("border-bottom:#1E3C72 1px solid; ");
            str.Append("FONT: bold 11px Verdana, Arial, sans-serif;  ");
            str.Append("COLOR: #132146 ");
            str.Append("} ");

            str.Append(".tableDataCelsEven ");
            str.Append("{background:#fff; ");
            str.Append("padding:5px; ");
            str.Append("border-right:#1E3C72 1px solid;  ");
            str.Append("border-bottom:#1E3C72 1px solid; ");
            str.Append("FONT: 11px Verdana, Arial, sans-serif;  ");
            str.Append("COLOR: #132146; ");
            str.Append("background-color: #eeeeee; ");
            str.Append("} ");

            str.Append(".tableDataCels ");
            str.Append("{background:#fff; ");
            str.Append("padding:5px; ");
            str.Append("border-right:#1E3C72 1px solid;  ");
            str.Append("border-bottom:#1E3C72 1px solid; ");
            str.Append("FONT: 11px Verdana, Arial, sans-serif;  ");
            str.Append("COLOR: #132146; ");
            str.Append("} ");

            str.Append("table.borderTable ");
            str.Append("{border-bottom: black 1px solid; ");
            str.Append("border-left: black 1px solid; width: 100%; ");
            str.Append("border-collapse: collapse; ");
            str.Append("font-family: Verdana; font-size: 8pt; ");
            str.Append("border-top: black 1px solid; ");
            str.Append("border-right: black 1px solid;");
            str.Append("} ");
            str.Append("</style> ");
            str.Append("</head> ");
            str.Append("<body> ");

          
            str.Append("<table bordercolor=\"black\" class=\"borderTable\"  border=\"1\" rules=\"all\" cellspacing=\"0\" cellpadding=\"3\">");
            str.Append("<tr><th class='tableDataHead' >Company Name</th><th class='tableDataHead'>Login name</th><th class='tableDataHead'>Password</th><th class='tableDataHead'>Login URL</th><th class='tableDataHead'>Phone NO.</th></tr>");

            // Because isEvenRow starts false, the first row uses tableDataCels, the second
            // tableDataCelsEven, the third tableDataCels again, and so on.
            bool isEvenRow = false;
            string rowClass;

            foreach(Brilabex.Admin.Biz.Entity.Company company in companyList)
            {
                rowClass = (isEvenRow ? "tableDataCelsEven" : "tableDataCels");

                str.Append("<tr>");
                // HtmlEncode escapes markup characters so stored text cannot break the table, e.g.
                // a name "A&B" is written as "A&amp;B".
                str.Append("<td class='" + rowClass + "'>" + WebUtility.HtmlEncode(company.Name) + "</td>");
                // The Login name column is filled from ContactName.
                str.Append("<td class='" + rowClass + "'>" + WebUtility.HtmlEncode(company.ContactName) + "</td>");
                // The Password and Login URL cells are written empty so each row keeps five cells,
                // matching the five header columns.
                str.Append("<td class='" + rowClass + "'></td>");
                str.Append("<td class='" + rowClass + "'></td>");
                // Convert.ToString turns Phone3Phone into text so it can be encoded like the other
                // fields.
                str.Append("<td class='" + rowClass + "'>" + WebUtility.HtmlEncode(System.Convert.ToString(company.Phone3Phone)) + "</td>");
                str.Append("</tr>");

                // Flipping after each row produces the alternating shading.
                isEvenRow =!isEvenRow;
            }
          
            str.Append("</table> ");
            str.Append("</body> ");
            str.Append("</html>");

            return str.ToString();
        }
    }
}
