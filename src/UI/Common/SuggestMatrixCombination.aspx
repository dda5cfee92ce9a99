<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Common.SuggestMatrixCombination" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>BrilaBex</title></head>
<body>
<form id="Form1" runat="server">
<h2><asp:Label ID="lblJobTitle" runat="server" Text="Suggest a job matrix combination" /></h2>
<p>Job function: <asp:TextBox ID="txtJobFunction" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtJobFunction" ErrorMessage="Enter a job function" />
Industry: <asp:TextBox ID="txtIndustry" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtIndustry" ErrorMessage="Enter an industry" />
<asp:Button ID="btnSearch" runat="server" Text="Search" /></p>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:Panel ID="ExistingRelationshipPanel" runat="server" Visible="false">
<asp:DataGrid ID="existingRelationship" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="5" PagerStyle-Mode="NumericPages"><Columns>
<asp:BoundColumn DataField="ManagementFunction" HeaderText="Job function" /><asp:BoundColumn DataField="Level" HeaderText="Level" />
<asp:BoundColumn DataField="BusinessFunction" HeaderText="Business function" /><asp:BoundColumn DataField="Industry" HeaderText="Industry" />
<asp:TemplateColumn><ItemTemplate><a href="#" onclick="opener.PopulateMatrixValues(<%# Eval("ManagementFunctionSid") %>, <%# Eval("LevelSid") %>, <%# Eval("BusinessFunctionSid") %>, <%# Eval("IndustrySid") %>); window.close(); return false;">Use</a></ItemTemplate></asp:TemplateColumn>
</Columns></asp:DataGrid>
</asp:Panel>
<asp:Panel ID="NonExistingPanel" runat="server" Visible="false"><p>No stored combination matches.</p></asp:Panel>
</form>
</body>
</html>
