// Stand-in for the community ExtendedRichTextBox, which no registry serves: a RichTextBox with its
// document's plain text as a string property.
using System.Windows.Controls;
using System.Windows.Documents;

namespace WeldeDor.Community.ShawnDuggan.Windows.Controls
{
    public class ExtendedRichTextBox : RichTextBox
    {
        /// <summary>
        /// The document's plain text; setting it replaces the whole document.
        /// </summary>
        public string Text
        {
            get { return new TextRange(Document.ContentStart, Document.ContentEnd).Text; }
            set { new TextRange(Document.ContentStart, Document.ContentEnd).Text = value; }
        }
    }
}
