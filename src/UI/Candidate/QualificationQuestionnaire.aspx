<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="UI.Candidate.QualificationQuestionnaire" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="Language" Src="~/UI/UserControls/Language.ascx" %>
<%@ Register TagPrefix="uc" TagName="QualificationQuestionnaire" Src="~/UI/UserControls/QualificationQuestionnaire.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Image ID="imgCompanyLogo" runat="server" Visible="false" />
<asp:ValidationSummary ID="ValidationSummary2" runat="server" />
<uc:QualificationQuestionnaire ID="QualificationQuestionnaire1" runat="server" />
<h3><asp:Localize runat="server" Text="<%$ Resources:Languages %>" /></h3>
<uc:Language ID="language" runat="server" />
<p><asp:Button ID="btnNext" runat="server" Text="<%$ Resources:Next %>" /></p>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
