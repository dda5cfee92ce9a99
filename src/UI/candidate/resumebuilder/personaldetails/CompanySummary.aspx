<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.CompanySummary" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<asp:Literal ID="ltllink" runat="server" />
<asp:RadioButton ID="rdoCompanyList" runat="server" GroupName="pick" Checked="true" Text="<%$ Resources:Pick %>" /><br />
<asp:ListBox ID="lstCompanySummary" runat="server" /><br />
<asp:RadioButton ID="rdoNewCompany" runat="server" GroupName="pick" Text="<%$ Resources:Type %>" /> <asp:TextBox ID="txtCompanyName" runat="server" /><br />
<input type="button" id="btnsubmit" runat="server" value="OK" />
<script type="text/javascript">
function RetrieveValue(control) { // hands the chosen or typed company name back to the page that opened this pop-up
  var list = document.getElementById('lstCompanySummary'), typed = document.getElementById('txtCompanyName');
  var name = document.getElementById('rdoNewCompany').checked ? typed.value : (list.selectedIndex >= 0 ? list.options[list.selectedIndex].text : '');
  if (window.opener) window.opener.document.getElementById(control).value = name;
  window.close();
}
</script>
</form>
</body>
</html>
