<%@ Control Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Templates.Template_Bottom" %>
<div id="footer"><asp:Localize runat="server" Text="<%$ Resources:Resources, Copyright %>" /></div>
