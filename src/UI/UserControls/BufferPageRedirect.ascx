<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.BufferPageRedirect" %>
<asp:Panel ID="pnlOpenPosition" runat="server" Visible="false">
  <p><asp:Label ID="message2" runat="server" Visible="false" Text="You have been invited to apply for a position with" />
  <asp:Image ID="imgCompanyLogo" runat="server" Visible="false" ImageUrl="~/UI/Common/ViewImage.aspx" />
  <asp:Label ID="lblCompanyName" runat="server" />
  <asp:Label ID="message3" runat="server" Visible="false" Text="through the" />
  <asp:Label ID="message4" runat="server" Visible="false" Text=" BrilaBex website." /></p>
  <p><asp:HyperLink ID="lnkLogin" runat="server" Text="Already registered? Log in to apply." /></p>
</asp:Panel>
<asp:Panel ID="pnlClosedPosition" runat="server" Visible="false">
  <p><asp:Label ID="message5" runat="server" Text="This position is closed." /></p>
</asp:Panel>
