<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.Language" %>
<select id="writtenCompetency0" runat="server"></select>
<select id="spokenCompetency0" runat="server"></select>
<select id="spokenCompetency1" runat="server"></select>
<select id="writtenCompetency2" runat="server"></select>
<select id="spokenCompetency2" runat="server"></select>
<select id="writtenCompetency1" runat="server"></select>
<table id="tableLangauge" runat="server"><tr><td></td></tr></table>
<table><tr><td id="columnLangauge0" runat="server"></td></tr></table>
<table><tr><td id="columnLangauge1" runat="server"></td></tr></table>
<table><tr><td id="columnLangauge2" runat="server"></td></tr></table>
<asp:DropDownList ID="LanguageList0" runat="server" />
<asp:DropDownList ID="LanguageList1" runat="server" />
<asp:DropDownList ID="LanguageList2" runat="server" />
<asp:CustomValidator ID="languageValidator" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="CustomValidator1" runat="server" ErrorMessage="*" />
<asp:DropDownList ID="ddnWritten" runat="server" />
