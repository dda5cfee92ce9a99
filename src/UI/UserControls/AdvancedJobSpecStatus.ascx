<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.AdvancedJobSpecStatus" %>
<table cellspacing="0" cellpadding="3"><% GenerateAdvancedNewJobSpecStatusTable(); %></table>
