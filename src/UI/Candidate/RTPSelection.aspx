<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.DefaultRTPSelection" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<script type="text/javascript">
// Each row's radio button is a group of its own: checking one unchecks the others.
function MakeRbChecked(id) {
  var inputs = document.getElementsByTagName('input');
  for (var i = 0; i < inputs.length; i++)
    if (inputs[i].type == 'radio' && inputs[i].id.indexOf('rbRTP') >= 0) inputs[i].checked = inputs[i].id == id;
}
</script>
<form id="Form1" runat="server">
<h2>Choose your reward partner</h2>
<asp:DataGrid ID="dgRTPList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:RadioButton ID="rbRTP" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="ProviderName" HeaderText="Reward partner" />
<asp:TemplateColumn><ItemTemplate><asp:Label ID="sid" runat="server" Text='<%# Eval("Sid") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Button ID="btnSelectRTP" runat="server" Text="Select RTP" />
</form>
</body>
</html>
