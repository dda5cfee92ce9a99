<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Candidate.SearchJob.CandidateJobSearchResults" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBex.ascx">
<Template:ContentRegion ID="title" runat="server">
<asp:Localize runat="server" Text="<%$ Resources:Title %>" />
</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<table id="table1" runat="server"><tr><td></td></tr></table>
<asp:Label ID="lblMessage" runat="server" />
<asp:DropDownList ID="cmbRangeOption" runat="server" AutoPostBack="true">
<asp:ListItem>All Jobs</asp:ListItem><asp:ListItem>Last 24 hours</asp:ListItem><asp:ListItem>Last 3 days</asp:ListItem><asp:ListItem>Last 7 days</asp:ListItem>
<asp:ListItem>Last 14 days</asp:ListItem><asp:ListItem>Last 30 days</asp:ListItem><asp:ListItem>Last 60 days</asp:ListItem>
</asp:DropDownList>
<asp:Label ID="lblTotalJob" runat="server" />
<asp:DataGrid ID="dgSearchJob" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10">
<Columns>
<asp:TemplateColumn HeaderText="<%$ Resources:JobTitle %>"><ItemTemplate><asp:LinkButton ID="lbJobTitle" runat="server" CommandName="GoToSelectedJob" CommandArgument='<%# Eval("Sid") %>' Text='<%# Eval("JobTitle") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="Company" HeaderText="<%$ Resources:Company %>" />
<asp:BoundColumn DataField="JobLocation" HeaderText="<%$ Resources:Location %>" />
<asp:BoundColumn DataField="JobDate" HeaderText="<%$ Resources:Date %>" />
</Columns>
</asp:DataGrid>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
