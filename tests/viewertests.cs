using System;
using System.IO;
using Xunit;

// One class, so that the tests, which share the engine's static state, run one after another.
public class viewertests : IDisposable {

	string dir = Directory.CreateTempSubdirectory ().FullName;
	player p;

	public viewertests () {
		// the browser opens in the current directory the first time
		Directory.SetCurrentDirectory (dir);
		p = new player ();
	}

	public void Dispose () {
		Directory.SetCurrentDirectory (Path.GetTempPath ());
		Directory.Delete (dir, true);
	}

	[Fact]
	public void SelectBrowsesFoldersAndPicksTheFirstFile () {
		string file = Path.Combine (dir, "sub", "a.png");
		Directory.CreateDirectory (Path.GetDirectoryName (file));
		File.WriteAllText (file, "a");
		Assert.Contains (dir + "\n[..]\n[sub/]\n[Cancel]\n", p.command ("click Select"));
		Assert.Contains ("[a.png]", p.command ("press sub/"));
		Assert.Contains (dir + "\n[..]\n[sub/]\n", p.command ("press .."));
		string s = p.command ("press Cancel");
		Assert.DoesNotContain ("[Cancel]", s);
		Assert.DoesNotContain ("Path1", s);
		p.command ("click Select");
		p.command ("press sub/");
		s = p.command ("press a.png");
		Assert.StartsWith ("Setumei: \n[OK]\n[Open]\nPath1: 1: " + file + "\n[Del1]\nVR: off\n", s);
	}
}
