<%@ Control Language="C#" AutoEventWireup="true" Inherits="UI.UserControls.CandidateMailLanguage" %>
<p><asp:Localize ID="Localize53" runat="server" Text="<%$ Resources:Label %>" />
<asp:DropDownList ID="ddnMailLanguagelist" runat="server"><asp:ListItem Value="0" Text="<%$ Resources:Select %>" /><asp:ListItem Value="en-US">English</asp:ListItem><asp:ListItem Value="zh-CN">中文</asp:ListItem></asp:DropDownList>
<asp:Button ID="btnUpdate" runat="server" Text="<%$ Resources:Update %>" OnClick="btnUpdate_Click" /></p>
<p><asp:Label ID="lblmessage" runat="server" /></p>
