<%@ Page Language="C#" Inherits="_default" %>
