<%@ Page Language="C#" AutoEventWireup="true" Inherits="BrilaBex.Cand_E" %>
<!DOCTYPE html>
<html><head><title>BrilaBex</title></head>
<body><form id="form1" runat="server"></form></body></html>
