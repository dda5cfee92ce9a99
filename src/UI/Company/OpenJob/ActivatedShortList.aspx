<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.ActivatedShortList" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title><style>.hid{display:none}</style></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
Activated Short List
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p>Job <asp:Label ID="lblJobPositionSid" runat="server" />: <asp:Label ID="lblJobTitle" runat="server" /> - <asp:Label ID="lblNoOfCandidates" runat="server" /> on the short list
<a id="lnkTopImage" runat="server" href="#">Print</a></p>
<p><asp:Label ID="lblTimeNoteText" runat="server" Text="Candidates can reply until " /><asp:Label ID="lblActivationEndTime" runat="server" /> <asp:Label ID="lblTextNoteText" runat="server" /></p>
<asp:DataGrid ID="dgLongList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateColumn HeaderText="Rank"><ItemTemplate><%# Container.ItemIndex + 1 %></ItemTemplate></asp:TemplateColumn>
<asp:HyperLinkColumn DataTextField="CandidateFullName" HeaderText="Candidate" />
<asp:BoundColumn DataField="Weighting" HeaderText="Score" />
<asp:BoundColumn DataField="EmailId" HeaderText="E-mail" />
<asp:BoundColumn DataField="InvitationStatus" HeaderText="Invitation" />
<asp:ButtonColumn ButtonType="PushButton" CommandName="Select" Text="Hire" HeaderText="Hire" />
<asp:ButtonColumn ButtonType="PushButton" CommandName="Delete" Text="Retention" HeaderText="Retention" />
<asp:BoundColumn DataField="CandidateSid" ItemStyle-CssClass="hid" HeaderStyle-CssClass="hid" />
</Columns>
</asp:DataGrid>
<asp:Button ID="btnClose" runat="server" Text="Close job" />
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
