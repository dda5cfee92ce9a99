<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.LanguageRelatedCriteria" %>
<table>
<tr><td>Language</td><td>Writing reports</td><td>Making presentations</td></tr>
<tr><td><asp:DropDownList ID="lang0" runat="server" /></td><td><select id="write0" runat="server"></select></td><td><select id="make0" runat="server"></select></td></tr>
<tr><td><asp:DropDownList ID="lang1" runat="server" /></td><td><select id="write1" runat="server"></select></td><td><select id="make1" runat="server"></select></td></tr>
<tr><td><asp:DropDownList ID="lang2" runat="server" /></td><td><select id="write2" runat="server"></select></td><td><select id="make2" runat="server"></select></td></tr>
</table>
<p>Used with the direct supervisor: <asp:RadioButton ID="rbDirectYes" runat="server" GroupName="Direct" Text="Yes" /> <asp:RadioButton ID="rbDirectNo" runat="server" GroupName="Direct" Text="No" /></p>
<asp:CustomValidator ID="cvSame" runat="server" ErrorMessage="*" />
<asp:CustomValidator ID="cvLessOne" runat="server" ErrorMessage="*" OnServerValidate="cvLessOne_ServerValidate" />
