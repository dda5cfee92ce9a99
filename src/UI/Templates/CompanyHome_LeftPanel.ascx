<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.Templates.CompanyHome_LeftPanel" %>
<asp:Label ID="lblCompanyName" runat="server" />
