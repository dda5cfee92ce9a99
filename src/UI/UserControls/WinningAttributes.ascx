<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.WinningAttributes" %>
