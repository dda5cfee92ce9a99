<%@ Control Language="C#" AutoEventWireup="false" Inherits="Brilabex.UserControls.Common.JobMatrixSelect" %>
<asp:DropDownList ID="ddnInd" runat="server" />
<asp:DropDownList ID="ddnBusFun" runat="server" />
<asp:DropDownList ID="ddnLev" runat="server" />
<asp:DropDownList ID="ddnMgm" runat="server" />
<asp:CustomValidator ID="validator" runat="server" ErrorMessage="*" />
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<asp:Panel ID="pnlLocation" runat="server"><asp:DropDownList ID="ddnCountry" runat="server" AutoPostBack="true" />
<asp:DropDownList ID="ddnCity" runat="server" /></asp:Panel>
<asp:Label ID="starIndustry" runat="server" />
<asp:Label ID="starBusinessFunction" runat="server" />
<asp:Label ID="starLevelOfPosition" runat="server" />
<asp:Label ID="starJobFunction" runat="server" />
