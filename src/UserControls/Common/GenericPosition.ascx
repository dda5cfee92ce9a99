<%@ Control Language="C#" AutoEventWireup="false" Inherits="Brilabex.UserControls.Common.GenericPosition" %>
Functional specialities of the position: <asp:CheckBoxList ID="chkFunctionalSpecialites" runat="server" />
<asp:CheckBox ID="chkNoneAbove" runat="server" Text="None of the above" />
<asp:TextBox ID="txtNoneAboveSid" runat="server" Visible="false" />
<asp:PlaceHolder ID="phdGenericPosition" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
