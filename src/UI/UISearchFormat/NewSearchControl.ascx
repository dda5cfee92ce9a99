<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UISearchFormat.NewSearchControl" %>
