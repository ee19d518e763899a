/*
 * Shortens URLs in a TextBox or RichTextBox once typing pauses. Each TextChanged restarts a
 * DispatcherTimer. The tick starts a BackgroundWorker that calls ShorteningService off the UI
 * thread. On completion, the original-to-short map is written back on the UI thread, and each
 * change is added to the tooltip. For a RichTextBox with AutoShorten off, each URL instead becomes
 * a hyperlink that does the replacement when clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Interactivity;
using System.Windows.Threading;
using WeldeDor.UIClassExtensions;

namespace WeldeDor.UrlServices.UI.Behaviors
{
    public class UrlShorteningBehavior : Behavior<TextBoxBase>
    {
        private const double AUTO_SHORTENING_DELAY_TIME = 300.0;
        private BackgroundWorker urlShortener;
        private DispatcherTimer timer;
        /// <summary>
        /// Read only in OnAttached, so a change after attaching does not alter the timer interval.
        /// </summary>
        private double autoShorteningDelayTime;
        private bool autoShorten;

        public double AutoShorteningDelayTime
        {
            get { return this.autoShorteningDelayTime; }
            set { this.autoShorteningDelayTime = value; }
        }

        /// <summary>
        /// Matters only for a RichTextBox: true replaces URLs at once, false turns them into
        /// hyperlinks.
        /// </summary>
        public bool AutoShorten
        {
            get { return autoShorten; }
            set { autoShorten = value; }
        }

        protected override void OnAttached()
        {
            // Zero counts as unset, so a behavior declared without a delay waits 300 ms.
            if (AutoShorteningDelayTime.Equals(0)) AutoShorteningDelayTime = AUTO_SHORTENING_DELAY_TIME;

            AssociatedObject.TextChanged += AssociatedObject_OnTextChanged;

            urlShortener = new BackgroundWorker();
            urlShortener.DoWork += urlShortener_DoWork;
            urlShortener.RunWorkerCompleted += urlShortener_RunWorkerCompleted;

            timer = new DispatcherTimer {Interval = TimeSpan.FromMilliseconds(AutoShorteningDelayTime)};
            timer.Tick += TimerOnTick;
        }

        private void AssociatedObject_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Edits made while a lookup runs do not restart the timer; the completion handler
            // stops it again after writing back its replacements.
            if (sender == null || urlShortener.IsBusy) return;
            // Stopping and starting resets the countdown, so the tick fires only after a full
            // quiet interval. With keystrokes every 100 ms and a 300 ms delay, it never fires
            // mid-typing.
            timer.Stop();
            timer.Start();
        }

        private void TimerOnTick(object sender, EventArgs e)
        {
            // Stopping first means each pause starts one lookup.
            timer.Stop();
            // The text is read here on the UI thread and passed as the argument, because DoWork
            // runs on another thread. TextBoxBase types other than these two start no lookup.
            if (AssociatedObject is TextBox) urlShortener.RunWorkerAsync((AssociatedObject as TextBox).Text);
            if (AssociatedObject is RichTextBox) urlShortener.RunWorkerAsync((AssociatedObject as RichTextBox).GetText());
        }

        private static void urlShortener_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and touches no control.
            e.Result = ShorteningService.ShortenAllOccuringUrls(e.Argument.ToString());
        }

        private void urlShortener_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only the dictionary the worker produced is applied.
            if (!(e.Result is Dictionary<string, string>)) return;

            var shortenedUrls = (Dictionary<string, string>) e.Result;

            foreach (KeyValuePair<string, string> urlPair in shortenedUrls)
            {
                if (AssociatedObject is TextBox)
                {
                    var textBox = AssociatedObject as TextBox;
                    // Replace swaps every occurrence of the original, and the caret then moves to
                    // the end.
                    textBox.Text = textBox.Text.Replace(urlPair.Key, urlPair.Value);
                    textBox.SelectionStart = textBox.Text.Length;
                    UpdateToolTip(urlPair.Key, urlPair.Value);
                }
                if (AssociatedObject is RichTextBox)
                {
                    var richTextBox = AssociatedObject as RichTextBox;
                    if (AutoShorten)
                    {
                        richTextBox.ReplaceText(urlPair.Key, urlPair.Value);
                        UpdateToolTip(urlPair.Key, urlPair.Value);
                    }
                    else
                    {
                        // Leaves the text unchanged for now; hyperlink_Click does the swap when
                        // the user clicks.
                        richTextBox.CreateHyperlink(urlPair.Key, hyperlink_Click, urlPair.Value);
                    }
                }
            }
            // The write-back raised TextChanged after the worker finished, so that restart is undone.
            timer.Stop();
        }

        /// <summary>
        /// Replaces the link's original NavigateUri text with the URL held in TargetName and
        /// records the change in the tooltip.
        /// </summary>
        private void hyperlink_Click(object sender, RoutedEventArgs e)
        {
            var richTextBox = AssociatedObject as RichTextBox;
            var hyperlink = sender as Hyperlink;
            if (hyperlink != null)
            {
                richTextBox.ReplaceText(hyperlink.NavigateUri.OriginalString, hyperlink.TargetName);
                UpdateToolTip(hyperlink.NavigateUri.ToString(), hyperlink.TargetName);
            }
        }

        private void UpdateToolTip(string oldUrl, string newUrl)
        {
            // A line break goes only between entries, giving "a => b\nc => d".
            if (AssociatedObject.ToolTip != null) AssociatedObject.ToolTip += "\n";
            AssociatedObject.ToolTip += oldUrl + " => " + newUrl;
        }
    }
}
