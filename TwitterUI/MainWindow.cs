/*
 * Collects tweet text and a publication date/time, then raises Tweet with both once the date
 * parses, leaving the sending to subscribers. The constructor reads shortening credentials from an
 * embedded resource, initializes ShorteningService and attaches a URL-shortening behavior to the
 * tweet text box.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using twitter.security;
using WeldeDor.Security;
using WeldeDor.UrlServices;
using WeldeDor.UrlServices.UI.Behaviors;

using AC.AvalonControlsLibrary.Controls;
using WeldeDor.Community.ShawnDuggan.Windows.Controls;

namespace TwitterUI {
	public partial class MainWindow : Window {

		public event Action<string, DateTime> Tweet;
		
		public MainWindow() {
			
			this.InitializeComponent();

			// The selected date is turned into a string here and parsed back in TweetSenden, so
			// both steps depend on the current culture's format.
			this.btnSend.Click += (s, e) => this.TweetSenden(this.txtTweet.Text, this.dtpDateTime.DateTimeSelected.ToString());
			
			Token bitlyCredentials = Token.ReadFromRessource(typeof(MainWindow).Assembly, "TwitterUI.bitly.credentials.txt");
			APIToken creds = new APIToken();
			creds.Key = bitlyCredentials.Key;
			creds.Secret = bitlyCredentials.Secret;
			ShorteningService.InitializeService(creds);
			new UrlShorteningBehavior().Attach(this.txtTweet);

			this.txtTweet.Text = @"MSDN :  http://msdn.microsoft.com/en-us --- DotNetPro Forum : http://www.dotnetpro.de/newsgroups/ThreadList.aspx?groupId=15 --- Diese URL ist kurz : www.bing.com " ;
        }
        
        private void TweetSenden(String text, String veröffentlichen) {
			DateTime result;
			Boolean valid = DateTime.TryParse(veröffentlichen, out result);
			if (!valid) {
				MessageBox.Show ( "Bitte geben Sie ein gültiges Datum und eine gültige Uhrzeit ein.\nFormat: tag.monat.jahr stunde:minute:sekunde");
			}
			else {
				// With no subscriber attached, a valid tweet is silently dropped.
				if(this.Tweet != null) { this.Tweet(text, result); }
			}
		}
	}
	
	public partial class App : Application { }
}
