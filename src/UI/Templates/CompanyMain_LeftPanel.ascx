<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.Templates.CompanyMain_LeftPanel" %>
<asp:Label ID="lblCompanyName" runat="server" />
