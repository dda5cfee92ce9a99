<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="UI.Company.NewJob.SummarizeShortJobSpec" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Summarize Short Job Spec
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Image ID="imgeQuestion" runat="server" />
<asp:Button ID="btnBack" runat="server" Text="Back" />
<asp:Button ID="btnNext" runat="server" Text="Next" />
<asp:HyperLink ID="hplnkOpenPos" runat="server" Text="Open jobs" />
<asp:Button ID="btnOpenWin" runat="server" Text="Open Win" />
<asp:Button ID="btnCopyHTML" runat="server" Text="Copy HTML" />
<asp:Label ID="lblCurrentPosition" runat="server" />
<asp:Label ID="lblBlindAdName" runat="server" />
<asp:CheckBox ID="chkBlindAdName" runat="server" Text="Show the blind ad name instead of the company name" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
