<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.SearchCandidate" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="SearchControl2" Src="~/UI/UserControls/SearchControl2.ascx" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBexDashboard.ascx">
<Template:ContentRegion ID="title" runat="server">Search Candidates</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<p>Job <asp:Label ID="lblJobPositionSid" runat="server" />: <asp:Label ID="lblJobPositionName" runat="server" /></p>
<div style="display:none"><asp:DropDownList ID="cmbJobCounts" runat="server" /><asp:DataGrid ID="dgCandidates" runat="server" /><asp:Button ID="btnSearch" runat="server" Text="Search" />
<asp:DropDownList ID="cmdSearchOptions" runat="server" /><asp:TextBox ID="txtRefreshMgtConsole" runat="server" /></div>
<input type="hidden" id="searchCandidateSubmitId" runat="server" />
<uc:SearchControl2 ID="ctrlLongListCriterias" runat="server" />
<asp:CustomValidator ID="custPercentage" runat="server" ErrorMessage="*" />
<asp:Button ID="saveAllChanges" runat="server" Text="Save weights" OnClientClick="document.getElementById('MPContainer_Template_body_searchCandidateSubmitId').value='saveAllChanges';" />
<asp:Button ID="saveAllChangesAndConductSearch" runat="server" Text="Save and search" OnClientClick="document.getElementById('MPContainer_Template_body_searchCandidateSubmitId').value='saveAllChangesAndConductSearch';" />
<asp:Button ID="btnDefault" runat="server" Text="Reset to default" />
<p>Show <asp:DropDownList ID="cmbCandidateFilters" runat="server"><asp:ListItem Value="All">All candidates</asp:ListItem><asp:ListItem Value="Applicants">Applicants</asp:ListItem></asp:DropDownList>
Key selection criteria <asp:DropDownList ID="cmbKSCFilters" runat="server"><asp:ListItem Value="On">On</asp:ListItem><asp:ListItem Value="Off">Off</asp:ListItem></asp:DropDownList>
<asp:Button ID="btnGo" runat="server" Text="Go" /></p>
<p>Candidates found: <asp:Label ID="lblNoOfCandidates" runat="server" /></p>
<asp:DataGrid ID="dgLongList" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
<Columns>
<asp:TemplateColumn HeaderText="Rank"><ItemTemplate><%# Container.ItemIndex + 1 %></ItemTemplate></asp:TemplateColumn>
<asp:HyperLinkColumn DataTextField="CandidateFullName" HeaderText="Candidate" />
<asp:BoundColumn DataField="Weighting" HeaderText="Score" />
<asp:TemplateColumn HeaderText="Resume"><ItemTemplate><asp:LinkButton ID="lnkViewResume" runat="server" Text="Download" CommandArgument='<%# Eval("CandidateSid") %>' OnCommand="lnkViewResume_Command" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
