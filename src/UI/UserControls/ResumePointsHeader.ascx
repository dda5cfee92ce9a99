<%@ Control Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.UserControls.ResumePointsHeader" %>
<asp:PlaceHolder ID="plhRight" runat="server" />
<asp:PlaceHolder ID="plhLeft" runat="server" />
