<%@ Control Language="C#" AutoEventWireup="true" Inherits="UI.UserControls.CompanyMailLanguage" %>
<asp:Localize ID="Localize53" runat="server" Text="<%$ Resources:Localize53 %>" />
<asp:DropDownList ID="ddnMailLanguagelist" runat="server"><asp:ListItem Value="0">-</asp:ListItem><asp:ListItem Value="en-US">English</asp:ListItem><asp:ListItem Value="zh-CN">中文</asp:ListItem></asp:DropDownList>
<asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
<asp:Label ID="lblmessage" runat="server" />
