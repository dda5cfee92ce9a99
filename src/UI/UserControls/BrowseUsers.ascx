<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.BrowseUsers" %>
<asp:Localize ID="Localize1" runat="server" Text="<%$ Resources:Localize1 %>" />
<asp:Localize ID="Localize2" runat="server" Text="<%$ Resources:Localize2 %>" />
<asp:Localize ID="Localize3" runat="server" Text="<%$ Resources:Localize3 %>" />
<asp:Localize ID="Localize4" runat="server" Text="<%$ Resources:Localize4 %>" />
<asp:Localize ID="Localize5" runat="server" Text="<%$ Resources:Localize5 %>" />
<asp:Localize ID="Localize6" runat="server" Text="<%$ Resources:Localize6 %>" />
<asp:Localize ID="Localize7" runat="server" Text="<%$ Resources:Localize7 %>" />
<asp:Localize ID="Localize8" runat="server" Text="<%$ Resources:Localize8 %>" />
<asp:DataGrid ID="BrowseUserDataGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" OnItemDataBound="BrowseCompanyDataGrid_ItemDataBound">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="isDeleted" runat="server" /><asp:Label ID="lblUserId" runat="server" Visible="false" Text='<%# Eval("companyUserSid") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkUpdate" runat="server" OnClick="UpdateUser" CausesValidation="false" Text='<%# Eval("firstName") + " " + Eval("lastName") %>' CommandArgument='<%# Eval("companySid") + ";" + Session["CompanyName"] + ";" + Eval("companyUserSid") + ";" + Eval("userType") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="userType" />
<asp:BoundColumn DataField="emailAddress" />
</Columns>
</asp:DataGrid>
<asp:Label ID="lblCompanySid" runat="server" />
<asp:Button ID="addUser" runat="server" Text="Add User" OnClick="AddUser" CausesValidation="false" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="Delete_Click" CausesValidation="false" />
<asp:Label ID="lblDivision" runat="server" />
<asp:Label ID="lblAddress" runat="server" />
<asp:Label ID="lblAddress2" runat="server" />
<asp:Label ID="lblAddress3" runat="server" />
<input type="hidden" id="hiddenCompanyUserSid" runat="server" />
<input type="hidden" id="hiddenCompanyName" runat="server" />
