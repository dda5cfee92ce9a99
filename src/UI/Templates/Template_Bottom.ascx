<%@ Control Language="C#" AutoEventWireup="false" Inherits="BrilaBex.UI.Templates.Template_Bottom" %>
