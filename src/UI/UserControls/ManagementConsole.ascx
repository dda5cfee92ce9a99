<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.ManagementConsole" %>
<asp:HyperLink ID="linkLongList" runat="server" Text="Long List" />
<asp:HyperLink ID="linkNewSearch" runat="server" Text="New Search" />
<asp:HyperLink ID="linkCompanyTitle" runat="server" Text="Company Title" />
<asp:HyperLink ID="linkShortList" runat="server" Text="Short List" />
