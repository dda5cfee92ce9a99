<%@ Control Language="C#" AutoEventWireup="false" Inherits="Brilabex.UserControls.Common.HideCandidateResume" %>
<table id="tableIsHiddenFromAllEmployers" runat="server"><tr><td><asp:Localize runat="server" Text="<%$ Resources:Show %>" />
<asp:RadioButton ID="radYes" runat="server" GroupName="hideAll" Text="<%$ Resources:Yes %>" Checked="true" />
<asp:RadioButton ID="radNo" runat="server" GroupName="hideAll" Text="<%$ Resources:No %>" /></td></tr></table>
