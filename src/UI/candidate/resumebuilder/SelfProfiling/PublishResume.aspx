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
<uc:HideCandidateResume ID="HideCandidateResume1" runat="server" />
<asp:Button ID="btnNext" runat="server" Text="Next" />
<asp:Button ID="btnBack" runat="server" Text="Back" />
<p>Publish my resume now: <asp:RadioButton ID="rdoYes" runat="server" GroupName="publish" Text="Yes" /> <asp:RadioButton ID="rdoNo" runat="server" GroupName="publish" Text="No" /></p>
<asp:Image ID="imgQuestion" runat="server" />
<asp:TextBox ID="txtHideCompanyName" runat="server" />
<asp:Button ID="btnCurrentEmployerSearch" runat="server" Text="Current Employer Search" />
<asp:CustomValidator ID="validateCurrentemployeer" runat="server" ErrorMessage="*" />
<asp:Button ID="btnOtherEmployerISearch" runat="server" Text="Other Employer ISearch" />
<asp:Button ID="btnOtherEmployerIISearch" runat="server" Text="Other Employer IISearch" />
<asp:Button ID="btnOtherEmployerIVSearch" runat="server" Text="Other Employer IVSearch" />
<asp:Button ID="btnOtherEmployerVSearch" runat="server" Text="Other Employer VSearch" />
<asp:CheckBox ID="chkHideResumeCurrentEmployer" runat="server" Text="Hide from my current employer" />
<asp:CheckBox ID="chkHideResumeOtherEmployerI" runat="server" />
<asp:CheckBox ID="chkHideResumeOtherEmployerII" runat="server" />
<asp:Button ID="btnOtherEmployerIIISearch" runat="server" Text="Other Employer IIISearch" />
<asp:CheckBox ID="chkHideResumeOtherEmployerIII" runat="server" />
<asp:CheckBox ID="chkHideResumeOtherEmployerIV" runat="server" />
<asp:CheckBox ID="chkHideResumeOtherEmployerV" runat="server" />
<asp:TextBox ID="txtHideOtherEmployerI" runat="server" />
<asp:TextBox ID="txtHideOtherEmployerII" runat="server" />
<asp:TextBox ID="txtHideOtherEmployerIII" runat="server" />
<asp:TextBox ID="txtHideOtherEmployerIV" runat="server" />
<asp:TextBox ID="txtHideOtherEmployerV" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
