<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.Language" %>
<table id="tableLangauge" runat="server">
<tr><td><asp:Localize runat="server" Text="<%$ Resources:Language %>" /></td><td><asp:Localize runat="server" Text="<%$ Resources:Written %>" /></td><td><asp:Localize runat="server" Text="<%$ Resources:Spoken %>" /></td></tr>
<tr><td id="columnLangauge0" runat="server"><asp:DropDownList ID="LanguageList0" runat="server" /></td><td><select id="writtenCompetency0" runat="server"></select></td><td><select id="spokenCompetency0" runat="server"></select></td></tr>
<tr><td id="columnLangauge1" runat="server"><asp:DropDownList ID="LanguageList1" runat="server" /></td><td><select id="writtenCompetency1" runat="server"></select></td><td><select id="spokenCompetency1" runat="server"></select></td></tr>
<tr><td id="columnLangauge2" runat="server"><asp:DropDownList ID="LanguageList2" runat="server" /></td><td><select id="writtenCompetency2" runat="server"></select></td><td><select id="spokenCompetency2" runat="server"></select></td></tr>
</table>
<asp:CustomValidator ID="languageValidator" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="CustomValidator1" runat="server" ErrorMessage="*" />
<asp:DropDownList ID="ddnWritten" runat="server" Visible="false" />
