/*
 * One help centre entry returned for an FAQ request, holding a label and text.
 */
namespace Global.Core.Domains.Other.Contact {
    public class HelpCentreItem {
        public string Label { get; set; }
        public string Text { get; set; }
    }
}
