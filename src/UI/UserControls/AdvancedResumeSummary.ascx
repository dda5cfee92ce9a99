<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.AdvancedResumeSummary" %>
<table cellspacing="0" cellpadding="3" style="border:1px solid <%= sBorderColor %>"><% GenerateAdvancedResumeCompetionTable(); %></table>
<asp:PlaceHolder ID="plhBottomTxt" runat="server"><p><% GetTotal(); %></p></asp:PlaceHolder>
