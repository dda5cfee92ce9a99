<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.PublishResume" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="HideCandidateResume" Src="~/UserControls/Common/HideCandidateResume.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">Publish your resume</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Image ID="imgQuestion" runat="server" />
<uc:HideCandidateResume ID="HideCandidateResume1" runat="server" />
<p>Publish my resume now: <asp:RadioButton ID="rdoYes" runat="server" GroupName="publish" Text="Yes" /> <asp:RadioButton ID="rdoNo" runat="server" GroupName="publish" Text="No" /></p>
<p>Hide my resume from these employers:<br />
<asp:CheckBox ID="chkHideResumeCurrentEmployer" runat="server" Text="Hide from my current employer" /> <asp:TextBox ID="txtHideCompanyName" runat="server" /> <asp:Button ID="btnCurrentEmployerSearch" runat="server" Text="Search" /> <asp:CustomValidator ID="validateCurrentemployeer" runat="server" ErrorMessage="*" /><br />
<asp:CheckBox ID="chkHideResumeOtherEmployerI" runat="server" Text="Hide from another employer:" /> <asp:TextBox ID="txtHideOtherEmployerI" runat="server" /> <asp:Button ID="btnOtherEmployerISearch" runat="server" Text="Search" /><br />
<asp:CheckBox ID="chkHideResumeOtherEmployerII" runat="server" Text="Hide from another employer:" /> <asp:TextBox ID="txtHideOtherEmployerII" runat="server" /> <asp:Button ID="btnOtherEmployerIISearch" runat="server" Text="Search" /><br />
<asp:CheckBox ID="chkHideResumeOtherEmployerIII" runat="server" Text="Hide from another employer:" /> <asp:TextBox ID="txtHideOtherEmployerIII" runat="server" /> <asp:Button ID="btnOtherEmployerIIISearch" runat="server" Text="Search" /><br />
<asp:CheckBox ID="chkHideResumeOtherEmployerIV" runat="server" Text="Hide from another employer:" /> <asp:TextBox ID="txtHideOtherEmployerIV" runat="server" /> <asp:Button ID="btnOtherEmployerIVSearch" runat="server" Text="Search" /><br />
<asp:CheckBox ID="chkHideResumeOtherEmployerV" runat="server" Text="Hide from another employer:" /> <asp:TextBox ID="txtHideOtherEmployerV" runat="server" /> <asp:Button ID="btnOtherEmployerVSearch" runat="server" Text="Search" /><br />
</p>
<asp:Button ID="btnBack" runat="server" Text="Back" />
<asp:Button ID="btnNext" runat="server" Text="Next" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
