<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.ProcessBar" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Processing your resume</Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Label ID="lblMessages" runat="server" Text="Please wait while your resume is processed." />
<asp:Panel ID="panelBarSide" runat="server" Width="450" BorderStyle="Solid" BorderWidth="1">
<asp:Panel ID="panelProgress" runat="server" BackColor="Green" Height="16" /></asp:Panel>
<asp:Label ID="lblPercent" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
