using System;
using System.IO;
using System.Reflection;

namespace twitter.security {
	public class Token {

		public String Key { get; private set; }
		public String Secret { get; private set; }

		// The key stands on the first line of the resource, the secret on the second.
		public static Token ReadFromRessource(Assembly assembly, String name) {
			using (StreamReader reader = new StreamReader(assembly.GetManifestResourceStream(name))) {
				return new Token { Key = reader.ReadLine(), Secret = reader.ReadLine() };
			}
		}
	}
}
