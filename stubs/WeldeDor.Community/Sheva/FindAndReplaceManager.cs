// Stand-in for the community FindAndReplaceManager, which no registry serves: only what the
// program calls, written with WPF's own TextPointer and TextRange.
using System;
using System.Windows.Documents;

namespace WeldeDor.Community.Sheva.Windows.Documents
{
    public class FindAndReplaceManager
    {
        private readonly FlowDocument document;

        public FindAndReplaceManager(FlowDocument document)
        {
            this.document = document;
        }

        /// <summary>
        /// Finds the next occurrence of input at or after position, inside nested inlines too, and
        /// moves position past it; null, with position null, when there is none.
        /// </summary>
        public TextRange GetTextRangeFromPosition(ref TextPointer position, string input)
        {
            while (position != null)
            {
                if (position.GetPointerContext(LogicalDirection.Forward) == TextPointerContext.Text)
                {
                    int index = position.GetTextInRun(LogicalDirection.Forward).IndexOf(input, StringComparison.Ordinal);
                    if (index >= 0)
                    {
                        TextPointer start = position.GetPositionAtOffset(index);
                        position = start.GetPositionAtOffset(input.Length);
                        return new TextRange(start, position);
                    }
                }
                position = position.GetNextContextPosition(LogicalDirection.Forward);
            }
            return null;
        }

        /// <summary>
        /// Replaces every occurrence of input in the document with replacement.
        /// </summary>
        public void Replace(string input, string replacement)
        {
            TextPointer position = document.ContentStart;
            TextRange found;
            while ((found = GetTextRangeFromPosition(ref position, input)) != null)
            {
                // After the new text is set, the range spans it, so the search goes on behind it.
                found.Text = replacement;
                position = found.End;
            }
        }
    }
}
