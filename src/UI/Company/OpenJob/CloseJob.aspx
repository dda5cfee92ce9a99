<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.CloseJob" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Close Job
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p>Close job <asp:Label ID="lblJobPositionSid" runat="server" />: <asp:Label ID="lblJobPositionName" runat="server" /></p>
<asp:TextBox ID="txtCloseReason" runat="server" TextMode="MultiLine" Rows="4" Columns="60" ReadOnly="true" />
<p><asp:Label ID="Label1" runat="server" Text="Nobody retained?" /> <a id="linkNotRetention" runat="server" href="NotRetentionReason.aspx">Tell us why</a></p>
<asp:Button ID="btlCloseJob" runat="server" Text="Close job" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
