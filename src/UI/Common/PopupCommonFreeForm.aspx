<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Common.PopupCommonFreeForm" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="txtHiddenVar" runat="server" />
<asp:Panel ID="panelMain" runat="server">
<h2><asp:Label ID="lblSubmitted" runat="server" /></h2>
<p>You entered: <asp:Label ID="lblFromString" runat="server" /></p>
<asp:ListBox ID="lvwFreeForm" runat="server" Rows="10" />
<p><asp:Label ID="lblUse" runat="server" Text="Use your own text:" /> <asp:TextBox ID="txtUse" runat="server" Columns="60" /></p>
<p>Add it in both languages? <input type="radio" id="rdoYes" name="rdoAdd" runat="server" />Yes <input type="radio" id="rdoNo" name="rdoAdd" runat="server" checked="true" />No</p>
<p>English: <asp:TextBox ID="txtEnglish" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidatorEnglish" runat="server" ControlToValidate="txtEnglish" Enabled="false" ErrorMessage="*" />
Chinese: <asp:TextBox ID="txtChinese" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidatorChinese" runat="server" ControlToValidate="txtChinese" Enabled="false" ErrorMessage="*" /></p>
</asp:Panel>
<asp:Panel ID="panelError" runat="server" Visible="false"><p><asp:Label ID="error" runat="server" /></p><p><a href="javascript:window.close()">Close Window</a></p></asp:Panel>
</form>
</body>
</html>
