<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.CandidateShortList" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Candidate Short List
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Button ID="btnOpenJobSpec" runat="server" Text="Open Job Spec" />
<asp:Button ID="btnActivateList" runat="server" Text="Activate List" />
<asp:Label ID="lblJobPositionSid" runat="server" />
<asp:Label ID="lblJobPositionName" runat="server" />
<asp:Label ID="lblNoOfCandidates" runat="server" />
<asp:Button ID="btnClear" runat="server" Text="Clear" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
