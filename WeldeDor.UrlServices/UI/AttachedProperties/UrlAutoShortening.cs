using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace WeldeDor.UrlServices.UI.AttachedProperties
{
    /// <summary>
    /// All state is static, so one lookup runs at a time, for the active TextBox typed in last.
    /// </summary>
    public class UrlAutoShortening
    {
        private const double TYPING_DELAY_TIME = 300.0;
        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.RegisterAttached("IsActive", typeof(Boolean), typeof(UrlAutoShortening),
                                                                                                          new FrameworkPropertyMetadata(false, IsActiveChanged));

        private static BackgroundWorker urlShortener;
        private static DispatcherTimer timer;
        private static TextBox textBox;

        public static Boolean GetIsActive(DependencyObject dpo)
        {
            return (Boolean) dpo.GetValue(IsActiveProperty);
        }

        public static void SetIsActive(DependencyObject dpo, Boolean value)
        {
            dpo.SetValue(IsActiveProperty, value);
        }

        private static void IsActiveChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Set before checking the new value; the next keystroke points the shared field at
            // the box typed in.
            textBox = sender as TextBox;

            if ((bool) e.NewValue)
            {
                if (textBox != null) textBox.TextChanged += AssociatedObject_OnTextChanged;

                // Each activation replaces the worker and timer; earlier instances keep their
                // handlers but are no longer referenced here.
                urlShortener = new BackgroundWorker();
                urlShortener.DoWork += urlShortener_DoWork;
                urlShortener.RunWorkerCompleted += urlShortener_RunWorkerCompleted;

                timer = new DispatcherTimer {Interval = TimeSpan.FromMilliseconds(TYPING_DELAY_TIME)};
                timer.Tick += TimerOnTick;
            }
            else
            {
                // Deactivating before any activation leaves timer null and throws.
                timer.Stop();
                if (textBox != null) textBox.TextChanged -= AssociatedObject_OnTextChanged;
            }
        }

        private static void AssociatedObject_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var textBox = sender as TextBox;
            // Edits made while a lookup runs are skipped; the completion handler stops the timer
            // again after its write-back.
            if (textBox == null || urlShortener.IsBusy) return;
            UrlAutoShortening.textBox = textBox;
            timer.Stop();
            timer.Start();
        }

        private static void TimerOnTick(object sender, EventArgs e)
        {
            timer.Stop();
            // Reads the shared textBox, the box last typed in, since the sender here is the timer.
            urlShortener.RunWorkerAsync(textBox.Text);


        }

        private static void urlShortener_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = ShorteningService.ShortenAllOccuringUrls(e.Argument.ToString());
        }

        private static void urlShortener_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result is Dictionary<string, string>)
            {
                var shortenedUrls = e.Result as Dictionary<string, string>;

                foreach (KeyValuePair<string, string> urlPair in shortenedUrls)
                {
                    textBox.Text = textBox.Text.Replace(urlPair.Key, urlPair.Value);
                    // Unlike the behavior, every entry ends with a newline, leaving a trailing
                    // blank line.
                    textBox.ToolTip += urlPair.Key + " => " + urlPair.Value + "\n";
                }
            }
            // Runs even when no dictionary came back, so the caret always returns to the end.
            textBox.SelectionStart = textBox.Text.Length;
            // The write-back raised TextChanged after the worker finished, so that restart is undone.
            timer.Stop();
        }
    }
}
