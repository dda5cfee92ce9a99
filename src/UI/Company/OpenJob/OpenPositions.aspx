<%@ Page EnableEventValidation="false" Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Company.OpenPositions" %>
<%@ Register TagPrefix="Template" Namespace="com.brilabex.template" Assembly="BrilaBex" %>
<%@ Register TagPrefix="uc" TagName="CompanyNav" Src="~/UI/Templates/CompanyNav.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title><style>.hid{display:none}</style></head>
<body>
<form id="Form1" runat="server">
<Template:MasterPage ID="MPContainer" runat="server" TemplateFile="~/UI/Templates/BrilaBexDashboard.ascx">
<Template:ContentRegion ID="title" runat="server">Open Positions</Template:ContentRegion>
<Template:ContentRegion ID="leftpanel" runat="server"><uc:CompanyNav ID="CompanyNav1" runat="server" /></Template:ContentRegion>
<Template:ContentRegion ID="body" runat="server">
<a id="A1" runat="server" href="OpenPositionsPrint.aspx" target="_blank">Print</a>
<asp:DataGrid ID="dgOpenPositions" runat="server" AutoGenerateColumns="false" OnItemDataBound="BrowseCompanyDataGrid_ItemDataBound">
<Columns>
<asp:BoundColumn DataField="CreationDate" HeaderText="Created" DataFormatString="{0:yyyy-MM-dd}" />
<asp:BoundColumn DataField="Sid" HeaderText="Job #" />
<asp:HyperLinkColumn DataTextField="Title" HeaderText="Title" />
<asp:BoundColumn HeaderText="" />
<asp:HyperLinkColumn Text="Summary" HeaderText="Summary" />
<asp:BoundColumn DataField="Submitter" HeaderText="Submitter" />
<asp:BoundColumn HeaderText="" />
<asp:HyperLinkColumn HeaderText="Applicants" />
<asp:ButtonColumn ButtonType="PushButton" CommandName="Select" Text="Search" HeaderText="Search" />
<asp:BoundColumn HeaderText="" />
<asp:HyperLinkColumn HeaderText="Long List" />
<asp:HyperLinkColumn HeaderText="Short List" />
<asp:BoundColumn DataField="Status" HeaderText="Status" />
<asp:BoundColumn HeaderText="" />
<asp:ButtonColumn ButtonType="PushButton" CommandName="Delete" Text="Close" HeaderText="Close" />
<asp:BoundColumn DataField="Sid" ItemStyle-CssClass="hid" HeaderStyle-CssClass="hid" />
</Columns>
</asp:DataGrid>
</Template:ContentRegion>
</Template:MasterPage>
</form>
</body>
</html>
