<%@ Control Language="C#" AutoEventWireup="false" Inherits="Brilabex.UserControls.Common.HideCandidateResume" %>
<table id="tableIsHiddenFromAllEmployers" runat="server"><tr><td>Show my resume to employers:
<asp:RadioButton ID="radYes" runat="server" GroupName="hideAll" Text="Yes" Checked="true" />
<asp:RadioButton ID="radNo" runat="server" GroupName="hideAll" Text="No, hide it from all employers" /></td></tr></table>
