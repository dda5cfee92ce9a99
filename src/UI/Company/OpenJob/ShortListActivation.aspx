<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.ShortListActivation" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title><style>.hid{display:none}</style></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Short List Activation
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p>Job <asp:Label ID="lblJobPositionSid" runat="server" />: <asp:Label ID="lblJobPositionName" runat="server" /> - <asp:Label ID="lblNumberofCandidates" runat="server" /> candidates for the short list</p>
<asp:DataGrid ID="dgLongList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateColumn HeaderText="Rank"><ItemTemplate><%# Container.ItemIndex + 1 %></ItemTemplate></asp:TemplateColumn>
<asp:HyperLinkColumn DataTextField="CandidateFullName" HeaderText="Candidate" />
<asp:BoundColumn DataField="Weighting" HeaderText="Score" />
<asp:BoundColumn DataField="CandidateSid" ItemStyle-CssClass="hid" HeaderStyle-CssClass="hid" />
</Columns>
</asp:DataGrid>
<asp:Button ID="btnBackToLongList" runat="server" Text="Back to long list" /> <asp:Button ID="btnConfirmActivation" runat="server" Text="Activate short list" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
