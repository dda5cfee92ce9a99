<%@ Control Language="C#" AutoEventWireup="false" Inherits="Brilabex.UserControls.Common.JobMatrixSelect" %>
<asp:Localize runat="server" Text="<%$ Resources:Industry %>" /> <asp:DropDownList ID="ddnInd" runat="server" />
<asp:Localize runat="server" Text="<%$ Resources:BusinessFunction %>" /> <asp:DropDownList ID="ddnBusFun" runat="server" />
<asp:Localize runat="server" Text="<%$ Resources:LevelOfPosition %>" /> <asp:DropDownList ID="ddnLev" runat="server" />
<asp:Localize runat="server" Text="<%$ Resources:ManagementFunction %>" /> <asp:DropDownList ID="ddnMgm" runat="server" />
<asp:CustomValidator ID="validator" runat="server" ErrorMessage="*" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:Panel ID="pnlLocation" runat="server"><asp:Localize runat="server" Text="<%$ Resources:Country %>" /> <asp:DropDownList ID="ddnCountry" runat="server" AutoPostBack="true" />
<asp:Localize runat="server" Text="<%$ Resources:City %>" /> <asp:DropDownList ID="ddnCity" runat="server" /></asp:Panel>
<asp:Label ID="starIndustry" runat="server" />
<asp:Label ID="starBusinessFunction" runat="server" />
<asp:Label ID="starLevelOfPosition" runat="server" />
<asp:Label ID="starJobFunction" runat="server" />
