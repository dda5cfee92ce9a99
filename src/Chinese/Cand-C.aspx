<%@ Page Language="C#" AutoEventWireup="true" Inherits="BrilaBex.Chinese.Cand_C" %>
<!DOCTYPE html>
<html><head><title>BrilaBex</title></head>
<body><form id="form1" runat="server"></form></body></html>
