<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.ExperienceTitle" %>
<%@ Register TagPrefix="Gensx" Namespace="Gensx.Web.UI" Assembly="Gensx.Web.UI" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="JobMatrixSelect" Src="~/UserControls/Common/JobMatrixSelect.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<Gensx:TabStrip ID="ExpJobs" runat="server" />
<Gensx:TabStrip ID="ExpTabs" runat="server" />
<asp:Image ID="imgQuestion" runat="server" />
<asp:Panel ID="uploadedResumeTips" runat="server" Visible="false"><asp:Localize runat="server" Text="<%$ Resources:Tips %>" /></asp:Panel>
<asp:Panel ID="noUploadedResumeTips" runat="server" Visible="false"><asp:Localize runat="server" Text="<%$ Resources:NoTips %>" /></asp:Panel>
<asp:Panel ID="uploadedResumeDelete" runat="server" Visible="false"><asp:Localize runat="server" Text="<%$ Resources:Deleted %>" /></asp:Panel>
<asp:Label ID="lblMessage" runat="server" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<table id="Table1" runat="server"><tr><td><asp:Localize runat="server" Text="<%$ Resources:JobTitle %>" /> <asp:TextBox ID="txtJobTitle" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtJobTitle" ErrorMessage="Please enter the job title" Display="None" /></td></tr></table>
<uc:JobMatrixSelect ID="JobMatrixSelect1" runat="server" />
<asp:CustomValidator ID="CustomValidator" runat="server" ErrorMessage="Please choose the industry, function and level of the job" Display="None" />
<asp:PlaceHolder ID="plhRewardTxt" runat="server" />
<asp:Button ID="btnNext" runat="server" Text="<%$ Resources:Next %>" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
