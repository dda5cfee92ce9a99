<%@ Control Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Templates.ResumeBuilder_LeftPanel" %>
<%@ Register TagPrefix="ComponentArt" Namespace="ComponentArt.Web.UI" Assembly="ComponentArt.Web.UI" %>
<ComponentArt:TreeView ID="TreeView1" runat="server" />
