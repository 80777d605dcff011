/*
 * Runs the player against files in a new temporary folder, driving it with the console commands
 * and checking the screen text it returns. Each test makes its own player, which resets the
 * engine's shared state, and sets the current directory first so the browser starts in its folder.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the engine's static state, run one after another.
public class viewertests : IDisposable {

	/// <summary>
	/// xUnit creates a new instance for each test, so each test gets its own folder.
	/// </summary>
	string dir = Directory.CreateTempSubdirectory ().FullName;
	player p;

	public viewertests () {
		// the browser opens in the current directory the first time
		Directory.SetCurrentDirectory (dir);
		p = new player ();
	}

	public void Dispose () {
		// The folder is the current directory, so the process leaves it before deleting it.
		Directory.SetCurrentDirectory (Path.GetTempPath ());
		Directory.Delete (dir, true);
	}

	// makes the file in the test's folder and picks it through the button given
	string pick (string button, string name) {
		File.WriteAllText (Path.Combine (dir, name), name);
		p.command ("click " + button);
		return p.command ("press " + name);
	}

	[Fact]
	public void SelectBrowsesFoldersAndPicksTheFirstFile () {
		string file = Path.Combine (dir, "sub", "a.png");
		Directory.CreateDirectory (Path.GetDirectoryName (file));
		File.WriteAllText (file, "a");
		// The folder holds only "sub", so the window shows its title, "..", "sub/" and Cancel,
		// with folders listed before files.
		Assert.Contains (dir + "\n[..]\n[sub/]\n[Cancel]\n", p.command ("click Select"));
		Assert.Contains ("[a.png]", p.command ("press sub/"));
		Assert.Contains (dir + "\n[..]\n[sub/]\n", p.command ("press .."));
		string s = p.command ("press Cancel");
		Assert.DoesNotContain ("[Cancel]", s);
		Assert.DoesNotContain ("Path1", s);
		p.command ("click Select");
		p.command ("press sub/");
		s = p.command ("press a.png");
		// The row shows the full path that Directory.GetFiles returned, numbered from 1.
		Assert.StartsWith ("Setumei: \n[OK]\n[Open]\nPath1: 1: " + file + "\n[Del1]\nVR: off\n", s);
	}

	[Fact]
	public void OpenAddsFilesUpToFive () {
		pick ("Select", "a.png");
		Assert.Contains ("Path2: 2: " + Path.Combine (dir, "b.png") + "\n", pick ("Open", "b.png"));
		Assert.Contains ("Path3: 3: " + Path.Combine (dir, "c.png") + "\n", pick ("Open", "c.png"));
		pick ("Open", "d.png");
		pick ("Open", "e.png");
		string s = p.command ("click Open");
		// With five rows filled, Open shows the notice and not the browser.
		Assert.Contains ("Notice\n選択できるファイルは５つまでです。\n[OK]\n", s);
		Assert.DoesNotContain ("[Cancel]", s);
	}

	[Fact]
	public void DeletingARowRenumbersTheRest () {
		pick ("Select", "a.png");
		pick ("Open", "b.png");
		pick ("Open", "c.png");
		string s = p.command ("click Del2");
		// Removing row 2 moves c.png up and renumbers it as 2.
		Assert.Contains ("Path1: 1: " + Path.Combine (dir, "a.png") + "\n[Del1]\nPath2: 2: " + Path.Combine (dir, "c.png") + "\n[Del2]\nVR", s);
		Assert.Contains ("[Del1]\nVR", p.command ("click Del2"));
	}

	[Fact]
	public void OkWithNoFileShowsTheNotice () {
		pick ("Select", "a.png");
		p.command ("click Del1");
		Assert.Contains ("Notice\n起動にはファイルが１つ以上必要です。\n[OK]\n", p.command ("click OK"));
		// The notice's OK is a GUI button, so it is pressed rather than clicked.
		Assert.DoesNotContain ("Notice", p.command ("press OK"));
	}

	[Fact]
	public void OkPlaysTheFilesInVrAndSpaceStopsIt () {
		pick ("Select", "a.png");
		pick ("Open", "b.ogg");
		Assert.Contains ("開始まで残り  3秒\nVR: off\n", p.command ("click OK"));
		// Three seconds of frames end the countdown; with two files the Sphere2 group shows the
		// image and plays the movie with its audio.
		Assert.Equal ("VR: on\nSphere2-1: a.png, audio none\nSphere2-2: b.ogg playing, audio b.ogg playing\n", p.command ("wait 3"));
		Assert.Contains ("StopNoticeText: VRモードを停止します。\r\nHMDを外してください。\r\n\r\n停止まで残り  3秒\n", p.command ("key space"));
		Assert.Contains ("[Del2]\nVR: off\n", p.command ("wait 3"));
		// space stops nothing while the canvas shows
		Assert.DoesNotContain ("StopNoticeText", p.command ("key space"));
		// After stopping, the spheres are hidden and their textures and clips cleared.
		Assert.All (GameObject.scene.Where (g => g.name.StartsWith ("Sphere2-")), g => {
			Assert.False (g.activeSelf);
			Assert.Null (g.GetComponent<Renderer> ().material.mainTexture);
			Assert.Null (g.GetComponent<AudioSource> ().clip);
		});
		// a frame longer than a second skips zero in either countdown
		p.command ("click OK");
		// A single 4-second frame passes the whole 3-second countdown.
		Assert.Contains ("VR: on\n", p.command ("hitch 4"));
		p.command ("key space");
		Assert.Contains ("[Del2]\nVR: off\n", p.command ("hitch 4"));
	}
}
