<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Candidate.ResumeBuilder.SelfProfiling.CoverLetter" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server" enctype="multipart/form-data">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
<asp:Localize runat="server" Text="<%$ Resources:Title %>" />
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<asp:Image ID="imgQuestion" runat="server" />
<asp:Localize runat="server" Text="<%$ Resources:Letter %>" /><br /><asp:TextBox ID="txtCoverLetter" runat="server" TextMode="MultiLine" />
<asp:Button ID="btnNext" runat="server" Text="<%$ Resources:Next %>" />
<asp:CustomValidator ID="coverletterValidator" runat="server" ErrorMessage="*" ControlToValidate="txtCoverLetter" OnServerValidate="TextValidate" />
<asp:Label ID="lblOutput" runat="server" />
<asp:Localize runat="server" Text="<%$ Resources:Other %>" />: <input type="file" id="coverletterEngPath" runat="server" />
<asp:Localize runat="server" Text="<%$ Resources:Own %>" />: <input type="file" id="coverletterChinPath" runat="server" />
<asp:CustomValidator ID="CustomValidator1" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="CustomValidator3" runat="server" ErrorMessage="*" />
<asp:Button ID="btnUpdateEng" runat="server" Text="<%$ Resources:UploadOther %>" />
<asp:Button ID="btnUpdateChin" runat="server" Text="<%$ Resources:UploadOwn %>" />
<asp:Label ID="lblException" runat="server" />
<asp:RadioButton ID="radEng" runat="server" GroupName="language" AutoPostBack="true" Text="<%$ Resources:Other %>" />
<asp:RadioButton ID="radChin" runat="server" GroupName="language" AutoPostBack="true" Text="<%$ Resources:Own %>" />
<asp:Label ID="lblCoverLt" runat="server" />
<asp:Label ID="lblCoverLtName" runat="server" />
<asp:Label ID="lblCoverLtUploadedDate" runat="server" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
