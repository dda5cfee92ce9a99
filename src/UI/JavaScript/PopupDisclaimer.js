// Loaded by ResumePointsHeader and AdCopyHeader: their reward partner's logo opens the partner's
// disclaimer page (path) in a pop-up window.
function PopupDisclaimer(path) {
  window.open(path, '', 'width=720,height=500,scrollbars=yes,resizable=yes');
}
