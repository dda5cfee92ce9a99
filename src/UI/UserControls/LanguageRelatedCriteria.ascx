<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.LanguageRelatedCriteria" %>
<asp:DropDownList ID="lang0" runat="server" />
<asp:DropDownList ID="lang1" runat="server" />
<asp:DropDownList ID="lang2" runat="server" />
<select id="write0" runat="server"></select>
<select id="write1" runat="server"></select>
<select id="write2" runat="server"></select>
<select id="make0" runat="server"></select>
<select id="make1" runat="server"></select>
<select id="make2" runat="server"></select>
<asp:RadioButton ID="rbDirectYes" runat="server" />
<asp:RadioButton ID="rbDirectNo" runat="server" />
<asp:CustomValidator ID="cvSame" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="cvLessOne" runat="server" ErrorMessage="*" OnServerValidate="cvLessOne_ServerValidate" />
