<%@ Control Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Templates.CompanyNav" %>
<%@ Register TagPrefix="ComponentArt" Namespace="ComponentArt.Web.UI" Assembly="ComponentArt.Web.UI" %>
<ComponentArt:TreeView ID="TreeView1" runat="server" />
<asp:Label ID="lblCompanyName" runat="server" />
