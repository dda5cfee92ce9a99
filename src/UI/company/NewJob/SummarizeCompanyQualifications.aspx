<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.SummarizeCompanyQualifications" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<asp:Panel ID="pnlQualifications" runat="server">
<asp:Repeater ID="rptQualification" runat="server"><ItemTemplate>
Degree: <%# Eval("DegreeName") %><br />
Preferred major: <%# Eval("PrefMajor") %><br />
Professional certificate: <%# Eval("ProfessionalCertificate") %><br />
Other: <%# Eval("Other") %><br />
</ItemTemplate></asp:Repeater>
</asp:Panel>
<input type="button" value="Close" onclick="window.close();" />
</form>
</body>
</html>
