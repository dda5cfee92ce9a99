<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.Candidate.Mail1Cn" %>
<html>
<body>
<p>${name}，您好：</p>
<p>感谢您索取2030简历范例，请看：</p>
<p><img src="${img}" width="${imgWidth}" height="${imgHeight}" alt="简历范例" /></p>
<p><a href="${url}">查看更多简历范例</a> | <a href="${url2}">了解BrilaBex</a> | <a href="${url3}">撰写您自己的2030简历</a></p>
<p>BrilaBex</p>
</body>
</html>
