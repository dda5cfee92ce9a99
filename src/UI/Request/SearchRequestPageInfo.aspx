<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Request.SearchRequestPageInfo" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CandidateAppliedJobHistory" Src="~/UI/UserControls/CandidateAppliedJobHistory.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<uc:CandidateAppliedJobHistory ID="CandidateAppliedJobHistory1" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
