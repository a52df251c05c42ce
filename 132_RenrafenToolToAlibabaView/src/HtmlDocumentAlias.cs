// Bridge: ChooseItemView imports both System.Windows.Forms and HtmlAgilityPack (1.11.46), which
// both have an HtmlDocument. Its unqualified HtmlDocument is the WinForms one (it reads
// ActiveElement); it writes HtmlAgilityPack.HtmlDocument out in full.
global using HtmlDocument = System.Windows.Forms.HtmlDocument;
