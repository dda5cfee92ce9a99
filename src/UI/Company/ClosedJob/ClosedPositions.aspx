<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="UI.Company.ClosedJob.ClosedPositions" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBexDashboard.ascx">
<Template:ContentRegion ID="title" runat="server">Job History</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p>Sorted by <asp:Label ID="lblSortBy" runat="server" /></p>
<asp:DataGrid ID="closedPositions" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" OnSortCommand="Sort_Grid">
<Columns>
<asp:BoundColumn DataField="PostingDate" HeaderText="Posting Date" SortExpression="PostingDate" DataFormatString="{0:yyyy-MM-dd}" />
<asp:BoundColumn DataField="PostionSid" HeaderText="Job #" SortExpression="PostionSid" />
<asp:HyperLinkColumn DataTextField="PostionTitle" HeaderText="Job Title" SortExpression="PostionTitle" DataNavigateUrlField="PostionSid" DataNavigateUrlFormatString="positionSummary.aspx?positionSid={0}" />
<asp:BoundColumn DataField="Submitter" HeaderText="Submitter" SortExpression="Submitter" />
<asp:BoundColumn DataField="Status" HeaderText="Status" SortExpression="Status" />
<asp:TemplateColumn HeaderText="Applicants"><ItemTemplate><%# GetDisplayText((bool)Eval("HasApplicant"), "<a href=\"JobApplicants.aspx?positionSid=" + Eval("PostionSid") + "\">View</a>", "--") %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Long List"><ItemTemplate><%# GetDisplayText((bool)Eval("HasCandidateLongList"), "<a href=\"JobLongListing.aspx?positionSid=" + Eval("PostionSid") + "\">View</a>", "--") %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Short List"><ItemTemplate><%# GetDisplayText((bool)Eval("HasCandidateShortList"), "<a href=\"ShortListing.aspx?positionSid=" + Eval("PostionSid") + "\">View</a>", "--") %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Hired"><ItemTemplate><%# GetDisplayText((bool)Eval("HasHiredCandidate"), "<a href=\"HireList.aspx?positionSid=" + Eval("PostionSid") + "\">View</a>", "--") %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Reuse"><ItemTemplate><a href="MigrateJobSpecProperties.aspx?positionSid=<%# Eval("Sid") %>&amp;companySid=<%# Session["companySid"] %>&amp;createdBySid=<%# Session["companyUserSid"] %>">Choose sections</a> <a href="MigrateJobSpecProperties.aspx?copyAll=1&amp;positionSid=<%# Eval("Sid") %>&amp;companySid=<%# Session["companySid"] %>&amp;createdBySid=<%# Session["companyUserSid"] %>">Copy all</a></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
