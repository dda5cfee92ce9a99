<%@ Control Language="C#" AutoEventWireup="false" Inherits="UI.UserControls.SearchControl2" %>
<div style="display:none">
<input type="text" id="txtGoalPercentage" runat="server" /><input type="text" id="txtRespPercentage" runat="server" />
<input type="text" id="txtCharPercentage" runat="server" /><input type="text" id="txtWinAttribPercentage" runat="server" />
<asp:Image ID="Image1" runat="server" /><input type="hidden" id="submitId" runat="server" /><input type="hidden" id="toggleViewState" runat="server" />
</div>
Job spec score <input type="text" id="jobSpecScore" runat="server" size="3" /> % / reference <input type="text" id="referScore" runat="server" size="3" /> %
<asp:PlaceHolder ID="plhCompositeScore" runat="server" />
<input type="hidden" id="weightValues" runat="server" />
<div id="rankingSliders"></div>
<p>Weights in detail: <a href="<%= ResolveUrl(MODIFY_GOAL) %>" onclick="openWindow( '<%= ResolveUrl(MODIFY_GOAL) %>', 625, 900, 100, 100, 1, 1);return false;">goals and responsibilities</a>
| <a href="<%= ResolveUrl(MODIFY_CHAR) %>" onclick="openWindow( '<%= ResolveUrl(MODIFY_CHAR) %>', 350, 310, 100, 100, 1, 1);return false;">characteristics</a>
| <a href="<%= ResolveUrl(MODIFY_WINATTRIB) %>" onclick="openWindow( '<%= ResolveUrl(MODIFY_WINATTRIB) %>', 400, 310, 100, 100, 1, 1);return false;">winning attributes</a></p>
<script type="text/javascript">
// Each SliderArrays entry: (index, html, has slider, value, math type, child info, closing html, slider name, is group).
var SliderArrays = [], i = 0, ii = 0, SliderMathTypePercent = 'percent';
<%= goals %><%= responsibilities %><%= childResponsibilities %><%= characters %><%= childCharacters %><%= winningAttributes %><%= childWinningAttributes %><%= table_closingtag %>
(function () {
  var h = '';
  for (var k = 0; k < SliderArrays.length; k++) {
    var a = SliderArrays[k], v = Math.round(a[3] < 0 ? 0 : a[3]);
    h += a[1].replace('$$', '').replace('#Idx', 'grp' + k).replace('display:none;', '');
    if (a[2]) h += '<td><input type="range" min="0" max="100" value="' + v + '" data-n="' + a[7] + '" oninput="this.nextSibling.innerHTML=this.value"><span>' + v + '</span></td>';
    h += a[6];
  }
  document.getElementById('rankingSliders').innerHTML = h;
  var f = document.getElementById('rankingSliders'); while (f && f.tagName != 'FORM') f = f.parentNode;
  if (f) f.addEventListener('submit', function () {
    var s = document.querySelectorAll('#rankingSliders input[type=range]'), p = [];
    for (var j = 0; j < s.length; j++) p.push(s[j].getAttribute('data-n') + '=' + s[j].value);
    document.getElementById('<%= weightValues.ClientID %>').value = p.join('@');
  });
})();
</script>
