// List helpers of the job specification wizard pages: choices move between list boxes in the
// browser and are posted in hidden fields.
// A bare name in an inline handler finds the form's inputs of that name and id together: the first is taken.
function byId(id) { return typeof id === 'string' ? document.getElementById(id) : id && !id.tagName && id[0] ? id[0] : id; }
// hidden = "value#text***" for every option of the list (also into inputs named like the hidden id).
function buildHiddenString(list, hidden) {
  list = byId(list); hidden = byId(hidden);
  if (!list || !hidden) return;
  var v = '';
  for (var i = 0; i < list.options.length; i++) v += list.options[i].value + '#' + list.options[i].text + '***';
  hidden.value = v;
  var named = document.getElementsByName(hidden.id);
  for (var j = 0; j < named.length; j++) named[j].value = v;
}
// hidden = the texts of the list's options joined by sep.
function joinList(list, hidden, sep) {
  list = byId(list); hidden = byId(hidden);
  var v = [];
  for (var i = 0; i < list.options.length; i++) v.push(list.options[i].text);
  hidden.value = v.join(sep);
}
// Moves the selected options of "from" to "to", adding suffix to their values.
function moveSelected(from, to, suffix) {
  from = byId(from); to = byId(to);
  for (var i = from.options.length - 1; i >= 0; i--)
    if (from.options[i].selected) { var o = from.options[i]; from.remove(i); to.add(new Option(o.text, o.value + (suffix || ''))); }
  return false;
}
function removeSelected(list) {
  list = byId(list);
  for (var i = list.options.length - 1; i >= 0; i--) if (list.options[i].selected) list.remove(i);
  return false;
}
// Adds the text box's text to the list with the given value.
function addText(text, list, value) {
  text = byId(text); list = byId(list);
  if (text.value.replace(/\s/g, '') != '') { list.add(new Option(text.value, value)); text.value = ''; }
  return false;
}
// Moves the list's selected option one place up (step -1) or down (step 1), for ranked lists.
function moveOption(list, step) {
  list = byId(list);
  var i = list.selectedIndex, j = i + step;
  if (i < 0 || j < 0 || j >= list.options.length) return false;
  var o = list.options[i]; list.remove(i); list.add(o, j);
  return false;
}
// Compensation: when the currency is USD (in Chinese \u7f8e\u5143), the upper base salary is its own US equivalent.
function copyUSEquivalent() {
  function f(id) { return document.querySelector('[id$="' + id + '"]'); }
  var currency = f('cmbCurrency'), us = f('txtUSEquivalent');
  if (currency.selectedIndex >= 0 && /^(USD|\u7f8e\u5143)$/.test(currency.options[currency.selectedIndex].text)) us.value = f('txtBaseSalaryTo2').value;
}
// The list shows the parts of hidden's value split by sep (as joinNamed writes them); the named inputs get the value too.
function showJoined(list, hidden, sep) {
  list = byId(list); hidden = byId(hidden);
  var v = hidden.value.split(sep);
  for (var i = 0; i < v.length; i++) if (v[i] != '') list.add(new Option(v[i], v[i]));
  joinNamed(list, hidden, sep);
}
// hidden and the inputs named like its id = the texts of the list's options, each followed by sep.
function joinNamed(list, hidden, sep) {
  list = byId(list); hidden = byId(hidden);
  var v = '';
  for (var i = 0; i < list.options.length; i++) v += list.options[i].text + sep;
  hidden.value = v;
  var named = document.getElementsByName(hidden.id);
  for (var j = 0; j < named.length; j++) named[j].value = v;
}
