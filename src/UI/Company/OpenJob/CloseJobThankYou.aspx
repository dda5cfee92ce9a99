<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.CloseJobThankYou" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Close Job Thank You
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p>Job <asp:Label ID="lblJobPositionSid" runat="server" />: <asp:Label ID="lblJobPositionName" runat="server" /> is closed. <a href="OpenPositions.aspx">Back to open jobs</a></p>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
