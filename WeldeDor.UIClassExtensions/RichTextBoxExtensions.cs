using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using WeldeDor.Community.Sheva.Windows.Documents;

namespace WeldeDor.UIClassExtensions
{
    //extends the classes from the System.Windows.Controls namespace
    public static class RichTextBoxExtensions
    {
        #region extensions

        /// <summary>
        /// method that returns all the unformatted text contained within the richTextBox instance
        /// </summary>
        /// <param name="richTextBox"></param>
        /// <returns></returns>
        public static string GetText(this RichTextBox richTextBox)
        {
            // The range spans the whole document, so block breaks come back as line breaks in the
            // returned string.
            TextRange tr = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);

            return tr.Text;
        }

        /// <summary>
        /// method that sets the given text to the richTextBox
        /// </summary>
        /// <param name="richTextBox"></param>
        /// <param name="text"></param>
        public static void SetText(this RichTextBox richTextBox, string text)
        {
            // Clearing the blocks drops all existing formatting, so after this call the document
            // holds exactly one paragraph with one unformatted run.
            richTextBox.Document.Blocks.Clear();
            richTextBox.Document.Blocks.Add(new Paragraph(new Run(text)));
        }

        /// <summary>
        /// method that replaces text contained in a RichTextBox control
        /// </summary>
        /// <param name="richTextBox"></param>
        /// <param name="textToFind"></param>
        /// <param name="replacementText"></param>
        public static void ReplaceText(this RichTextBox richTextBox, string textToFind, string replacementText)
        {
            //find and replace text
            FindAndReplaceManager fnr = new FindAndReplaceManager(richTextBox.Document);
            fnr.Replace(textToFind, replacementText);
        }

        /// <summary>
        /// method that given a string containg a valid uri address it creates a hyperlink object
        /// note: this method is useful after having downloading a new rtf document from a server 
        /// and you need to create hyperlinks for every internet or foider address in the document
        /// </summary>
        /// <param name="richTextBox"></param>
        /// <param name="hyperlinkText"></param>
        /// <param name="hyperlinkClickedEventHandler"></param>
        /// <param name="newHyperlinkText"></param>
        public static void CreateHyperlink(this RichTextBox richTextBox, string hyperlinkText, RoutedEventHandler hyperlinkClickedEventHandler = null, string newHyperlinkText = "")
        {
            FindAndReplaceManager fnr = new FindAndReplaceManager(richTextBox.Document);

            var contentStart = richTextBox.Document.ContentStart;

            //find the specified hyperlinkText
            TextRange textRange = fnr.GetTextRangeFromPosition(ref contentStart, hyperlinkText);

            //check to see whether or not the specified text has been found in the RichtTextBox control
            if (textRange != null)
            {
                // Create a Hyperlink
                Hyperlink hyperlink;

                // An address without a scheme, such as a bare host with a path, is kept as a
                // relative uri, so its link still gets a NavigateUri and the click handler; any
                // other failure is only written to debug output.
                try
                {
                    // The Hyperlink constructor wraps the found range in place, so the matched
                    // text becomes the link's content and stays where it was in the document.
                    hyperlink = new Hyperlink(textRange.Start, textRange.End);
                    hyperlink.IsEnabled = true;

                    //Create a uri from the hyperlinkText to fill the Hyperlink's NavigateUri property
                    hyperlink.NavigateUri = new Uri(hyperlinkText, UriKind.RelativeOrAbsolute);

                    // When no newHyperlinkText is passed, TargetName is set to an empty string.
                    hyperlink.TargetName = newHyperlinkText;

                    //check to see whether or not there has been a specified Action delegate that handles the hyperlink
                    if (hyperlinkClickedEventHandler != null)
                    {
                        hyperlink.Click += hyperlinkClickedEventHandler;
                    }
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                }
            }

            // Without IsDocumentEnabled, hyperlinks and other embedded elements in the document do
            // not react to clicks, so this is set even when no link was created, and the click
            // handler would otherwise never fire.
            richTextBox.IsDocumentEnabled = true;

        }

        #endregion

    }
}
