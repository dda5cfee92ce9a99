<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.NotRetentionReason" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Not Retention Reason
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Label ID="lblJobPositionSid" runat="server" />
<asp:Label ID="lblJobPositionName" runat="server" />
<asp:Label ID="lblCandidateName" runat="server" />
<asp:Label ID="lblStartDate" runat="server" />
<asp:Label ID="lblSalary" runat="server" />
<asp:Button ID="btnSubmit" runat="server" Text="Submit" />
<asp:TextBox ID="txtReason" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
