<%@ Page Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Candidate.PublishResume" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="HideCandidateResume" Src="~/UserControls/Common/HideCandidateResume.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Title %>" /></Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Image ID="imgQuestion" runat="server" />
<uc:HideCandidateResume ID="HideCandidateResume1" runat="server" />
<p><asp:Localize runat="server" Text="<%$ Resources:PublishNow %>" /> <asp:RadioButton ID="rdoYes" runat="server" GroupName="publish" Text="<%$ Resources:Yes %>" /> <asp:RadioButton ID="rdoNo" runat="server" GroupName="publish" Text="<%$ Resources:No %>" /></p>
<p><asp:Localize runat="server" Text="<%$ Resources:HideFrom %>" /><br />
<asp:CheckBox ID="chkHideResumeCurrentEmployer" runat="server" Text="<%$ Resources:Current %>" /> <asp:TextBox ID="txtHideCompanyName" runat="server" /> <asp:Button ID="btnCurrentEmployerSearch" runat="server" Text="<%$ Resources:Search %>" /> <asp:CustomValidator ID="validateCurrentemployeer" runat="server" ErrorMessage="*" /><br />
<asp:CheckBox ID="chkHideResumeOtherEmployerI" runat="server" Text="<%$ Resources:Other %>" /> <asp:TextBox ID="txtHideOtherEmployerI" runat="server" /> <asp:Button ID="btnOtherEmployerISearch" runat="server" Text="<%$ Resources:Search %>" /><br />
<asp:CheckBox ID="chkHideResumeOtherEmployerII" runat="server" Text="<%$ Resources:Other %>" /> <asp:TextBox ID="txtHideOtherEmployerII" runat="server" /> <asp:Button ID="btnOtherEmployerIISearch" runat="server" Text="<%$ Resources:Search %>" /><br />
<asp:CheckBox ID="chkHideResumeOtherEmployerIII" runat="server" Text="<%$ Resources:Other %>" /> <asp:TextBox ID="txtHideOtherEmployerIII" runat="server" /> <asp:Button ID="btnOtherEmployerIIISearch" runat="server" Text="<%$ Resources:Search %>" /><br />
<asp:PlaceHolder runat="server" Visible="false">
<asp:CheckBox ID="chkHideResumeOtherEmployerIV" runat="server" Text="<%$ Resources:Other %>" /> <asp:TextBox ID="txtHideOtherEmployerIV" runat="server" /> <asp:Button ID="btnOtherEmployerIVSearch" runat="server" Text="<%$ Resources:Search %>" /><br />
<asp:CheckBox ID="chkHideResumeOtherEmployerV" runat="server" Text="<%$ Resources:Other %>" /> <asp:TextBox ID="txtHideOtherEmployerV" runat="server" /> <asp:Button ID="btnOtherEmployerVSearch" runat="server" Text="<%$ Resources:Search %>" /><br />
</asp:PlaceHolder>
</p>
<asp:Button ID="btnBack" runat="server" Text="<%$ Resources:Back %>" />
<asp:Button ID="btnNext" runat="server" Text="<%$ Resources:Next %>" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
