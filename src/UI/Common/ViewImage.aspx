<%@ Page Language="C#" AutoEventWireup="false" Inherits="UI.Common.ViewImage" %>
