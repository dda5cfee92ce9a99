<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.Templates.SuperAdmin_LeftPanel" %>
